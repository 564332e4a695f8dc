/*
 * Holds a region spec name paired with its spec string, both set by the constructor.
 */
namespace ALRIRIO.FormSource.MainForm.Dialog
{
    /// <summary>
    /// リージョン情報保持構造体
    /// </summary>
    struct RegionSpecData {
        public string RegionSpecName;
        public string RegionSpec;
        public RegionSpecData(string para1, string para2)
        {  RegionSpecName = para1; RegionSpec = para2; }
    }
}
