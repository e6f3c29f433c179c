/*
 * Shows a borderless 500 by 300 form, centred and kept off the taskbar, filled with a stretched
 * resource image.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ADManager
{
    /// <summary>
    /// Splash screen shown while the program starts.
    /// </summary>
    public class Splash : Form
    {
        public Splash()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Splash
            // 
            this.BackgroundImage = ADManager.Properties.Resources.spalsh_ad_browser;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(500, 300);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "Splash";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Splash";
            this.ResumeLayout(false);
        }
    }
}
