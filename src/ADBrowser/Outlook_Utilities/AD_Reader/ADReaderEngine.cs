/*
 * Walks the Active Directory domain named by rootDSE's default naming context and reports what it
 * finds through events instead of return values. readAllUsersInformation visits each child of the
 * domain root and hands it to getChildDirEntry, which recurses through organizational units,
 * raising the OU event for each OU and the user event for each user object. searchUsersByQuery
 * instead runs a caller-supplied LDAP filter over the same root and raises the user event for
 * every hit. Connection and read failures in the public methods are logged and forwarded to
 * UnableToConnectEvent, and readDomainName turns the naming context into a dotted upper-case name.
 * Handlers must be attached before these methods are called, because without them entries are read
 * and dropped.
 */
namespace PrinoVex.Migration.ADReader
{
    #region namespace
    using System;
    using System.DirectoryServices;
    using System.Runtime.InteropServices;

    #endregion namespace

    /// <summary>
    /// class contains methods to read Active directory users.
    /// </summary>
    public class ADReaderEngine
    {
        #region delegates

        /// <summary>
        /// delegate to generate an event whenever any user/contact entry
        /// reads from ADdirectory.
        /// </summary>
        /// <param name="dirEntry">directory entry of user.</param>
        public delegate void GetADUserDirEntry(DirectoryEntry dirEntry);

        /// <summary>
        /// Event to generate whenever any ou entry is found in Ad directory.
        /// </summary>
        /// <param name="dirEntry">directory entry.</param>
        public delegate void GetADOUDirEntry(DirectoryEntry dirEntry);

        /// <summary>
        /// Delegate to generate event whenever exception occured
        /// whil reading data from ad directory.
        /// </summary>
        /// <param name="ex">exception.</param>
        public delegate void UnableToConnect(Exception ex);

        #endregion delegates

        #region events

        /// <summary>
        /// event to generate whenever unable to connect to ad while reading
        /// any information from ad direcoty.
        /// </summary>
        public event UnableToConnect UnableToConnectEvent;

        /// <summary>
        /// Event to generate whenever any user/contact entry
        /// reads from ADdirectory.
        /// </summary>
        public event GetADUserDirEntry GetADUserDirEntryEvent;

        /// <summary>
        /// Event to generate whenever any ou entry is found in Ad directory.
        /// </summary>
        public event GetADOUDirEntry GetADOUDirEntryEvent;

        #endregion events

        #region public methods

        /// <summary>
        /// Method to read all Users and Contacts information from Ad directory.
        /// </summary>
        public void readAllUsersInformation()
        {
            // Both entries are declared outside the try so the finally block can dispose whichever
            // ones were created, even when a later step throws.
            DirectoryEntry rootDirEntry = null;
            DirectoryEntry directoryEntry = null;

            try
            {
                // Binding to rootDSE without naming a server means the domain reached depends on
                // the machine and account the process runs under.
                rootDirEntry = new DirectoryEntry("LDAP://rootDSE");
                // defaultNamingContext holds the domain's distinguished name. When it is absent,
                // the method ends without raising any event.
                if (rootDirEntry != null && rootDirEntry.Properties["defaultNamingContext"].Value != null)
                {
                    directoryEntry = new DirectoryEntry(
                        "LDAP://" + (string)rootDirEntry.Properties["defaultNamingContext"].Value);

                    if (directoryEntry != null)
                    {
                        // Only the direct children of the domain root are enumerated here; deeper
                        // levels are reached through getChildDirEntry's recursion. An exception
                        // while enumerating ends the whole walk and reaches the outer handlers.
                        foreach (DirectoryEntry dirEntry in directoryEntry.Children)
                        {
                            // This per-child try keeps one failing child from stopping the loop.
                            // Such failures are only logged and never raise UnableToConnectEvent.
                            try
                            {
                                getChildDirEntry(dirEntry);
                            }
                            catch (Exception ex)
                            {
                                ExceptionLogger.logError("ADReader ADReaderEngine class " +
                                    "readAllUsersInformation() : " +
                                    "For Loop :", ex);
                            }
                        }
                    }
                }
            }
            catch (COMException cex)
            {
                ExceptionLogger.logError("ADReader ADReaderEngine class " +
                    "readAllUsersInformation() :", cex);

                // The handler runs synchronously inside the catch block. If the handler throws,
                // that exception leaves this method, though the finally block still disposes the
                // entries.
                if (UnableToConnectEvent != null)
                {
                    UnableToConnectEvent(cex);
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.logError("ADReader ADReaderEngine class " +
                    "readAllUsersInformation() :", ex);

                if (UnableToConnectEvent != null)
                {
                    UnableToConnectEvent(ex);
                }
            }
            finally
            {
                // Entries are disposed in the reverse order of their creation.
                if (directoryEntry != null)
                {
                    directoryEntry.Dispose();
                }
                if (rootDirEntry != null)
                {
                    rootDirEntry.Dispose();
                }
            }
        }

        /// <summary>
        /// Method to read domain name
        /// </summary>
        /// <returns></returns>
        public string readDomainName()
        {
            string domainName = null;
            DirectoryEntry directoryEntry = null;
            try
            {
                // Only rootDSE is needed here, because the name comes straight from its naming
                // context without binding to the domain itself.
                directoryEntry = new DirectoryEntry("LDAP://rootDSE");
                if (directoryEntry != null &&
                    directoryEntry.Properties["defaultNamingContext"].Value != null)
                {
                    domainName = directoryEntry.Properties["defaultNamingContext"].Value.ToString();
                    // Tracing "DC=sales,DC=corp,DC=local": splitting on "DC=" with empty entries
                    // removed gives "sales,", "corp," and "local". Joining with "." gives
                    // "sales,.corp,.local", removing the commas gives "sales.corp.local", and
                    // ToUpper returns "SALES.CORP.LOCAL". The return inside the try still runs the
                    // finally block.
                    return string.Join(".", domainName.Split(new string[] { "DC=" }
                        , StringSplitOptions.RemoveEmptyEntries)).Replace(",", string.Empty).ToUpper();
                }
            }
            catch (COMException cex)
            {
                ExceptionLogger.logError("ADReader ADReaderEngine class " +
                    "readDomainName() :", cex);

                if (UnableToConnectEvent != null)
                {
                    UnableToConnectEvent(cex);
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.logError("ADReader ADReaderEngine class " +
                    "readDomainName() :", ex);

                if (UnableToConnectEvent != null)
                {
                    UnableToConnectEvent(ex);
                }
            }
            finally
            {
                if (directoryEntry != null)
                {
                    directoryEntry.Dispose();
                }
            }

            // Reached when the naming context is missing or after either catch, so callers must
            // handle a null result.
            return null;
        }

        /// <summary>
        /// method to get child directory entry.
        /// </summary>
        /// <param name="p_ADDirectoryEntry">object of directory entry.</param>
        internal void getChildDirEntry(DirectoryEntry p_ADDirectoryEntry)
        {
            // Every exception is caught and logged here, so callers never see failures from this
            // method and UnableToConnectEvent is not raised for them.
            try
            {
                if (p_ADDirectoryEntry != null &&
                    !string.IsNullOrEmpty(p_ADDirectoryEntry.SchemaClassName))
                {
                    // The schema class is upper-cased so matching ignores case. Any other class,
                    // such as group, contact or computer, falls through with no event and no
                    // descent.
                    switch (p_ADDirectoryEntry.SchemaClassName.ToUpper())
                    {
                        // User entries raise the user event and are not descended into.
                        case "USER":
                            if (GetADUserDirEntryEvent != null)
                            {
                                GetADUserDirEntryEvent(p_ADDirectoryEntry);
                            }
                            break;

                        // The OU event is raised before the OU's children are visited, so
                        // subscribers always see a parent OU before the entries inside it.
                        case "ORGANIZATIONALUNIT":
                            if (GetADOUDirEntryEvent != null)
                            {
                                GetADOUDirEntryEvent(p_ADDirectoryEntry);
                            }

                            // Recursion depth follows OU nesting. Each child gets its own try so
                            // one bad entry does not end the loop over its siblings.
                            foreach (DirectoryEntry dirEntry in p_ADDirectoryEntry.Children)
                            {
                                try
                                {
                                    getChildDirEntry(dirEntry);
                                }
                                catch (Exception ex)
                                {
                                    ExceptionLogger.logError("ADReader ADReaderEngine class " +
                                        "getChildDirEntry() :For Loop OU :", ex);
                                }
                            }
                            break;

                        // For containers, only direct children whose class is user are passed on.
                        // OUs or containers nested inside a container are not visited.
                        case "CONTAINER":
                            foreach (DirectoryEntry dirEntry in p_ADDirectoryEntry.Children)
                            {
                                try
                                {
                                    // A child with a null SchemaClassName throws here and is
                                    // logged by the catch below, unlike the null check applied at
                                    // the top of this method.
                                    switch (dirEntry.SchemaClassName.ToUpper())
                                    {
                                        case "USER":
                                            // The recursive call checks the class again and raises
                                            // the user event through the USER case.
                                            getChildDirEntry(dirEntry);
                                            break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    ExceptionLogger.logError("ADReader ADReaderEngine class " +
                                        "getChildDirEntry() :For Loop CONTAINER :", ex);
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.logError("ADReader ADReaderEngine class " +
                    "getChildDirEntry() :", ex);
            }
        }

        /// <summary>
        /// Method to search user by query from AD.
        /// </summary>
        /// <param name="p_ldapQuery">LDAP filter query.</param>
        public void searchUsersByQuery(string p_ldapQuery)
        {
            // All four disposables are declared outside the try so the finally block can release
            // whichever ones were created.
            DirectoryEntry rootDirEntry = null;
            DirectoryEntry directoryEntry = null;
            DirectorySearcher directorySearch = null;
            SearchResultCollection searchResultCol = null;

            try
            {
                // A null or empty filter makes the method return without searching or raising any
                // event.
                if (!string.IsNullOrEmpty(p_ldapQuery))
                {
                    rootDirEntry = new DirectoryEntry("LDAP://rootDSE");
                    if (rootDirEntry != null && rootDirEntry.Properties["defaultNamingContext"].Value != null)
                    {
                        directoryEntry = new DirectoryEntry(
                            "LDAP://" + (string)rootDirEntry.Properties["defaultNamingContext"].Value);

                        if (directoryEntry != null)
                        {
                            // The search root is the domain root, and DirectorySearcher's default
                            // scope is subtree, so the whole domain is searched.
                            directorySearch = new DirectorySearcher(directoryEntry);
                            if (directorySearch != null)
                            {
                                // The filter is raw LDAP syntax, for example
                                // "(&(objectClass=user)(sAMAccountName=j*))". Every match raises
                                // the user event whatever its class, so the filter alone decides
                                // what counts as a user.
                                directorySearch.Filter = p_ldapQuery;
                                searchResultCol = directorySearch.FindAll();
                                if (searchResultCol != null && searchResultCol.Count > 0)
                                {
                                    foreach (SearchResult result in searchResultCol)
                                    {
                                        if (GetADUserDirEntryEvent != null)
                                        {
                                            // GetDirectoryEntry creates a new entry for each
                                            // result. This method does not dispose it, so the
                                            // entry stays with the subscriber.
                                            GetADUserDirEntryEvent(result.GetDirectoryEntry());
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (COMException cex)
            {
                ExceptionLogger.logError("ADReader ADReaderEngine class " +
                    "searchUsersByQuery() :", cex);

                if (UnableToConnectEvent != null)
                {
                    UnableToConnectEvent(cex);
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.logError("ADReader ADReaderEngine class " +
                    "searchUsersByQuery() :", ex);

                if (UnableToConnectEvent != null)
                {
                    UnableToConnectEvent(ex);
                }
            }
            finally
            {
                // The result collection is released first, then the searcher, then the two
                // entries, in the reverse order of their creation.
                if (searchResultCol != null)
                {
                    searchResultCol.Dispose();
                }
                if (directorySearch != null)
                {
                    directorySearch.Dispose();
                }
                if (directoryEntry != null)
                {
                    directoryEntry.Dispose();
                }
                if (rootDirEntry != null)
                {
                    rootDirEntry.Dispose();
                }
            }
        }

        #endregion public methods
    }
}
