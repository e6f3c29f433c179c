/*
 * Checks the SearchUser control on its own and inside the ADBrowser's search tab: matching, the
 * alerts for empty and unmatched text, the More Information details, clearing, and CSV export.
 * Controls are reached by name with a recursive find, and grid content is flattened to sorted
 * strings so assertions don't depend on row order. exportCSV is run on a separate thread so the
 * test thread can close the alert it raises.
 */
using System;
using System.DirectoryServices;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ADManager.Tests
{
    public class SearchUserTests
    {
        /// <summary>
        /// Searches all nested controls by Name and gives null when none matches, since a null from
        /// FirstOrDefault casts to null.
        /// </summary>
        private static T find<T>(Control p_parent, string p_name) where T : Control
        {
            return (T)p_parent.Controls.Find(p_name, true).FirstOrDefault();
        }

        private static void search(SearchUser p_search, string p_text)
        {
            UiHelper.Run(() =>
            {
                find<TextBox>(p_search, "txtBoxSearchUser").Text = p_text;
                find<Button>(p_search, "btnSearchUser").PerformClick();
            });
        }

        private static string[] rows(SearchUser p_search)
        {
            return UiHelper.Run(() => find<DataGridView>(p_search, "gridView_SearchUser").Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Take(4).Select(c => c.Value))).OrderBy(r => r).ToArray());
        }

        [Fact]
        public void Search_ListsTheMatchingUsersAndEnablesExport()
        {
            SearchUser searchUser = UiHelper.Run(() => new SearchUser());
            Form form = UiHelper.Show(searchUser);
            try
            {
                // Three users match ann, each having it in the name shown: Ann Smith, Dave Hanna
                // and Joanne Brown.
                search(searchUser, "ann");
                // The test takes an enabled export button as the sign that the search has
                // finished.
                Assert.True(UiHelper.WaitUntil(() => find<Button>(searchUser, "btnExportCSV").Enabled));
                Assert.Equal(new[]
                {
                    "asmith|asmith@example.com|Ann Smith|More Information",
                    "dhanna|dhanna@example.com|Dave Hanna|More Information",
                    "jbrown|jbrown@example.com|Joanne Brown|More Information"
                }, rows(searchUser));

                // a '*' is taken as typed: a...h, not *a*h*
                search(searchUser, "a*h");
                // Waiting for exactly one row matters: the three rows of the previous search stay
                // until the new result replaces them, with export still enabled.
                Assert.True(UiHelper.WaitUntil(() => rows(searchUser).Length == 1 && find<Button>(searchUser, "btnExportCSV").Enabled));
                Assert.StartsWith("asmith|", rows(searchUser)[0]);
            }
            finally
            {
                UiHelper.Run(() => form.Close());
            }
        }

        [Fact]
        public void Search_AlertsOnEmptyTextAndOnNoMatch()
        {
            SearchUser searchUser = UiHelper.Run(() => new SearchUser());
            Form form = UiHelper.Show(searchUser);
            try
            {
                search(searchUser, "");
                Assert.Equal("Please enter the user name.", UiHelper.CloseAlert());

                search(searchUser, "nobody-here");
                Assert.Equal("Your search does not match with any user in the domain, please try with different search.", UiHelper.CloseAlert());
                Assert.Empty(rows(searchUser));
                Assert.False(UiHelper.Run(() => find<Button>(searchUser, "btnExportCSV").Enabled));
            }
            finally
            {
                UiHelper.Run(() => form.Close());
            }
        }

        /// <summary>
        /// Opens a MainWindow with the AD Browser and selects the second tab of tabControl_Mode;
        /// the returned getter reads TabPages[1] anew on each call, and callers wait for the
        /// SearchUser to appear there.
        /// </summary>
        private static ADBrowser showSearchTab(out MainWindow p_window, out Func<TabPage> p_searchTab)
        {
            MainWindow window = UiHelper.Run(() => { MainWindow w = new MainWindow(); w.Show(); w.toolStripButton_ADBrowser.PerformClick(); return w; });
            // Find matches on Name, so this needs the ADBrowser control's Name to be ADBrowser.
            ADBrowser browser = UiHelper.Run(() => window.Controls.Find("ADBrowser", true).OfType<ADBrowser>().First());
            TabControl tabs = UiHelper.Run(() => find<TabControl>(browser, "tabControl_Mode"));
            UiHelper.Run(() => tabs.SelectedIndex = 1);
            p_window = window;
            p_searchTab = () => (TabPage)tabs.TabPages[1];
            return browser;
        }

        [Fact]
        public void MoreInformation_ShowsThatUsersAttributesInTheSearchTab()
        {
            MainWindow window;
            Func<TabPage> searchTab;
            showSearchTab(out window, out searchTab);
            try
            {
                Assert.True(UiHelper.WaitUntil(() => searchTab().Controls.OfType<SearchUser>().Any()));
                SearchUser searchUser = UiHelper.Run(() => searchTab().Controls.OfType<SearchUser>().First());
                search(searchUser, "jbrown");
                Assert.True(UiHelper.WaitUntil(() => rows(searchUser).Length == 1));

                // Calls the cell click handler directly for column 3 of row 0, the fourth cell,
                // which rows() shows as More Information.
                UiHelper.Run(() => typeof(SearchUser).GetMethod("gridView_SearchUser_CellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(searchUser, new object[] { null, new DataGridViewCellEventArgs(3, 0) }));

                // SingleOrDefault also fails the test if more than one details control is there.
                UserHTMLFormControl details = UiHelper.Run(() => searchTab().Controls.OfType<UserHTMLFormControl>().SingleOrDefault());
                Assert.NotNull(details);
                Assert.Contains(UiHelper.Run(() => details.listView_Attributes.Items.Cast<ListViewItem>().ToArray()),
                    i => i.Text.ToLower() == "samaccountname" && i.SubItems[1].Text == "jbrown");
            }
            finally
            {
                UiHelper.Run(() => window.Close());
            }
        }

        [Fact]
        public void ClearSearch_PutsAnEmptySearchBack()
        {
            MainWindow window;
            Func<TabPage> searchTab;
            ADBrowser browser = showSearchTab(out window, out searchTab);
            try
            {
                Assert.True(UiHelper.WaitUntil(() => searchTab().Controls.OfType<SearchUser>().Any()));
                SearchUser first = UiHelper.Run(() => searchTab().Controls.OfType<SearchUser>().First());
                search(first, "ann");
                Assert.True(UiHelper.WaitUntil(() => rows(first).Length == 3));

                UiHelper.Run(() => find<Button>(browser, "btnClearSearch").PerformClick());

                // Single shows the old SearchUser was replaced rather than kept beside a new one,
                // and NotSame shows the one left is new.
                SearchUser cleared = UiHelper.Run(() => searchTab().Controls.OfType<SearchUser>().Single());
                Assert.NotSame(first, cleared);
                Assert.Empty(rows(cleared));
                Assert.Equal("", UiHelper.Run(() => find<TextBox>(cleared, "txtBoxSearchUser").Text));
            }
            finally
            {
                UiHelper.Run(() => window.Close());
            }
        }

        [Fact]
        public void ExportCSV_WritesBothFilesIntoTheFolderThenNumberedOnes()
        {
            SearchUser searchUser = UiHelper.Run(() => new SearchUser());
            Form form = UiHelper.Show(searchUser);
            // A fresh folder per run, so numbering starts from the unnumbered file names.
            string folder = Path.Combine(Path.GetTempPath(), "adbrowser-export-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // exportCSV is called on its own thread because the alert it shows blocks that thread
            // until this one closes it; the join is limited to 20 seconds.
            Action<string, string> export = (p_folder, p_alert) =>
            {
                Thread thread = new Thread(() => typeof(SearchUser).GetMethod("exportCSV", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(searchUser, new object[] { p_folder }));
                thread.Start();
                Assert.Equal(p_alert, UiHelper.CloseAlert());
                Assert.True(thread.Join(20000));
            };
            try
            {
                search(searchUser, "ann");
                Assert.True(UiHelper.WaitUntil(() => find<Button>(searchUser, "btnExportCSV").Enabled));

                export(folder, "CSV saved successfully.");
                // The second export into the same folder gives the _1 names.
                export(folder, "CSV saved successfully.");
                // a folder that can't be written to, here one removed after it was chosen
                export(Path.Combine(folder, "removed"), "Unable to save CSV.");

                // Ordinal order puts HTMLCSV.csv before HTMLCSV_1.csv because '.' is below '_',
                // and no file came from the export to the removed folder.
                Assert.Equal(new[] { "HTMLCSV.csv", "HTMLCSV_1.csv", "RawCSV.csv", "RawCSV_1.csv" },
                    Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal));
                string[] html = File.ReadAllLines(Path.Combine(folder, "HTMLCSV.csv"));
                Assert.StartsWith("sAMAccountName,First Name,Last Name,Display Name,", html[0]);
                // Four lines: the header and the three users found for ann.
                Assert.Equal(4, html.Length);
                Assert.Contains(html, l => l.StartsWith("asmith,Ann,Smith,Ann Smith,"));
                string[] raw = File.ReadAllLines(Path.Combine(folder, "RawCSV_1.csv"));
                Assert.StartsWith("accountexpires,admincount,badpasswordtime,", raw[0]);
                Assert.Equal(4, raw.Length);
            }
            finally
            {
                UiHelper.Run(() => form.Close());
                // Removes the folder and everything exported into it.
                Directory.Delete(folder, true);
            }
        }
    }
}
