using System;
using log4net;

[assembly: log4net.Config.XmlConfigurator(Watch = false)]

namespace Logger
{
    /// <summary>
    /// Writes the program's errors and debug lines through log4net (App.config's log4net section).
    /// </summary>
    public class ExceptionLogger
    {
        private ILog m_objLogFile;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="p_loggerName">Name of the log4net logger</param>
        public ExceptionLogger(string p_loggerName)
        {
            m_objLogFile = LogManager.GetLogger(p_loggerName);
        }

        /// <summary>
        /// Method to log Errors
        /// </summary>
        /// <param name="p_className">Class where the error occurred</param>
        /// <param name="p_methodName">Method where the error occurred</param>
        /// <param name="ex">Exception</param>
        public void LogError(string p_className, string p_methodName, Exception ex)
        {
            try
            {
                m_objLogFile.Error(p_className + "->" + p_methodName + ":: " + (ex != null ? ex.Message : string.Empty), ex);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Method to log Debug information.
        /// </summary>
        /// <param name="p_message">Custom message</param>
        public void LogDebug(string p_message)
        {
            try
            {
                m_objLogFile.Debug(p_message);
            }
            catch (Exception)
            {
            }
        }
    }
}
