/*
 * Shows a small fixed dialog with no control box. Its label copies
 * ObjectHolder.obj_ProcessingTextMsg once, while the form is built, so that message must be set
 * before construction. A WinForms timer ticks every 200 ms on the UI thread and closes the form as
 * soon as ObjectHolder.obj_isCopyDone is true; nothing here resets that flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ADManager;
using ADManager.Classes;

namespace QUARENOR.Migration.Sharepoint
{
    /// <summary>
    /// Wait dialog: shows ObjectHolder.obj_ProcessingTextMsg and closes itself once ObjectHolder.obj_isCopyDone is set.
    /// </summary>
    public class Processing : Form
    {
        public const string CLASS_NAME = "Processing";
        public static Logger.ExceptionLogger m_objLogFile = new Logger.ExceptionLogger("");

        private System.ComponentModel.IContainer components = null;
        private Label lblMessage;
        private Timer timer_CheckDone;

        public Processing()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Closes the dialog once the work is done
        /// </summary>
        private void timer_CheckDone_Tick(object sender, EventArgs e)
        {
            try
            {
                if (ObjectHolder.obj_isCopyDone)
                {
                    // Stopped before Close so that no later tick runs against a form that is
                    // already closing.
                    timer_CheckDone.Stop();
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "timer_CheckDone_Tick", ex);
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblMessage = new Label();
            this.timer_CheckDone = new Timer(this.components);
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Dock = DockStyle.Fill;
            this.lblMessage.Font = new Font("Verdana", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.ForeColor = Color.MidnightBlue;
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Text = ObjectHolder.obj_ProcessingTextMsg;
            this.lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // timer_CheckDone
            // 
            this.timer_CheckDone.Enabled = true;
            this.timer_CheckDone.Interval = 200;
            this.timer_CheckDone.Tick += new EventHandler(this.timer_CheckDone_Tick);
            // 
            // Processing
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(300, 80);
            this.ControlBox = false;
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "Processing";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = MessageClass.AppTitle;
            this.ResumeLayout(false);
        }
    }
}
