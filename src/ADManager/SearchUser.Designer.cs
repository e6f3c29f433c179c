namespace ADManager
{
    partial class SearchUser
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabPageUser = new FarsiLibrary.Win.FATabStripItem();
            this.gridView_SearchUser = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewLinkColumn1 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.DirEntry = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridView_SearchAttribute = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewLinkColumn3 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.dataGridViewLinkColumn2 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.viewDetail = new System.Windows.Forms.DataGridViewLinkColumn();
            this.displayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saveFileDialogCSV = new System.Windows.Forms.SaveFileDialog();
            this.mail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.samAccountName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridView_SearchOU = new System.Windows.Forms.DataGridView();
            this.gridView_SearchAll = new System.Windows.Forms.DataGridView();
            this.tabPageOU = new FarsiLibrary.Win.FATabStripItem();
            this.txtBoxSearchUser = new System.Windows.Forms.TextBox();
            this.tabPageAll = new FarsiLibrary.Win.FATabStripItem();
            this.panel_main = new System.Windows.Forms.Panel();
            this.tableLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            this.panelEnterDetails = new System.Windows.Forms.Panel();
            this.btnSearchUser = new System.Windows.Forms.Button();
            this.panelExportCSV = new System.Windows.Forms.Panel();
            this.btnExportCSV = new System.Windows.Forms.Button();
            this.tabStripSearch = new FarsiLibrary.Win.FATabStrip();
            this.tabPageAttribute = new FarsiLibrary.Win.FATabStripItem();
            this.fldBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.tabPageUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_SearchUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_SearchAttribute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_SearchOU)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_SearchAll)).BeginInit();
            this.tabPageOU.SuspendLayout();
            this.tabPageAll.SuspendLayout();
            this.panel_main.SuspendLayout();
            this.tableLayoutMain.SuspendLayout();
            this.panelEnterDetails.SuspendLayout();
            this.panelExportCSV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabStripSearch)).BeginInit();
            this.tabStripSearch.SuspendLayout();
            this.tabPageAttribute.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageUser
            // 
            this.tabPageUser.BackGroundColor = System.Drawing.SystemColors.Control;
            this.tabPageUser.Controls.Add(this.gridView_SearchUser);
            this.tabPageUser.IsDrawn = true;
            this.tabPageUser.Name = "tabPageUser";
            this.tabPageUser.Selected = true;
            this.tabPageUser.Size = new System.Drawing.Size(808, 382);
            this.tabPageUser.TabIndex = 0;
            this.tabPageUser.Title = "User";
            // 
            // gridView_SearchUser
            // 
            this.gridView_SearchUser.AllowUserToAddRows = false;
            this.gridView_SearchUser.AllowUserToDeleteRows = false;
            this.gridView_SearchUser.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.gridView_SearchUser.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridView_SearchUser.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridView_SearchUser.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.gridView_SearchUser.BackgroundColor = System.Drawing.Color.White;
            this.gridView_SearchUser.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.gridView_SearchUser.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridView_SearchUser.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewLinkColumn1,
            this.DirEntry});
            this.gridView_SearchUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridView_SearchUser.GridColor = System.Drawing.Color.White;
            this.gridView_SearchUser.Location = new System.Drawing.Point(0, 0);
            this.gridView_SearchUser.Margin = new System.Windows.Forms.Padding(0);
            this.gridView_SearchUser.Name = "gridView_SearchUser";
            this.gridView_SearchUser.ReadOnly = true;
            this.gridView_SearchUser.RowHeadersVisible = false;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridView_SearchUser.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.gridView_SearchUser.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridView_SearchUser.Size = new System.Drawing.Size(808, 382);
            this.gridView_SearchUser.TabIndex = 2;
            this.gridView_SearchUser.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridView_SearchUser_CellContentClick);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.FillWeight = 92.31541F;
            this.dataGridViewTextBoxColumn1.HeaderText = "SamAccountName";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.FillWeight = 164.4018F;
            this.dataGridViewTextBoxColumn2.HeaderText = "E-Mail";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.FillWeight = 41.0791F;
            this.dataGridViewTextBoxColumn3.HeaderText = "Display Name";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewLinkColumn1
            // 
            this.dataGridViewLinkColumn1.FillWeight = 26.07517F;
            this.dataGridViewLinkColumn1.HeaderText = "View Detail";
            this.dataGridViewLinkColumn1.Name = "dataGridViewLinkColumn1";
            this.dataGridViewLinkColumn1.ReadOnly = true;
            // 
            // DirEntry
            // 
            this.DirEntry.HeaderText = "DirEntry";
            this.DirEntry.Name = "DirEntry";
            this.DirEntry.ReadOnly = true;
            this.DirEntry.Visible = false;
            // 
            // gridView_SearchAttribute
            // 
            this.gridView_SearchAttribute.AllowUserToAddRows = false;
            this.gridView_SearchAttribute.AllowUserToDeleteRows = false;
            this.gridView_SearchAttribute.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.gridView_SearchAttribute.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridView_SearchAttribute.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridView_SearchAttribute.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.gridView_SearchAttribute.BackgroundColor = System.Drawing.Color.White;
            this.gridView_SearchAttribute.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.gridView_SearchAttribute.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridView_SearchAttribute.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn7,
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewLinkColumn3});
            this.gridView_SearchAttribute.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridView_SearchAttribute.GridColor = System.Drawing.Color.White;
            this.gridView_SearchAttribute.Location = new System.Drawing.Point(0, 0);
            this.gridView_SearchAttribute.Margin = new System.Windows.Forms.Padding(0);
            this.gridView_SearchAttribute.Name = "gridView_SearchAttribute";
            this.gridView_SearchAttribute.ReadOnly = true;
            this.gridView_SearchAttribute.RowHeadersVisible = false;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridView_SearchAttribute.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.gridView_SearchAttribute.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridView_SearchAttribute.Size = new System.Drawing.Size(808, 300);
            this.gridView_SearchAttribute.TabIndex = 2;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.FillWeight = 23.87144F;
            this.dataGridViewTextBoxColumn7.HeaderText = "samAccountName";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.HeaderText = "Mail";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.HeaderText = "Display Name";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            // 
            // dataGridViewLinkColumn3
            // 
            this.dataGridViewLinkColumn3.HeaderText = "View Detail";
            this.dataGridViewLinkColumn3.Name = "dataGridViewLinkColumn3";
            this.dataGridViewLinkColumn3.ReadOnly = true;
            // 
            // dataGridViewLinkColumn2
            // 
            this.dataGridViewLinkColumn2.HeaderText = "View Detail";
            this.dataGridViewLinkColumn2.Name = "dataGridViewLinkColumn2";
            this.dataGridViewLinkColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.FillWeight = 23.87144F;
            this.dataGridViewTextBoxColumn4.HeaderText = "samAccountName";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.HeaderText = "Display Name";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = "Mail";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            // 
            // viewDetail
            // 
            this.viewDetail.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.viewDetail.FillWeight = 164.4018F;
            this.viewDetail.HeaderText = "View Detail";
            this.viewDetail.Name = "viewDetail";
            this.viewDetail.ReadOnly = true;
            // 
            // displayName
            // 
            this.displayName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.displayName.FillWeight = 85.45247F;
            this.displayName.HeaderText = "Display Name";
            this.displayName.Name = "displayName";
            this.displayName.ReadOnly = true;
            // 
            // saveFileDialogCSV
            // 
            this.saveFileDialogCSV.FileName = "SearchResult";
            this.saveFileDialogCSV.OverwritePrompt = false;
            this.saveFileDialogCSV.ValidateNames = false;
            // 
            // mail
            // 
            this.mail.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.mail.FillWeight = 46.57898F;
            this.mail.HeaderText = "Mail";
            this.mail.Name = "mail";
            this.mail.ReadOnly = true;
            // 
            // samAccountName
            // 
            this.samAccountName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.samAccountName.FillWeight = 27.43823F;
            this.samAccountName.HeaderText = "samAccountName";
            this.samAccountName.Name = "samAccountName";
            this.samAccountName.ReadOnly = true;
            // 
            // gridView_SearchOU
            // 
            this.gridView_SearchOU.AllowUserToAddRows = false;
            this.gridView_SearchOU.AllowUserToDeleteRows = false;
            this.gridView_SearchOU.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.gridView_SearchOU.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.gridView_SearchOU.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridView_SearchOU.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.gridView_SearchOU.BackgroundColor = System.Drawing.Color.White;
            this.gridView_SearchOU.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.gridView_SearchOU.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridView_SearchOU.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewLinkColumn2});
            this.gridView_SearchOU.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridView_SearchOU.GridColor = System.Drawing.Color.White;
            this.gridView_SearchOU.Location = new System.Drawing.Point(0, 0);
            this.gridView_SearchOU.Margin = new System.Windows.Forms.Padding(0);
            this.gridView_SearchOU.Name = "gridView_SearchOU";
            this.gridView_SearchOU.ReadOnly = true;
            this.gridView_SearchOU.RowHeadersVisible = false;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridView_SearchOU.RowsDefaultCellStyle = dataGridViewCellStyle6;
            this.gridView_SearchOU.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridView_SearchOU.Size = new System.Drawing.Size(808, 300);
            this.gridView_SearchOU.TabIndex = 2;
            // 
            // gridView_SearchAll
            // 
            this.gridView_SearchAll.AllowUserToAddRows = false;
            this.gridView_SearchAll.AllowUserToDeleteRows = false;
            this.gridView_SearchAll.AllowUserToResizeRows = false;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.gridView_SearchAll.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
            this.gridView_SearchAll.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridView_SearchAll.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.gridView_SearchAll.BackgroundColor = System.Drawing.Color.White;
            this.gridView_SearchAll.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.gridView_SearchAll.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridView_SearchAll.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.samAccountName,
            this.mail,
            this.displayName,
            this.viewDetail});
            this.gridView_SearchAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridView_SearchAll.GridColor = System.Drawing.Color.White;
            this.gridView_SearchAll.Location = new System.Drawing.Point(0, 0);
            this.gridView_SearchAll.Margin = new System.Windows.Forms.Padding(0);
            this.gridView_SearchAll.Name = "gridView_SearchAll";
            this.gridView_SearchAll.ReadOnly = true;
            this.gridView_SearchAll.RowHeadersVisible = false;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridView_SearchAll.RowsDefaultCellStyle = dataGridViewCellStyle8;
            this.gridView_SearchAll.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridView_SearchAll.Size = new System.Drawing.Size(808, 300);
            this.gridView_SearchAll.TabIndex = 1;
            // 
            // tabPageOU
            // 
            this.tabPageOU.BackGroundColor = System.Drawing.SystemColors.Control;
            this.tabPageOU.Controls.Add(this.gridView_SearchOU);
            this.tabPageOU.IsDrawn = true;
            this.tabPageOU.Name = "tabPageOU";
            this.tabPageOU.Size = new System.Drawing.Size(808, 300);
            this.tabPageOU.TabIndex = 1;
            this.tabPageOU.Title = "OU";
            this.tabPageOU.Visible = false;
            // 
            // txtBoxSearchUser
            // 
            this.txtBoxSearchUser.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxSearchUser.Location = new System.Drawing.Point(3, 10);
            this.txtBoxSearchUser.Name = "txtBoxSearchUser";
            this.txtBoxSearchUser.Size = new System.Drawing.Size(716, 21);
            this.txtBoxSearchUser.TabIndex = 0;
            this.txtBoxSearchUser.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBoxSearchUser_KeyPress);
            // 
            // tabPageAll
            // 
            this.tabPageAll.BackGroundColor = System.Drawing.SystemColors.Control;
            this.tabPageAll.Controls.Add(this.gridView_SearchAll);
            this.tabPageAll.IsDrawn = true;
            this.tabPageAll.Name = "tabPageAll";
            this.tabPageAll.Size = new System.Drawing.Size(808, 300);
            this.tabPageAll.TabIndex = 3;
            this.tabPageAll.Title = "All";
            this.tabPageAll.Visible = false;
            // 
            // panel_main
            // 
            this.panel_main.Controls.Add(this.tableLayoutMain);
            this.panel_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_main.Location = new System.Drawing.Point(0, 0);
            this.panel_main.Margin = new System.Windows.Forms.Padding(0);
            this.panel_main.Name = "panel_main";
            this.panel_main.Size = new System.Drawing.Size(816, 484);
            this.panel_main.TabIndex = 1;
            // 
            // tableLayoutMain
            // 
            this.tableLayoutMain.ColumnCount = 1;
            this.tableLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutMain.Controls.Add(this.panelEnterDetails, 0, 0);
            this.tableLayoutMain.Controls.Add(this.panelExportCSV, 0, 2);
            this.tableLayoutMain.Controls.Add(this.tabStripSearch, 0, 1);
            this.tableLayoutMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutMain.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutMain.Name = "tableLayoutMain";
            this.tableLayoutMain.RowCount = 3;
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.523809F));
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 84.52381F));
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5.952381F));
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutMain.Size = new System.Drawing.Size(816, 484);
            this.tableLayoutMain.TabIndex = 1;
            // 
            // panelEnterDetails
            // 
            this.panelEnterDetails.Controls.Add(this.txtBoxSearchUser);
            this.panelEnterDetails.Controls.Add(this.btnSearchUser);
            this.panelEnterDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEnterDetails.Location = new System.Drawing.Point(0, 0);
            this.panelEnterDetails.Margin = new System.Windows.Forms.Padding(0);
            this.panelEnterDetails.Name = "panelEnterDetails";
            this.panelEnterDetails.Size = new System.Drawing.Size(816, 46);
            this.panelEnterDetails.TabIndex = 2;
            // 
            // btnSearchUser
            // 
            this.btnSearchUser.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSearchUser.Location = new System.Drawing.Point(723, 10);
            this.btnSearchUser.Margin = new System.Windows.Forms.Padding(0);
            this.btnSearchUser.Name = "btnSearchUser";
            this.btnSearchUser.Size = new System.Drawing.Size(75, 21);
            this.btnSearchUser.TabIndex = 2;
            this.btnSearchUser.Text = "Go";
            this.btnSearchUser.UseVisualStyleBackColor = true;
            this.btnSearchUser.Click += new System.EventHandler(this.btnSearchUser_Click);
            // 
            // panelExportCSV
            // 
            this.panelExportCSV.Controls.Add(this.btnExportCSV);
            this.panelExportCSV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelExportCSV.Location = new System.Drawing.Point(0, 455);
            this.panelExportCSV.Margin = new System.Windows.Forms.Padding(0);
            this.panelExportCSV.Name = "panelExportCSV";
            this.panelExportCSV.Size = new System.Drawing.Size(816, 29);
            this.panelExportCSV.TabIndex = 5;
            // 
            // btnExportCSV
            // 
            this.btnExportCSV.Enabled = false;
            this.btnExportCSV.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExportCSV.Location = new System.Drawing.Point(3, 2);
            this.btnExportCSV.Margin = new System.Windows.Forms.Padding(0);
            this.btnExportCSV.Name = "btnExportCSV";
            this.btnExportCSV.Size = new System.Drawing.Size(89, 23);
            this.btnExportCSV.TabIndex = 0;
            this.btnExportCSV.Text = "Export CSV";
            this.btnExportCSV.UseVisualStyleBackColor = true;
            this.btnExportCSV.Click += new System.EventHandler(this.btnExportCSV_Click);
            // 
            // tabStripSearch
            // 
            this.tabStripSearch.BackGroundColor = System.Drawing.SystemColors.Control;
            this.tabStripSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabStripSearch.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabStripSearch.Items.AddRange(new FarsiLibrary.Win.FATabStripItem[] {
            this.tabPageUser,
            this.tabPageOU,
            this.tabPageAttribute,
            this.tabPageAll});
            this.tabStripSearch.Location = new System.Drawing.Point(3, 49);
            this.tabStripSearch.Name = "tabStripSearch";
            this.tabStripSearch.SelectedItem = this.tabPageUser;
            this.tabStripSearch.Size = new System.Drawing.Size(810, 403);
            this.tabStripSearch.TabIndex = 4;
            this.tabStripSearch.Text = "faTabStrip1";
            // 
            // tabPageAttribute
            // 
            this.tabPageAttribute.BackGroundColor = System.Drawing.SystemColors.Control;
            this.tabPageAttribute.Controls.Add(this.gridView_SearchAttribute);
            this.tabPageAttribute.IsDrawn = true;
            this.tabPageAttribute.Name = "tabPageAttribute";
            this.tabPageAttribute.Size = new System.Drawing.Size(808, 300);
            this.tabPageAttribute.TabIndex = 2;
            this.tabPageAttribute.Title = "Attribute";
            this.tabPageAttribute.Visible = false;
            // 
            // SearchUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel_main);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SearchUser";
            this.Size = new System.Drawing.Size(816, 484);
            this.tabPageUser.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridView_SearchUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_SearchAttribute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_SearchOU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_SearchAll)).EndInit();
            this.tabPageOU.ResumeLayout(false);
            this.tabPageAll.ResumeLayout(false);
            this.panel_main.ResumeLayout(false);
            this.tableLayoutMain.ResumeLayout(false);
            this.panelEnterDetails.ResumeLayout(false);
            this.panelEnterDetails.PerformLayout();
            this.panelExportCSV.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabStripSearch)).EndInit();
            this.tabStripSearch.ResumeLayout(false);
            this.tabPageAttribute.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private FarsiLibrary.Win.FATabStripItem tabPageUser;
        private System.Windows.Forms.DataGridView gridView_SearchUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewLinkColumn dataGridViewLinkColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn DirEntry;
        private System.Windows.Forms.DataGridView gridView_SearchAttribute;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewLinkColumn dataGridViewLinkColumn3;
        private System.Windows.Forms.DataGridViewLinkColumn dataGridViewLinkColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewLinkColumn viewDetail;
        private System.Windows.Forms.DataGridViewTextBoxColumn displayName;
        private System.Windows.Forms.SaveFileDialog saveFileDialogCSV;
        private System.Windows.Forms.DataGridViewTextBoxColumn mail;
        private System.Windows.Forms.DataGridViewTextBoxColumn samAccountName;
        private System.Windows.Forms.DataGridView gridView_SearchOU;
        private System.Windows.Forms.DataGridView gridView_SearchAll;
        private FarsiLibrary.Win.FATabStripItem tabPageOU;
        private System.Windows.Forms.TextBox txtBoxSearchUser;
        private FarsiLibrary.Win.FATabStripItem tabPageAll;
        private System.Windows.Forms.Panel panel_main;
        private System.Windows.Forms.TableLayoutPanel tableLayoutMain;
        private System.Windows.Forms.Panel panelEnterDetails;
        private System.Windows.Forms.Button btnSearchUser;
        private System.Windows.Forms.Panel panelExportCSV;
        private System.Windows.Forms.Button btnExportCSV;
        private FarsiLibrary.Win.FATabStrip tabStripSearch;
        private FarsiLibrary.Win.FATabStripItem tabPageAttribute;
        private System.Windows.Forms.FolderBrowserDialog fldBrowserDialog;
    }
}
