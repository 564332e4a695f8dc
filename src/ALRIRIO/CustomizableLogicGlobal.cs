/*
 * Holds static state shared by the whole process for the editor: a window counter, a node
 * clipboard, an operation id, lazily read catalogues, a picture cache and the master FB list. The
 * step function tabs, the logic symbol dictionary built from them and the output operations are
 * read together on first use. They are read again when the language setting changes or after
 * ResetCatalogues. Pictures are loaded once per full path and kept, and the picture getters return
 * copies that callers may draw on. The master FB list is read from file headers on first use or on
 * ReloadMasterFbList.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// State shared by every editor window: the symbol catalogues and pictures, the master FB
    /// list, the tree clipboard and the window numbers.
    /// </summary>
    public static class CustomizableLogicGlobal
    {
        /// <summary>
        /// Incremented atomically by GetNextMdiFormNo, so each window number is unique even across
        /// threads; the first number handed out is 1.
        /// </summary>
        private static long s_lMdiFormNo = 0L;
        private static readonly CustomizableLogicXmlNodeClipboard s_clipboard = new CustomizableLogicXmlNodeClipboard();
        /// <summary>
        /// Gets a fresh id when the class is initialised; UpdateTreeOperationGuid replaces it.
        /// </summary>
        private static string s_strTreeOperationGuid = Guid.NewGuid().ToString();

        /// <summary>
        /// The language the catalogues were last read in; null means they must be read before use.
        /// </summary>
        private static CustomizableLogicDef.Languages? s_eCatalogueLanguage = null;
        private static CustomizableLogicStepFunctionTabList s_stepFunctionTabList = null;
        private static CustomizableLogicStepFunctionChildBlockDictionary s_childBlockDictionary = null;
        private static Dictionary<int, CustomizableLogicOutputOperationOutput> s_outputOperation = null;
        /// <summary>
        /// Keyed by full path; entries are never removed, so a picture file changed on disk is not
        /// read again.
        /// </summary>
        private static readonly Dictionary<string, Image> s_imageCache = new Dictionary<string, Image>();
        private static List<CustomizableLogicMasterFbInfo> s_masterFbList = null;

        /// <summary>True while tree nodes are being copied and pasted.</summary>
        public static bool TreeNodeCopyPaste = false;

        /// <summary>True while FB symbols are being copied and pasted.</summary>
        public static bool FbSymbolCopyPaste = false;

        #region Windows
        public static long GetNextMdiFormNo()
        {
            return Interlocked.Increment(ref s_lMdiFormNo);
        }

        /// <summary>False when the project file is larger than the configured limit.</summary>
        public static bool CanOpenProjectFile(string strFilePath)
        {
            int nLimitKBytes = CustomizableLogicIni.CSTMINF.ProjectFileOpenLimitKBytes;
            // A limit of zero or less means there is no limit.
            if (nLimitKBytes <= 0)
            {
                return true;
            }
            try
            {
                FileInfo info = new FileInfo(strFilePath);
                // A missing file passes; the limit counts kilobytes of 1024 bytes. Example: a
                // limit of 500 allows files of up to 512000 bytes.
                return !info.Exists || info.Length <= (long)nLimitKBytes * 1024L;
            }
            catch (Exception)
            {
                // Any failure while reading the file size lets the file through.
                return true;
            }
        }

        public static CustomizableLogicXmlNodeClipboard Clipboard
        {
            get { return s_clipboard; }
        }

        /// <summary>Id of the current tree operation (a new one after each load).</summary>
        public static string TreeOperationGuid
        {
            get { return s_strTreeOperationGuid; }
        }

        public static void UpdateTreeOperationGuid()
        {
            s_strTreeOperationGuid = Guid.NewGuid().ToString();
        }
        #endregion

        #region Function codes
        /// <summary>Opens the function codes of the project's drive model (null when they cannot be read).</summary>
        public static CustomizableLogicWrapFuncCodeCollection OpenFuncCodeCollection(CustomizableLogicInverterInfo inverterInfo, bool bCustomizableOnly)
        {
            // Null info or a null model gives no collection.
            if (inverterInfo == null || inverterInfo.Kisyu == null)
            {
                return null;
            }
            try
            {
                using (WrapFuncCodeCollection collection = new WrapFuncCodeCollection())
                {
                    int nKisyu = inverterInfo.Kisyu.GetLoaderKisyuCode();
                    int nRegion = CustomizableLogicIni.FUNCCODESETVERSION.GetNowRegion();
                    // Passes the model code, the current region and the voltage code; the last
                    // argument is 1 only when only customizable codes are wanted.
                    int nRet = collection.init(string.Empty, nKisyu, nRegion, inverterInfo.Kisyu.VoltageCode, 0, bCustomizableOnly ? 1 : 0);
                    // Any status other than RET_OK gives null, as does any exception.
                    if (nRet != WrapFuncCodeCollection.RET_OK)
                    {
                        return null;
                    }
                    return new CustomizableLogicWrapFuncCodeCollection(collection);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static void CloseFuncCodeCollection(CustomizableLogicForm form, ref CustomizableLogicWrapFuncCodeCollection funcCodeCollection)
        {
            if (funcCodeCollection != null)
            {
                // Clears the collection and nulls the caller's variable through ref.
                funcCodeCollection.Clear();
                funcCodeCollection = null;
            }
        }

        /// <summary>The codes a symbol with the custom property type may use as its parameter.</summary>
        public static CustomizableLogicFunctionCodePropertyList GetCustomFunctionCodeList(CustomizableLogicWrapFuncCodeCollection funcCodeCollection, CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes eType)
        {
            if (funcCodeCollection == null)
            {
                return null;
            }
            // A new list is built from every code of the collection on each call.
            CustomizableLogicFunctionCodePropertyList list = new CustomizableLogicFunctionCodePropertyList();
            list.CreateListFromFuncCodeCollection(funcCodeCollection);
            return list;
        }
        #endregion

        #region Catalogues
        private static void EnsureCatalogues()
        {
            // Nothing is read again while the catalogues exist and were read in the current
            // language.
            if (s_eCatalogueLanguage.HasValue && s_eCatalogueLanguage.Value == CustomizableLogicIni.Language && s_stepFunctionTabList != null)
            {
                return;
            }
            // The language is recorded before reading, so a failed read is not retried until the
            // language changes or ResetCatalogues runs.
            s_eCatalogueLanguage = CustomizableLogicIni.Language;
            s_stepFunctionTabList = new CustomizableLogicStepFunctionTabList();
            try
            {
                s_stepFunctionTabList.ReadFromFile(CustomizableLogicIni.SIGNALINF.GetStepFunctionFilePath(), CustomizableLogicStepFunctionTab.XML_TAG_FUNCTION);
            }
            catch (Exception)
            {
                // A failed read leaves an empty tab list rather than a partial one.
                s_stepFunctionTabList.Clear();
            }
            // The logic symbol dictionary is rebuilt from scratch, each tab adding its symbols
            // through the ref argument.
            s_childBlockDictionary = new CustomizableLogicStepFunctionChildBlockDictionary();
            foreach (CustomizableLogicStepFunctionTab tab in s_stepFunctionTabList)
            {
                tab.CreateDictionary(ref s_childBlockDictionary);
            }
            s_outputOperation = CustomizableLogicOutputOperationOutput.ReadFile(CustomizableLogicIni.SIGNALINF.GetOutputOperationFilePath());
        }

        /// <summary>Drops the catalogues so they are read again (language change).</summary>
        public static void ResetCatalogues()
        {
            // A null language makes EnsureCatalogues read everything again on the next access.
            s_eCatalogueLanguage = null;
            s_stepFunctionTabList = null;
            s_childBlockDictionary = null;
            s_outputOperation = null;
        }

        /// <summary>The step function catalogue (tabs, groups, blocks, logic symbols).</summary>
        public static CustomizableLogicStepFunctionTabList StepFunctionTabList
        {
            get
            {
                EnsureCatalogues();
                return s_stepFunctionTabList;
            }
        }

        /// <summary>The logic symbol definition with the number, or null.</summary>
        public static CustomizableLogicStepFunctionChildBlock GetStepFunctionChildBlock(string strNo)
        {
            if (string.IsNullOrEmpty(strNo))
            {
                return null;
            }
            EnsureCatalogues();
            CustomizableLogicStepFunctionChildBlock childBlock;
            // Looks up the exact number string; an unknown number gives null.
            return s_childBlockDictionary.TryGetValue(strNo, out childBlock) ? childBlock : null;
        }

        /// <summary>The output operation of a step, or null.</summary>
        public static CustomizableLogicOutputOperationOutput GetOutputSetting(int nStepNo)
        {
            EnsureCatalogues();
            CustomizableLogicOutputOperationOutput output;
            return s_outputOperation.TryGetValue(nStepNo, out output) ? output : null;
        }

        public static CustomizableLogicInOutSetting GetInOutSetting(CustomizableLogicInOutSetting.FileTypes eFileType)
        {
            return CustomizableLogicForm.GetInOutSetting2(eFileType);
        }

        /// <summary>The signal with the number (or inverse number) for the current model, or null.</summary>
        public static CustomizableLogicInOutItemSetting GetInOutSettingItem(CustomizableLogicInOutSetting.FileTypes eFileType, string strInOutNo)
        {
            CustomizableLogicInOutItemSetting item;
            bool bNormalOpen;
            try
            {
                // A KeyNotFoundException from the lookup counts as a miss and gives null.
                if (CustomizableLogicForm.FindInOutSettingItem2(eFileType, strInOutNo, out item, out bNormalOpen))
                {
                    return item;
                }
            }
            catch (KeyNotFoundException)
            {
            }
            return null;
        }
        #endregion

        #region Pictures
        /// <summary>A picture file (relative to the program folder), cached; a blank one when missing.</summary>
        public static Image LoadImage(string strRelativePath, Size defaultSize)
        {
            // Backslashes become the platform separator and a relative path is resolved against
            // the program folder, so the cache key is always a full path.
            string strPath = (strRelativePath ?? string.Empty).Replace('\\', Path.DirectorySeparatorChar);
            if (!Path.IsPathRooted(strPath))
            {
                strPath = Path.Combine(Application.StartupPath, strPath);
            }
            Image image;
            // A cached picture is returned as it is; GetInOutImage and GetBranchImage copy it
            // before handing it out.
            if (s_imageCache.TryGetValue(strPath, out image))
            {
                return image;
            }
            try
            {
                if (File.Exists(strPath))
                {
                    // The file picture is copied into a new Bitmap and disposed, so the file is
                    // not left open.
                    using (Image file = Image.FromFile(strPath))
                    {
                        image = new Bitmap(file);
                    }
                }
            }
            catch (Exception)
            {
                // An unreadable file is treated like a missing one.
                image = null;
            }
            if (image == null)
            {
                // A missing picture becomes a blank bitmap of the default size, at least 1 by 1,
                // and is cached like a real one, so the file is not tried again.
                image = new Bitmap(Math.Max(1, defaultSize.Width), Math.Max(1, defaultSize.Height));
            }
            s_imageCache[strPath] = image;
            return image;
        }

        /// <summary>A copy of the picture of a terminal symbol type.</summary>
        public static Image GetInOutImage(CustomizableLogicDef.InOutTypes eInOutType)
        {
            string strPath;
            switch (eInOutType)
            {
                case CustomizableLogicDef.InOutTypes.Out: strPath = CustomizableLogicIni.IMAGE.InOut_Out; break;
                case CustomizableLogicDef.InOutTypes.LinkProgramIn: strPath = CustomizableLogicIni.IMAGE.InOut_LinkProgramIn; break;
                case CustomizableLogicDef.InOutTypes.LinkProgramOut: strPath = CustomizableLogicIni.IMAGE.InOut_LinkProgramOut; break;
                case CustomizableLogicDef.InOutTypes.LinkFbIn: strPath = CustomizableLogicIni.IMAGE.InOut_LinkFbIn; break;
                case CustomizableLogicDef.InOutTypes.LinkFbOut: strPath = CustomizableLogicIni.IMAGE.InOut_LinkFbOut; break;
                // Any other type, In included, uses the input picture.
                default: strPath = CustomizableLogicIni.IMAGE.InOut_In; break;
            }
            // A copy is returned so the caller may change or dispose it without touching the
            // cache.
            return new Bitmap(LoadImage(strPath, new Size(100, 20)));
        }

        /// <summary>A copy of the picture of a branch type.</summary>
        public static Image GetBranchImage(CustomizableLogicDef.BranchTypes eBranchType)
        {
            string strPath;
            switch (eBranchType)
            {
                case CustomizableLogicDef.BranchTypes.DR: strPath = CustomizableLogicIni.IMAGE.Branch_DR; break;
                case CustomizableLogicDef.BranchTypes.UDR: strPath = CustomizableLogicIni.IMAGE.Branch_UDR; break;
                // UR and any other type use the UR picture.
                default: strPath = CustomizableLogicIni.IMAGE.Branch_UR; break;
            }
            Image image = new Bitmap(LoadImage(strPath, new Size(40, 20)));
            // The wires are drawn on the copy, never on the cached picture.
            DrawBranchLines(image, eBranchType);
            return image;
        }

        /// <summary>Draws the wires of a branch on its (placeholder) picture.</summary>
        private static void DrawBranchLines(Image image, CustomizableLogicDef.BranchTypes eBranchType)
        {
            using (Graphics g = Graphics.FromImage(image))
            using (Pen pen = new Pen(CustomizableLogicIni.LAYOUT.LineRGB, Math.Max(1, CustomizableLogicIni.LAYOUT.LineWidth)))
            {
                int w = image.Width;
                int h = image.Height;
                // Every branch gets a horizontal wire across the middle. Example: a 40 by 20
                // picture gets it at y 10, and any vertical wire at x 20.
                g.DrawLine(pen, 0, h / 2, w, h / 2);
                // UR adds a wire from the top to the middle, DR one from the middle to the bottom,
                // and UDR both.
                if (eBranchType == CustomizableLogicDef.BranchTypes.UR || eBranchType == CustomizableLogicDef.BranchTypes.UDR)
                {
                    g.DrawLine(pen, w / 2, 0, w / 2, h / 2);
                }
                if (eBranchType == CustomizableLogicDef.BranchTypes.DR || eBranchType == CustomizableLogicDef.BranchTypes.UDR)
                {
                    g.DrawLine(pen, w / 2, h / 2, w / 2, h);
                }
            }
        }
        #endregion

        #region Master FBs
        /// <summary>The master FBs saved in the master FB folder.</summary>
        public static List<CustomizableLogicMasterFbInfo> MasterFbList
        {
            get
            {
                // Read on first use; after that the list is used as it is until ReloadMasterFbList
                // runs.
                if (s_masterFbList == null)
                {
                    ReloadMasterFbList();
                }
                return s_masterFbList;
            }
        }

        /// <summary>Reads the headers of the master FB files again.</summary>
        public static void ReloadMasterFbList()
        {
            // The list is replaced before reading, so after a failure it holds the entries read up
            // to that point; a missing folder gives an empty list.
            s_masterFbList = new List<CustomizableLogicMasterFbInfo>();
            try
            {
                string strDir = CustomizableLogicIni.CSTMINF.MasterFBFullPath;
                if (!Directory.Exists(strDir))
                {
                    return;
                }
                foreach (string strFile in Directory.GetFiles(strDir))
                {
                    CustomizableLogicDef.FileTypes eType = CustomizableLogicFunc.GetFileType(strFile);
                    // Only files recognised as encrypted or not-encrypted FBs are read, and files
                    // whose header gives null are skipped.
                    if (eType != CustomizableLogicDef.FileTypes.EncriptedFb && eType != CustomizableLogicDef.FileTypes.NotEncriptedFb)
                    {
                        continue;
                    }
                    CustomizableLogicMasterFbInfo info = CustomizableLogicFunc.ReadMasterFbHeader(strFile);
                    if (info != null)
                    {
                        s_masterFbList.Add(info);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>The master FB with the id, or null.</summary>
        public static CustomizableLogicMasterFbInfo GetMasterFb(string strMasterGuid)
        {
            if (string.IsNullOrEmpty(strMasterGuid))
            {
                return null;
            }
            // Returns the first entry with exactly this id; a null or empty id gives null without
            // loading the list.
            return MasterFbList.Find(info => info.MasterGuid == strMasterGuid);
        }
        #endregion
    }
}
