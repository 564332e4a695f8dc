/*
 * Turns a packed 16-bit model word from EEP data, plus a capacity value, into the indices the
 * loader ini tables use for model, region, voltage and capacity. Set_KisyuValue splits the word
 * into four nibbles, then resolves them in a fixed order, because the voltage lookup reads the
 * model and region indices already stored in the fields. The GetViewIndex_ methods take hex
 * strings and run the same lookups, so their results depend on the model and region state the last
 * Set_KisyuValue left. A lookup that finds nothing, or fails, yields -1.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ALRIRIO.Class;

namespace ALRIRIO.FormSource.FuncCodeForm {
    /// <summary>
    /// 機種対応EEP生成情報
    /// </summary>
    internal class MakeFuncCodeInfo {
        /// <summary>
        /// 機種インデックスの内部保持変数（ini参照に使用するインデックス）
        /// </summary>
        private int m_InnerKisyu;

        /// <summary>
        /// m_InnerKisyu の操作用変数（GetInnerIndex_(国/仕向け/電圧）の制御に使用）
        /// </summary>
        private int m_InnerKisyuIndex;

        /// <summary>
        /// 国/仕向けインデックスの内部保持変数（ini参照に使用するインデックス）
        /// </summary>
        private int m_InnerRegion;

        /// <summary>
        /// 電圧インデックスの内部保持変数（ini参照に使用するインデックス）
        /// </summary>
        private int m_InnerVolt;

        /// <summary>
        /// 容量インデックスの内部保持変数
        /// </summary>
        /// <remarks>容量は固定値で良い</remarks>
        private int m_InnerCapaIndex;

        /// <summary>
        /// カスタマイズ専用ロジック機能のフラグ
        /// </summary>
        private bool m_bCustomLogic;

        private string m_DefaultName;

        public int ViewIndexKisyu { get { return m_InnerKisyu; } }

        public int ViewIndexRegion { get { return m_InnerRegion; } }

        /// <summary>
        /// 電圧のインデックス（表示番号）
        /// </summary>
        public int ViewIndexVolt { get { return m_InnerVolt; } }

        public int ViewIndexCapa { get { return m_InnerCapaIndex; } }

        /// <summary>
        /// Unlike the ViewIndex properties, these three return the raw nibbles decoded from the EEP
        /// word, not ini positions.
        /// </summary>
        public int nKisyuIndex { get { return m_KisyuInfo.Kisyu; } }

        public int nRegionIndex { get { return m_KisyuInfo.Region; } }

        public int nVoltageIndex { get { return m_KisyuInfo.Voltage; } }

        public int nCapaIndex { get { return m_InnerCapaIndex; } }

        public bool bCustomOnly { get { return m_bCustomLogic; } set { m_bCustomLogic = value; } }

        public string DefaultName { get { return m_DefaultName; } set { m_DefaultName = value; } }


        public string BaseFileName = "";

        public string BaseFileFullPath = "";



        public int nRomNumber;

        /// <summary>
        /// ローダーデータファイル
        /// </summary>
        public LoaderKisyuIni m_Ini;

        /// <summary>
        /// 機種情報格納クラス（EEP生成時に使用）
        /// m_Iniの配列/Bitなどで解析した値を入れる.
        /// </summary>
        private KisyuInfoDiv m_KisyuInfo;

        /// <summary>
        /// 電圧内容格納クラス.
        /// </summary>
        private List<VoltSpecInfo> m_VoltSpec;

        /// <summary>
        /// The four index fields behind the ViewIndex properties start at -1, the "not resolved"
        /// value that the lookup methods check before using another index.
        /// </summary>
        public MakeFuncCodeInfo() {
            m_Ini = new LoaderKisyuIni();
            m_KisyuInfo = new KisyuInfoDiv();
            m_InnerKisyu = -1;
            m_InnerRegion = -1;
            m_InnerVolt = -1;
            m_InnerCapaIndex = -1;
            m_VoltSpec = new List<VoltSpecInfo>();
        }

        /// <summary>
        /// Fills the passed object from four 4-bit fields, high to low: model, generation, region,
        /// voltage; for example 0x1234 gives Kisyu 1, Sedai 2, Region 3, Voltage 4.
        /// </summary>
        public void Set_u96Value(ushort inValue, KisyuInfoDiv ioKisyuVal) {
            ioKisyuVal.Kisyu = (ushort)((inValue >> 12) & 0x000F);
            ioKisyuVal.Sedai = (ushort)((inValue >> 8) & 0x000F);
            ioKisyuVal.Region = (ushort)((inValue >> 4) & 0x000F);
            ioKisyuVal.Voltage = (ushort)((inValue) & 0x000F);
        }

        public void SetDefName(int inDlgNumber) {
            m_DefaultName = GetDefName(inDlgNumber);
        }

        public string GetDefName(int inDlgNumber) {
            return "Function" + inDlgNumber.ToString();
        }

        /// <summary>
        /// Returns the position in KisyuList of the first entry whose code and generation both
        /// match, or -1. Disabled entries are skipped unless bFindDisable is true. When aAddValue
        /// is given and the entry has a nonblank KisyuIdFunc, the entry must also pass the mask
        /// test below.
        /// </summary>
        public int GetKisyuIndex(ushort inKisyu, ushort inGene, FuncData aAddValue=null, bool bFindDisable=false) {
            int nInnerValue = -1;
            for (int ii = 0; ii < m_Ini.KisyuList.Count; ii++) {
                if ((m_Ini.KisyuList[ii].KisyuCode == inKisyu) &&
                    (m_Ini.KisyuList[ii].Generation == inGene)) {
                    if (bFindDisable || m_Ini.KisyuList[ii].KisyuEnable) {
                        if (aAddValue != null) {
                            if (!string.IsNullOrWhiteSpace(m_Ini.KisyuList[ii].KisyuIdFunc)) {
                                // A mismatched function code only shows a message; the mask test
                                // still runs and decides the match.
                                if (aAddValue.FuncCode != m_Ini.KisyuList[ii].KisyuIdFunc) {
                                    MessageBox.Show("Function code is mismatch");
                                }

                                // For example, data 0x0123 with mask 0x00F0 gives 0x0020, and the
                                // entry is accepted only if 0x0020 is one of its KisyuIdValue
                                // codes.
                                ushort uResult = (ushort)(aAddValue.Data & m_Ini.KisyuList[ii].KisyuIdMask);
                                bool bMatch = false;
                                foreach (ushort uCode in m_Ini.KisyuList[ii].KisyuIdValue) {
                                    if (uCode == uResult) {
                                        bMatch = true;
                                        break;
                                    }
                                }
                                if (bMatch == false) {
                                    // Moves on to the next list entry, so a later entry with the
                                    // same code and generation can still match.
                                    continue;
                                }
                            }
                        }

                        nInnerValue = ii;
                        break;
                    }
                }
            }
            return nInnerValue;
        }

        public void Set_KisyuValue(ushort inKisyu, ushort inCapa) {
            Set_u96Value(inKisyu, m_KisyuInfo); // inKisyu : EEP内で設定されている値(u96の値)
            // ini参照のための、各index値を取得
            // インデックスは、画面表示群の index値ではない点、注意!!
            m_InnerKisyu = GetInnerIndex_Kisyu((ushort)((m_KisyuInfo.Kisyu << 4) | (m_KisyuInfo.Sedai))); // ini参照インデックス
            m_InnerRegion = API.ToRegionIndex(m_KisyuInfo.Region); // 国/仕向け地(実際の符号はインデックスなので、インデックス値を取得)
            // Must come after the model and region assignments: GetInnerIndex_Volt returns -1
            // while either is still -1.
            m_InnerVolt = GetInnerIndex_Volt(m_KisyuInfo.Voltage); // 電圧
            m_InnerCapaIndex = GetInnerIndex_Capa(inCapa); // 電力容量は、ini参照しないが、iniの配置に合わせて、Indexを設定

        }

        /// <summary>
        /// Splits the byte back into model and generation and searches enabled entries only. On a
        /// match it records the list position in m_InnerKisyuIndex for the region lookup and
        /// returns the entry's KisyuEnableIndex rather than that position; with no match the field
        /// keeps its previous value.
        /// </summary>
        private int GetInnerIndex_Kisyu(ushort inValue) {
            int nInnerValue = -1;
            try {
                ushort ushortHead = (ushort)((inValue >> 4) & 0x000F);
                ushort ushortGene = (ushort)((inValue >> 0) & 0x000F);
                int nResult = GetKisyuIndex(ushortHead, ushortGene);
                if (nResult != -1) {
                    m_InnerKisyuIndex = nResult;
                    nInnerValue = m_Ini.KisyuList[nResult].KisyuEnableIndex;
                }
            } catch {
                nInnerValue = -1;
            }
            return nInnerValue;
        }

        private int GetInnerIndex_Region(ushort inValue) {
            int nInnerValue = -1;
            // The search uses the list position recorded by the most recent successful
            // GetInnerIndex_Kisyu.
            if (m_InnerKisyu == -1 || m_InnerKisyuIndex == -1) {
                return nInnerValue;
            }

            if (m_Ini.KisyuList.Count() <= m_InnerKisyuIndex) return nInnerValue;

            LoaderKisyu kisyuInfo = m_Ini.KisyuList[m_InnerKisyuIndex];
            // The result is a position within this model's RegionInfo, not the region code passed
            // in.
            for (int ii = 0; ii < kisyuInfo.RegionInfo.Count(); ii++) {
                if (kisyuInfo.RegionInfo[ii].RegionIndex == inValue) {
                    nInnerValue = ii;
                    break;
                }
            }

            return nInnerValue;
        }

        private int GetInnerIndex_Volt(ushort inValue) {
            int nInnerValue = -1;
            // Only codes 1 to 15 are looked up; 0 and anything from 16 up return before VSpecInfo
            // is indexed.
            if (inValue <= 0 || 16 <= inValue) return -1;
            if (m_InnerKisyu == -1) return -1;
            if (m_InnerRegion == -1) return -1;

            ALRIRIO.Class.VoltSpecInfo oneInfo = m_Ini.VSpecInfo[inValue];
            // A table entry with zero phase or zero voltage counts as no voltage.
            if (oneInfo.Phase == 0) return -1;
            if (oneInfo.Voltage == 0) return -1;

            // The result is a position in the voltage list built for the current region and model;
            // the first entry SearchVoltage accepts wins.
            string[] voltList = API.GetVoltageList(m_InnerRegion, m_InnerKisyu);
            for (int ii = 0; ii < voltList.Length; ii++) {
                if (SearchVoltage(voltList[ii], oneInfo)) {
                    nInnerValue = ii;
                    break;
                }
            }
            return nInnerValue;
        }
        /// <summary>
        /// Capacity needs no ini lookup, so the value passes through unchanged.
        /// </summary>
        private int GetInnerIndex_Capa(ushort inValue) {
            return (inValue);
        }

        /// <summary>
        /// 表示のindex番号(機種)を取得
        /// 別変数とすることで、変数を残すようにして利用して、パット見で利用箇所が判るようにする。
        /// </summary>
        /// <param name="inHeadKisyu"></param>
        /// <returns></returns>
        public int GetViewIndex_Kisyu(string inHeadKisyu) {
            int nInnerValue = -1;

            try {
                // The string is read as hex, so "12" becomes 0x12, model 1 and generation 2;
                // values above 0xFFFF are cut by the ushort cast and parse errors give -1. This
                // call overwrites m_InnerKisyuIndex but not m_InnerKisyu.
                long nValue = long.Parse(inHeadKisyu, NumberStyles.HexNumber);
                nInnerValue = GetInnerIndex_Kisyu((ushort)nValue);

            } catch {
                nInnerValue = -1;
            }

            return nInnerValue;
        }

        public int GetViewIndex_Region(string inRegion) {
            int nInnerValue = -1;
            // Requires Set_KisyuValue to have resolved a model, while the region search itself
            // uses m_InnerKisyuIndex, which GetViewIndex_Kisyu may since have changed.
            if (m_InnerKisyu == -1) {
                return -1;
            }
            try {
                long nValue = long.Parse(inRegion, NumberStyles.HexNumber);
                nInnerValue = GetInnerIndex_Region((ushort)nValue);
            } catch {
                return -1;
            }
            return nInnerValue;
        }

        public int GetViewIndex_Volt(string inVolt) {
            int nInnerValue = -1;
            try {
                // The voltage lookup uses the model and region indices from the last
                // Set_KisyuValue, not from the other GetViewIndex_ methods.
                int nValue = (int)long.Parse(inVolt, NumberStyles.HexNumber);
                nInnerValue = GetInnerIndex_Volt((ushort)nValue);
            } catch {
                nInnerValue = -1;
            }
            return nInnerValue;
        }

        public int GetViewIndex_Capa(string inCapa) {
            int nInnerValue = -1;
            try {
                long nValue = long.Parse(inCapa, NumberStyles.HexNumber);
                nInnerValue = GetInnerIndex_Capa((ushort)nValue);
            } catch {
                nInnerValue = -1;
            }
            return nInnerValue;
        }

        /// <summary>
        /// Accepts a voltage list entry when a phase marker is found and the voltage number appears
        /// after it; only the first occurrence of each is compared. For Phase 3, Voltage 200 and
        /// the text "3相200V", the phase is at 0 and "200" at 2, so the result is true.
        /// </summary>
        private bool SearchVoltage(string inVoltList, ALRIRIO.Class.VoltSpecInfo aInfo) {
            bool result = false;

            string phase;
            int phaseIdx;
            int voltIdx;
            string  singlePhase;
            if (aInfo.Phase == 1) {
                singlePhase = "単";
            } else {
                singlePhase = "";
            }

            phase = aInfo.Phase.ToString();
            phaseIdx = -1;

            // For single phase, "単" is tried first, then the digit "1".
            if (singlePhase != "") {
                phaseIdx = inVoltList.IndexOf(singlePhase);
            }
            if (phaseIdx == -1) {
                phaseIdx = inVoltList.IndexOf(phase);
            }

            phase = aInfo.Voltage.ToString();
            voltIdx = inVoltList.IndexOf(phase);

            // Requiring the voltage after the phase also rejects overlaps: for phase 2 and voltage
            // 200 in "200V", both are found at 0, so the entry does not match.
            if ((phaseIdx < 0) || (voltIdx < 0)) { result = false; } else if (voltIdx <= phaseIdx) { result = false; } else { result = true; }

            return result;
        }
    } // class MakeFuncCodeInfo
}
