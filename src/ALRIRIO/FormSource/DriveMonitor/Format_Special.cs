namespace ALRIRIO.FormSource.DriveMonitor
{
    /// <summary>
    /// 特殊フォーマットの定義置き場。FormatType.cs が using static で取り込む。
    /// 現在、特殊フォーマット用の追加定義はない。
    /// </summary>
    public static class Format_Special
    {
    }
}
