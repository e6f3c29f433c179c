/*
 * Fills a tree view with the Active Directory domain, its organizational units and its user
 * accounts, and shows the selected account in the right-hand panel. On load, init creates an
 * ADReaderEngine, hooks three handlers to it, adds a root node named after the domain and then
 * calls readAllUsersInformation. The OU and user handlers each turn an entry's distinguished name
 * into a backslash path starting with the domain node's text. GetNodeFromPath then matches that
 * path against TreeNode.FullPath to find the parent node. Every path depends on m_DomainNode, so
 * it must be set before any entry is handled.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

using System.DirectoryServices;

using PrinoVex;
using PrinoVex.Gadgets;
using ADManager.Classes;
using ADManager.Properties;

using Microsoft.Win32;

using PrinoVex.Migration.ADBrowser;
using PrinoVex.Migration.ADReader;

namespace ADManager
{
    public class BrowseAD : UserControl
    {
        public const string CLASS_NAME = "ADBrowser";

        /// <summary>
        /// Root of the tree; its Text begins every path given to GetNodeFromPath. It stays null
        /// when readDomainName returns an empty name, and the handlers' catch blocks then log the
        /// resulting exceptions.
        /// </summary>
        private TreeNode m_DomainNode = null;
        private TreeNode m_ParentNode = null;
        /// <summary>
        /// Counts only the user nodes actually attached, either under an OU path or under the Users
        /// container.
        /// </summary>
        private int m_totalUsersInAD = 0;
        /// <summary>
        /// Distinct Exchange home server names, stored uppercased as both key and value;
        /// ContainsKey keeps duplicates out.
        /// </summary>
        private Hashtable m_ExchServerNameHashTable;
        /// <summary>
        /// Container for accounts whose path holds CN=USERS. It is created on first need and added
        /// to the domain node once.
        /// </summary>
        private TreeNode m_userNode = null;

        public static Logger.ExceptionLogger m_objFile = new Logger.ExceptionLogger("");

        private IContainer components;
        private TableLayoutPanel tableLayout_Body;
        private Panel pnlTreeView;
        private Panel pnlProperties;
        private ImageList imageList_Icons;
        internal TreeView treeView_AD;

        public BrowseAD()
        {
            m_ExchServerNameHashTable = new Hashtable();
            InitializeComponent();
        }

        private void BrowseAD_Load(object sender, EventArgs e)
        {
            init();
        }

        internal void init()
        {
            try
            {
                // The handlers are subscribed before any read call so that no entry passes without
                // a handler.
                PrinoVex.Migration.ADReader.ADReaderEngine adReader = new ADReaderEngine();

                adReader.UnableToConnectEvent += new ADReaderEngine.UnableToConnect(adReader_UnableToConnectEvent);
                adReader.GetADOUDirEntryEvent += new ADReaderEngine.GetADOUDirEntry(adReader_GetADOUDirEntryEvent);
                adReader.GetADUserDirEntryEvent += new ADReaderEngine.GetADUserDirEntry(adReader_GetADUserDirEntryEvent);

                string strDomain = adReader.readDomainName();

                // The domain icon uses image index 2, as named in InitializeComponent.
                if (!string.IsNullOrEmpty(strDomain))
                {
                    m_DomainNode = new TreeNode();
                    m_DomainNode.Text = strDomain;
                    m_DomainNode.ImageIndex = 2;
                    m_DomainNode.SelectedImageIndex = 2;
                    treeView_AD.Nodes.Add(m_DomainNode);
                }

                // Called only after the domain node exists, because both entry handlers build
                // their paths from m_DomainNode.
                adReader.readAllUsersInformation();
            }

            catch (Exception ex)
            {
                m_objFile.LogError(CLASS_NAME, "init", ex);
            }
        }

        private void adReader_GetADUserDirEntryEvent(DirectoryEntry dirEntry)
        {
            TreeNode userNode = null;

            try
            {
                string mExchHomeSvrName = null;
                string mLegacyExchDN = null;
                string ouPath = null;

                bool isUserMailbox = false;
                bool isSpecialAccount = false;

                // This inner catch logs a property read failure but still lets the entry fall
                // through to the placement checks below, with whatever flags were set so far.
                try
                {
                    if (dirEntry.Properties["legacyExchangeDN"].Value != null)
                    {
                        mLegacyExchDN = dirEntry.Properties["legacyExchangeDN"].Value.ToString();
                    }

                    if (dirEntry.Properties["msExchHomeServerName"].Value != null)
                    {
                        mExchHomeSvrName = dirEntry.Properties["msExchHomeServerName"].Value.ToString();
                       
                        // The check requires CN= somewhere after position 0. For
                        // "/o=Org/cn=Servers/cn=EXCH01", the last "CN=" starts "cn=EXCH01", which
                        // is uppercased to "CN=EXCH01" and reduced to "EXCH01". A value with no
                        // CN=, or with one only at the very start, leaves isUserMailbox false.
                        if (mExchHomeSvrName.ToUpper().LastIndexOf("CN=") > 0)
                        {
                            mExchHomeSvrName = mExchHomeSvrName.Substring(mExchHomeSvrName.ToUpper().LastIndexOf("CN="));
                            mExchHomeSvrName = mExchHomeSvrName.ToUpper().Replace("CN=", "");

                            if (m_ExchServerNameHashTable != null)
                            {
                                isUserMailbox = true;
                                if (!m_ExchServerNameHashTable.ContainsKey(mExchHomeSvrName))
                                {
                                    m_ExchServerNameHashTable.Add(mExchHomeSvrName, mExchHomeSvrName);
                                }
                            }
                        }
                    }
                }

                catch (Exception ex)
                {
                    m_objFile.LogError(CLASS_NAME, "adReader_GetADUserDirEntryEvent", ex);
                }

                // A mailbox account is shown only when it also has a non-empty legacyExchangeDN.
                if (isUserMailbox && !string.IsNullOrEmpty(mExchHomeSvrName) && !string.IsNullOrEmpty(mLegacyExchDN))
                {
                    AddToTreeView(dirEntry, ref userNode, ref ouPath);                   
                }

                if(isUserMailbox)
                {
                    isSpecialAccount = false;
                }

                else
                {
                    isSpecialAccount = true;
                }

                // isSpecialAccount is always the negation of isUserMailbox, so each entry reaches
                // AddToTreeView at most once. Non-mailbox accounts are always passed on.
                if(isSpecialAccount)
                {
                    AddToTreeView(dirEntry, ref userNode, ref ouPath);     
                }              
            }

            catch (Exception ex)
            {
                m_objFile.LogError(CLASS_NAME, "adReader_GetADUserDirEntryEvent", ex);
            }
        }

        private void AddToTreeView(DirectoryEntry dirEntry, ref TreeNode userNode, ref string ouPath)
        {
            string domainValue = null;
            string strDisplayName = null;

            // The label falls back in order through sAMAccountName, displayName, mailnickname and
            // cn. An entry with none of these gets no node at all.
            if (dirEntry.Properties["sAMAccountName"].Value != null
                && !string.IsNullOrEmpty(dirEntry.Properties["sAMAccountName"].Value.ToString()))
            {
                strDisplayName = dirEntry.Properties["sAMAccountName"].Value.ToString();
            }

            if (string.IsNullOrEmpty(strDisplayName))
            {
                if (dirEntry.Properties["displayName"].Value != null
                            && !string.IsNullOrEmpty(dirEntry.Properties["displayName"].Value.ToString()))
                {
                    strDisplayName = dirEntry.Properties["displayName"].Value.ToString();
                }
            }

            if (string.IsNullOrEmpty(strDisplayName))
            {
                if (dirEntry.Properties["mailnickname"].Value != null
                            && !string.IsNullOrEmpty(dirEntry.Properties["mailnickname"].Value.ToString()))
                {
                    strDisplayName = dirEntry.Properties["mailnickname"].Value.ToString();
                }
             }

            if (string.IsNullOrEmpty(strDisplayName))
            {
                if (dirEntry.Properties["cn"].Value != null
                            && !string.IsNullOrEmpty(dirEntry.Properties["cn"].Value.ToString()))
                {
                    strDisplayName = dirEntry.Properties["cn"].Value.ToString();
                }
            }

            if (!string.IsNullOrEmpty(strDisplayName))
            {
                userNode = new TreeNode(strDisplayName.ToUpper());
                userNode.Tag = dirEntry;
                userNode.ImageIndex = 1;
                userNode.SelectedImageIndex = 1;

                ouPath = dirEntry.Path;
                ouPath = ouPath.Substring(ouPath.LastIndexOf('/') + 1);

                if (!string.IsNullOrEmpty(ouPath))
                {
                    // The test is on the uppercased path, so any casing of CN=Users sends the
                    // account to the shared Users container instead.
                    if (!ouPath.ToUpper().Contains("CN=USERS"))
                    {
                        TreeNode nodeToAttach = m_DomainNode;
                        // domain node

                        while (ouPath.Contains("DC="))
                        {
                            ouPath = ouPath.Substring(0, ouPath.LastIndexOf("DC="));
                        }

                        ouPath = ouPath.TrimEnd(',');

                        if (ouPath.Contains("OU="))
                        {
                            // Cuts from the first "OU=" to drop the leading CN part, leaving
                            // "OU=Sales,OU=East".
                            while (ouPath.ToUpper().Contains("CN="))
                            {
                                ouPath = ouPath.Substring(ouPath.IndexOf("OU="));
                            }

                            domainValue = m_DomainNode.Text + "\\";

                            if (ouPath.Contains("OU="))
                            {
                                string[] ouArray = ouPath.Split(new char[] { ',' });

                                // The OU list is walked from last to first because a distinguished
                                // name runs from leaf to root. The example gives
                                // "corp\East\Sales\", and the trailing backslash is trimmed below.
                                for (int i = ouArray.Length - 1; i >= 0; i--)
                                {
                                    domainValue = domainValue + ouArray[i].Substring(ouArray[i].IndexOf('=') + 1) + "\\";
                                }

                                domainValue = domainValue.TrimEnd(new char[] { '\\' });
                            }
                        }

                        else
                        {
                            // With no OU in the path, the account is placed directly under the
                            // domain root.
                            domainValue = m_DomainNode.Text;
                        }

                        // The OU node must already exist; otherwise the lookup returns null and
                        // the account is logged rather than shown.
                        nodeToAttach = GetNodeFromPath(m_DomainNode, domainValue.ToUpper());

                        if (nodeToAttach != null)
                        {
                            nodeToAttach.Nodes.Add(userNode);
                            m_totalUsersInAD++;
                        }
                        else
                        {
                            m_objFile.LogDebug("nodeToAttach is null ");
                            m_objFile.LogDebug("Path = " + dirEntry.Path);
                        }
                    }
                    else
                    {
                        if (m_userNode == null)
                        {
                            m_userNode = new TreeNode();
                            m_userNode.ImageIndex = 0;
                            m_userNode.SelectedImageIndex = 0;
                            m_userNode.Text = "Users";
                            m_DomainNode.Nodes.Add(m_userNode);
                        }

                        if (m_userNode != null)
                        {
                            m_userNode.Nodes.Add(userNode);
                            m_totalUsersInAD++;
                        }
                    }
                }
            }
        }

        private void adReader_GetADOUDirEntryEvent(DirectoryEntry dirEntry)
        {
            try
            {
                TreeNode newNode = null;
                TreeNode parentNode = null;
                DirectoryEntry parentEntry = null;

                newNode = new TreeNode();
                newNode.ImageIndex = 0;
                newNode.SelectedImageIndex = 0;
                // An entry name such as "OU=Sales" becomes the label "Sales".
                newNode.Text = dirEntry.Name.Replace("OU=", "");

                // A null parent or a parent with an empty name leaves this OU out of the tree
                // entirely.
                parentEntry = dirEntry.Parent;

                if (parentEntry != null && !string.IsNullOrEmpty(parentEntry.Name))
                {
                    // A parent whose name holds DC= is the domain itself, so parentNode stays null
                    // and the OU goes under the root.
                    if (!parentEntry.Name.ToUpper().Contains("DC="))
                    {
                        // the parent OU is found by its whole path, as OUs of the same name may stand under other parents
                        string[] ouArray = parentEntry.Path.Substring(parentEntry.Path.LastIndexOf('/') + 1).Split(new char[] { ',' });
                        string parentPath = m_DomainNode.Text;

                        // Only OU= parts are kept, walking from root to leaf. For the parent
                        // "OU=Sales,OU=East,DC=corp,DC=com" this gives "corp\East\Sales".
                        for (int i = ouArray.Length - 1; i >= 0; i--)
                        {
                            if (ouArray[i].ToUpper().StartsWith("OU="))
                            {
                                parentPath = parentPath + "\\" + ouArray[i].Substring(ouArray[i].IndexOf('=') + 1);
                            }
                        }

                        parentNode = GetNodeFromPath(m_DomainNode, parentPath.ToUpper());
                    }

                    // If the parent OU has no node yet, the OU falls back to the domain root, so
                    // nesting is correct only when parents are handled before their children.
                    if (parentNode != null)
                    {
                        parentNode.Nodes.Add(newNode);
                    }

                    else
                    {
                        m_DomainNode.Nodes.Add(newNode);
                    }
                }
            }

            catch (Exception ex)
            {
                m_objFile.LogError(CLASS_NAME, "adReader_GetADOUDirEntryEvent", ex);
            }
        }

        private void adReader_UnableToConnectEvent(Exception ex)
        {
            try
            {
                string exString = ex.Message;

                // The message is chosen by a substring of the exception text; any other failure
                // shows the generic domain-contact alert.
                if (exString.Contains("not operational"))
                    {
                    Util.ShowAlert(MessageClass.CompanyName, MessageClass.AppTitle,
                                  "Active directory machine is not operational,Please restart the exchange server service(Microsoft Exchange System Attendant)",
                                  Choice.OK, IconType.ERROR);
                }
                else
                {
                    Util.ShowAlert(MessageClass.CompanyName, MessageClass.AppTitle,
                        "Unable to connect Active Directory, The specified domain either does not exist or could not be contacted.",
                        Choice.OK, IconType.ERROR);
                }
            }

            catch (Exception eex)
            {
                m_objFile.LogError(CLASS_NAME, "adReader_UnableToConnectEvent", eex);
            }
        }

        /// <summary>
        /// Depth-first search that returns the first node whose FullPath equals the path, ignoring
        /// case. It relies on the TreeView's default backslash separator, which matches the paths
        /// built above. Any exception is logged and yields null.
        /// </summary>
        public TreeNode GetNodeFromPath(TreeNode node, string path)
        {
            TreeNode foundNode = null;

            try
            {
                if (node.FullPath.ToUpper() == path.ToUpper())
                {
                    return node;
                }

                foreach (TreeNode tn in node.Nodes)
                {
                    if (tn.FullPath.ToUpper() == path.ToUpper())
                    {
                        return tn;
                    }

                    // Only nodes that have children are searched, and a match returns at once, so
                    // a result from one branch never leaks into the next.
                    if (tn.Nodes.Count > 0)
                        foundNode = GetNodeFromPath(tn, path);

                    if (foundNode != null)
                        return foundNode;
                }
            }

            catch (Exception ex)
            {
                m_objFile.LogError(CLASS_NAME, "GetNodeFromPath", ex);
            }

            return null;
        }

        private void pnlTreeView_Paint(object sender, PaintEventArgs e)
        {

        }

        private void treeView_AD_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                TreeNode mSelectedTreeNode = treeView_AD.SelectedNode;
                // Only user nodes carry a DirectoryEntry in Tag; for the domain, OU and Users
                // container nodes, dirEntry is null here.
                DirectoryEntry dirEntry = (DirectoryEntry)mSelectedTreeNode.Tag;

                UserHTMLFormControl mUserFormControl = new UserHTMLFormControl(dirEntry);
                mUserFormControl.Dock = DockStyle.Fill;

                // Iterates over a copy because disposing a control removes it from its parent's
                // Controls collection, which would change the collection being enumerated.
                foreach (Control objOldControl in new ArrayList(pnlProperties.Controls))
                {
                    objOldControl.Dispose();
                }
                pnlProperties.Controls.Clear();
                pnlProperties.Controls.Add(mUserFormControl);
                mUserFormControl.startLoad(dirEntry);
            }

            catch (Exception ex)
            {
                m_objFile.LogError(CLASS_NAME, "treeView_AD_AfterSelect", ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The image list order (folder 0, user 1, domain 2) is what the ImageIndex values set on
        /// the OU, user and domain nodes depend on.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BrowseAD));
            tableLayout_Body = new TableLayoutPanel();
            pnlTreeView = new Panel();
            treeView_AD = new TreeView();
            imageList_Icons = new ImageList(components);
            pnlProperties = new Panel();
            tableLayout_Body.SuspendLayout();
            pnlTreeView.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayout_Body
            // 
            tableLayout_Body.ColumnCount = 2;
            tableLayout_Body.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 24.72952F));
            tableLayout_Body.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 75.27048F));
            tableLayout_Body.Controls.Add(pnlTreeView, 0, 0);
            tableLayout_Body.Controls.Add(pnlProperties, 1, 0);
            tableLayout_Body.Dock = DockStyle.Fill;
            tableLayout_Body.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            tableLayout_Body.Location = new Point(0, 0);
            tableLayout_Body.Margin = new Padding(0);
            tableLayout_Body.Name = "tableLayout_Body";
            tableLayout_Body.RowCount = 1;
            tableLayout_Body.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayout_Body.Size = new Size(647, 393);
            tableLayout_Body.TabIndex = 0;
            // 
            // pnlTreeView
            // 
            pnlTreeView.BackgroundImage = Resources.panelBack;
            pnlTreeView.BackgroundImageLayout = ImageLayout.Stretch;
            pnlTreeView.Controls.Add(treeView_AD);
            pnlTreeView.Dock = DockStyle.Fill;
            pnlTreeView.Location = new Point(0, 0);
            pnlTreeView.Margin = new Padding(0);
            pnlTreeView.Name = "pnlTreeView";
            pnlTreeView.Size = new Size(159, 393);
            pnlTreeView.TabIndex = 0;
            pnlTreeView.Paint += new PaintEventHandler(pnlTreeView_Paint);
            // 
            // treeView_AD
            // 
            treeView_AD.Dock = DockStyle.Fill;
            treeView_AD.ImageIndex = 0;
            treeView_AD.ImageList = imageList_Icons;
            treeView_AD.Location = new Point(0, 0);
            treeView_AD.Margin = new Padding(0);
            treeView_AD.Name = "treeView_AD";
            treeView_AD.SelectedImageIndex = 0;
            treeView_AD.Size = new Size(159, 393);
            treeView_AD.TabIndex = 0;
            treeView_AD.AfterSelect += new TreeViewEventHandler(treeView_AD_AfterSelect);
            // 
            // imageList_Icons
            // 
            imageList_Icons.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList_Icons.ImageStream")));
            imageList_Icons.TransparentColor = Color.Transparent;
            imageList_Icons.Images.SetKeyName(0, "FOLDER.ico");
            imageList_Icons.Images.SetKeyName(1, "user-32.png");
            imageList_Icons.Images.SetKeyName(2, "domain.ico");
            // 
            // pnlProperties
            // 
            pnlProperties.BackColor = Color.White;
            pnlProperties.Dock = DockStyle.Fill;
            pnlProperties.Location = new Point(159, 0);
            pnlProperties.Margin = new Padding(0);
            pnlProperties.Name = "pnlProperties";
            pnlProperties.Size = new Size(488, 393);
            pnlProperties.TabIndex = 1;
            // 
            // BrowseAD
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayout_Body);
            Name = CLASS_NAME;
            Size = new Size(647, 393);
            Load += new EventHandler(BrowseAD_Load);
            tableLayout_Body.ResumeLayout(false);
            pnlTreeView.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
