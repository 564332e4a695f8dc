/*
 * Keeps static registries, keyed by TrialRunDef.Control, of the trial-run panels, their menu items
 * and toolbar button, and the visibility each panel had after the last change, and coordinates
 * showing and hiding those panels. switchControlVisible and closeAllControls are the entry points:
 * they check touch-panel connection and inverter reachability, start or end inverter communication
 * through PrdAdaptor, ask for confirmation before the last visible panel closes, then set Visible
 * and call changeControlVisible. That helper brings panels to the front, starts monitoring or
 * quits the trial run depending on whether any panel is visible, and then refreshes the recorded
 * visibility and the menu and button check marks.
 */
using System.Collections.Generic;
using WeifenLuo.WinFormsUI.Docking;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// 試運転のグローバルクラス
    /// </summary>
    public static class TrialRunGlobal
    {
       


        /// <summary>
        /// 関連するコントロールを格納
        /// </summary>
       private class CustomDictionary<TValue> : Dictionary<TrialRunDef.Control, TValue>
       {
           /// <summary>
           /// 値を直接取得・セットできるプロパティ
           /// </summary>
           /// <param name="eKey"></param>
           /// <returns></returns>
           public new TValue this[TrialRunDef.Control eKey]
           {
               // A missing key yields default(TValue) instead of throwing KeyNotFoundException.
               // That is null for the control, menu and button maps and false for the visibility
               // map, so an unregistered control reads as not previously visible.
               get {
                    TValue oValue = default(TValue);
                   TryGetValue(eKey, out oValue);
                   return oValue; 
               }
               // Setting goes through the base indexer, so it adds a new key or replaces an
               // existing one.
               set { base[eKey] = value; }
           }
       }

        /// <summary>試運転コントロールリファレンス</summary>
       private static CustomDictionary<TrialRunControlBase> m_oControlRef = new CustomDictionary<TrialRunControlBase>();

        /// <summary>変更前の状態</summary>
       private static CustomDictionary<bool> m_oControlBeforeVisible = new CustomDictionary<bool>();

       /// <summary>メニュー</summary>
       private static CustomDictionary<ToolStripMenuItem> m_oToolStripMenuItem = new CustomDictionary<ToolStripMenuItem>();

       /// <summary>ツールバー</summary>
       private static CustomDictionary<ToolStripButton> m_oToolStripButton = new CustomDictionary<ToolStripButton>();

       /// <summary>ドック登録リファレンス</summary>
       private static DockPanel m_dockPanelRef = null;

        /// <summary>試運転モニターコントロールリファレンス</summary>
        public static TrialRunMainControl MainControlRef
        {
            get 
            {
                // Returns null if no main control has been registered or if the stored control is
                // not a TrialRunMainControl.
                return m_oControlRef[TrialRunDef.Control.MainControl] as TrialRunMainControl;
            }
            set 
            { 
                m_oControlRef[TrialRunDef.Control.MainControl] = value;

                // Registering a control records its current visibility and syncs its menu check
                // right away, so the transition check in changeControlVisible starts from the
                // panel's real state.
                updateControlBeforeVisible(TrialRunDef.Control.MainControl);
                updateMemuChecked(TrialRunDef.Control.MainControl);
            }
        }

        /// <summary>端子モニターコントロールリファレンス</summary>
        public static TrialRunTerminalControl TerminalControlRef
        {
            get
            {
                return m_oControlRef[TrialRunDef.Control.TerminalControl] as TrialRunTerminalControl;
            }
            set
            {
                m_oControlRef[TrialRunDef.Control.TerminalControl] = value;

                // Same registration bookkeeping as for the main control, applied to the terminal
                // panel's key.
                updateControlBeforeVisible(TrialRunDef.Control.TerminalControl);
                updateMemuChecked(TrialRunDef.Control.TerminalControl);
            }
        }

        /// <summary>ドック機能リファレンス</summary>
        public static DockPanel DockPanelRef
        {
            get { return m_dockPanelRef; }
            set { m_dockPanelRef = value; }
        }

        /// <summary>主要コントロール変更前表示状態</summary>
        public static bool IsMainControlBeforeVisible
        {
            // Returns the visibility recorded at the last updateControlBeforeVisible call, not the
            // live Visible value; it is false until a record exists.
            get { return m_oControlBeforeVisible[TrialRunDef.Control.MainControl]; }
        }

        /// <summary>終端子モニターコントロール変更前表示状態</summary>
        public static bool IsTerminalControlBeforeVisible
        {
            get { return m_oControlBeforeVisible[TrialRunDef.Control.TerminalControl]; }
        }

        /// <summary>主要コントロール表示状態のメニュー</summary>
        public static ToolStripMenuItem MainControlMenu
        {
            get { return m_oToolStripMenuItem[TrialRunDef.Control.MainControl]; }
            set { m_oToolStripMenuItem[TrialRunDef.Control.MainControl] = value; }
        }

        /// <summary>終端子モニターコントロール表示状態のメニュー</summary>
        public static ToolStripMenuItem TerminalControlMenu
        {
            get { return m_oToolStripMenuItem[TrialRunDef.Control.TerminalControl]; }
            set { m_oToolStripMenuItem[TrialRunDef.Control.TerminalControl] = value; }
        }

        /// <summary>主要コントロール表示状態のボタン</summary>
        public static ToolStripButton MainControlButton
        {
            get { return m_oToolStripButton[TrialRunDef.Control.MainControl]; }
            set { m_oToolStripButton[TrialRunDef.Control.MainControl] = value; }
        }

        /// <summary>
        /// コントロールの表示状態を変更
        /// </summary>
        /// <param name="eControl"></param>
        /// <param name="bVisible"></param>
        /// <returns>変更成功ならtrue</returns>
        public static bool switchControlVisible(TrialRunDef.Control eControl, bool bVisible)
        {
            bool bAsking = false;


            // These guards apply only when showing a panel; hiding skips them so that
            // communication can still be ended.
            if (bVisible & API.Is_TouchPanel_Connect_Check())
            {
                Common.dispWarning(CustomizableLogicResources.TP_ConnNotUse);
                return false;
            }
            // タッチパネルの試運転では「主回路電源ロック」と「インバータと通信」を行わないようにする
            if (bVisible & CommunicationAPI.IsRtuTp() == true)
            {
                // タッチパネル接続では使用不可
                Common.dispWarning(CustomizableLogicResources.TP_ConnNotUse);
                return false;
            }


            // 試運転有効時
            if (bVisible)
            {
                // Modbus-RTU(Forms3)インバータと１台以上で通信ＯＫでないならエラーの警告を出して終了
                if (!CustomizableLogicFunc.IsAnyFormsInverterAccessOK())
                {
                    // Returns before any communication is started or any visibility changes.
                    return false;
                }

                
                
                //ヘルプ要請499　試運転にて異機種混成によるインバータアクセスで不具合の修正（その1）
                //インバータアクセス開始要求
                PrdAdaptor.StartCommunicationWithoutPortLock( eControl  );

                //試運転を表示した時は端子モニタのメニューを有効にする
                if (eControl == TrialRunDef.Control.MainControl)
                {
                    // Showing the main panel enables the terminal menu item, so
                    // TerminalControlMenu must already be registered at that point.
                    TerminalControlMenu.Enabled = true;
                }
            }
            // 試運転無効時
            else
            {
                // インバータアクセス終了要求
                PrdAdaptor.EndCommunication(eControl);
            }


            // 同時に両方はOFFにできない
            switch (eControl)
            {
                // Confirmation is needed only when hiding the one panel that is currently visible.
                // For example, hiding the main panel while the terminal panel is hidden asks
                // first, but hiding it while the terminal panel is shown proceeds without a
                // prompt.
                case TrialRunDef.Control.MainControl:
                    bAsking = (MainControlRef.Visible 
                        && !TerminalControlRef.Visible 
                        && !bVisible);
                    break;
                case TrialRunDef.Control.TerminalControl:
                    bAsking = (!MainControlRef.Visible
                        && TerminalControlRef.Visible
                        && !bVisible);
                    break;
            }


            // 確認ダイアログを表示
            if (bAsking && showQuitMessageBox() != DialogResult.OK)
            {
                // 終了要求済みの通信を戻す（パネルは表示のまま）
                PrdAdaptor.StartCommunicationWithoutPortLock(eControl);
                // Communication was already ended above, so cancelling restarts it and returns
                // with the panel's visibility unchanged.
                return false;
            }


            // 表示切替え
            restoreActiveMdiForm();
            // restoreActiveMdiForm runs before the change so that the MDI child that was active
            // stays active when the panel appears or disappears.
            m_oControlRef[eControl].Visible = bVisible;
            changeControlVisible();


            return true;
        }

        /// <summary>
        /// 有効→無効、無効→有効にして表示状態を反転させます
        /// </summary>
        /// <param name="eControl"></param>
        /// <returns></returns>
        public static bool switchControlVisible(TrialRunDef.Control eControl)
        {
            // Toggles from the live Visible value, so the control for eControl must be registered.
            return switchControlVisible(eControl, !m_oControlRef[eControl].Visible);
        }

        /// <summary>
        /// すべてのコントロールを閉じます
        /// </summary>
        /// <returns>変更成功ならtrue</returns>
        public static bool closeAllControls()
        {
            // eResult starts as No, so the first visible control triggers the prompt. After an OK
            // answer eResult is no longer No, and later visible controls close without asking. A
            // Cancel returns before any visible control has been hidden.
            DialogResult eResult = DialogResult.No;


            // 表示切替え
            foreach (TrialRunControlBase oControl in m_oControlRef.Values)
            {
                if (oControl.Visible 
                    && eResult == DialogResult.No)  // 1回でもYESだとメッセージを出さない
                {
                    eResult = showQuitMessageBox();
                    if (eResult != DialogResult.OK)
                    {
                        return false;
                    }
                }

                restoreActiveMdiForm();
                oControl.Visible = false;
            }
            // Called once after the loop; with every panel hidden it takes the quit branch of
            // changeControlVisible.
            changeControlVisible();


            return true;
        }

        /// <summary>
        /// 試運転を終了しますか？メッセージボックスを表示
        /// </summary>
        /// <returns>メッセージボックス結果</returns>
        public static DialogResult showQuitMessageBox()
        {
            // Callers compare the result with DialogResult.OK and treat any other answer as a
            // cancel.
            return Common.dispInfoOKCancel(Properties.Resources.InfoMsg_TrialRun_Quit);
        }

        /// <summary>
        /// 起動時にあったフォームをアクティブに戻します
        /// 試運転起動時にフォームの表示が切り替わるのを回避します
        /// </summary>
        public static void restoreActiveMdiForm()
        {
            // Any exception is swallowed, so a failure to restore focus never stops the visibility
            // switch.
            try
            {
                Form oForm = getActiveMdiForm();
                if (oForm != null)
                {
                    getMainForm().ActiveControl = oForm;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// メインフォームのオブジェクトを取得
        /// </summary>
        /// <returns></returns>
        public static MainForm getMainForm()
        {
            // Returns the first open form that is a MainForm, or null when none is open.
            foreach (Form oForm in Application.OpenForms)
            {
                if (oForm is MainForm)
                {
                    return oForm as MainForm;
                }
            }
            return null;
        }

        /// <summary>
        /// アクティブなMDIフォームを取得
        /// </summary>
        /// <returns></returns>
        public static Form getActiveMdiForm()
        {
            MainForm oMainForm = getMainForm();
            if (oMainForm != null)
            {
                // Null when the main form has no active MDI child.
                return oMainForm.ActiveMdiChild;
            }
            return null;
        }

        /// <summary>
        /// 試運転表示に変更
        /// </summary>
        private static void changeControlVisible()
        {
            try
            {
                // The branch taken depends on the live visibility after the change. Any exception
                // is swallowed, and the bookkeeping steps that follow the failing step are then
                // skipped.
                if (MainControlRef.Visible || TerminalControlRef.Visible)
                {
                    if (MainControlRef.Visible) 
                    {
                        MainControlRef.BringToFront(); 
                    }
                    if (TerminalControlRef.Visible) 
                    {
                        TerminalControlRef.BringToFront();
                    }
                    if (DockPanelRef.Visible) 
                    { 
                        DockPanelRef.BringToFront(); 
                    }
                    
                    if (MainControlRef.ParentForm != null)
                    {
                        MainControlRef.ParentForm.Refresh();
                    }

                    // Both panels are enabled together whenever either one is visible.
                    MainControlRef.Enabled = true;
                    TerminalControlRef.Enabled = true;


                    // 有効化された場合はRunを押されるまでモニタしない
                    if (!IsMainControlBeforeVisible
                        && !IsTerminalControlBeforeVisible)
                    {
                        // Monitoring starts only on the transition from no panel visible to at
                        // least one, because the before-visible flags still hold the state from
                        // before this change. Showing the second panel while the first is already
                        // up does not start it again.
                        MainControlRef.requestStartMonitor();
                    }
                }
                else if (!MainControlRef.Visible && !TerminalControlRef.Visible)
                {
                    // With both panels hidden, the trial run is quit and both panels are disabled.
                    MainControlRef.requestQuitTrialRun();

                    MainControlRef.Enabled = false;
                    TerminalControlRef.Enabled = false;
                }

                // 試運転の活性状態に変化したら変更前の試運転が有効かを取得
                updateControlBeforeVisible(TrialRunDef.Control.MainControl);
                // These snapshots are taken after the transition test above, so the next call
                // compares against the state this change produced.
                updateControlBeforeVisible(TrialRunDef.Control.TerminalControl);

                updateMemuChecked(TrialRunDef.Control.MainControl);
                updateMemuChecked(TrialRunDef.Control.TerminalControl);
            }
            catch 
            { 
            }
        }

        /// <summary>
        /// 試運転の活性状態に変化したら変更前の試運転が有効かを取得します
        /// </summary>
        /// <param name="eCotrol"></param>
        private static void updateControlBeforeVisible(TrialRunDef.Control eCotrol)
        {
            // Records only for a registered control; an unregistered key stays absent and reads as
            // false.
            TrialRunControlBase oControlBase = m_oControlRef[eCotrol];
            if (oControlBase != null)
            {
                m_oControlBeforeVisible[eCotrol] = oControlBase.Visible;
            }
        }

        /// <summary>
        /// 試運転の活性状態に応じてメニュー項目のチェックを変更します
        /// </summary>
        /// <param name="eCotrol"></param>
        private static void updateMemuChecked(TrialRunDef.Control eCotrol)
        {
            TrialRunControlBase oControlBase = m_oControlRef[eCotrol];
            if (oControlBase != null && m_oToolStripMenuItem.ContainsKey(eCotrol))
            {
                // The menu check mirrors this control's own visibility.
                m_oToolStripMenuItem[eCotrol].Checked = oControlBase.Visible;
            }
            if (oControlBase != null && m_oToolStripButton.ContainsKey(eCotrol))
            {
                // The toolbar button is checked while any registered control is visible, not only
                // the one for eControl.
                bool bCheck = false;
                foreach (TrialRunControlBase oControl in m_oControlRef.Values)
                {
                    if (oControl.Visible)
                    {
                        bCheck = true;
                        break;
                    }
                }
                m_oToolStripButton[eCotrol].Checked = bCheck;
            }
        }
    }
}
