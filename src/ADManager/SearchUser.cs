/*
 * Provides a user search panel. Text typed into the box becomes an LDAP filter that a directory
 * reader engine runs on a worker thread, and each user entry it reports is added through Invoke as
 * a row of the User grid, whose hidden fifth column keeps the DirectoryEntry itself. changeCursor
 * brackets every search: before the query it clears the grid and disables export, and afterwards
 * it enables export only when rows came back. Clicking a row's link column raises
 * ShowSelectedUserDescription with that row's entry, and export writes two CSV files on another
 * thread from the stored entries.
 */
using System;
using System.Windows.Forms;
using FarsiLibrary.Win;
using System.IO;
using PrinoVex.Migration.ADReader;
using ADManager.Classes;
using Logger;
using System.DirectoryServices;
using System.Collections;
using System.Threading;
using PrinoVex.Migration.ADBrowser;
using System.Configuration;


namespace ADManager
{
    public partial class SearchUser : System.Windows.Forms.UserControl
    {
        #region Private Variables
        /// <summary>
        /// Passed as the class argument of every LogError call here, so log lines from this control
        /// can be told apart.
        /// </summary>
        public const string CLASS_NAME = "SearchUser";
        /// <summary>
        /// Static, so one logger is shared by every SearchUser instance; each catch block in this
        /// class writes to it.
        /// </summary>
        public static ExceptionLogger m_objLogFile = new ExceptionLogger("");
        /// <summary>
        /// Reads attribute values from a DirectoryEntry as strings during CSV export; created in
        /// the constructor before any export can run.
        /// </summary>
        private PrinoVex.Migration.ADBrowser.Utility m_Utility;
        #endregion


        #region Event Delegates

        /// <summary>
        /// Raised from the link column of the User grid with the DirectoryEntry of the clicked row;
        /// the host subscribes to show that user's details.
        /// </summary>
        public event SelectedUserDescription ShowSelectedUserDescription;
        #endregion

        #region Constructor
        /// <summary>
        /// Builds the designer controls, sets the first four User grid column widths and fills the
        /// parent; a failure while setting widths is only logged, so the control is still created.
        /// </summary>
        public SearchUser()
        {
            // Set before InitializeComponent so the utility exists before any grid event can reach
            // the export code.
            m_Utility = new PrinoVex.Migration.ADBrowser.Utility();

            // Must run before the width assignments below, because the grid and its columns only
            // exist after it.
            InitializeComponent();
            // Indexes 0 to 3 are the account name, E-Mail, display name and link columns; the
            // hidden DirEntry column at index 4 is left alone.
            try
            { 
                //Setting column Widths.
                gridView_SearchUser.Columns[0].Width = 100;
                gridView_SearchUser.Columns[1].Width = 100;
                gridView_SearchUser.Columns[2].Width = 100;
                gridView_SearchUser.Columns[3].Width = 120;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "SearchUser()", ex);
            }
            // Makes the control fill whatever container it is added to.
            this.Dock = System.Windows.Forms.DockStyle.Fill;
        }
        #endregion

        #region Overridden Functions
        //CreateParams of usercontrol is being overriden for smoothening the control
        protected override CreateParams CreateParams
        {
            // Adds one bit to the extended window style the base class returns; the |= keeps every
            // style bit already set.
            get
            {
                CreateParams objCreateParam = base.CreateParams;
                objCreateParam.ExStyle |= 0x02000000;
                return objCreateParam;
            }
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Searches for all users on click of Go button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearchUser_Click(object sender, EventArgs e)
        {
            // Shares the same entry point as pressing Enter in the text box.
            startSearch();
        }

        /// <summary>
        /// Starts user search on a new thread
        /// </summary>
        private void startSearch()
        {
            // A new thread is made for each call, so the UI stays responsive while the directory
            // is queried; it is a foreground thread by default, so the process waits for it before
            // exiting.
            try
            {
                // Wraps the thread start so a failure to create or start the thread is logged
                // instead of reaching the button handler.
                Thread th = new Thread(searchUser);
                th.Start();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "startSearch", ex);
            }
        }

        /// <summary>
        /// Searches all users on a specific search query.
        /// </summary>
        private void searchUser()
        {
            // Runs on the worker thread; every UI change in it is marshalled through this.Invoke,
            // which blocks until the UI thread has run the delegate.
            ADReaderEngine objadreader = null;
            string strSearchQuery = null;
            double searchNumber = 0;
            try
            {
                // An empty box runs no query and only shows an alert asking for a user name.
                if (!string.IsNullOrEmpty(txtBoxSearchUser.Text))
                {
                    // Puts up the wait cursor, disables export and clears old rows before any new
                    // row can arrive.
                    this.Invoke(new ChangeCursorAndClearGrid(changeCursor), new object[] { true });

                    // Plain text is wrapped as a contains-match: "john" becomes "*john*". Text
                    // holding a '*' or parsing as a number is used as typed, so "12" matches
                    // exactly 12 and "jo*" stays a prefix match. Both forms pass through
                    // escapeLdapFilterValue first.
                    if (!(txtBoxSearchUser.Text.ToUpper().Contains("*")) && !double.TryParse(txtBoxSearchUser.Text, out searchNumber))
                        strSearchQuery = "*" + escapeLdapFilterValue(txtBoxSearchUser.Text) + "*";
                    else
                        strSearchQuery = escapeLdapFilterValue(txtBoxSearchUser.Text);

                    // A fresh reader engine is made per search, so handlers from earlier searches
                    // are not attached to it.
                    objadreader = new ADReaderEngine();
                    // Subscribed before searchUsersByQuery so no reported entry is missed.
                    objadreader.UnableToConnectEvent += new ADReaderEngine.UnableToConnect(ADReaderEngine_UnableToConnectEvent);
                    // Each user the engine finds comes back through
                    // ADReaderEngine_GetADUserDirEntryEvent, which adds one grid row.
                    objadreader.GetADUserDirEntryEvent += new ADReaderEngine.GetADUserDirEntry(ADReaderEngine_GetADUserDirEntryEvent);
                    // The filter only matches person-category user objects. It is an OR across
                    // naming, mail, office, description and country attributes, each compared with
                    // the same prepared value.
                    objadreader.searchUsersByQuery("(&(&(objectclass=user)(objectCategory=Person))(|(givenname=" + strSearchQuery + ")(sn=" + strSearchQuery + ")(physicaldeliveryofficename=" + strSearchQuery + ")(initials=" + strSearchQuery + ")(samaccountname=" + strSearchQuery + ")(initials=" + strSearchQuery + ")(mailnickname=" + strSearchQuery + ")(name=" + strSearchQuery + ")(mail=" + strSearchQuery + ")(description=" + strSearchQuery + ")(countrycode=" + strSearchQuery + ")(displayname=" + strSearchQuery + ")(countrycode=" + strSearchQuery + ")(displayname=" + strSearchQuery + ")))");
                    // Runs once the search call has returned; it restores the cursor and enables
                    // export or alerts, based on how many rows the grid now holds.
                    this.Invoke(new ChangeCursorAndClearGrid(changeCursor), new object[] { false });

                }
                else
                {
                    // Shown from the worker thread, since searchUser runs there.
                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.AppTitle, "Please enter the user name.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                }
            }
            catch (Exception ex)
            {
                // Any failure in building the query or searching is only logged; the cursor is
                // restored only on the normal path above.
                m_objLogFile.LogError(CLASS_NAME, "searchUser", ex);
            }
        }

        /// <summary>
        /// Escapes the characters of a search text that have a meaning in an LDAP filter, keeping the '*' wildcard.
        /// </summary>
        /// <param name="p_value"></param>
        /// <returns></returns>
        private static string escapeLdapFilterValue(string p_value)
        {
            // Backslash is replaced first so the backslashes added for the other characters are
            // not escaped again. For example "a(b)" becomes "a\28b\29". The '*' is kept so typed
            // wildcards still work.
            return p_value.Replace("\\", "\\5c").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00");
        }

        /// <summary>
        /// Catches the Dir Entry Event until all users are retrieved.
        /// </summary>
        /// <param name="dirEntry"></param>
        private void ADReaderEngine_GetADUserDirEntryEvent(System.DirectoryServices.DirectoryEntry dirEntry)
        {
            // Each value stays null when the attribute is missing or empty, which gives an empty
            // cell in the row.
            string strDisplayName = null;
            string strSAMAccountName = null;
            string strUserPrincipalName = null;
            try
            {
                // A null entry adds no row.
                if (dirEntry != null)
                {
                    if (dirEntry != null && dirEntry.Properties["displayname"].Value != null && !string.IsNullOrEmpty(dirEntry.Properties["displayname"].Value.ToString()))
                    {
                        strDisplayName = dirEntry.Properties["displayname"].Value.ToString();
                    }

                    if (dirEntry != null && dirEntry.Properties["samaccountname"].Value != null && !string.IsNullOrEmpty(dirEntry.Properties["samaccountname"].Value.ToString()))
                    {
                        strSAMAccountName = dirEntry.Properties["samaccountname"].Value.ToString();
                    }

                    // The user principal name is what goes into the grid's E-Mail column, through
                    // the p_mail parameter of searchUserAddRows.
                    if (dirEntry != null && dirEntry.Properties["userprincipalname"].Value != null && !string.IsNullOrEmpty(dirEntry.Properties["userprincipalname"].Value.ToString()))
                    {
                        strUserPrincipalName = dirEntry.Properties["userprincipalname"].Value.ToString();
                    }


                    // Marshals the row add to the UI thread and passes the DirectoryEntry itself,
                    // so the hidden column keeps it for detail clicks and CSV export.
                    this.Invoke(new SearchUserAddRows(searchUserAddRows), new object[] { gridView_SearchUser, strSAMAccountName, strUserPrincipalName, strDisplayName, dirEntry });
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "ADReaderEngine_GetADUserDirEntryEvent", ex);
            }
        }

        /// <summary>
        /// Add rows to the datagrid
        /// </summary>
        /// <param name="objDataGridView"></param>
        /// <param name="p_samaccountname"></param>
        /// <param name="p_mail"></param>
        /// <param name="p_displayname"></param>
        /// <param name="p_dirEntry"></param>
        private void searchUserAddRows(DataGridView objDataGridView, string p_samaccountname, string p_mail, string p_displayname, DirectoryEntry p_dirEntry)
        {
            // Called only through Invoke, so it runs on the UI thread that owns the grid.
            try
            {
                // Cell order must match the grid columns: account name, E-Mail, display name, link
                // text, then the hidden DirEntry that export and click handling read from index 4.
                objDataGridView.Rows.Add(p_samaccountname, p_mail, p_displayname, "More Information", p_dirEntry);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "searchUserAddRows", ex);
            }
        }

        /// <summary>
        /// Handles the Unable to connect event.
        /// </summary>
        /// <param name="ex"></param>
        private void ADReaderEngine_UnableToConnectEvent(Exception ex)
        {
        }
        #region "Delegates"
        /// <summary>
        /// Matches changeCursor's signature so it can be passed to Invoke from the worker thread.
        /// </summary>
        private delegate void ChangeCursorAndClearGrid(bool isWait);
        /// <summary>
        /// Matches searchUserAddRows so ADReaderEngine_GetADUserDirEntryEvent can marshal a row add
        /// to the UI thread.
        /// </summary>
        private delegate void SearchUserAddRows(DataGridView objDataGridView, string samAccountName, string mail, string displayName, DirectoryEntry dirEntry);
        /// <summary>
        /// Public because the public ShowSelectedUserDescription event uses it as its type.
        /// </summary>
        public delegate void SelectedUserDescription(DirectoryEntry searchUserDirEntry);
        #endregion
        ///<Summary>
        ///Changes the cursor and updates the grid and the export button
        /// </Summary>
        private void changeCursor(bool isWait)
        {
            // true marks the start of a search and false its end; searchUser calls it once with
            // each value in that order.
            try
            {
                if (isWait)
                {
                    this.Cursor = Cursors.WaitCursor;
                    btnExportCSV.Enabled = false;
                    // Clearing here, before the query, is what keeps one search's rows from mixing
                    // with the last search's results.
                    gridView_SearchUser.Rows.Clear();
                }
                else
                {
                    this.Cursor = Cursors.Default;
                    // Zero rows after a search means nothing matched, so export stays disabled and
                    // the user is told.
                    if (gridView_SearchUser.Rows.Count == 0)
                    {
                        PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.AppTitle, "Your search does not match with any user in the domain, please try with different search.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                        btnExportCSV.Enabled = false;
                    }
                    else
                    {
                        btnExportCSV.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "changeCursor", ex);
            }
        }

        /// <summary>
        /// Shows the folder browser and exports the search result to the selected folder
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExportCSV_Click(object sender, EventArgs e)
        {
            // The dialog is shown on the UI thread; only the file writing moves to a worker
            // thread.
            try
            {
                if (fldBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    Thread thExportToCSV = new Thread(exportCSV);
                    // The chosen path is passed as the thread argument, which is why exportCSV
                    // takes an object.
                    thExportToCSV.Start(fldBrowserDialog.SelectedPath);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "btnExportCSV_Click", ex);
            }
        }

        /// <summary>
        /// Exports the search result to a CSV.
        /// </summary>
        /// <param name="destFolderPath"></param>
        private void exportCSV(object destFolderPath)
        {
            // The two files are written in order; if the first throws, the second is not written
            // and the error alert is shown instead of the success alert.
            try
            {
                createHTMLCSV(destFolderPath.ToString());
                createRAWCSV(destFolderPath.ToString());
                PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.AppTitle, "CSV saved successfully.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "exportCSV", ex);
                PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.AppTitle, "Unable to save CSV.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.ERROR);
            }
        }

        /// <summary>
        /// Exports the search result to a Standard CSV.
        /// </summary>
        /// <param name="p_destFolderPath"></param>
        private void createHTMLCSV(string p_destFolderPath)
        {
            // Writes HTMLCSV.csv with friendly column titles over the attribute values of every
            // stored entry.
            StreamWriter objStreamWriter = null;
            DirectoryEntry dirEntry = null;
            ArrayList propertiesList = new ArrayList();
            // These header titles line up by position with the attribute names in
            // writeCSVProperties, so an entry added to one list needs a matching entry at the same
            // position in the other.
            string loadCSVProperties = "sAMAccountName,First Name,Last Name,Display Name,Initials,Description,Office,telephoneNumber,Other Telephone,Mail,Web Page,Url,Mail Nickname,Full Name,User Principal Name,employeeID,employeeType,roomNumber,division,department,Office,Company,title,Home Phone,Other HomePhone,Pager,Other Pager,Mobile,Other Mobile,Fax,Other Fax,IP Phone,Other IPPhone,Information,Postal Code,PostOffice Box,Street Address,State/Province,City,Country,Pre Windows 2000 Logon Name,User Logon Name,pwdLastSet,accountExpires,homeDirectory,profilePath,scriptPath,memberOf";
            string writeCSVProperties = "sAMAccountName,givenName,sn,displayName,initials,description,physicalDeliveryOfficeName,telephoneNumber,otherTelephone,mail,wWWHomePage,url,mailNickname,name,userPrincipalName,employeeID,employeeType,roomNumber,division,department,physicalDeliveryOfficeName,company,title,homePhone,otherHomePhone,pager,otherPager,mobile,otherMobile,facsimileTelephoneNumber,otherFacsimileTelephoneNumber,ipPhone,otherIpPhone,info,postalCode,postOfficeBox,streetAddress,st,l,co,sAMAccountName,userPrincipalName,pwdLastSet,accountExpires,homeDirectory,profilePath,scriptPath,memberOf";
            try
            {
                // Never overwrites an existing export: if HTMLCSV.csv exists it tries
                // HTMLCSV_1.csv, then HTMLCSV_2.csv, until a free name is found.
                int i = 1;
                string HTMLCSVPath = Path.Combine(p_destFolderPath, "HTMLCSV.csv");
                while (File.Exists(HTMLCSVPath))
                {
                    HTMLCSVPath = Path.Combine(p_destFolderPath, "HTMLCSV_" + (i++) + ".csv");
                }


                foreach (string propertyName in writeCSVProperties.Split(','))
                {
                    propertiesList.Add(propertyName);
                }

                // The file is created before the row count is checked, so an empty grid still
                // leaves an empty file behind.
                objStreamWriter = new StreamWriter(HTMLCSVPath);
                if (objStreamWriter != null && gridView_SearchUser.Rows != null && gridView_SearchUser.Rows.Count > 0)
                {
                    objStreamWriter.WriteLine(loadCSVProperties);

                    // Reads the grid from this worker thread; each row's DirectoryEntry comes from
                    // the hidden column at index 4.
                    foreach (DataGridViewRow dgvr in gridView_SearchUser.Rows)
                    {
                        // An error on one row is logged and that row is skipped; the rest of the
                        // export goes on.
                        try
                        {
                            dirEntry = null;
                            if (dgvr.Cells[4].Value != null)
                            {
                                dirEntry = (DirectoryEntry)dgvr.Cells[4].Value;
                            }
                            if (dirEntry != null)
                            {
                                objStreamWriter.WriteLine(getCommaSeparatedStringOfDirEntryValues(propertiesList, dirEntry));
                            }
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.LogError(CLASS_NAME, "createHTMLCSV", ex);
                        }
                    }
                }

                objStreamWriter.Flush();
                objStreamWriter.Close();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "createHTMLCSV", ex);
                // Rethrown so exportCSV shows the failure alert instead of the success one.
                throw;
            }
        }

        /// <summary>
        /// Exports the search result to a Raw CSV.
        /// </summary>
        /// <param name="p_destFolderPath"></param>
        private void createRAWCSV(string p_destFolderPath)
        {
            // Writes RawCSV.csv, whose header line is the raw attribute names themselves.
            StreamWriter objStreamWriter = null;
            DirectoryEntry dirEntry = null;
            ArrayList propertiesList = new ArrayList();
            string[] arrPropertiesList = null;
            string propertiesStringComma = null;
            string propertiesString = "givenname,sn,physicaldeliveryofficename,admincount,initials,msexchhomeservername,samaccounttype,mdbusedefaults,mail,samaccountname,memberof,objectcategory,whencreated,lastlogon,primarygroupid,msexchuseraccountcontrol,pwdlastset,protocolsettings,msexchmailboxguid,badpasswordtime,objectsid,objectclass,msexchalobjectversion,mailnickname,name,description,usnchanged,lastlogoff,homemdb,countrycode,displayname,instancetype,showinaddressbook,msexchumdtmfmap,logoncount,textencodedoraddress,iscriticalsystemobject,accountexpires,usncreated,objectguid,whenchanged,codepage,distinguishedname,legacyexchangedn,msexchmailboxsecuritydescriptor,useraccountcontrol,lastlogontimestamp,userprincipalname,msexchpoliciesincluded,badpwdcount,proxyaddresses,cn,homemta,telephonenumber,othertelephone,wwwhomepage,url,homephone,otherhomephone,pager,otherpager,mobile,othermobile,facsimiletelephonenumber,otherfacsimiletelephonenumber,ipphone,otheripphone,info,postalcode,postofficebox,streetaddress,st,l,co,employeeid,employeetype,roomnumber,division,department,company,title,homedirectory,profilepath,scriptpath";
            try
            {
                // Same free-name search as the HTML export: RawCSV.csv, then RawCSV_1.csv,
                // RawCSV_2.csv and so on.
                int i = 1;
                string RawCSVPath = Path.Combine(p_destFolderPath, "RawCSV.csv");
                while (File.Exists(RawCSVPath))
                {
                    RawCSVPath = Path.Combine(p_destFolderPath, "RawCSV_" + (i++) + ".csv");
                }


                arrPropertiesList = propertiesString.Split(',');
                if (arrPropertiesList != null)
                {
                    foreach (string propertyName in arrPropertiesList)
                    {
                        propertiesList.Add(propertyName);
                    }
                    if (propertiesList != null)
                    {
                        // Sorted alphabetically. The header and every data line are built from
                        // this same sorted list, so the columns stay aligned whatever the order of
                        // propertiesString.
                        propertiesList.Sort();
                    }
                }


                // Header text is the sorted names joined by commas, for example
                // "accountexpires,admincount,...".
                propertiesStringComma = getCommaSeparatedString(propertiesList);
                objStreamWriter = new StreamWriter(RawCSVPath);
                if (objStreamWriter != null && gridView_SearchUser.Rows != null && gridView_SearchUser.Rows.Count > 0)
                {
                    objStreamWriter.WriteLine(propertiesStringComma);

                    foreach (DataGridViewRow dgvr in gridView_SearchUser.Rows)
                    {
                        try
                        {
                            dirEntry = null;
                            if (dgvr.Cells[4].Value != null)
                            {
                                dirEntry = (DirectoryEntry)dgvr.Cells[4].Value;
                            }
                            if (dirEntry != null)
                            {
                                // Values come out in the same sorted order as the header line just
                                // written.
                                objStreamWriter.WriteLine(getCommaSeparatedStringOfDirEntryValues(propertiesList, dirEntry));
                            }
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.LogError(CLASS_NAME, "createRAWCSV", ex);
                        }
                    }
                }

                objStreamWriter.Flush();
                objStreamWriter.Close();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "createRAWCSV", ex);
                // Rethrown so exportCSV can report the failure to the user.
                throw;
            }
        }

        /// <summary>
        /// Gets comma separated string for each user for all requested attributes.
        /// </summary>
        /// <param name="propertiesList"></param>
        /// <param name="dirEntry"></param>
        /// <returns></returns>
        private string getCommaSeparatedStringOfDirEntryValues(ArrayList propertiesList, DirectoryEntry dirEntry)
        {
            // Starts as null; the first += turns it into a string, because concatenating with null
            // gives the other operand.
            string propertiesString = null;
            string strAttributeValue = null;
            try
            {
                // One field per attribute, in list order, so the result lines up with whatever
                // header the caller wrote.
                foreach (string propertyName in propertiesList)
                {
                    try
                    {
                        // A failure reading one attribute is logged and adds no field at all, so
                        // the fields after it move one column left.
                        strAttributeValue = m_Utility.getAttributeValue(dirEntry, propertyName);
                        if (strAttributeValue != null)
                        {
                            // Line breaks become spaces and commas become underscores so a value
                            // can't split a row or a field. For example "a,b\r\nc" becomes "a_b
                            // c".
                            propertiesString += strAttributeValue.Replace("\r\n", " ").Replace(',', '_') + ",";
                        }
                        else
                        {
                            // A missing value still adds its separator, so the empty field keeps
                            // its column.
                            propertiesString += ",";
                        }
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.LogError(CLASS_NAME, "getCommaSeparatedStringOfDirEntryValues", ex);
                    }
                }
                // TrimEnd drops every trailing comma, so empty fields at the end of a line are not
                // written. With an empty list the string is still null here, the call throws, and
                // the method returns null after logging.
                propertiesString = propertiesString.TrimEnd(',');
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "getCommaSeparatedStringOfDirEntryValues", ex);
            }

            return propertiesString;
        }

        /// <summary>
        /// Gets comma separated string from a given arraylist
        /// </summary>
        /// <param name="propertiesList"></param>
        /// <returns></returns>
        private string getCommaSeparatedString(ArrayList propertiesList)
        {

            // Joins the list with commas: ["a","b"] gives "a,b". With an empty list the null
            // string makes TrimEnd throw, which is logged, and null is returned.
            string propertiesString = null;
            try
            {
                foreach (string propertyName in propertiesList)
                {
                    propertiesString += propertyName + ",";
                }
                propertiesString = propertiesString.TrimEnd(',');
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "getCommaSeparatedString", ex);
            }

            return propertiesString;

        }

        /// <summary>
        /// Catches the event when an item is selected from the result grid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridView_SearchUser_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only clicks in the link column, index 3, do anything; other cell clicks are
                // ignored.
                if (e.ColumnIndex == 3)
                {
                    // Both branches raise the event with the DirectoryEntry from the hidden column
                    // at index 4, whether or not the row has a display name.
                    if (gridView_SearchUser.Rows[e.RowIndex].Cells[2].Value != null && !string.IsNullOrEmpty(gridView_SearchUser.Rows[e.RowIndex].Cells[2].Value.ToString()))
                    {
                        DirectoryEntry dirEntryDescription = (DirectoryEntry)gridView_SearchUser.Rows[e.RowIndex].Cells[4].Value;
                        // Checked so that clicking when no host has subscribed does not throw.
                        if (ShowSelectedUserDescription != null)
                        {
                            this.ShowSelectedUserDescription(dirEntryDescription);
                        }
                    }
                    else
                    {
                        DirectoryEntry dirEntryDescription = (DirectoryEntry)gridView_SearchUser.Rows[e.RowIndex].Cells[4].Value;
                        if (ShowSelectedUserDescription != null)
                        {
                            this.ShowSelectedUserDescription(dirEntryDescription);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "gridView_SearchUser_CellContentClick", ex);
            }
        }

        /// <summary>
        /// Searches for all users on click of 'Enter' key.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtBoxSearchUser_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Keys.Enter has the value of the carriage-return character, so pressing Enter in
                // the text box starts the same search as the Go button.
                if (e.KeyChar == (char)Keys.Enter)
                {
                    startSearch();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "txtBoxSearchUser_KeyPress", ex);
            }
        }
        #endregion
    }
}
