/*
 * Carries the search text and seven on/off flags, one per field a symbol can be searched in. The
 * constructor turns every flag on. Read then overwrites the flags, but not the text, from the INI.
 * CopyFrom takes all eight values from another ICustomizableLogicSearch, such as the last search.
 */
namespace ALRIRIO
{
    /// <summary>
    /// The search conditions: the defaults from the [SEARCH] section of CstmLogicInfo.ini, then
    /// the last search of the session.
    /// </summary>
    public class CustomizableLogicSearchSetting : ICustomizableLogicSearch
    {
        private const string SECTION = "SEARCH";

        public string SearchString { get; set; }
        public bool IsSearchStepNo { get; set; }
        public bool IsSearchLogicName { get; set; }
        public bool IsSearchLogicNo { get; set; }
        public bool IsSearchInOutNo { get; set; }
        public bool IsSearchInOutName { get; set; }
        public bool IsSearchLinkNo { get; set; }
        public bool IsSearchComment { get; set; }

        public CustomizableLogicSearchSetting()
        {
            // Every flag starts on and the text starts empty, matching the INI default of 1 that
            // Read uses.
            SearchString = string.Empty;
            IsSearchStepNo = true;
            IsSearchLogicName = true;
            IsSearchLogicNo = true;
            IsSearchInOutNo = true;
            IsSearchInOutName = true;
            IsSearchLinkNo = true;
            IsSearchComment = true;
        }

        public void Read(CIniReadCustom reader)
        {
            // Any non-zero integer turns a flag on and a missing key counts as 1, so only an
            // explicit 0, such as StepNo=0, turns a field off; SearchString is left as it was.
            IsSearchStepNo = reader.GetIniInt(SECTION, "StepNo", 1) != 0;
            IsSearchLogicName = reader.GetIniInt(SECTION, "LogicName", 1) != 0;
            IsSearchLogicNo = reader.GetIniInt(SECTION, "LogicNo", 1) != 0;
            IsSearchInOutNo = reader.GetIniInt(SECTION, "InOutNo", 1) != 0;
            IsSearchInOutName = reader.GetIniInt(SECTION, "InOutName", 1) != 0;
            IsSearchLinkNo = reader.GetIniInt(SECTION, "LinkNo", 1) != 0;
            IsSearchComment = reader.GetIniInt(SECTION, "Comment", 1) != 0;
        }

        public void CopyFrom(ICustomizableLogicSearch source)
        {
            // A null source leaves every value unchanged.
            if (source == null)
            {
                return;
            }
            SearchString = source.SearchString;
            IsSearchStepNo = source.IsSearchStepNo;
            IsSearchLogicName = source.IsSearchLogicName;
            IsSearchLogicNo = source.IsSearchLogicNo;
            IsSearchInOutNo = source.IsSearchInOutNo;
            IsSearchInOutName = source.IsSearchInOutName;
            IsSearchLinkNo = source.IsSearchLinkNo;
            IsSearchComment = source.IsSearchComment;
        }
    }
}
