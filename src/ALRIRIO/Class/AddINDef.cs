/*
 * Defines the add-in load-state flags, which combine bitwise (a read that failed is IsRead |
 * IsError), plus the add-in file kinds and the result codes of processing them.
 */
using System;

namespace ALRIRIO.Class
{
    /// <summary>
    /// アドイン読込状態
    /// </summary>
    [Flags]
    public enum AddINState
    {
        None = 0,
        IsRead = 1,
        IsError = 2,
        Enable = 4
    }

    /// <summary>
    /// アドインファイル種別
    /// </summary>
    public enum enAddIN_FileType
    {
        INIT = -1,
        APP = 0,
        MODELS = 1
    }

    /// <summary>
    /// アドイン処理結果
    /// </summary>
    public enum enAddIN_Result
    {
        INIT = -1,
        SUCCESS = 0,
        ERR_DECODE = 1,
        ERR_UNZIP = 2,
        ERR_MERGE = 3,
        ERR_PATH = 4
    }
}
