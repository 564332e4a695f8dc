/// <summary>
/// 運転モニタ（システムモニタ）から使う kW/HP 切替の判定。
/// </summary>
public partial class WrapFuncCode
{
    /// <summary>
    /// 機種の kW/HP 表示単位を切り替えるトリガーコードか（ファンクションコード表を持たずに判定する）。
    /// </summary>
    public static bool IsKwHpTriggerCode(int kisyu, string code)
    {
        return code == WrapFuncCodeModule.KWHP_TRIGGER_CODE;
    }
}
