/*
 * Hosts a directory browsing screen made of a header, a tab control with View and Search pages,
 * and a footer whose Refresh and Clear Search buttons share one spot and have their visibility
 * switched per tab. The View page gets a BrowseAD control built on a worker thread, which hands it
 * to the UI thread through Invoke into AddControlToTabPage. The Search page gets a SearchUser
 * control whose ShowSelectedUserDescription event swaps in a UserHTMLFormControl for the chosen
 * entry. Both child controls are cached in fields and rebuilt by Refresh or Clear Search.
 * ObjectHolder.obj_isCopyDone is lowered by Refresh and raised again by AddControlToTabPage.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QUARENOR.Migration.Sharepoint;
using System.DirectoryServices;
using System.Threading;
using PrinoVex.Migration.ADBrowser;

namespace ADManager
{
    public class ADBrowser : UserControl
    {
        /// <summary>
        /// Matches the signature of AddControlToTabPage so that method can be passed to
        /// Control.Invoke with an object array of the control and the tab mode.
        /// </summary>
        public delegate void loadControlInTabPage(UserControl objUserControl,string TabMode);
        public delegate void loadViewModeProperties();

        /// <summary>
        /// Passed as the first argument of every LogError call in this class.
        /// </summary>
        public const string CLASS_NAME = "ADManager";
        MainWindow g_objMainWindow;
        /// <summary>
        /// Cached view control; LoadViewMode builds a new one only while this is null, which
        /// btnRefresh_Click forces.
        /// </summary>
        BrowseAD objADBrowser;
        /// <summary>
        /// Static so the static showProcess can log through the same logger as the instance
        /// methods.
        /// </summary>
        public static Logger.ExceptionLogger m_objLogFile=new Logger.ExceptionLogger("");
        /// <summary>
        /// Search control; it is replaced by Clear Search and Refresh, and each new instance is
        /// subscribed to ShowSelectedUserDescription again.
        /// </summary>
        SearchUser objSearchUser;

        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayout_Main;
        private Panel pnlFooter;
        private Panel pnlHeader;
        private Panel pnlBody;
        private TabControl tabControl_Mode;
        private TabPage tabPage_View;
        private TabPage tabPage_Search;
        private Label lblStep;
        private Button btnClearSearch;
        private Button btnRefresh;
        
        /// <summary>
        /// Constructor for AD Browser
        /// </summary>
        /// <param name="objMainWindow">Main Window Object</param>
        public ADBrowser(MainWindow objMainWindow)
        {
			g_objMainWindow = objMainWindow;
            InitializeComponent();
        }

        /// <summary>
        /// Method On Selection Of tableIndex Change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControl_Mode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Matches on the uppercased tab caption, so the captions "View" and "Search" set
                // in InitializeComponent must keep these spellings; any other caption does
                // nothing.
                switch (tabControl_Mode.SelectedTab.Text.ToUpper())
                {
                    case "VIEW":
                        // Both buttons sit at (349, 8) in the footer, so only the one that fits
                        // the current tab is shown.
                        btnClearSearch.Visible=false;
                        btnRefresh.Visible = true;
                        // The view control is built off the UI thread; LoadViewMode then marshals
                        // the add back through Invoke.
                        Thread objViewThread = new Thread(LoadViewMode);
                        objViewThread.Start();
                        break;

                    case "SEARCH":
                        btnClearSearch.Visible = true;
                        btnRefresh.Visible = false;
                        // Runs on the UI thread, where Invoke calls the delegate directly.
                        LoadSearchMode();
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "tabControl_Mode_SelectedIndexChanged", ex);
            }
        }

        /// <summary>
        /// LoadSearchMode On Selection
        /// </summary>
        public void LoadSearchMode()
        {
            try
            {
                // Reuses the instance made by ADBrowser_Load or an earlier call; a new one is
                // created only when the field is null.
                if (objSearchUser == null)
                {
                    objSearchUser = new SearchUser();
                    objSearchUser.Dock = DockStyle.Fill;
                    objSearchUser.ShowSelectedUserDescription += new SearchUser.SelectedUserDescription(objSearchUser_ShowSelectedUserDescription);
                }
                loadControlInTabPage objUserControl = new loadControlInTabPage(AddControlToTabPage);
                this.Invoke(objUserControl, new object[] {objSearchUser, "SEARCH" });
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "LoadSearchMode", ex);
            }
        }

        /// <summary>
        /// Method To Load ViewMode
        /// </summary>
        private void LoadViewMode()
        {
            try
            {
                // The same BrowseAD is re-added on every View selection, for example View, Search,
                // View, until Refresh nulls the field.
                if (objADBrowser == null)
                {
                    objADBrowser = new BrowseAD();
                    objADBrowser.Dock = DockStyle.Fill;
                }

                loadControlInTabPage objUserControl = new loadControlInTabPage(AddControlToTabPage);
                // Invoke blocks this worker thread until the UI thread has run
                // AddControlToTabPage, which catches its own exceptions.
                this.Invoke(objUserControl, new object[] { objADBrowser, "VIEW" });
        }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "LoadViewMode", ex);
            }
}

        /// <summary>
        /// Method To Add Control TO TabPage
        /// </summary>
        /// <param name="objUserControl">User Control Object</param>
        /// <param name="TabMode">Tab Mode</param>
        public void AddControlToTabPage(UserControl objUserControl,string TabMode)
        {
            try
            {
                // A null or empty mode adds nothing, yet the flag below is still raised.
                if (!string.IsNullOrEmpty(TabMode))
                {
                    // The comparison ignores case; a mode other than VIEW or SEARCH adds nothing.
                    if (TabMode.ToUpper() == "VIEW")
                    {
                        tabPage_View.Controls.Add(objUserControl);
                    }

                    if (TabMode.ToUpper() == "SEARCH")
                    {
                        tabPage_Search.Controls.Add(objUserControl);
                    }
                }
                // Raised after every call, the counterpart of btnRefresh_Click lowering it before
                // it opens the Processing dialog.
                ObjectHolder.obj_isCopyDone = true;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "AddControlToTabPage", ex);
            }
        }

        /// <summary>
        /// Method On Control Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ADBrowser_Load(object sender, EventArgs e)
        {
            try
            {
                // The Home button is enabled and the AD browser button disabled while this control
                // is shown.
                g_objMainWindow.toolStripButton_Home.Enabled = true;
                g_objMainWindow.toolStripButton_ADBrowser.Enabled = false;
                // View is the tab selected at start (SelectedIndex 0), so Load fills it here.
                Thread objViewThread = new Thread(LoadViewMode);
                objViewThread.Start();
                // Created and subscribed ahead of time so LoadSearchMode can reuse it when Search
                // is first chosen.
                objSearchUser = new SearchUser();
                objSearchUser.ShowSelectedUserDescription += new SearchUser.SelectedUserDescription(objSearchUser_ShowSelectedUserDescription);
                // Refresh is visible by default from the designer, so only Clear Search is hidden
                // on the View tab.
                if (tabControl_Mode.SelectedTab.Text.ToUpper() == "VIEW")
                {
                    btnClearSearch.Visible = false;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "ADBrowser_Load", ex);
            }
        }

        /// <summary>
        /// Method To Show Selected User Description
        /// </summary>
        /// <param name="SelectedUserDirEntry"></param>
        private void objSearchUser_ShowSelectedUserDescription(DirectoryEntry SelectedUserDirEntry)
        {
            try
            {
                // A null entry leaves the search page as it is.
                if (SelectedUserDirEntry != null)
                {
                    UserHTMLFormControl frm = new UserHTMLFormControl(SelectedUserDirEntry);
                    frm.Dock = DockStyle.Fill;
                    // Controls.Clear detaches the SearchUser without disposing it, so the detail
                    // form fills the page; Clear Search brings a fresh search control back.
                    tabPage_Search.Controls.Clear();
                    tabPage_Search.Controls.Add(frm);
                    frm.startLoad(SelectedUserDirEntry);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "objSearchUser_ShowSelectedUserDescription", ex);
            }
        }

        /// <summary>
        /// Method To Clear SearchPage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClearSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // Iterates over a copy because disposing a child removes it from the live Controls
                // collection, which would break the enumeration.
                foreach (Control objOldControl in new System.Collections.ArrayList(tabPage_Search.Controls))
                {
                    objOldControl.Dispose();
                }
                tabPage_Search.Controls.Clear();
                objSearchUser = new SearchUser();
                objSearchUser.ShowSelectedUserDescription += new SearchUser.SelectedUserDescription(objSearchUser_ShowSelectedUserDescription);
                objSearchUser.Dock = DockStyle.Fill;
                loadControlInTabPage objUserControl = new loadControlInTabPage(AddControlToTabPage);
                // Called from a click on the UI thread, so Invoke runs AddControlToTabPage at
                // once.
                this.Invoke(objUserControl, new object[] {objSearchUser, "SEARCH" });
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "btnClearSearch_Click", ex);
            }
        }

        /// <summary>
        /// Method To Load AD Browse Again
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // Lowered first so it only goes back up once a control has been added or the catch
                // below runs.
                ObjectHolder.obj_isCopyDone = false;
                // The Processing dialog runs modally on its own thread so this handler can
                // continue rebuilding the pages.
                Thread objProcessThread = new Thread(showProcess);
                objProcessThread.Start();
                // Nulling the cache makes LoadViewMode construct a new BrowseAD instead of
                // re-adding the disposed one.
                objADBrowser = null;
                foreach (Control objOldControl in new System.Collections.ArrayList(tabPage_View.Controls))
                {
                    objOldControl.Dispose();
                }
                tabPage_View.Controls.Clear();
                // The worker's Invoke cannot run until this handler returns, so the search page
                // rebuild below finishes before the new view control is added.
                Thread objViewThread = new Thread(LoadViewMode);
                objViewThread.Start();
                foreach (Control objOldControl in new System.Collections.ArrayList(tabPage_Search.Controls))
                {
                    objOldControl.Dispose();
                }
                tabPage_Search.Controls.Clear();
                // The new search control is not added here; LoadSearchMode adds it the next time
                // it runs.
                objSearchUser =new SearchUser();
                objSearchUser.ShowSelectedUserDescription += new SearchUser.SelectedUserDescription(objSearchUser_ShowSelectedUserDescription);
                if (tabControl_Mode.SelectedTab.Text.ToUpper() == "VIEW")
                {
                    btnClearSearch.Visible = false;
                }
                
            }
            catch (Exception ex)
            {
                // Raised on failure so the flag does not stay lowered.
                ObjectHolder.obj_isCopyDone = true;
                m_objLogFile.LogError(CLASS_NAME, "btnRefresh_Click", ex);
            }
        }

        /// <summary>
        /// Method To Show Process
        /// </summary>
        public static void showProcess()
        {
            try
            {
                Processing objProcess = new Processing();
                objProcess.ShowDialog();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "showProcess", ex);
            }
        }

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

        /// <summary>
        /// Of the 476 px height, the footer row takes a fixed 43 px and the two percentage rows
        /// split the remaining 433, about 25 px for the header and the rest for the tab body.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayout_Main = new TableLayoutPanel();
            this.pnlFooter = new Panel();
            this.btnClearSearch = new Button();
            this.pnlHeader = new Panel();
            this.lblStep = new Label();
            this.pnlBody = new Panel();
            this.tabControl_Mode = new TabControl();
            this.tabPage_View = new TabPage();
            this.tabPage_Search = new TabPage();
            this.btnRefresh = new Button();
            this.tableLayout_Main.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.pnlBody.SuspendLayout();
            this.tabControl_Mode.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayout_Main
            // 
            this.tableLayout_Main.ColumnCount = 1;
            this.tableLayout_Main.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayout_Main.Controls.Add(this.pnlFooter, 0, 2);
            this.tableLayout_Main.Controls.Add(this.pnlHeader, 0, 0);
            this.tableLayout_Main.Controls.Add(this.pnlBody, 0, 1);
            this.tableLayout_Main.Dock = DockStyle.Fill;
            this.tableLayout_Main.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tableLayout_Main.Location = new Point(0, 0);
            this.tableLayout_Main.Margin = new Padding(0);
            this.tableLayout_Main.Name = "tableLayout_Main";
            this.tableLayout_Main.RowCount = 3;
            this.tableLayout_Main.RowStyles.Add(new RowStyle(SizeType.Percent, 5.787037F));
            this.tableLayout_Main.RowStyles.Add(new RowStyle(SizeType.Percent, 94.21296F));
            this.tableLayout_Main.RowStyles.Add(new RowStyle(SizeType.Absolute, 43F));
            this.tableLayout_Main.Size = new Size(804, 476);
            this.tableLayout_Main.TabIndex = 0;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackgroundImage = ADManager.Properties.Resources.back3;
            this.pnlFooter.Controls.Add(this.btnRefresh);
            this.pnlFooter.Controls.Add(this.btnClearSearch);
            this.pnlFooter.Dock = DockStyle.Fill;
            this.pnlFooter.Location = new Point(0, 432);
            this.pnlFooter.Margin = new Padding(0);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new Size(804, 44);
            this.pnlFooter.TabIndex = 0;
            // 
            // btnClearSearch
            // 
            this.btnClearSearch.Anchor = AnchorStyles.None;
            this.btnClearSearch.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnClearSearch.ForeColor = Color.MidnightBlue;
            this.btnClearSearch.Location = new Point(349, 8);
            this.btnClearSearch.Name = "btnClearSearch";
            this.btnClearSearch.Size = new Size(106, 28);
            this.btnClearSearch.TabIndex = 1;
            this.btnClearSearch.Text = "Clear Search";
            this.btnClearSearch.UseVisualStyleBackColor = true;
            this.btnClearSearch.Click += new EventHandler(this.btnClearSearch_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackgroundImage = ADManager.Properties.Resources.TitleBack;
            this.pnlHeader.Controls.Add(this.lblStep);
            this.pnlHeader.Dock = DockStyle.Fill;
            this.pnlHeader.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.pnlHeader.Location = new Point(0, 0);
            this.pnlHeader.Margin = new Padding(0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(804, 25);
            this.pnlHeader.TabIndex = 0;
            // 
            // lblStep
            // 
            this.lblStep.Anchor = AnchorStyles.Left;
            this.lblStep.AutoSize = true;
            this.lblStep.BackColor = Color.Transparent;
            this.lblStep.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblStep.ForeColor = Color.White;
            this.lblStep.Location = new Point(3, 6);
            this.lblStep.Name = "lblStep";
            this.lblStep.Size = new Size(76, 13);
            this.lblStep.TabIndex = 1;
            this.lblStep.Text = "AD Browse";
            // 
            // pnlBody
            // 
            this.pnlBody.BackgroundImage = ADManager.Properties.Resources.panelBack;
            this.pnlBody.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlBody.Controls.Add(this.tabControl_Mode);
            this.pnlBody.Dock = DockStyle.Fill;
            this.pnlBody.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.pnlBody.Location = new Point(0, 25);
            this.pnlBody.Margin = new Padding(0);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new Size(804, 407);
            this.pnlBody.TabIndex = 1;
            // 
            // tabControl_Mode
            // 
            this.tabControl_Mode.Controls.Add(this.tabPage_View);
            this.tabControl_Mode.Controls.Add(this.tabPage_Search);
            this.tabControl_Mode.Dock = DockStyle.Fill;
            this.tabControl_Mode.Location = new Point(0, 0);
            this.tabControl_Mode.Margin = new Padding(0);
            this.tabControl_Mode.Name = "tabControl_Mode";
            this.tabControl_Mode.SelectedIndex = 0;
            this.tabControl_Mode.Size = new Size(804, 407);
            this.tabControl_Mode.TabIndex = 0;
            this.tabControl_Mode.SelectedIndexChanged += new EventHandler(this.tabControl_Mode_SelectedIndexChanged);
            // 
            // tabPage_View
            // 
            this.tabPage_View.Location = new Point(4, 22);
            this.tabPage_View.Margin = new Padding(0);
            this.tabPage_View.Name = "tabPage_View";
            this.tabPage_View.Padding = new Padding(3);
            this.tabPage_View.Size = new Size(796, 381);
            this.tabPage_View.TabIndex = 0;
            this.tabPage_View.Text = "View";
            this.tabPage_View.UseVisualStyleBackColor = true;
            // 
            // tabPage_Search
            // 
            this.tabPage_Search.Location = new Point(4, 22);
            this.tabPage_Search.Margin = new Padding(0);
            this.tabPage_Search.Name = "tabPage_Search";
            this.tabPage_Search.Padding = new Padding(3);
            this.tabPage_Search.Size = new Size(796, 381);
            this.tabPage_Search.TabIndex = 1;
            this.tabPage_Search.Text = "Search";
            this.tabPage_Search.UseVisualStyleBackColor = true;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = AnchorStyles.None;
            this.btnRefresh.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnRefresh.ForeColor = Color.MidnightBlue;
            this.btnRefresh.Location = new Point(349, 8);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(106, 28);
            this.btnRefresh.TabIndex = 2;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            // 
            // ADBrowser
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayout_Main);
            this.Name = "ADBrowser";
            this.Size = new Size(804, 476);
            this.Load += new EventHandler(this.ADBrowser_Load);
            this.tableLayout_Main.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.pnlBody.ResumeLayout(false);
            this.tabControl_Mode.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
