/*
 * Checks the directory reader and the BrowseAD views against a directory server with known
 * contents: domain EXAMPLE.COM, five users and five OUs. A test that stops the server or adds an
 * entry undoes it in a finally block, so the other tests see the same data. treePaths and findNode
 * walk the TreeView recursively, either to compare the whole tree as paths or to reach one node.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PrinoVex.Migration.ADReader;
using Xunit;

namespace ADManager.Tests
{
    public class BrowseADTests
    {
        /// <summary>
        /// Depth-first list of every node's FullPath, sorted so the result doesn't depend on the
        /// order the tree was filled in; with the default backslash separator, EXAMPLE.COM\Sales
        /// sorts just before EXAMPLE.COM\Sales\ASMITH.
        /// </summary>
        private static string[] treePaths(TreeNodeCollection p_nodes)
        {
            List<string> paths = new List<string>();
            foreach (TreeNode node in p_nodes)
            {
                paths.Add(node.FullPath);
                paths.AddRange(treePaths(node.Nodes));
            }
            return paths.OrderBy(p => p).ToArray();
        }

        [Fact]
        public void Reader_ReadsTheDomainNameEveryUserAndEveryOU()
        {
            ADReaderEngine engine = new ADReaderEngine();
            List<string> users = new List<string>();
            int ous = 0;
            Exception error = null;
            engine.GetADUserDirEntryEvent += e => users.Add(e.Properties["sAMAccountName"].Value.ToString());
            engine.GetADOUDirEntryEvent += e => ous++;
            engine.UnableToConnectEvent += ex => error = ex;

            Assert.Equal("EXAMPLE.COM", engine.readDomainName());
            // The lists are checked as soon as this returns, so the events must have been raised
            // by then.
            engine.readAllUsersInformation();

            Assert.Null(error);
            Assert.Equal(new[] { "asmith", "bjones", "dhanna", "estone", "jbrown" }, users.OrderBy(u => u));
            // The five match the tree's Sales, Sales\East, Support, Support\East and
            // Support\East\Lab; the tree's Users node is not counted among them.
            Assert.Equal(5, ous);
        }

        [Fact]
        public void DirectoryDown_ReaderRaisesUnableToConnectAndTheBrowserAlerts()
        {
            // Restarted in finally even after a failed assertion, so later tests find the server
            // up.
            DirectoryStandIn.Stop();
            try
            {
                ADReaderEngine engine = new ADReaderEngine();
                Exception error = null;
                engine.UnableToConnectEvent += ex => error = ex;
                // With the server down the reader gives null and reports the error through
                // UnableToConnectEvent instead of throwing.
                Assert.Null(engine.readDomainName());
                Assert.NotNull(error);

                BrowseAD browser = UiHelper.Run(() => new BrowseAD());
                // init runs on its own thread because each alert it shows blocks its caller until
                // it is closed, and this thread has to close them.
                Thread init = new Thread(() => UiHelper.Run(() => browser.init()));
                init.Start();
                // once for the domain name, once for the users
                Assert.StartsWith("Unable to connect Active Directory,", UiHelper.CloseAlert());
                Assert.StartsWith("Unable to connect Active Directory,", UiHelper.CloseAlert());
                // The limit makes a hung init fail the test instead of hanging the run.
                Assert.True(init.Join(20000));
                Assert.Equal(0, UiHelper.Run(() => browser.treeView_AD.Nodes.Count));
            }
            finally
            {
                DirectoryStandIn.Start();
            }
        }

        [Fact]
        public void Init_BuildsTheTreeWithEachUserUnderItsOU()
        {
            BrowseAD browser = UiHelper.Run(() => new BrowseAD());
            Form form = UiHelper.Show(browser);
            try
            {
                // The tree is read right after Show, with no wait. Users appear under their
                // upper-cased account name, asmith as ASMITH, and the two East nodes stay apart
                // because their paths differ.
                Assert.Equal(new[]
                {
                    @"EXAMPLE.COM", @"EXAMPLE.COM\Sales", @"EXAMPLE.COM\Sales\ASMITH", @"EXAMPLE.COM\Sales\East",
                    @"EXAMPLE.COM\Sales\East\ESTONE", @"EXAMPLE.COM\Sales\East\JBROWN",
                    // an OU under the second OU named East
                    @"EXAMPLE.COM\Support", @"EXAMPLE.COM\Support\East", @"EXAMPLE.COM\Support\East\Lab", @"EXAMPLE.COM\Users",
                    @"EXAMPLE.COM\Users\BJONES", @"EXAMPLE.COM\Users\DHANNA"
                }, UiHelper.Run(() => treePaths(browser.treeView_AD.Nodes)));
            }
            finally
            {
                UiHelper.Run(() => form.Close());
            }
        }

        [Fact]
        public void SelectingAUser_ListsItsAttributesAndAFolderAnEmptyList()
        {
            BrowseAD browser = UiHelper.Run(() => new BrowseAD());
            Form form = UiHelper.Show(browser);
            // Looked up anew on each call, so it reads whatever control pnlProperties holds after
            // the latest selection.
            Func<ListView> attributes = () => ((UserHTMLFormControl)browser.Controls.Find("pnlProperties", true)[0].Controls[0]).listView_Attributes;
            try
            {
                UiHelper.Run(() => browser.treeView_AD.SelectedNode = findNode(browser.treeView_AD.Nodes, "ASMITH"));
                // Keys are lower-cased so the lookups don't depend on how the names are cased; a
                // name listed twice would make ToDictionary throw.
                Dictionary<string, string> values = UiHelper.Run(() => attributes().Items.Cast<ListViewItem>().ToDictionary(i => i.Text.ToLower(), i => i.SubItems[1].Text));
                Assert.Equal("asmith", values["samaccountname"]);
                Assert.Equal("CN=Sales Team,OU=Sales,DC=example,DC=com;CN=All Staff,CN=Users,DC=example,DC=com", values["memberof"]);

                UiHelper.Run(() => browser.treeView_AD.SelectedNode = findNode(browser.treeView_AD.Nodes, "Sales"));
                Assert.Equal(0, UiHelper.Run(() => attributes().Items.Count));
            }
            finally
            {
                UiHelper.Run(() => form.Close());
            }
        }

        /// <summary>
        /// Preorder search for the first node whose Text equals p_text exactly, case included, or
        /// null; with a repeated text such as East it would give whichever comes first, so the
        /// tests only look up unique texts.
        /// </summary>
        private static TreeNode findNode(TreeNodeCollection p_nodes, string p_text)
        {
            foreach (TreeNode node in p_nodes)
            {
                if (node.Text == p_text)
                {
                    return node;
                }
                TreeNode found = findNode(node.Nodes, p_text);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        [Fact]
        public void Refresh_ShowsProcessingAndRebuildsTheTreeFromTheDirectory()
        {
            MainWindow window = UiHelper.Run(() => { MainWindow w = new MainWindow(); w.Show(); w.toolStripButton_ADBrowser.PerformClick(); return w; });
            // Found by name through all nested controls, since the tree lives somewhere inside the
            // ADBrowser the click creates.
            Func<TreeView> tree = () => (TreeView)window.Controls.Find("treeView_AD", true).FirstOrDefault();
            try
            {
                Assert.True(UiHelper.WaitUntil(() => tree() != null && tree().Nodes.Count == 1));
                // Adds user fng under OU Sales; deleted in finally so the other tests see five
                // users again.
                DirectoryStandIn.Add("dn: cn=Fay Ng,OU=Sales,DC=example,DC=com\nobjectClass: user\ncn: Fay Ng\nsn: Ng\nsAMAccountName: fng\n");

                UiHelper.Run(() => ((Button)window.Controls.Find("btnRefresh", true)[0]).PerformClick());
                bool processingSeen = false;
                // Polls about two seconds, 100 times at 20 ms, for the Processing form of the
                // refresh.
                for (int i = 0; i < 100 && !processingSeen; i++)
                {
                    processingSeen = UiHelper.FindForm<QUARENOR.Migration.Sharepoint.Processing>() != null;
                    Thread.Sleep(20);
                }

                Assert.True(processingSeen);
                Assert.True(UiHelper.WaitUntil(() => tree() != null && findNode(tree().Nodes, "FNG") != null));
                // Waits for ObjectHolder.obj_isCopyDone and for the Processing form to close
                // before reading the new node's path.
                Assert.True(UiHelper.WaitUntil(() => ObjectHolder.obj_isCopyDone && UiHelper.FindForm<QUARENOR.Migration.Sharepoint.Processing>() == null));
                Assert.Equal(@"EXAMPLE.COM\Sales\FNG", UiHelper.Run(() => findNode(tree().Nodes, "FNG").FullPath));
            }
            finally
            {
                DirectoryStandIn.Delete("cn=Fay Ng,OU=Sales,DC=example,DC=com");
                UiHelper.Run(() => window.Close());
            }
        }
    }
}
