/*
 * Wraps per-code reads and writes to a single station number through PrdAdaptor, turning
 * exceptions into a false result and optionally logging each failure through an
 * ICustomizableLogicLogger. Batch reads try every code and report whether all succeeded, while
 * batch writes stop at the first failure. A failure message names the operation, the code, the
 * station and a reason, which is either a password lock or the raw access result. When the logger
 * is a window control that needs it, the message is posted to the logger's thread.
 */
using System;
using System.Collections.Generic;

namespace ALRIRIO
{
    /// <summary>
    /// The customizable logic editor's gateway to one drive (station number): reads and writes
    /// function codes through PrdAdaptor and logs failures.
    /// </summary>
    public class CustomizableLogicOnline
    {
        /// <summary>Access results (status bits 12-15) that mean "password locked".</summary>
        private const int RESULT_PASSWORD_FUNCTION = 8;
        private const int RESULT_PASSWORD_READ_WRITE = 9;

        private readonly ICustomizableLogicLogger m_logger;
        private readonly short m_sKyoku;

        public CustomizableLogicOnline(ICustomizableLogicLogger logger, short sKyoku)
        {
            m_logger = logger;
            m_sKyoku = sKyoku;
        }

        /// <summary>
        /// With no logger, LogError returns at once, so failures are never reported even when
        /// bLogError is true.
        /// </summary>
        public CustomizableLogicOnline(short sKyoku) : this((ICustomizableLogicLogger)null, sKyoku)
        {
        }

        public CustomizableLogicOnline(CustomizableLogicForm form, short sKyoku) : this((ICustomizableLogicLogger)form, sKyoku)
        {
        }

        public short Kyoku
        {
            get { return m_sKyoku; }
        }

        public ICustomizableLogicLogger Logger
        {
            get { return m_logger; }
        }

        public bool ReadFunctionCode(PrdParaFuncCode funcCode, bool bLogError)
        {
            // Null codes and codes with an empty name return false without contacting the drive
            // and without logging.
            if (funcCode == null || string.IsNullOrEmpty(funcCode.FuncCode))
            {
                return false;
            }
            bool bResult;
            try {
                bResult = PrdAdaptor.ReadFuncCode(m_sKyoku, funcCode);
            } catch (Exception) {
                // Any exception from the adaptor counts as a plain failure, so callers only ever
                // see true or false.
                bResult = false;
            }
            if (!bResult && bLogError)
            {
                LogError(CustomizableLogicResources.Online_Read, funcCode);
            }
            return bResult;
        }

        public bool ReadFunctionCodes(PrdParaFuncCodes funcCodes, bool bLogError)
        {
            if (funcCodes == null)
            {
                return false;
            }
            bool bResult = true;
            foreach (PrdParaFuncCode funcCode in funcCodes.GetFuncCodeList()) {
                // The &= operator evaluates every read even after a failure, so every code gets a
                // fresh Result; an empty list gives true.
                bResult &= ReadFunctionCode(funcCode, bLogError);
            }
            return bResult;
        }

        public bool WriteFunctionCode(PrdParaFuncCode funcCode, bool bLogError)
        {
            if (funcCode == null || string.IsNullOrEmpty(funcCode.FuncCode))
            {
                return false;
            }
            bool bResult;
            try {
                bResult = PrdAdaptor.WriteFuncCode(m_sKyoku, funcCode);
            } catch (Exception) {
                bResult = false;
            }
            if (!bResult && bLogError)
            {
                LogError(CustomizableLogicResources.WriteToInverter_Button_Write, funcCode);
            }
            return bResult;
        }

        public bool WriteFunctionCodes(PrdParaFuncCodes funcCodes, bool bLogError)
        {
            if (funcCodes == null)
            {
                return false;
            }
            foreach (PrdParaFuncCode funcCode in funcCodes.GetFuncCodeList()) {
                // Writing stops at the first failure, leaving the later codes unwritten; an empty
                // list gives true.
                if (!WriteFunctionCode(funcCode, bLogError)) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True when the last access to the code was refused by a password lock.
        /// </summary>
        public static bool IsPwLockCode(PrdParaFuncCode funcCode)
        {
            if (funcCode == null)
            {
                return false;
            }
            // Only results 8 and 9 count as a lock; for any other result, LogError reports the raw
            // number instead.
            return funcCode.Result == RESULT_PASSWORD_FUNCTION || funcCode.Result == RESULT_PASSWORD_READ_WRITE;
        }

        public static bool IsPwLockCodeExists(IEnumerable<PrdParaFuncCode> funcCodes)
        {
            if (funcCodes == null)
            {
                return false;
            }
            foreach (PrdParaFuncCode funcCode in funcCodes) {
                if (IsPwLockCode(funcCode)) {
                    return true;
                }
            }
            return false;
        }

        private void LogError(string strOperation, PrdParaFuncCode funcCode)
        {
            if (m_logger == null)
            {
                return;
            }
            string strReason = IsPwLockCode(funcCode) ? CustomizableLogicResources.Online_PasswordLocked : string.Format(CustomizableLogicResources.Online_Result_Format, funcCode.Result);
            string strMessage = string.Format(CustomizableLogicResources.Online_Failed_Format, strOperation, funcCode.FuncCode, m_sKyoku, strReason);
            // Any exception while writing or posting the message is swallowed, so logging a failed
            // access cannot itself throw to the caller.
            try {
                // Workers call this from their own thread: the log (a window) is written on its thread.
                System.Windows.Forms.Control control = m_logger as System.Windows.Forms.Control;
                if (control != null && control.InvokeRequired) {
                    ICustomizableLogicLogger logger = m_logger;
                    // The delegate captures the logger through a local copy, and BeginInvoke
                    // queues the write without waiting, so the message may appear after this
                    // method returns.
                    control.BeginInvoke(new Action(delegate { logger.LogWriterError(strMessage); }));
                } else {
                    m_logger.LogWriterError(strMessage);
                }
            } catch (Exception) {
            }
        }
    }
}
