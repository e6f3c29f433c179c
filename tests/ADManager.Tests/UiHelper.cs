// Test helper: runs the program's controls on a thread of their own with a message loop,
// waits for what they show, and answers the message boxes they open.
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace ADManager.Tests
{
    internal static class UiHelper
    {
        /// <summary>
        /// One host form on one UI thread, shared by all tests and created on first use.
        /// </summary>
        private static Form s_host;

        /// <summary>Runs p_action on the UI thread and returns its result.</summary>
        public static T Run<T>(Func<T> p_action)
        {
            // The lock makes concurrent first calls create just one host thread.
            lock (typeof(UiHelper))
            {
                if (s_host == null)
                {
                    ManualResetEvent ready = new ManualResetEvent(false);
                    Thread thread = new Thread(() =>
                    {
                        s_host = new Form { ShowInTaskbar = false, Text = "test host" };
                        // Reading Handle creates the window handle, which Invoke needs; ready is
                        // set only after that.
                        IntPtr handle = s_host.Handle;
                        ready.Set();
                        // A message loop with no main form; the background thread doesn't keep the
                        // test process alive.
                        Application.Run();
                    });
                    thread.IsBackground = true;
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start();
                    ready.WaitOne();
                }
            }
            // Invoke blocks until the action finishes and rethrows its exception on the calling
            // thread.
            return (T)s_host.Invoke(p_action);
        }

        public static void Run(Action p_action)
        {
            Run<object>(() => { p_action(); return null; });
        }

        /// <summary>Shows p_control docked in a form of its own on the UI thread; the form is returned.</summary>
        public static Form Show(Control p_control)
        {
            return Run(() =>
            {
                Form form = new Form { Width = 900, Height = 600 };
                p_control.Dock = DockStyle.Fill;
                form.Controls.Add(p_control);
                form.Show();
                return form;
            });
        }

        /// <summary>Waits until p_condition holds on the UI thread; false after p_seconds.</summary>
        public static bool WaitUntil(Func<bool> p_condition, int p_seconds = 30)
        {
            // The condition is checked on the UI thread every 100 ms until the deadline.
            DateTime end = DateTime.Now.AddSeconds(p_seconds);
            while (DateTime.Now < end)
            {
                if (Run(p_condition))
                {
                    return true;
                }
                Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>The first open form of type T, or null.</summary>
        public static T FindForm<T>() where T : Form
        {
            return OpenForms().OfType<T>().FirstOrDefault();
        }

        /// <summary>Waits for a message box, closes it with OK and returns its text; null when none came.</summary>
        public static string CloseAlert(int p_seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(p_seconds);
            while (DateTime.Now < end)
            {
                // The alert form is matched by its type name and its text read from a private
                // field, so renaming either breaks this.
                Form box = OpenForms().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                if (box != null)
                {
                    string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                    // until its modal loop has taken the answer
                    while (OpenForms().Contains(box))
                    {
                        // Setting DialogResult ends the modal loop; it is repeated until the box
                        // has really closed.
                        box.Invoke(new MethodInvoker(() => box.DialogResult = DialogResult.OK));
                        Thread.Sleep(200);
                    }
                    return text;
                }
                Thread.Sleep(100);
            }
            return null;
        }

        private static Form[] OpenForms()
        {
            try
            {
                // The open-forms list can change while another thread enumerates it; an empty
                // array makes the caller poll again.
                return Application.OpenForms.Cast<Form>().ToArray();
            }
            catch (InvalidOperationException)
            {
                return new Form[0];
            }
        }
    }
}
