using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// A symbol whose values can be monitored and traced.
    /// </summary>
    public abstract class CustomizableLogicMonitorControl : CustomizableLogicSymbolControl
    {
        private bool m_bMonitor = false;
        private bool m_bTrace = false;

        /// <summary>True while the symbol is a monitor target.</summary>
        public bool Monitor
        {
            get { return m_bMonitor; }
            set
            {
                m_bMonitor = value;
                UpdateConnectorImage();
            }
        }

        /// <summary>True while the symbol is a trace target.</summary>
        public bool Trace
        {
            get { return m_bTrace; }
            set
            {
                m_bTrace = value;
                UpdateConnectorImage();
            }
        }

        /// <summary>Registers the codes to be read for monitoring.</summary>
        public virtual bool CollectMonitorFunctionCode(CustomizableLogicMonitorFunctionCodeManager monitorFuncCodeMng)
        {
            if (IsPossibleUndoDeleted)
            {
                return true;
            }
            foreach (CustomizableLogicSymbolMonitorFunctionCode code in m_monitorFuncCodeList)
            {
                if (code != null && code.IsEnabled)
                {
                    monitorFuncCodeMng.Regist(code.Code);
                }
            }
            return true;
        }

        /// <summary>Adds the codes to trace to the trace wave settings.</summary>
        public virtual bool CollectTraceFunctionCode(CstmzRtmWaveInfo rtmWaveInfo)
        {
            return true;
        }

        /// <summary>Shows the monitored values.</summary>
        public virtual void DisplayMonitorValue(CustomizableLogicMonitorFunctionCodeManager monitorFuncCodeMng)
        {
        }

        public virtual bool GetInputMonitorFunctionCode(CustomizableLogicMonitorFunctionCode monitorFunctionCode)
        {
            return false;
        }

        public virtual bool GetOutputMonitorFunctionCode(CustomizableLogicMonitorFunctionCode monitorFunctionCode)
        {
            return false;
        }

        /// <summary>Redraws the symbol so the monitor/trace marks follow the current state.</summary>
        public void UpdateConnectorImage()
        {
            Invalidate();
        }

        /// <summary>
        /// The values read for the monitor codes of this symbol, in the order of the codes; null
        /// while any of them has not been read.
        /// </summary>
        protected PrdParaMonFuncList GetMonitorFuncList(CustomizableLogicMonitorFunctionCodeManager monitorFuncCodeMng)
        {
            if (monitorFuncCodeMng == null || m_monitorFuncCodeList.Count == 0)
            {
                return null;
            }
            PrdParaMonFuncList list = new PrdParaMonFuncList();
            foreach (CustomizableLogicSymbolMonitorFunctionCode code in m_monitorFuncCodeList)
            {
                if (code == null || !code.IsEnabled)
                {
                    list.Add(new PrdParaFuncCode());
                    continue;
                }
                PrdParaFuncCode funcCode = monitorFuncCodeMng.GetFuncCode(code.Code);
                if (funcCode == null)
                {
                    return null;
                }
                list.Add(funcCode);
            }
            return list;
        }

        /// <summary>The monitor codes of the step number from the model settings.</summary>
        protected CustomizableLogicMonitorFunctionCode GetMonitorFunctionCode(int nStepNo)
        {
            CustomizableLogicKisyuIni kisyuIni = KisyuIni;
            if (kisyuIni == null || kisyuIni.MonitorFunctionCodeGroup == null || nStepNo < 0)
            {
                return null;
            }
            return kisyuIni.MonitorFunctionCodeGroup.GetFunctionCode(nStepNo);
        }

        /// <summary>Writes a monitored value to the debug log.</summary>
        protected void LoggingMonitorFunctionCode(PrdParaFuncCode funcCode, ushort usDataFormat, int nStepNo)
        {
            if (funcCode == null || string.IsNullOrEmpty(funcCode.FuncCode))
            {
                return;
            }
            CustomizableLogicForm form = CustomizableLogicForm;
            if (form != null)
            {
                form.LogWriterDebug(string.Format("Monitor S{0} {1}: {2} (format {3}, status {4})", nStepNo, funcCode.FuncCode, funcCode.Value, usDataFormat, funcCode.Status), 2);
            }
        }

        protected override List<string> GetDebugToolTipTextList()
        {
            List<string> list = base.GetDebugToolTipTextList();
            list.Add(string.Format("Monitor: {0}, Trace: {1}", m_bMonitor, m_bTrace));
            return list;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_bMonitor || m_bTrace)
            {
                Color color = m_bMonitor ? Color.Blue : Color.Green;
                using (Brush brush = new SolidBrush(color))
                {
                    e.Graphics.FillRectangle(brush, Width - 6, 0, 6, 6);
                }
            }
        }
    }
}
