/*
 * Static helpers for the logic editor. They map file extensions to file types and back, set up
 * file dialogs, and read files through CustomizableLogicEncriptedXmlReader, turning any failure
 * into null. They convert points and sizes between 100% and view scale, with rounding at each
 * step, so a round trip can shift a value by one. The remaining helpers parse signal types and
 * numbers, match search text, check whether an editor window is using the drive, and build trace
 * wave items whose step, function code, format and bit selection come from a shared builder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// Helpers of the customizable logic editor: file types and dialogs, scale conversions,
    /// search matching, trace wave items.
    /// </summary>
    public static class CustomizableLogicFunc
    {
        /// <summary>
        /// The extensions carry no dot and are lowercase, matching the trimmed, lowercased text
        /// that GetFileType compares against them.
        /// </summary>
        public const string EXTENSION_ENCRIPTED_PROJECT = "cml";
        public const string EXTENSION_NOT_ENCRIPTED_PROJECT = "cmx";
        public const string EXTENSION_ENCRIPTED_FB = "dtl";
        public const string EXTENSION_NOT_ENCRIPTED_FB = "xml";
        public const string EXTENSION_COMPARE_RESULT = "csv";

        #region Files
        /// <summary>Extension (without the dot) of a file type.</summary>
        public static string GetExtention(CustomizableLogicDef.FileTypes eFileType)
        {
            // Unknown and any other type give an empty string.
            switch (eFileType)
            {
                case CustomizableLogicDef.FileTypes.EncriptedProject: return EXTENSION_ENCRIPTED_PROJECT;
                case CustomizableLogicDef.FileTypes.NotEncriptedProject: return EXTENSION_NOT_ENCRIPTED_PROJECT;
                case CustomizableLogicDef.FileTypes.EncriptedFb: return EXTENSION_ENCRIPTED_FB;
                case CustomizableLogicDef.FileTypes.NotEncriptedFb: return EXTENSION_NOT_ENCRIPTED_FB;
            }
            return string.Empty;
        }

        /// <summary>File type from the extension of a path.</summary>
        public static CustomizableLogicDef.FileTypes GetFileType(string strFilePath)
        {
            if (string.IsNullOrEmpty(strFilePath))
            {
                return CustomizableLogicDef.FileTypes.Unknown;
            }
            // Path.GetExtension keeps the dot, so it is trimmed and the text lowercased. Example:
            // "A.CML" gives "cml", which maps to EncriptedProject.
            string strExt = Path.GetExtension(strFilePath).TrimStart('.').ToLowerInvariant();
            switch (strExt)
            {
                case EXTENSION_ENCRIPTED_PROJECT: return CustomizableLogicDef.FileTypes.EncriptedProject;
                case EXTENSION_NOT_ENCRIPTED_PROJECT: return CustomizableLogicDef.FileTypes.NotEncriptedProject;
                case EXTENSION_ENCRIPTED_FB: return CustomizableLogicDef.FileTypes.EncriptedFb;
                case EXTENSION_NOT_ENCRIPTED_FB: return CustomizableLogicDef.FileTypes.NotEncriptedFb;
            }
            return CustomizableLogicDef.FileTypes.Unknown;
        }

        /// <summary>The path with the extension of the encrypted form of its type.</summary>
        public static string ChangeEncriptedExtention(string strFilePath)
        {
            // Example: "p.cmx" becomes "p.cml". Encrypted and unknown paths come back unchanged.
            switch (GetFileType(strFilePath))
            {
                case CustomizableLogicDef.FileTypes.NotEncriptedProject:
                    return Path.ChangeExtension(strFilePath, EXTENSION_ENCRIPTED_PROJECT);
                case CustomizableLogicDef.FileTypes.NotEncriptedFb:
                    return Path.ChangeExtension(strFilePath, EXTENSION_ENCRIPTED_FB);
            }
            return strFilePath;
        }

        /// <summary>Deletes the plain-text twin (same name, plain extension) of an encrypted file.</summary>
        public static void DeleteNotEncriptedFile(string strFilePath)
        {
            try
            {
                string strPlain = null;
                // Only project types set a path. For an encrypted project the .cmx twin is
                // deleted, and for a plain project path the file itself is deleted. Function block
                // paths leave strPlain null, so nothing is removed.
                switch (GetFileType(strFilePath))
                {
                    case CustomizableLogicDef.FileTypes.EncriptedProject:
                        strPlain = Path.ChangeExtension(strFilePath, EXTENSION_NOT_ENCRIPTED_PROJECT);
                        break;
                    case CustomizableLogicDef.FileTypes.NotEncriptedProject:
                        strPlain = strFilePath;
                        break;
                }
                // Errors from I/O or missing rights are swallowed, so the plain file may remain.
                if (strPlain != null && File.Exists(strPlain))
                {
                    File.Delete(strPlain);
                }
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
        }

        /// <summary>Default name of a new project.</summary>
        public static string GetDefaultProjctName(long lMdiFormNo)
        {
            // Example: 3 gives "Project3".
            return string.Format("Project{0}", lMdiFormNo);
        }

        /// <summary>Sets up and shows an open/save dialog for project files.</summary>
        public static DialogResult OpenProjectFileDialog(FileDialog dialog)
        {
            // The resource format receives the encrypted extension as {0} and the plain one as
            // {1}.
            dialog.Filter = string.Format(CustomizableLogicResources.ProjectFile_Filter_Format, EXTENSION_ENCRIPTED_PROJECT, EXTENSION_NOT_ENCRIPTED_PROJECT);
            dialog.DefaultExt = EXTENSION_ENCRIPTED_PROJECT;
            dialog.AddExtension = true;
            if (string.IsNullOrEmpty(dialog.InitialDirectory))
            {
                // The saved path is used only when the caller set no directory, and a failure to
                // read it leaves the directory empty.
                try { dialog.InitialDirectory = CustomizableLogicIni.CSTMINF.GetSaveReadPath(); } catch { }
            }
            return dialog.ShowDialog();
        }

        /// <summary>Sets up and shows the save dialog for compare result files.</summary>
        public static DialogResult OpenCompareResultFileDialog(FileDialog dialog)
        {
            dialog.Filter = string.Format(CustomizableLogicResources.CompareResultFile_Filter_Format, EXTENSION_COMPARE_RESULT);
            dialog.DefaultExt = EXTENSION_COMPARE_RESULT;
            dialog.AddExtension = true;
            return dialog.ShowDialog();
        }

        /// <summary>The text of a file (encrypted or plain), or null.</summary>
        public static StringBuilder ReadStringFromFile(string strFilePath)
        {
            // Any exception, such as a missing file or a failed decryption, becomes null, so
            // callers must check for it.
            try
            {
                using (CustomizableLogicEncriptedXmlReader reader = new CustomizableLogicEncriptedXmlReader())
                {
                    return new StringBuilder(reader.ReadAllText(strFilePath));
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>The header of a master FB file, or null.</summary>
        public static CustomizableLogicMasterFbInfo ReadMasterFbHeader(string strFilePath)
        {
            try
            {
                return CustomizableLogicMasterFbInfo.ReadHeader(strFilePath);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>Name of a local FB copied from a master FB.</summary>
        public static string ToLocalFbName(string strMasterFbName, int nIndex)
        {
            // An index of 0 or less keeps the master name. Example: ("Timer", 2) gives "Timer_2".
            return (nIndex <= 0) ? strMasterFbName : string.Format("{0}_{1}", strMasterFbName, nIndex);
        }
        #endregion

        #region Scale
        /// <summary>A 100% point at the view scale (percent).</summary>
        public static Point Convert_ViewPoint(Point point, int nScale)
        {
            // Math.Round rounds halves to even. Example: (30,10) at 125 gives 37.5 → 38 and 12.5 →
            // 12, so (38,12).
            return new Point((int)Math.Round(point.X * nScale / 100.0), (int)Math.Round(point.Y * nScale / 100.0));
        }

        public static Size Convert_ViewPoint(Size size, int nScale)
        {
            return new Size((int)Math.Round(size.Width * nScale / 100.0), (int)Math.Round(size.Height * nScale / 100.0));
        }

        /// <summary>A view point at the scale (percent) back at 100%.</summary>
        public static Point Convert_GridPoint(Point point, int nScale)
        {
            // A zero or negative scale is treated as 100, which avoids division by zero.
            // Convert_ViewPoint has no such guard and maps everything to 0 at scale 0.
            if (nScale <= 0)
            {
                nScale = 100;
            }
            // Example: (38,12) at 125 gives 30.4 → 30 and 9.6 → 10, so going to view and back can
            // move a point by one unit.
            return new Point((int)Math.Round(point.X * 100.0 / nScale), (int)Math.Round(point.Y * 100.0 / nScale));
        }

        public static Size Convert_GridPoint(Size size, int nScale)
        {
            if (nScale <= 0)
            {
                nScale = 100;
            }
            return new Size((int)Math.Round(size.Width * 100.0 / nScale), (int)Math.Round(size.Height * 100.0 / nScale));
        }
        #endregion

        #region Values
        /// <summary>Signal type from its catalogue text (D, A, DA).</summary>
        public static CustomizableLogicDef.SignalTypes ToSignalType(string strText)
        {
            // Null and blank both map to None. Input is trimmed and upper-cased, so " da " gives
            // DigitalAnalog, and any other text gives Invalid.
            string s = (strText ?? string.Empty).Trim().ToUpperInvariant();
            switch (s)
            {
                case "D": case "DIGITAL": return CustomizableLogicDef.SignalTypes.Digital;
                case "A": case "ANALOG": return CustomizableLogicDef.SignalTypes.Analog;
                case "DA": case "AD": case "DIGITALANALOG": return CustomizableLogicDef.SignalTypes.DigitalAnalog;
                case "": case "N": case "NONE": return CustomizableLogicDef.SignalTypes.None;
            }
            return CustomizableLogicDef.SignalTypes.Invalid;
        }

        /// <summary>Number of decimals of a data format (-1 when unknown).</summary>
        public static int GetDecimalPoint(CustomizableLogicInverterInfo inverterInfo, ushort usDataFormat)
        {
            try
            {
                // Only the data format reaches the lookup. Any exception from it gives -1.
                return PrdAdaptor.GetDecimalPoint(0, usDataFormat);
            }
            catch (Exception)
            {
                return -1;
            }
        }

        public static int GetDecimalPoint(CustomizableLogicInverterInfo inverterInfo, string strDataFormat)
        {
            return GetDecimalPoint(inverterInfo, ConversionFunc.parse<ushort>(strDataFormat, 0));
        }

        /// <summary>Number of decimals a value needs.</summary>
        public static int GetDecimalPrecision(double dValue)
        {
            // The format allows up to ten decimals, drops trailing zeros, and always uses '.'.
            // Example: 2.50 gives "2.5", so 1, and 3.0 gives "3", so 0.
            string s = Math.Abs(dValue).ToString("0.##########", CultureInfo.InvariantCulture);
            int nDot = s.IndexOf('.');
            return (nDot < 0) ? 0 : s.Length - nDot - 1;
        }

        /// <summary>A function code number as its two-digit zero filled text.</summary>
        public static bool GetFunctionCodeNumberZeroFill(int nNumber, out string strNumber)
        {
            strNumber = string.Empty;
            // Only 0–99 fit two digits; on failure the out value stays empty. Example: 7 gives
            // "07".
            if (nNumber < 0 || nNumber > 99)
            {
                return false;
            }
            strNumber = nNumber.ToString("00", CultureInfo.InvariantCulture);
            return true;
        }

        /// <summary>Log text of a written function code.</summary>
        public static string GetFunctionCodeLogMessage(string strCode, ushort usFormat, double dValue, ushort usValue)
        {
            // The raw value is printed as four hex digits. Example: 300 gives "0x012C".
            return string.Format("{0} = {1} (format {2}, raw 0x{3:X4})", strCode, dValue, usFormat, usValue);
        }

        /// <summary>A parameter caption cut to fit the monitor label.</summary>
        public static string ToShortParameterCaption(string strCaption)
        {
            const int MAX = 8;
            if (string.IsNullOrEmpty(strCaption))
            {
                return string.Empty;
            }
            // The text is cut to its first eight characters with no ellipsis.
            return (strCaption.Length <= MAX) ? strCaption : strCaption.Substring(0, MAX);
        }

        /// <summary>Loader indexes of the project's drive.</summary>
        public static API.LoaderInternalIndex ToLoaderInternalIndex(CustomizableLogicInverterInfo inverterInfo)
        {
            // Each index depends on the ones before it, so the order of region, model and voltage
            // matters.
            int nRegion = CustomizableLogicIni.FUNCCODESETVERSION.GetNowRegion();
            int nModel = API.ToModelIndex(inverterInfo.Kisyu.GetLoaderKisyuCode());
            int nVoltage = API.ToVoltageIndex(inverterInfo.Kisyu.VoltageCode, nRegion, nModel);
            int nCapacity = -1;
            // Capacity indexes are scanned until ToCapacityString returns empty. The result stays
            // -1 when no capacity value equals the drive's.
            for (int i = 0; API.ToCapacityString(i, nRegion, nModel, nVoltage).Length > 0; i++)
            {
                if (API.ToCapacityValue(i, nRegion, nModel, nVoltage) == inverterInfo.Capacity)
                {
                    nCapacity = i;
                    break;
                }
            }
            return new API.LoaderInternalIndex(nRegion, nModel, nVoltage, nCapacity);
        }
        #endregion

        #region Search
        /// <summary>True when the search text is the number (leading zeros ignored).</summary>
        public static bool SearchNumber(string strNumber, string strSearch)
        {
            if (string.IsNullOrEmpty(strNumber) || string.IsNullOrEmpty(strSearch))
            {
                return false;
            }
            int a, b;
            // When both sides parse as integers they are compared as numbers, so "007" matches
            // "7". Otherwise the trimmed texts are compared ignoring case.
            if (int.TryParse(strNumber.Trim(), out a) && int.TryParse(strSearch.Trim(), out b))
            {
                return a == b;
            }
            return string.Equals(strNumber.Trim(), strSearch.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        public static bool SearchNumber(int nNumber, string strSearch)
        {
            return SearchNumber(nNumber.ToString(CultureInfo.InvariantCulture), strSearch);
        }

        /// <summary>True when the text contains the search text (case ignored).</summary>
        public static bool SearchString(string strText, string strSearch)
        {
            // An empty search text matches nothing rather than everything.
            if (string.IsNullOrEmpty(strText) || string.IsNullOrEmpty(strSearch))
            {
                return false;
            }
            return strText.IndexOf(strSearch, StringComparison.OrdinalIgnoreCase) >= 0;
        }
        #endregion

        #region Forms
        /// <summary>The FB tab page of a function block symbol, or null.</summary>
        public static CustomizableLogicTabPage GetFunctionBlockTabPageFromStepControl(CustomizableLogicStepControl stepControl)
        {
            // Step controls that are not function blocks, or that have no node, give null.
            CustomizableLogicFunctionBlockControl fbControl = stepControl as CustomizableLogicFunctionBlockControl;
            if (fbControl == null || fbControl.FunctionBlockNode == null)
            {
                return null;
            }
            return fbControl.FunctionBlockNode.CustomizableLogicTabPage;
        }

        /// <summary>
        /// False (after telling the user) while a customizable logic editor uses the drive
        /// (monitoring or the user function dialog); other windows must not access it then.
        /// </summary>
        public static bool IsAnyFormsInverterAccessOK()
        {
            // The warning is shown here before returning false, so callers need not show their
            // own.
            if (CustomizableLogicForm.IsMonitoringFormExists() || CustomizableLogicForm.IsUserFunctionDialogOpeningFormExists())
            {
                Common.dispWarning(CustomizableLogicResources.Monitor_Stopping);
                return false;
            }
            return true;
        }
        #endregion

        #region Trace wave items
        /// <summary>
        /// With a null setting, the sampling, trigger limits and formula keep the new item's
        /// defaults.
        /// </summary>
        private static CstmzRtmWaveAnalog CreateAnalog(int nStepNo, string strFuncCode, ushort usDataFormat, CustomizableLogicTraceMonitorAnalogItem setting)
        {
            CstmzRtmWaveAnalog analog = CreateAnalog(nStepNo, strFuncCode, usDataFormat);
            if (setting != null)
            {
                analog.Sampling = setting.Sampling;
                analog.MinTrgVal = setting.MinTrgVal;
                analog.MaxTrgVal = setting.MaxTrgVal;
                analog.ConversionFormula = setting.ConversionFormula;
            }
            return analog;
        }

        private static CstmzRtmWaveAnalog CreateAnalog(int nStepNo, string strFuncCode, ushort usDataFormat)
        {
            CstmzRtmWaveAnalog analog = new CstmzRtmWaveAnalog();
            analog.StepNo = nStepNo;
            string code = strFuncCode ?? string.Empty;
            // The last two characters are the number and the rest the kind. Example: "WA06" gives
            // kind "WA" and number "06". A one-character code "X" gives kind "" and number "X",
            // and an empty code gives empty parts.
            analog.FncKind = code.Length >= 1 ? code.Substring(0, code.Length >= 2 ? code.Length - 2 : 0) : string.Empty;
            analog.FncNo = code.Length >= 2 ? code.Substring(code.Length - 2) : code;
            analog.DataFormat = usDataFormat;
            // the trace window lists the signal under this name, e.g. "Step 2 WA06"
            analog.Name = string.Format(CustomizableLogicResources.Output_So_Format, nStepNo) + " " + code;
            return analog;
        }

        public static CstmzRtmWaveDigitalBlock CreateDigitalBlock(int nStepNo)
        {
            CstmzRtmWaveDigitalBlock block = new CstmzRtmWaveDigitalBlock();
            block.StepNo = nStepNo;
            return block;
        }

        /// <summary>
        /// Timer, input and output items are built identically from the same arguments. Only
        /// CreateAnalogDi and CreateAnalogDo add bit selection.
        /// </summary>
        public static CstmzRtmWaveAnalog CreateAnalogTimer(int nStepNo, string strFuncCode, ushort usDataFormat, CustomizableLogicTraceMonitorAnalogItem setting)
        {
            return CreateAnalog(nStepNo, strFuncCode, usDataFormat, setting);
        }

        public static CstmzRtmWaveAnalog CreateAnalogInput(int nStepNo, int nInputNo, string strFuncCode, ushort usDataFormat, CustomizableLogicTraceMonitorAnalogItem setting)
        {
            return CreateAnalog(nStepNo, strFuncCode, usDataFormat, setting);
        }

        public static CstmzRtmWaveAnalog CreateAnalogOutput(int nStepNo, string strFuncCode, ushort usDataFormat, CustomizableLogicTraceMonitorAnalogItem setting)
        {
            return CreateAnalog(nStepNo, strFuncCode, usDataFormat, setting);
        }

        public static CstmzRtmWaveAnalog CreateAnalogDi(int nStepNo, int nInputNo, string strFuncCode, ushort usDataFormat, CustomizableLogicTraceMonitorAnalogItem setting, CustomizableLogicStepFunctionChildBlock childBlock)
        {
            CstmzRtmWaveAnalog analog = CreateAnalog(nStepNo, strFuncCode, usDataFormat, setting);
            // Input n selects bit n-1, with the mask bit kept within 0–15. Example: input 3 gives
            // mask 0x0004 and shift 2, and input 0 gives mask 0x0001 and shift 0.
            analog.BitMask = (ushort)(1 << Math.Max(0, Math.Min(15, nInputNo - 1)));
            analog.BitShift = (sbyte)Math.Max(0, nInputNo - 1);
            return analog;
        }

        public static CstmzRtmWaveAnalog CreateAnalogDo(int nStepNo, string strFuncCode, ushort usDataFormat, CustomizableLogicTraceMonitorAnalogItem setting, CustomizableLogicStepFunctionChildBlock childBlock)
        {
            CstmzRtmWaveAnalog analog = CreateAnalog(nStepNo, strFuncCode, usDataFormat, setting);
            // Digital outputs always read bit 8, so the mask is 0x0100 and the shift 8.
            analog.BitMask = (ushort)(1 << 8);
            analog.BitShift = 8;
            return analog;
        }
        #endregion
    }
}
