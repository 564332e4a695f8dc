/*
 * Holds one fixed entry of the check output: message, type, level and code, plus optionally the
 * canvas and either a symbol or a line end it points to. The constructors chain, each adding one
 * reference to a shorter one, and the display properties turn the type into a localized text and a
 * 16-pixel icon.
 */
using System.Drawing;

namespace ALRIRIO
{
    /// <summary>
    /// One line of the output window: type, level, code, message and the symbol (or line end) it
    /// is about. The binding properties Icon, LogTypeString, LogCode and Message feed the grid.
    /// </summary>
    public class CustomizableLogicLog
    {
        public enum LogTypes : sbyte
        {
            None = 0,
            Error,
            Warning,
            Information,
            Debug,
            NotFound,
        }

        /// <summary>
        /// Icons are made on first use and kept in static fields, so all entries share one bitmap
        /// per type.
        /// </summary>
        private static Image s_errorIcon = null;
        private static Image s_warningIcon = null;
        private static Image s_informationIcon = null;
        private static Image s_emptyIcon = null;

        public CustomizableLogicLog(string strMessage, LogTypes eLogType, int nLogLevel, string strCode)
        {
            // A null message or code becomes empty, so ToString and the grid never get null text.
            Message = strMessage ?? string.Empty;
            LogType = eLogType;
            LogLevel = nLogLevel;
            LogCode = strCode ?? string.Empty;
        }

        public CustomizableLogicLog(string strMessage, LogTypes eLogType, int nLogLevel, string strCode, CustomizableLogicCanvasControl canvas)
            : this(strMessage, eLogType, nLogLevel, strCode)
        {
            Canvas = canvas;
        }

        public CustomizableLogicLog(string strMessage, LogTypes eLogType, int nLogLevel, string strCode, CustomizableLogicCanvasControl canvas, CustomizableLogicSymbolControl symbol)
            : this(strMessage, eLogType, nLogLevel, strCode, canvas)
        {
            Symbol = symbol;
        }

        /// <summary>
        /// Symbol and line end come from separate constructors, so an entry built by these
        /// constructors has at most one of them set.
        /// </summary>
        public CustomizableLogicLog(string strMessage, LogTypes eLogType, int nLogLevel, string strCode, CustomizableLogicCanvasControl canvas, CustomizableLogicLineConnector lineConnector)
            : this(strMessage, eLogType, nLogLevel, strCode, canvas)
        {
            LineConnector = lineConnector;
        }

        /// <summary>
        /// All values are set only in the constructors and cannot change afterwards.
        /// </summary>
        public LogTypes LogType { get; private set; }

        public int LogLevel { get; private set; }

        public string LogCode { get; private set; }

        public string Message { get; private set; }

        /// <summary>The canvas the entry is about (null when none).</summary>
        public CustomizableLogicCanvasControl Canvas { get; private set; }

        /// <summary>The symbol the entry is about (null when none).</summary>
        public CustomizableLogicSymbolControl Symbol { get; private set; }

        /// <summary>The line end the entry is about (null when none).</summary>
        public CustomizableLogicLineConnector LineConnector { get; private set; }

        /// <summary>Text of the type for the grid.</summary>
        public string LogTypeString
        {
            get
            {
                switch (LogType)
                {
                    case LogTypes.Error: return CustomizableLogicResources.Output_Error;
                    case LogTypes.Warning: return CustomizableLogicResources.Output_Warning;
                    case LogTypes.Information: return CustomizableLogicResources.Output_Information;
                    case LogTypes.Debug: return CustomizableLogicResources.Output_Debug;
                    case LogTypes.NotFound: return CustomizableLogicResources.Output_NotFound;
                }
                // None has no text and yields an empty string.
                return string.Empty;
            }
        }

        /// <summary>Icon of the type for the grid.</summary>
        public Image Icon
        {
            get
            {
                switch (LogType)
                {
                    case LogTypes.Error:
                        if (s_errorIcon == null)
                        {
                            // The system icon is scaled to 16 by 16 by drawing it into a new
                            // bitmap.
                            s_errorIcon = new Bitmap(SystemIcons.Error.ToBitmap(), 16, 16);
                        }
                        return s_errorIcon;
                    case LogTypes.Warning:
                    // NotFound shares the warning icon.
                    case LogTypes.NotFound:
                        if (s_warningIcon == null)
                        {
                            s_warningIcon = new Bitmap(SystemIcons.Warning.ToBitmap(), 16, 16);
                        }
                        return s_warningIcon;
                    case LogTypes.Information:
                        if (s_informationIcon == null)
                        {
                            s_informationIcon = new Bitmap(SystemIcons.Information.ToBitmap(), 16, 16);
                        }
                        return s_informationIcon;
                }
                // None and Debug fall through to a blank 16 by 16 bitmap, so every row has an
                // image of the same size.
                if (s_emptyIcon == null)
                {
                    s_emptyIcon = new Bitmap(16, 16);
                }
                return s_emptyIcon;
            }
        }

        public override string ToString()
        {
            return Message;
        }
    }
}
