/*
 * Builds the main form, whose toolbar swaps the content of one body panel between a title label
 * and an ADBrowser control. The label is made once and kept across swaps, while each AD Browser
 * click builds a new ADBrowser that a later Home click disposes. Exceptions in either click
 * handler go to the shared static logger instead of to the user.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ADManager.Classes;

namespace ADManager
{
    /// <summary>
    /// Main window: a toolbar with Home and AD Browser, and the body that shows the home view or the AD Browser.
    /// </summary>
    public class MainWindow : Form
    {
        public const string CLASS_NAME = "MainWindow";
        public static Logger.ExceptionLogger m_objLogFile = new Logger.ExceptionLogger("");

        private System.ComponentModel.IContainer components = null;
        private ToolStrip toolStrip_Main;
        internal ToolStripButton toolStripButton_Home;
        internal ToolStripButton toolStripButton_ADBrowser;
        private Panel pnlBody;
        private Label lblHome;

        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the home view in the body
        /// </summary>
        private void toolStripButton_Home_Click(object sender, EventArgs e)
        {
            try
            {
                // The loop runs over a copy, since each Dispose removes that control from
                // pnlBody.Controls while the collection is being walked.
                foreach (Control objOldControl in new System.Collections.ArrayList(pnlBody.Controls))
                {
                    objOldControl.Dispose();
                }
                pnlBody.Controls.Clear();
                // The AD Browser handler's Clear only removed lblHome without disposing it, so the
                // same label can be put back here.
                pnlBody.Controls.Add(lblHome);
                toolStripButton_Home.Enabled = false;
                toolStripButton_ADBrowser.Enabled = true;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "toolStripButton_Home_Click", ex);
            }
        }

        /// <summary>
        /// Shows the AD Browser in the body
        /// </summary>
        private void toolStripButton_ADBrowser_Click(object sender, EventArgs e)
        {
            try
            {
                ADBrowser objADBrowser = new ADBrowser(this);
                objADBrowser.Dock = DockStyle.Fill;
                // Mono raises Load while it creates the handle of a visible control, before Invoke knows its thread:
                // the handle is made hidden, so that the threads that Load starts reach this thread
                objADBrowser.Visible = false;
                IntPtr objHandle = objADBrowser.Handle;
                pnlBody.Controls.Clear();
                pnlBody.Controls.Add(objADBrowser);
                objADBrowser.Visible = true;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "toolStripButton_ADBrowser_Click", ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Fill panel is added before the tool strip, which docks to the top by default;
        /// docking starts from the last control added, so the strip takes the top row and the panel
        /// the rest. Home starts disabled because the body starts on lblHome.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip_Main = new ToolStrip();
            this.toolStripButton_Home = new ToolStripButton();
            this.toolStripButton_ADBrowser = new ToolStripButton();
            this.pnlBody = new Panel();
            this.lblHome = new Label();
            this.toolStrip_Main.SuspendLayout();
            this.pnlBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip_Main
            // 
            this.toolStrip_Main.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip_Main.Items.AddRange(new ToolStripItem[] {
            this.toolStripButton_Home,
            this.toolStripButton_ADBrowser});
            this.toolStrip_Main.Location = new Point(0, 0);
            this.toolStrip_Main.Name = "toolStrip_Main";
            this.toolStrip_Main.Size = new Size(804, 25);
            this.toolStrip_Main.TabIndex = 0;
            // 
            // toolStripButton_Home
            // 
            this.toolStripButton_Home.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButton_Home.Enabled = false;
            this.toolStripButton_Home.Name = "toolStripButton_Home";
            this.toolStripButton_Home.Text = "Home";
            this.toolStripButton_Home.Click += new EventHandler(this.toolStripButton_Home_Click);
            // 
            // toolStripButton_ADBrowser
            // 
            this.toolStripButton_ADBrowser.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButton_ADBrowser.Name = "toolStripButton_ADBrowser";
            this.toolStripButton_ADBrowser.Text = "AD Browser";
            this.toolStripButton_ADBrowser.Click += new EventHandler(this.toolStripButton_ADBrowser_Click);
            // 
            // pnlBody
            // 
            this.pnlBody.BackgroundImage = ADManager.Properties.Resources.panelBack;
            this.pnlBody.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlBody.Controls.Add(this.lblHome);
            this.pnlBody.Dock = DockStyle.Fill;
            this.pnlBody.Location = new Point(0, 25);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new Size(804, 476);
            this.pnlBody.TabIndex = 1;
            // 
            // lblHome
            // 
            this.lblHome.BackColor = Color.Transparent;
            this.lblHome.Dock = DockStyle.Fill;
            this.lblHome.Font = new Font("Verdana", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHome.ForeColor = Color.MidnightBlue;
            this.lblHome.Name = "lblHome";
            this.lblHome.Text = MessageClass.AppTitle;
            this.lblHome.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(804, 501);
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.toolStrip_Main);
            this.Name = "MainWindow";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = MessageClass.AppTitle;
            this.toolStrip_Main.ResumeLayout(false);
            this.toolStrip_Main.PerformLayout();
            this.pnlBody.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
