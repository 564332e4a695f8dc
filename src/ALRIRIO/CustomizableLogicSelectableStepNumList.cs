using System;
using System.Collections.Generic;

namespace ALRIRIO
{
    /// <summary>
    /// The step number settings a model supports. Read from the section [STEPNUM] of the model
    /// INI: Count=n, and for i = 1..n FuncCodeSetVersion{i} and MaxNumStep{i}.
    /// </summary>
    public class CustomizableLogicSelectableStepNumList : List<CustomizableLogicSelectableStepNum>
    {
        public const string INI_SECTION = "STEPNUM";
        private const string INI_KEY_COUNT = "Count";
        private const string INI_KEY_VERSION = "FuncCodeSetVersion";
        private const string INI_KEY_MAX_NUM_STEP = "MaxNumStep";

        public void ReadFromFile(CIniReadCustom reader)
        {
            this.Clear();
            int nCount = reader.GetIniInt(INI_SECTION, INI_KEY_COUNT, 0);
            for (int i = 1; i <= nCount; i++) {
                int nVersion = reader.GetIniInt(INI_SECTION, INI_KEY_VERSION + i.ToString(), -1);
                int nMaxNumStep = reader.GetIniInt(INI_SECTION, INI_KEY_MAX_NUM_STEP + i.ToString(), -1);
                if (nVersion < 0 || nVersion > ushort.MaxValue || nMaxNumStep <= 0) {
                    continue;
                }
                this.Add(new CustomizableLogicSelectableStepNum((ushort)nVersion, nMaxNumStep));
            }
        }

        /// <summary>
        /// The entry that matches the version and step count, else the nearest one: the same
        /// version with the nearest step count, else the highest version not above the given one,
        /// else the lowest. Null when the list is empty.
        /// </summary>
        public CustomizableLogicSelectableStepNum Find(ushort usFuncCodeSetVersion, int nMaxNumStep)
        {
            if (this.Count == 0)
            {
                return null;
            }
            CustomizableLogicSelectableStepNum exact = this.Find(s => s.FuncCodeSetVersion == usFuncCodeSetVersion && s.MaxNumStep == nMaxNumStep);
            if (exact != null)
            {
                return exact;
            }

            List<CustomizableLogicSelectableStepNum> candidates = this.FindAll(s => s.FuncCodeSetVersion == usFuncCodeSetVersion);
            if (candidates.Count == 0) {
                int nBestVersion = -1;
                foreach (CustomizableLogicSelectableStepNum s in this) {
                    if (s.FuncCodeSetVersion <= usFuncCodeSetVersion && s.FuncCodeSetVersion > nBestVersion) {
                        nBestVersion = s.FuncCodeSetVersion;
                    }
                }
                if (nBestVersion < 0) {
                    nBestVersion = int.MaxValue;
                    foreach (CustomizableLogicSelectableStepNum s in this) {
                        if (s.FuncCodeSetVersion < nBestVersion) {
                            nBestVersion = s.FuncCodeSetVersion;
                        }
                    }
                }
                candidates = this.FindAll(s => s.FuncCodeSetVersion == nBestVersion);
            }
            CustomizableLogicSelectableStepNum best = null;
            foreach (CustomizableLogicSelectableStepNum s in candidates) {
                if (best == null || Math.Abs(s.MaxNumStep - nMaxNumStep) < Math.Abs(best.MaxNumStep - nMaxNumStep)) {
                    best = s;
                }
            }
            return best;
        }
    }
}
