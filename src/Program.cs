/*
 * Starts the desktop application. It refuses a second instance through a named kernel32 mutex,
 * sets the title from the "pdo" setting, and shows a splash screen for the configured time before
 * running MainWindow's message loop. Exceptions are logged through log4net, and the finally block
 * releases the mutex and disposes the splash on every exit path.
 */
using log4net;
using PrinoVex.Gadgets;
using System;
using System.Configuration;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PrinoVex.Migration.ADBrowser;
using ADManager.Classes;

namespace ADManager
{
    internal static class Program
    {
        public static ILog m_objLogFile = LogManager.GetLogger("Form1 class");

        /// <summary>
        /// SetLastError = true is what lets Marshal.GetLastWin32Error read the error code right
        /// after CreateMutex.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr CreateMutex(IntPtr lpMutexAttributes, bool bInitialOwner, string lpName);

        [DllImport("kernel32.dll")]
        public static extern bool ReleaseMutex(IntPtr hMutex);

        [STAThread]
        static void Main()
        {
            Splash splash = null;

            IntPtr securityVal = IntPtr.Zero;
            IntPtr mutexVal = IntPtr.Zero;
            int m_productOption = 0;

            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Asks for initial ownership of the mutex named "ADManager".
                mutexVal = CreateMutex(securityVal, true, "ADManager");
                if (mutexVal != IntPtr.Zero)
                {
                    // When the last Win32 error is 183, the code treats the mutex as held by
                    // another running copy, shows an alert and returns; the finally block still
                    // releases the handle.
                    if (Marshal.GetLastWin32Error() == 183)
                    {
                        Util.ShowAlert(MessageClass.CompanyName, MessageClass.AppTitle, "Application is already running.", Choice.OK, IconType.INFORMATION);
                        return;
                    }
                }

                // TryParse leaves 0 when "pdo" is missing or not numeric, so that case also sets
                // this title.
                int.TryParse(ConfigurationManager.AppSettings["pdo"], out m_productOption);
                if (m_productOption == 0)
                {
                    MessageClass.AppTitle = "PrinoVex AD Browser ";
                }

                splash = new Splash();
                splash.Show();
                Application.DoEvents();

                // The delay is the first value of "SplashTime" in milliseconds; a missing or
                // non-numeric value throws, which the catch logs, and MainWindow is then not
                // shown.
                System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings.GetValues("SplashTime")[0].ToString()));

                splash.Close();
                Application.Run(new MainWindow());
            }
            catch (Exception Ex)
            {
                m_objLogFile.Error("Program->Main:: " + Ex.Message);
                m_objLogFile.Error("StackTrace:: " + Ex.StackTrace);
            }
            finally
            {
                if (mutexVal != IntPtr.Zero)
                {
                    ReleaseMutex(mutexVal);
                }

                if (splash != null)
                {
                    splash.Dispose();
                }
            }
        }

    }
}
