using System;
using System.IO;

namespace Logger
{
    /// <summary>
    /// Appends errors and machine details to ExceptionLog.txt beside the exe.
    /// </summary>
    class ExceptionLogger
    {
        #region Member Variables
        private const string LOG_FILE_NAME = "ExceptionLog.txt";
        private string m_className = null;
        private string m_logFilePath = null;
        #endregion

        #region Constructor
        internal ExceptionLogger(string p_className)
        {
            m_className = p_className;
            m_logFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, LOG_FILE_NAME);
        }
        #endregion

        #region LogError Method
        /// <summary>
        /// Writes the exception with the class and method it was caught in.
        /// </summary>
        internal void LogError(string p_className, string p_methodName, Exception p_exception)
        {
            Write("ERROR " + p_className + "." + p_methodName + ": " + p_exception);
        }
        #endregion

        #region LogMachineDetails Method
        /// <summary>
        /// Writes the machine, user, operating system and runtime.
        /// </summary>
        internal void LogMachineDetails()
        {
            Write("Machine: " + Environment.MachineName + ", User: " + Environment.UserName +
                ", OS: " + Environment.OSVersion + ", CLR: " + Environment.Version);
        }
        #endregion

        #region LogProductDetails Method
        /// <summary>
        /// Writes a line of product details.
        /// </summary>
        internal void LogProductDetails(string p_details)
        {
            Write(p_details);
        }
        #endregion

        #region Write Method
        private void Write(string p_text)
        {
            File.AppendAllText(m_logFilePath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " [" + m_className + "] " + p_text + Environment.NewLine);
        }
        #endregion
    }
}
