/*
 * Holds process-wide static state for the current operation: a progress message, the kind of
 * operation and a copy-done flag, all shared through static fields.
 */
using log4net;
using System.Data.SqlClient;
using Logger;
using log4net.Layout;
using System.DirectoryServices;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Xml.XPath;

namespace ADManager
{
    public static class ObjectHolder
    {
        #region Operations

        internal static bool obj_isCopyDone;
        internal static string obj_ProcessingTextMsg = "Processing...";
        internal enum OperationType { Add, Update, Delete, DefineSchema }

        internal static OperationType obj_Operation = OperationType.Add;

        /// <summary>
        /// Restores the message and operation to their initial values; obj_isCopyDone keeps
        /// whatever value it has.
        /// </summary>
        internal static void ResetObj()
        {
            obj_ProcessingTextMsg = "Processing...";
            obj_Operation = OperationType.Add;
        }
        #endregion
    }
}
