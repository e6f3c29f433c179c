/*
 * Runs the program in-process through its assembly entry point and checks it from outside: the
 * splash then the main window, the second-instance alert, the toolbar swapping the body, and an
 * error reaching the log file. Forms are found by polling, since the program thread shows them on
 * its own schedule, and each program thread is closed through its main window and then joined with
 * a time limit.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ADManager.Tests
{
    public class ProgramTests
    {
        private static Thread startProgram()
        {
            // Invoke with null arguments works only for a Main without parameters; a Main taking
            // string[] would throw TargetParameterCountException.
            Thread thread = new Thread(() => typeof(MainWindow).Assembly.EntryPoint.Invoke(null, null));
            // Windows Forms needs its UI thread in a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return thread;
        }

        /// <summary>
        /// Polls up to 300 times at 100 ms, about 30 seconds, and gives null if no MainWindow
        /// appears.
        /// </summary>
        private static MainWindow waitForMainWindow()
        {
            MainWindow window = null;
            for (int i = 0; i < 300 && window == null; i++)
            {
                Thread.Sleep(100);
                window = UiHelper.FindForm<MainWindow>();
            }
            return window;
        }

        private static void close(Form p_form, Thread p_thread)
        {
            // The form belongs to the program's thread, so Close is sent there with Invoke.
            p_form.Invoke(new MethodInvoker(p_form.Close));
            Assert.True(p_thread.Join(20000));
        }

        [Fact]
        public void Start_ShowsTheSplashThenTheMainWindowWithTheBrowserTitle()
        {
            Thread program = startProgram();
            bool splashSeen = false;
            // Short 20 ms steps, about six seconds in all, so a brief splash is not missed.
            for (int i = 0; i < 300 && !splashSeen; i++)
            {
                Thread.Sleep(20);
                splashSeen = UiHelper.FindForm<Splash>() != null;
            }
            MainWindow window = waitForMainWindow();

            Assert.True(splashSeen);
            Assert.NotNull(window);
            Assert.Equal("PrinoVex AD Browser ", window.Text);
            Assert.Null(UiHelper.FindForm<Splash>());
            close(window, program);
        }

        [Fact]
        public void SecondStart_AlertsAlreadyRunningAndExits()
        {
            Thread first = startProgram();
            MainWindow window = waitForMainWindow();
            Thread second = startProgram();

            Assert.Equal("Application is already running.", UiHelper.CloseAlert());
            // The second start must end on its own once its alert is closed.
            Assert.True(second.Join(20000));
            Assert.Single(Application.OpenForms.OfType<MainWindow>());
            close(window, first);
        }

        [Fact]
        public void Toolbar_ADBrowserShowsTheBrowserAndHomeGoesBack()
        {
            MainWindow window = UiHelper.Run(() => { MainWindow w = new MainWindow(); w.Show(); return w; });
            Func<Control> body = () => window.Controls.Find("pnlBody", false)[0];
            try
            {
                Assert.False(UiHelper.Run(() => window.toolStripButton_Home.Enabled));

                UiHelper.Run(() => window.toolStripButton_ADBrowser.PerformClick());
                // The AD Browser handler shown in MainWindow doesn't touch the toolbar buttons, so
                // the test waits for their change.
                Assert.True(UiHelper.WaitUntil(() => body().Controls[0] is ADBrowser && window.toolStripButton_Home.Enabled));
                Assert.False(UiHelper.Run(() => window.toolStripButton_ADBrowser.Enabled));

                UiHelper.Run(() => window.toolStripButton_Home.PerformClick());
                Assert.False(UiHelper.Run(() => body().Controls.OfType<ADBrowser>().Any()));
                Assert.True(UiHelper.Run(() => window.toolStripButton_ADBrowser.Enabled && !window.toolStripButton_Home.Enabled));
            }
            finally
            {
                UiHelper.Run(() => window.Close());
            }
        }

        [Fact]
        public void Error_IsWrittenToTheLogFileThatAppConfigNames()
        {
            string logFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ADManager.log");
            // The length before the test is kept so that only new lines are read: with 1200 bytes
            // already logged, reading starts at byte 1200.
            long logLength = File.Exists(logFile) ? new FileInfo(logFile).Length : 0;
            BrowseAD browser = new BrowseAD();

            // nothing selected: the handler fails and logs it
            UiHelper.Run(() => typeof(BrowseAD).GetMethod("treeView_AD_AfterSelect", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(browser, new object[] { null, null }));

            // FileShare.ReadWrite lets the open succeed while the logger still has the file open
            // for writing.
            using (FileStream stream = new FileStream(logFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                stream.Seek(logLength, SeekOrigin.Begin);
                // Single requires exactly one new line naming that class and method in the
                // class->method form LogError writes.
                Assert.Contains("ERROR", new StreamReader(stream).ReadToEnd().Split('\n').Single(l => l.Contains("ADBrowser->treeView_AD_AfterSelect")));
            }
        }
    }
}
