namespace PrinoVex.Migration.ADReader
{
    using System;
    using log4net;

    /// <summary>
    /// Exception Logger class
    /// </summary>
    internal class ExceptionLogger
    {
        /// <summary>
        /// Static Logger object
        /// </summary>
        public static ILog m_objLogFile = LogManager.GetLogger("");

        /// <summary>
        /// Method to log Errors
        /// </summary>
        /// <param name="message">Custom message</param>
        /// <param name="ex">Exception</param>
        internal static void logError(string message, Exception ex)
        {
            if (!string.IsNullOrEmpty(message))
            {
                m_objLogFile.Error(message);
            }

            if (ex != null)
            {
                m_objLogFile.Error("", ex);
            }
        }

        /// <summary>
        /// Method to log Debug information.
        /// </summary>
        /// <param name="message">Custom message</param>
        /// <param name="ex">Exception</param>
        internal static void logDebug(string message, Exception ex)
        {
            if (!string.IsNullOrEmpty(message))
            {
                m_objLogFile.Debug(message);
            }

            if (ex != null)
            {
                m_objLogFile.Debug("", ex);
            }
        }
    }
}
