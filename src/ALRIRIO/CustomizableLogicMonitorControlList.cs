/*
 * Holds the controls connected for either monitoring or tracing, chosen at construction. Adding
 * and removing go through hiding members. These set or clear the matching Monitor or Trace flag on
 * each control and mark the list modified until ResetModify is called. Additions stop once the
 * count reaches the maximum, which starts at 1. The Collect methods gather function codes from
 * each control in order.
 */
using System.Collections.Generic;

namespace ALRIRIO
{
    public class CustomizableLogicMonitorControlList : List<CustomizableLogicMonitorControl>
    {
        public enum Targets : sbyte
        {
            Monitor, // モニタパラメータ
            Trace, // トレースパラメータ
        }

        public CustomizableLogicMonitorControlList(Targets eTarget)
        {
            m_eTarget = eTarget;
        }

        public bool IsModify
        {
            get { return m_bModify; }
        }

        /// <summary>
        /// With a maximum of 0 or less this is always true, so Add never adds anything.
        /// </summary>
        public bool IsMaxMonitorNum
        {
            get { return Count >= m_nMaxMonitorNum;}
        }

        public void ResetModify()
        {
            m_bModify = false;
        }

        /// <summary>
        /// Clears the existing controls first, so their flags are reset and the list reads as
        /// modified.
        /// </summary>
        public void SetMaxMontorNum(int nMaxMonitorNum)
        {
            Clear();
            m_nMaxMonitorNum = nMaxMonitorNum;
        }

        /// <summary>
        /// Marks the list modified even when it is already empty; removing one item at a time
        /// through RemoveAt clears the flag on every control.
        /// </summary>
        public new void Clear()
        {
            m_bModify = true;
            while (Count > 0)
            {
                RemoveAt(0);
            }
        }

        public new void RemoveAt(int nIndex)
        {
            this.Remove(this[nIndex]);
        }

        /// <summary>
        /// These members hide the List methods instead of overriding them, so calls made through a
        /// List&lt;&gt; reference skip the flag and modify tracking.
        /// </summary>
        public new void Remove(CustomizableLogicMonitorControl item)
        {
            SetTargetFlag(item, false);
            m_bModify = true;
            base.Remove(item);
        }

        public new void Add(CustomizableLogicMonitorControl item)
        {
            // A full list drops the item silently; callers can check IsMaxMonitorNum first.
            if (IsMaxMonitorNum)
            {
                return;
            }
            SetTargetFlag(item, true);
            m_bModify = true;
            base.Add(item);
        }

        public bool CollectMonitorFunctionCode(CustomizableLogicMonitorFunctionCodeManager monitorFuncCodeMng)
        {
            foreach (CustomizableLogicMonitorControl item in this)
            {
                // Stops at the first control that fails, so later controls are not collected.
                if (!item.CollectMonitorFunctionCode(monitorFuncCodeMng))
                {
                    return false;
                }
            }
            return true;
        }

        public bool CollectTraceFunctionCode(CstmzRtmWaveInfo rtmWaveInfo)
        {
            foreach (CustomizableLogicMonitorControl item in this)
            {
                if (!item.CollectTraceFunctionCode(rtmWaveInfo))
                {
                    return false;
                }
            }
            return true;
        }

        public void UpdateConnectorImage()
        {
            foreach (CustomizableLogicMonitorControl item in this)
            {
                item.UpdateConnectorImage();
            }
        }

        private void SetTargetFlag(CustomizableLogicMonitorControl item, bool bFlag)
        {
            switch (m_eTarget)
            {
            case Targets.Monitor:
                // モニタ値
                item.Monitor = bFlag;
                break;
            case Targets.Trace:
                // トレース値
                item.Trace = bFlag;
                break;
            }
        }

        private Targets m_eTarget;

        private bool m_bModify;
        private int m_nMaxMonitorNum = 1;    // カスタマイザブルロジックでモニタ接続できる最大数
    }
}
