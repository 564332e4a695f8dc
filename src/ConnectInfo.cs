/*
 * Turns a native memory block of up to 32 fixed-size connection records into CONNECTINF objects.
 * Each record is 79 bytes: the check flag, ID and state are ints at offsets 16, 20 and 24, the
 * model and generation codes are bytes at 28 and 29, and a null-terminated ANSI name starts at 30.
 * getConnectInfo finds one record by ID, GetCheckedInvList collects the checked records, and
 * Dispose frees the block.
 */
using LoaderDoc;
using LoaderAccess;
using MileLia.XLoader.DM_x;
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

#region USBカウント情報
/// <summary>
/// USBカウント情報
/// </summary>
public class CONNECTINF
{
    public int index;
    public string szName;
    public byte byKisyuCode;
    public int nID;
    public byte byGenerationCode;
    public int bCheck;
    public int nState;

    /// <summary>
    /// index is 1-based, so this gives the zero-based slot. A failed lookup leaves index at 0, so
    /// this returns -1.
    /// </summary>
    public int index_ZeroStart { get { return this.index - 1; } }
}
#endregion

public partial class ConnectInfo : IDisposable
{
	private const int CONNECT_MAX = 32;
	private const int ENTRY_SIZE = 79;
	private const int OFFSET_CHECK = 16;
	private const int OFFSET_ID = 20;
	private const int OFFSET_STATE = 24;
	private const int OFFSET_KISYU = 28;
	private const int OFFSET_GENERATION = 29;
	private const int OFFSET_NAME = 30;
	private const uint DATA_SIZE = 2544;

	#region connect info methods
	/// <summary>
	/// With isSx 0, modeConnectType 0 gives 0 and modeConnectType 1 chooses by targetUSB, where 3
	/// and 4 both give TYPE_SERIAL. With isSx 1, the three modes map to the mega types. Any other
	/// combination returns -1.
	/// </summary>
	public int getConnectTypeBySetUp(int isSx, int modeConnectType, int targetUSB)
	{
		if (isSx == 0) {
			if (modeConnectType == 0)
				return 0;
			else if (modeConnectType == 1) {
				if (targetUSB == 0)
					return (int)eSERIAL_CONNECT_TYPE.TYPE_USB;
				else if (targetUSB == 1)
					return (int)eSERIAL_CONNECT_TYPE.TYPE_SD_USB;
				else if (targetUSB == 2)
					return (int)eSERIAL_CONNECT_TYPE.TYPE_USBMEM;
				else if (targetUSB == 3)
					return (int)eSERIAL_CONNECT_TYPE.TYPE_SERIAL;
				else if (targetUSB == 4)
					return (int)eSERIAL_CONNECT_TYPE.TYPE_SERIAL;
			}
		} else if (isSx == 1) {
			if (modeConnectType == 0)
				return (int)eMEGA_CONNECT_TYPE.TYPE_Removable_media;
			else if (modeConnectType == 1)
				return (int)eMEGA_CONNECT_TYPE.TYPE_KEYPAD;
			else if (modeConnectType == 2)
				return (int)eMEGA_CONNECT_TYPE.TYPE_KEYPAD_LOW;
		}
		return -1;
	}

    /// <summary>
    /// 接続アドレス情報をフォーマット
    /// </summary>
    /// <param name="nID">対象通信ID</param>
    /// <returns>CONNECTINF</returns>
    public unsafe CONNECTINF getConnectInfo(int nID)
    {
        readConnectInfo();

        CONNECTINF con = new CONNECTINF();

        // Starts at slot 0, so when nID is 0 or no slot matches, slot 0's fields are returned and
        // index stays 0.
        byte* entry = (byte*)this.m_stData;
        for (int i = 0; i < CONNECT_MAX; ++i)
        {
            // Slot i starts i × 79 bytes in; for example, slot 3 starts at byte 237 and gets index
            // 4.
            byte* target = (byte*)this.m_stData + i * ENTRY_SIZE;
            if (nID == *(int*)(target + OFFSET_ID) && nID != 0)
            {
                con.index = i + 1;
                entry = target;
                break;
            }
        }

        con.bCheck = *(int*)(entry + OFFSET_CHECK);
        con.byKisyuCode = *(entry + OFFSET_KISYU);
        con.byGenerationCode = *(entry + OFFSET_GENERATION);
        con.nState = *(int*)(entry + OFFSET_STATE);
        con.nID = *(int*)(entry + OFFSET_ID);
        con.szName = new string((sbyte*)(entry + OFFSET_NAME));

        return con;
    }

    /// <summary>
    /// チェック状態にあるイバータ情報を返す
    /// </summary>
    /// <returns>CONNECTINF</returns>
    public unsafe CONNECTINF[] GetCheckedInvList()
    {
        CONNECTINF div;
        List<CONNECTINF> list = new List<CONNECTINF>();

        int offset = 0; //配列用のindex
        for (int i = 0; i < CONNECT_MAX; i++)
        {
            byte* entry = (byte*)this.m_stData + i * ENTRY_SIZE;
            if (*(int*)(entry + OFFSET_CHECK) == 1)
            {
                div = new CONNECTINF();

                // offset advances for every slot, checked or not, so index is the slot number plus
                // 1. For example, checked slots 2 and 5 give indexes 3 and 6.
                div.index = offset + 1;
                div.bCheck = *(int*)(entry + OFFSET_CHECK);
                div.byKisyuCode = *(entry + OFFSET_KISYU);
                div.byGenerationCode = *(entry + OFFSET_GENERATION);
                div.nState = *(int*)(entry + OFFSET_STATE);
                div.nID = *(int*)(entry + OFFSET_ID);
                div.szName = new string((sbyte*)(entry + OFFSET_NAME));

                list.Add(div);
            }

            offset += 1;
        }
        return list.ToArray();
    }
    #endregion

    #region isSJISHead
    /// <summary>
    /// Reads the signed byte as unsigned and tests for a Shift_JIS lead byte, 0x81–0x9F or
    /// 0xE0–0xFC.
    /// </summary>
    private bool isSJISHead( sbyte sbIn )
    {
        byte ucIn = (byte)sbIn;

        if ( ucIn >= 0x81 && ucIn <= 0x9F )
            return true;
        else if ( ucIn >= 0xE0 && ucIn <= 0xFC)
            return true;
        else
            return false;
    }
    #endregion

    #region とりあえずメモリ関係の初期化
    /// <summary>
    /// Frees the block with its size and nulls the pointer, so a second Dispose does nothing.
    /// </summary>
    private unsafe void dispose()
    {
        if (m_stData != null)
        {
            Module1.delete((void*)m_stData, DATA_SIZE);
            m_stData = null;
        }

    }
    #endregion

    #region Dispose
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            dispose();
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion

    private unsafe stConnectedSetData* m_stData;
}
