/*
 * Exposes link settings, the connection table, connection states, the communication target, the
 * drive clock and a touch-panel check as loader API calls over SimulatedDrives, each answering
 * with LOADER_OK or LOADER_ERR. Link settings are stored per link type as string dictionaries.
 * Loader_Com_SettingSet flattens an SPrdSupData_View into invariant-culture strings, and
 * Loader_Com_SettingGet rebuilds one on top of init() defaults, so the two must use the same keys.
 * The connection table is copied row by row between stConnectedSetData_View and the
 * SimulatedDrives slot array, which the state and list calls then read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using ALRIRIO.FormSource.ConnectionForm;

namespace ALRIRIO
{
    /// <summary>
    /// The link and drive members of the loader API: they hand on to the drive communication
    /// library (stubs/: SimulatedDrives). Return values follow the library: 0 = ok.
    /// </summary>
    public static partial class API
    {
        #region link type / settings
        /// <summary>通信種別の取得</summary>
        public static unsafe int Loader_Com_TypeGet(int* type)
        {
            // A null pointer is skipped and the call still reports success, so callers can probe
            // without a target.
            if (type != null)
            {
                *type = SimulatedDrives.LinkType;
            }
            return LOADER_OK;
        }

        /// <summary>通信種別の設定</summary>
        public static int Loader_Com_TypeSet(int type)
        {
            // A negative type is refused and LinkType keeps its old value; any value of zero or
            // more is stored unchecked.
            if (type < 0)
            {
                return LOADER_ERR;
            }
            SimulatedDrives.LinkType = type;
            return LOADER_OK;
        }

        /// <summary>通信種別ごとの通信設定の取得（未設定なら初期値）</summary>
        public static int Loader_Com_SettingGet(int type, ref SPrdSupData_View setting)
        {
            // Starts from the init() defaults, so a link type that was never saved, or a key that
            // is missing, keeps the default value.
            SPrdSupData_View v = new SPrdSupData_View();
            v.init();
            v.nConnectType = type;
            // When the type was never saved, kept is null and the defaults are returned with
            // nConnectType set to the requested type.
            Dictionary<string, string> kept = SimulatedDrives.GetLinkSettings(type);
            if (kept != null)
            {
                // Each key must match the name written by Loader_Com_SettingSet. A value that does
                // not parse keeps the current field value through GetInt.
                v.nConnectType = GetInt(kept, "ConnectType", v.nConnectType);
                v.nSxBusNo = GetInt(kept, "SxBusNo", v.nSxBusNo);
                v.nPort = GetInt(kept, "Port", v.nPort);
                v.nBoo = GetInt(kept, "Boo", v.nBoo);
                v.nDTR_RTS = GetInt(kept, "DTR_RTS", v.nDTR_RTS);
                v.nByteSize = GetInt(kept, "ByteSize", v.nByteSize);
                v.nParity = GetInt(kept, "Parity", v.nParity);
                v.nStopBits = GetInt(kept, "StopBits", v.nStopBits);
                v.nUSBConTarget = GetInt(kept, "USBConTarget", v.nUSBConTarget);
                v.nPortKind = GetInt(kept, "PortKind", v.nPortKind);
                string s;
                // String fields are taken as stored, including "". Loader_Com_SettingSet writes ""
                // for a null string.
                if (kept.TryGetValue("Parameter", out s))
                {
                    v.aszParameter = s;
                }
                if (kept.TryGetValue("PortNo", out s))
                {
                    v.aszPortNo = s;
                }
                v.nRetry = GetInt(kept, "Retry", v.nRetry);
                v.nTime_Out = GetInt(kept, "TimeOut", v.nTime_Out);
                v.nProtocol = GetInt(kept, "Protocol", v.nProtocol);
                v.nKeypadPort = GetInt(kept, "KeypadPort", v.nKeypadPort);
                // An empty stored BaudRate keeps the default array. For example, "9600,19200"
                // becomes {9600, 19200}.
                if (kept.TryGetValue("BaudRate", out s) && s.Length > 0)
                {
                    string[] parts = s.Split(',');
                    int[] baud = new int[parts.Length];
                    for (int i = 0; i < parts.Length; i++)
                    {
                        // A part that does not parse leaves 0 in its slot, because TryParse sets
                        // the out value to 0 on failure. For example, "9600,x" gives {9600, 0}.
                        int.TryParse(parts[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out baud[i]);
                    }
                    v.nBaudRate = baud;
                }
            }
            setting = v;
            return LOADER_OK;
        }

        /// <summary>通信種別ごとの通信設定の保存</summary>
        public static int Loader_Com_SettingSet(int type, ref SPrdSupData_View setting)
        {
            // Builds a fresh dictionary, so saving replaces every key previously stored for this
            // type instead of merging with it.
            Dictionary<string, string> d = new Dictionary<string, string>();
            d["ConnectType"] = Str(setting.nConnectType);
            d["SxBusNo"] = Str(setting.nSxBusNo);
            d["Port"] = Str(setting.nPort);
            d["Boo"] = Str(setting.nBoo);
            d["DTR_RTS"] = Str(setting.nDTR_RTS);
            d["ByteSize"] = Str(setting.nByteSize);
            d["Parity"] = Str(setting.nParity);
            d["StopBits"] = Str(setting.nStopBits);
            d["USBConTarget"] = Str(setting.nUSBConTarget);
            d["PortKind"] = Str(setting.nPortKind);
            d["Parameter"] = setting.aszParameter ?? "";
            d["PortNo"] = setting.aszPortNo ?? "";
            d["Retry"] = Str(setting.nRetry);
            d["TimeOut"] = Str(setting.nTime_Out);
            d["Protocol"] = Str(setting.nProtocol);
            d["KeypadPort"] = Str(setting.nKeypadPort);
            // A null array writes no BaudRate key, so a later Loader_Com_SettingGet falls back to
            // the init() default array.
            if (setting.nBaudRate != null)
            {
                string[] parts = new string[setting.nBaudRate.Length];
                for (int i = 0; i < parts.Length; i++)
                {
                    parts[i] = Str(setting.nBaudRate[i]);
                }
                d["BaudRate"] = string.Join(",", parts);
            }
            SimulatedDrives.SetLinkSettings(type, d);
            return LOADER_OK;
        }

        /// <summary>
        /// Returns def when the key is absent or its text is not an invariant-culture integer. For
        /// example, "12" gives 12 and "1.5" gives def.
        /// </summary>
        private static int GetInt(Dictionary<string, string> d, string key, int def)
        {
            string s;
            int v;
            if (d.TryGetValue(key, out s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v))
            {
                return v;
            }
            return def;
        }

        /// <summary>
        /// Invariant culture keeps the stored text readable by GetInt whatever the current locale
        /// is.
        /// </summary>
        private static string Str(int v)
        {
            return v.ToString(CultureInfo.InvariantCulture);
        }
        #endregion

        #region connection check
        /// <summary>
        /// Pointer overload for native-style callers; the out overload below reads the same
        /// SimulatedDrives.ConnectionCheck flag.
        /// </summary>
        public static unsafe int Loader_Com_ConectCheckGet(bool* check)
        {
            if (check != null)
            {
                *check = SimulatedDrives.ConnectionCheck;
            }
            return LOADER_OK;
        }

        public static int Loader_Com_ConectCheckGet(out bool check)
        {
            check = SimulatedDrives.ConnectionCheck;
            return LOADER_OK;
        }

        public static int Loader_Com_ConectCheckSet(bool check)
        {
            SimulatedDrives.ConnectionCheck = check;
            return LOADER_OK;
        }

        /// <summary>接続状況チェック間隔 [ms]</summary>
        public static unsafe int Loader_Com_ConectCheckIntervalGet(int* interval)
        {
            // Interval in milliseconds; a null pointer is skipped.
            if (interval != null)
            {
                *interval = SimulatedDrives.ConnectionCheckInterval;
            }
            return LOADER_OK;
        }

        public static int Loader_Com_ConectCheckIntervalGet(out int interval)
        {
            interval = SimulatedDrives.ConnectionCheckInterval;
            return LOADER_OK;
        }
        #endregion

        #region connection table
        /// <summary>接続設定テーブルの取得（stData は 32 行で返す）。0 = ok.</summary>
        public static int Loader_Com_ConectSetGet(ref stConnectedSetData_View table)
        {
            SimulatedDrives.Slot[] slots = SimulatedDrives.GetTable();
            // A table whose row array is missing or shorter than SETTING_NUM is re-initialised
            // first, so every row index in the loop below is valid.
            if (table.stData == null || table.stData.Length < ConnectViewDataTable.SETTING_NUM)
            {
                table.init();
            }
            // Rows past the slot count are reset to empty rows numbered i + 1. For example, with 3
            // slots, rows 3 onward get nNo 4, 5 and so on.
            for (int i = 0; i < table.stData.Length; i++)
            {
                if (i < slots.Length)
                {
                    SimulatedDrives.Slot s = slots[i];
                    table.stData[i].nNo = s.No;
                    table.stData[i].bCheck = s.Check ? 1 : 0;
                    table.stData[i].nID = s.ID;
                    table.stData[i].nState = s.State;
                    table.stData[i].szName = s.Name ?? "";
                    table.stData[i].byKisyuCode = s.KisyuCode;
                    table.stData[i].byGenerationCode = s.GenerationCode;
                }
                else
                {
                    table.stData[i] = new stConnectedSet_View();
                    table.stData[i].nNo = i + 1;
                    table.stData[i].szName = "";
                }
            }
            // The count comes from the slot array, not from the number of rows filled.
            table.nConnectionNum = slots.Length;
            return LOADER_OK;
        }

        /// <summary>
        /// 接続設定テーブルの設定。A table without rows (stData null) sets nothing: the connection
        /// states are only looked up again.
        /// </summary>
        public static int Loader_Com_ConectSetSet(ref stConnectedSetData_View table)
        {
            // Only stData null takes this path; an empty array still reaches SetTable with no
            // slots.
            if (table.stData == null)
            {
                SimulatedDrives.RefreshStates();
                return LOADER_OK;
            }
            // The row count is capped by nConnectionNum, the array length and SETTING_NUM. For
            // example, nConnectionNum 5 with 32 rows gives 5 slots.
            int n = Math.Min(Math.Min(table.nConnectionNum, table.stData.Length), ConnectViewDataTable.SETTING_NUM);
            List<SimulatedDrives.Slot> slots = new List<SimulatedDrives.Slot>();
            for (int i = 0; i < n; i++)
            {
                // Only No, Check, ID and Name are taken from a row. State and the model codes are
                // left to SimulatedDrives.
                SimulatedDrives.Slot s = new SimulatedDrives.Slot();
                s.No = table.stData[i].nNo;
                s.Check = table.stData[i].bCheck != 0;
                s.ID = table.stData[i].nID;
                s.Name = table.stData[i].szName ?? "";
                slots.Add(s);
            }
            SimulatedDrives.SetTable(slots);
            return LOADER_OK;
        }

        /// <summary>接続状況の取得準備（状態を調べ直す）。0 = ready.</summary>
        public static int Loader_Com_StateReady()
        {
            SimulatedDrives.RefreshStates();
            return LOADER_OK;
        }

        /// <summary>
        /// 接続状況の取得: state 2 = connected, 1 = not connected, 0 = unknown; the model name of
        /// the drive that answers (機種名, "" when none) goes into the 32-byte buffer as cp932.
        /// </summary>
        public static unsafe int Loader_Com_StateGet(int slot, int* state, char* name)
        {
            // The slot is a zero-based position in GetTable's array.
            SimulatedDrives.Slot[] slots = SimulatedDrives.GetTable();
            int st = SimulatedDrives.STATE_UNKNOWN;
            string text = "";
            // An out-of-range slot still writes STATE_UNKNOWN and an empty name before the call
            // returns LOADER_ERR.
            if (slot >= 0 && slot < slots.Length)
            {
                st = slots[slot].State;
                if (st == SimulatedDrives.STATE_CONNECTED)
                {
                    // A model name is looked up only for a connected slot, using KisyuCode as the
                    // kisyu index for GetKisyuName.
                    text = GetKisyuName(slots[slot].KisyuCode);
                }
            }
            if (state != null)
            {
                *state = st;
            }
            // The caller's char buffer is written as 32 bytes of cp932, NUL-terminated by
            // WriteAnsi. A longer name is cut to 31 bytes.
            WriteAnsi((byte*)name, 32, text);
            return (slot >= 0 && slot < slots.Length) ? LOADER_OK : LOADER_ERR;
        }

        /// <summary>
        /// 接続インバータ一覧: one entry per checked slot (SimulatedDrives.CheckedSlots), "INVnn[sss] name" with the station number
        /// right-aligned in the three characters at positions 6 to 8.
        /// </summary>
        public static string[] GetConnectionInverterList()
        {
            SimulatedDrives.Slot[] slots = SimulatedDrives.GetTable();
            List<string> list = new List<string>();
            int n = 0;
            // n counts checked slots from 1, so the number in each entry is its position in this
            // list and not the slot index.
            foreach (int slot in SimulatedDrives.CheckedSlots())
            {
                // A checked slot beyond the table gets a default Slot, whose ID and Name are then
                // used.
                SimulatedDrives.Slot s = slot < slots.Length ? slots[slot] : new SimulatedDrives.Slot();
                n++;
                // The ID is right-aligned to three characters. For example, ID 5 in the third
                // entry gives "No.03[  5] name".
                string station = s.ID.ToString(CultureInfo.InvariantCulture).PadLeft(3);
                list.Add(string.Format(CultureInfo.InvariantCulture, "No.{0:D2}[{1}] {2}", n, station, s.Name));
            }
            return list.ToArray();
        }

        /// <summary>通信対象インバータの変更（GetConnectionInverterList の位置）</summary>
        public static void ChangeTargetInverter(int listIndex)
        {
            // listIndex is a position in GetConnectionInverterList's result; it is passed on
            // unchanged.
            SimulatedDrives.ChangeTarget(listIndex);
        }

        /// <summary>現在の通信対象の位置（GetConnectionInverterList の位置）</summary>
        public static int GetTargetInverterIndex()
        {
            return SimulatedDrives.TargetListIndex;
        }
        #endregion

        #region date and time
        /// <summary>日時の設定: sets the clock of the drive at the station. 0 = ok.</summary>
        public static int SetInverterDateTime(short kyoku, DateTime time)
        {
            // No drive at the station, or a clock write that does not return Ok, both give
            // LOADER_ERR.
            SimulatedDrive d = SimulatedDrives.FindByStation(kyoku);
            return (d != null && d.SetClock(time) == DriveAccessResult.Ok) ? LOADER_OK : LOADER_ERR;
        }
        #endregion

        #region touch panel
        /// <summary>USB 経由のタッチパネル接続か（*status: 1 = USB TP, 0 = none）。0 = ok.</summary>
        public static unsafe int Loader_Func_TP_Connect_check(byte* status)
        {
            // A null pointer is skipped; the result is always LOADER_OK.
            if (status != null)
            {
                *status = (byte)(IsUsbTouchPanelLink() ? 1 : 0);
            }
            return LOADER_OK;
        }

        /// <summary>1 = touch panel on USB, 0 = none.</summary>
        public static int TouchPanel_Connect_Check()
        {
            return IsUsbTouchPanelLink() ? 1 : 0;
        }

        public static bool Is_TouchPanel_Connect_Check()
        {
            return TouchPanel_Connect_Check() == 1;
        }

        private static bool IsUsbTouchPanelLink()
        {
            SPrdSupData_View v = new SPrdSupData_View();
            // Reads the saved settings of the current link type, so a type that was never saved is
            // judged on its init() defaults.
            Loader_Com_SettingGet(SimulatedDrives.LinkType, ref v);
            return v.nConnectType == (int)CommunicationViewData.CommunicationTypeList.COM_TYPE_USB
                && v.nUSBConTarget == (int)CommunicationViewData.USBConnectTargetList.USB_CON_TARGET_KIND_OF_TOUCH_PANEL;
        }
        #endregion
    }
}
