/// <summary>
/// トレース取得方法の種類
/// </summary>
public enum TraceMode
{
    /// <summary>
    /// The underlying values follow declaration order: RTM=0, HIM=1, TBM=2.
    /// </summary>
    RTM,
    HIM,
    TBM
};

/// <summary>
/// リアル・フーリエ取得方法の種類
/// </summary>
public enum OldTraceMode
{
    /// <summary>
    /// Here HIM=0 and RTM=1, the reverse of TraceMode, so converting between the two enums by
    /// integer value swaps the modes.
    /// </summary>
    HIM,
    RTM
};
