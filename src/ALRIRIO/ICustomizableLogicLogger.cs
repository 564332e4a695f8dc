using System;
using ALRIRIO.Class;

namespace ALRIRIO {
    /// <summary>
    /// Provide interface to control Logger independence.
    /// 
    /// \see CustomizableLogicLog
    /// </summary>
    public interface ICustomizableLogicLogger {
        /// <summary>
        /// Judge whether log is output or not.
        /// </summary>
        /// <param name="strMessage">Message</param>
        void LogWriterError( string strMessage );

        /// <summary>
        /// Judge whether log is output or not, using log type.
        /// </summary>
        /// <param name="strMessage">Message.</param>
        /// <param name="logType">Type.</param>
        void LogWriter( string strMessage, CustomizableLogicLog.LogTypes logType );

        /// <summary>
        /// Judge whether log is output or not, using log level.
        /// Compare log level, configured by ini file, and specified one.
        /// As the result of compare, if the result is small, then can output.
        /// </summary>
        /// <param name="strMessage">Message</param>
        /// <param name="logType">Log type</param>
        /// <param name="logLevel">Log level</param>
        void LogWriter( string strMessage, CustomizableLogicLog.LogTypes logType, int logLevel );

        /// <summary>
        /// Judge whether log is output or not, using log instance.
        /// </summary>
        /// <param name="log">Log</param>
        void LogWriter( CustomizableLogicLog log );
    }
}
