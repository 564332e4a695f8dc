/*
 * Provides the trace form's helper members: accessors for channel names and shared state, and the
 * checks run before a trace starts. The channel-name getters refresh their cached arrays from the
 * wave info in rtm on each call. UpdateSignalInfoOfComm copies the current connection's identity
 * into every channel slot of rtm and rtm2, but only while online. CheckPreStart reads the loader's
 * connection table, checks that the current inverter is selected and matches the trace's model
 * code, and switches the loader to it. It then may show a model dialog; a false result means
 * tracing must not start.
 */
using System;
using MileLia.XLoader.DM_x;
using LoaderAccess;
using System.IO;
using System.Windows.Forms;

using ALRIRIO.FormSource;
using ALRIRIO.FormSource.ConnectionForm;
using AlmeTo;
using CommonParts;

namespace ALRIRIO
{
    public partial class RealTimeTraceForm : Form
    {
        #region プロパティ
        public String[] getAnalogName()
        {
            // Refills all 8 cached analog names on every call, so callers always get the current
            // wave info. Any '#' is removed first. A name equal to the literal text "0xFF, 0xFF"
            // is shown as "---".
            for (int i = 0; i < 8; i++)
            {
                this.analogName[i] = rtm.m_stRtmWaveInf.astAnalogCh[i].szWaveName.Replace( "#", "" );
                if (this.analogName[i] == ( "0xFF, 0xFF" ))
                {
                    this.analogName[i] = "---";
                }
            }

            return this.analogName;
        }

        public String[] getDigitalName()
        {
            // Same refresh as getAnalogName, over the 16 digital channels.
            for (int i = 0; i < 16; i++)
            {
                this.digitalName[i] = rtm.m_stRtmWaveInf.astDigitalCh[i].szWaveName.Replace( "#", "" );
                if (this.digitalName[i] == ( "0xFF, 0xFF" ))
                {
                    this.digitalName[i] = "---";
                }
            }

            return this.digitalName;
        }

        public String[] getUnitName()
        {
            return this.uname;
        }

        public RtmDoc getDoc()
        {
            return this.doc;
        }

        public SettingInfo getSettingInfo()
        {
            return this.setting;
        }

        /// <summary>
        /// Returns the stored array itself, not a copy, so callers share it with the form.
        /// </summary>
        public byte[] getInvdata()
        {
            return InvData;
        }
        public void SetInvData(byte[] InvData)
        {
            this.InvData = InvData;
        }
        
        #endregion プロパティ

        private bool IsExistCustomTraceFile()
        {
            return File.Exists( CstmzRtmWaveInfo.GetFilePath() );
        }

        /// <summary>
        /// Only the "regionmiss" case appends inAddMsg, after a blank line. "notinstall" and any
        /// unrecognised result both show the system-file failure text.
        /// </summary>
        private void Show_OpenResultError( String inResult, String inAddMsg = "" )
        {
            String wMsg;

            if (inResult == "regionmiss")
            {
                wMsg = Properties.Resources.WarnMsg_RegionMissMatch;
                if (!string.IsNullOrEmpty( inAddMsg))
                {
                    wMsg += "\r\n\r\n" + inAddMsg;
                }
            }
            else if(inResult == "notinstall")
            {
                wMsg = ALRIRIO.Properties.Resources.WarnMsg_SystemFileFailure;
            }
            else if(inResult == "illigal")
            {
                wMsg = ALRIRIO.Properties.Resources.WarnMsg_DataMissMatch;
            }
            else
            {
                wMsg = ALRIRIO.Properties.Resources.WarnMsg_SystemFileFailure;
            }
            Common.dispWarning( wMsg );
        }
        
        //トレース開始・終了ボタンの状態更新
        private void UpdateStartStopButton()
        {
            // The checks run in order and the first match disables the button. It is enabled only
            // when a file is not open, the form is online, no touch panel is connected and at
            // least one analog or digital signal is selected.
            if( isFileOpen )
            {
                button_Start_Stop.Enabled = false; //トレースファイルを開いた時は無効
            }
            else if( !bOnlineMode )
            {
                button_Start_Stop.Enabled = false; //オフライン時は無効
            }
            else if(API.Is_TouchPanel_Connect_Check())
            {
                button_Start_Stop.Enabled = false;//WebLoader機能制限
            }
            else if (rtm.m_stRtmWaveInf.nNumOfAnalogCh == 0 && rtm.m_stRtmWaveInf.nNumOfDigitalCh == 0)
            {
                button_Start_Stop.Enabled = false; //トレース信号が1つも選ばれてない場合は無効
            }
            else
            {
                button_Start_Stop.Enabled = true;
            }
        }

        private void RealTimeTraceForm_Shown( object sender, EventArgs e)
        {
            UpdateStartStopButton();
        }

        //通信設定情報をトレース情報にセットする
        private void SetSignalInfoOfComm( RtmWaveInfo inRtm )
        {
            // The MdiParent cast assumes the form is hosted by MainForm. The stored connection
            // index selects the row whose ID and number are copied into the channels.
            int nConnectInvIndex = GetCurrentConnectNo();
            FormSource.ConnectionForm.ConnectViewDataTable connectSetting = ((MainForm)MdiParent).GetConnectSetting();
            CONNECTINF connInfo = new ConnectInfo().getConnectInfo( connectSetting.dataLines[nConnectInvIndex].nID );

            // Every channel slot gets the same inverter ID, connection number, model code and
            // generation code, whether or not a signal is assigned to it.
            for (int i = 0; i < 8; i++)
			{
                inRtm.getAnalogWaveInf( i ).nInvNo           = (short)connectSetting.dataLines[nConnectInvIndex].nID;
                inRtm.getAnalogWaveInf( i ).nConnectNo       = (short)connectSetting.dataLines[nConnectInvIndex].nNo;
                inRtm.getAnalogWaveInf( i ).byKisyuCode      = connInfo.byKisyuCode;
                inRtm.getAnalogWaveInf( i ).byGenerationCode = connInfo.byGenerationCode;
            }

            for ( int i = 0; i < 16; i++)
            {
                inRtm.getDigitalWaveInf( i ).nInvNo           = (short)connectSetting.dataLines[nConnectInvIndex].nID;
                inRtm.getDigitalWaveInf( i ).nConnectNo       = (short)connectSetting.dataLines[nConnectInvIndex].nNo;
                inRtm.getDigitalWaveInf( i ).byKisyuCode      = connInfo.byKisyuCode;
                inRtm.getDigitalWaveInf( i ).byGenerationCode = connInfo.byGenerationCode;
            }
        }

        int GetCurrentConnectNo()
        {
            return m_nConnectInvIndex;
        }

        String GetInverterName(int inEnumIndex)
        {
            try
            {
                //モデル名を取得する
                //インデックス番号がずれている場合があるので、型式コードを指定して適切なモデルを取得する。
                int wIndex = API.ToModelIndex(inEnumIndex);
                // Any failure, in the index mapping or in the list lookup, falls back to "Unknown"
                // instead of throwing.
                return ALRIRIO.API.GetModelList()[wIndex];
            }
            catch
            {
                return "Unknown";
            }
        }

        //通信条件にできて、トレース情報にまだ反映されてないものを更新する
        private void UpdateSignalInfoOfComm()
        {
            // Offline, the channels keep whatever connection data they already hold. Each of the
            // two trace infos is updated only when it exists.
            if ( bOnlineMode )
            {
                if( rtm != null)
                {
                    SetSignalInfoOfComm( rtm );
                }
                if (null != rtm2)
                {
                    SetSignalInfoOfComm(rtm2);
                }
            }
        }

        public static string GetTraceCaption(TRACE_MODE eTraceMode)
        {
            String wTitle = String.Empty;
            
            // A mode without a case here yields an empty caption.
            switch (eTraceMode)
            {
                case RealTimeTraceForm.TRACE_MODE.RTM:
                    wTitle = Properties.Resources.Str_RealTimeTrace;
                    break;
                case RealTimeTraceForm.TRACE_MODE.HIM:
                    wTitle = Properties.Resources.Str_HistoricalTrace;
                    break;
                case RealTimeTraceForm.TRACE_MODE.TBM:
                    wTitle = Properties.Resources.Str_Traceback;
                    break;
            }

            return wTitle;
        }

        /// <summary>
        /// トレース開始前直前の確認
        /// </summary>
        private Boolean CheckPreStart()
        {
            // Stays at -1 unless at least one checked connection is found. After the loop it holds
            // the zero-based position of the current connection among the checked ones.
            Int32 wSelectedConnectNo = -1;
            using ( new WaitCursor())
            {
                // The loader must be ready before its connection table is read. The whole query
                // runs under a wait cursor.
                API.Loader_Com_StateReady();

                stConnectedSetData_View wConnectData = new stConnectedSetData_View();
                int wResult = API.Loader_Com_ConectSetGet(ref wConnectData);
                Int32 wCurrentConnectNo = GetCurrentConnectNo();

                if (wResult != 0)
                {
                    Common.dispWarning( ALRIRIO.Properties.Resources.WarnMsg_SystemFileFailure );
                    return false;
                }
                // The length test comes first, so a current index past the table's end is rejected
                // before the table is indexed.
                if ((wConnectData.stData.Length <= wCurrentConnectNo) || (0 == wConnectData.stData[wCurrentConnectNo].bCheck))
                {
                    Common.dispWarning( ALRIRIO.Properties.Resources.RealTimeTrace_InvError );
                    return false;
                }
                byte wKisyuCode = wConnectData.stData[wCurrentConnectNo].byKisyuCode;
                if (SettingInfo.INVALID_INV_TYPE == wKisyuCode)
                {
                    Common.dispWarning(ALRIRIO.Properties.Resources.RealTimeTrace_InvError);
                    return false;
                }
                // The connected inverter's model code must equal the one stored for the first
                // analog channel. Otherwise the trace settings belong to a different model.
                if (wConnectData.stData[wCurrentConnectNo].byKisyuCode != analog[0].byKisyuCode)
                {
                    Common.dispWarning( ALRIRIO.Properties.Resources.WarnMsg_TraceUnmatchKisyu );
                    return false;
                }

                //エラー情報から、ラジオボタンの選択場所を決める
				for (Int32 wInvIndex = 0; wInvIndex <= wCurrentConnectNo; wInvIndex++)
				{
                    // Counts checked entries from index 0 through the current index. Example:
                    // flags [1,0,1] with current index 2 give a count of 2, so wSelectedConnectNo
                    // becomes 1. That is the loader's target number, not the table index.
                    if (0 != wConnectData.stData[wInvIndex].bCheck)
                    {
                        wSelectedConnectNo++;
					}
				}
			}
			if ( -1 == wSelectedConnectNo)
            {//選択済みINVが無いときは、エラー
                Common.dispWarning( ALRIRIO.Properties.Resources.RealTimeTrace_InvError );
                return false;
            }

            //セレクト通信
            API.ChangeTargetInverter(wSelectedConnectNo);

            // Gモデル選択ダイアログ表示
            Dialog_GModel wdialogGmodel = new Dialog_GModel(wSelectedConnectNo, MdiParent);
            
            // The model dialog appears only when CheckH101 reports true. Cancelling it aborts the
            // start, while any other result lets the trace begin.
            if( wdialogGmodel.CheckH101() )
            {
                wdialogGmodel.StartPosition = FormStartPosition.CenterParent;
                //キャンセルのとき、戻る
                if (DialogResult.Cancel == wdialogGmodel.ShowDialog())
                {
                    return false; //トレース開始せず
                }
            }

            return true;
        }

        private string GetSupportRegionStr( UInt16 inKisyuEnum )
        {
            string wStr = "";

            // RegionEnableList index i maps to RegionList entry i. Each enabled region name is
            // followed by " , ", so regions A and B give "A , B , ". No enabled region gives "".
            for (int index = 0; index < m_XloaderIni.KisyuList[inKisyuEnum].RegionEnableList.Count; index++)
            {
                if (m_XloaderIni.KisyuList[inKisyuEnum].RegionEnableList[index])
                {
                    wStr += m_XloaderIni.RegionList[index].RegionName;
                    wStr += " , ";
                }
            }

            return wStr;
        }

        // Validationイベントで "コメント欄に無効文字が含まれていたとき" の対応方法について
        // 引数の e.Cancel = true;でフォーカスを無効文字の入ったテキストボックスに戻します。
        // しかしこの方法ではテキストボックス脱出時に以下のフォーカス異常が残存します。
        //     想定：テキストボックスにフォーカス、後ろボタン押下 → 前ボタン押下
        //     実際：テキストボックスにフォーカス、後ろボタン押下 → 後ろボタン押下
        // これを回避するため、一旦Methodで直に前ボタンにフォーカスを移した後に↑を行なっています。
        // 自分以外から見たら意味不明であるので、forcusMoveメソッド内でコメントを記載しています。
        // 正常時の動作　：条件に合っている記号のみが入力される。
        // テキストボックスにフォーカス、後ろボタン押下 → 前ボタン押下
        // (上と同じ処理を行う) → 下へ戻る
        // 異常時の動作　：「コメント欄に無効な文字が入力」エラーメッセージ出力
        // テキストボックスにフォーカス、後ろボタン押下 → 前ボタン押下
        // (上と同じ処理を行う) →エラーメッセージOK押下 → 下へ戻る

        private void richTextComment_Validating( object sender, System.ComponentModel.CancelEventArgs e )
        {
            // V-LOADGPX_Ver1.38反映
            if (!Common.IsAllowMultiByteText( richTextBox_fileinfo.Text, false ))
            {
                // Cancelling keeps focus in the comment box until its text passes the multibyte
                // check. The error is shown after the cancel is set.
                e.Cancel = true;
                Common.dispError( ALRIRIO.Properties.Resources.WarnMsg_EncodingMiss );
            }
        }

        protected override void Dispose( bool disposing )
        {
            // Releases the designer's component container only on an explicit dispose, then lets
            // the base form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
    }
}
