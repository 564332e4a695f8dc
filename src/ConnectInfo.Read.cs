using LoaderDoc;
using System;

/// <summary>
/// Serial-side connection types (getConnectTypeBySetUp, isSx = 0).
/// </summary>
public enum eSERIAL_CONNECT_TYPE
{
    TYPE_SERIAL = 0,
    TYPE_USB = 1,
    TYPE_SD_USB = 2,
    TYPE_USBMEM = 3,
}

/// <summary>
/// Connection types of the other family (getConnectTypeBySetUp, isSx = 1).
/// </summary>
public enum eMEGA_CONNECT_TYPE
{
    TYPE_Removable_media = 10,
    TYPE_KEYPAD = 11,
    TYPE_KEYPAD_LOW = 12,
}

public partial class ConnectInfo
{
    public unsafe ConnectInfo()
    {
        m_stData = (stConnectedSetData*)Module1.New((int)DATA_SIZE);
    }

    /// <summary>
    /// 接続テーブルを読み込む(CONNECT_MAX 件 × ENTRY_SIZE バイト)
    /// </summary>
    public unsafe void readConnectInfo()
    {
        if (m_stData == null)
        {
            m_stData = (stConnectedSetData*)Module1.New((int)DATA_SIZE);
        }
        Module1.Loader_Com_ConnectedSetRead((byte*)m_stData, (int)DATA_SIZE);
    }

    /// <summary>
    /// 通信の接続種別(0: RS485)
    /// </summary>
    public int getConnectType()
    {
        return Module1.Loader_Com_ConnectTypeGet();
    }
}
