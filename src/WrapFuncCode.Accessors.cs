using System;
using System.Globalization;

    /// <summary>
    /// The second half of WrapFuncCode: the text members (code, name, unit, list, information),
    /// which the collection keeps beside the records, the numeric store, and the kW/HP helpers.
    /// </summary>
    public partial class WrapFuncCode
    {
        /// <summary>
        /// Stores a value. The value is rounded to the code's step (so that what is stored is a
        /// value the drive can hold); the change flag is set when the value differs from the
        /// value held before.
        /// </summary>
        /// <param name="value">設定値</param>
        /// <param name="nInitState">BASICモードなら1 User mode なら0</param>
        public unsafe void setValue(double value, int nInitState)
        {
            double newValue = value;
            if (value != 32767.0)
            {
                double step = getStep();
                if (step > 0 && !double.IsNaN(value) && !double.IsInfinity(value))
                {
                    double digits = Math.Max(0, Math.Min(6, -Math.Floor(Math.Log10(step))));
                    newValue = Math.Round(Math.Round(value / step) * step, (int)digits);
                }
            }
            if ((*_data).value != newValue)
            {
                (*_data).changeFlg = 1;
            }
            (*_data).value = newValue;
            (*_data).byteErrFlg = 0;
            (*_data).errorCode = 0;
        }

        /// <summary>
        /// Stores a raw 16-bit value as read from a drive: the raw word is scaled by the code's
        /// data format (signed formats are taken as two's complement).
        /// </summary>
        public unsafe void setValueUInt16(UInt16 value, int nInitState)
        {
            setValue(WrapFuncCodeCollection.RawToValue(value, (*_data).dataFormat, getStep()), nInitState);
        }

        /// <summary>The value as the raw 16-bit word a drive holds.</summary>
        public unsafe UInt16 getValueUInt16()
        {
            return WrapFuncCodeCollection.ValueToRaw((*_data).value, (*_data).dataFormat, getStep());
        }

        /// <summary>機能コードを取得します。</summary>
        public unsafe string getCode()
        {
            return new string((sbyte*)((byte*)_data + 8));
        }

        /// <summary>名称を取得します。</summary>
        public string getName()
        {
            return _parent == null ? "" : _parent.GetText(index).Name;
        }

        /// <summary>グループの頭文字（F, E, C, ...）を取得します。</summary>
        public string getInitial()
        {
            string code = getCode();
            int n = 0;
            while (n < code.Length && !char.IsDigit(code[n]))
            {
                n++;
            }
            return code.Substring(0, n);
        }

        /// <summary>リスト内容（"0: xxx,1: yyy"）を取得します。</summary>
        public string getListContents()
        {
            return _parent == null ? "" : _parent.GetText(index).List;
        }

        /// <summary>単位を取得します。kW/HP 切替コードは切替コードの値に従います。</summary>
        public string getUnit()
        {
            if (_parent == null)
            {
                return "";
            }
            string unit = _parent.GetText(index).Unit;
            if (WrapFuncCodeModule.IsKwHpSwitchCode(getCode()))
            {
                try
                {
                    WrapFuncCode trigger = _parent.getFuncCode(WrapFuncCodeModule.KWHP_TRIGGER_CODE);
                    unit = trigger.getValue() == 1 ? "HP" : "kW";
                }
                catch (Exception)
                {
                }
            }
            return unit;
        }

        /// <summary>説明（改行区切り）を取得します。</summary>
        public string getInfomation()
        {
            return _parent == null ? "" : _parent.GetText(index).Info;
        }

        /// <summary>このコードをロックするコード（空ならなし）を取得します。</summary>
        public string getLockCode()
        {
            return _parent == null ? "" : _parent.GetText(index).LockCode;
        }

        /// <summary>
        /// True when the given code selects a display unit that other codes follow (the kW/HP
        /// trigger code).
        /// </summary>
        public bool IsUnitChangeCode(string code)
        {
            return code == WrapFuncCodeModule.KWHP_TRIGGER_CODE;
        }

        /// <summary>True when the code's unit follows the kW/HP trigger code.</summary>
        public static bool IsKwHpSwitchCode(ushort modelCode, string code)
        {
            return WrapFuncCodeModule.IsKwHpSwitchCode(code);
        }

        public static bool IsKwHpSwitchCode(int modelCode, string code)
        {
            return WrapFuncCodeModule.IsKwHpSwitchCode(code);
        }

        /// <summary>The code whose value switches kW/HP for the given code ("" if none).</summary>
        public static string GetKwHpTriggerCode(ushort modelCode, string code)
        {
            return WrapFuncCodeModule.IsKwHpSwitchCode(code) ? WrapFuncCodeModule.KWHP_TRIGGER_CODE : "";
        }

        public static string GetKwHpTriggerCode(int modelCode, string code)
        {
            return GetKwHpTriggerCode((ushort)modelCode, code);
        }

        /// <summary>
        /// Display unit for a trigger code value: true and "kW"/"HP" when the code is the trigger.
        /// </summary>
        public static bool GetKwHpDisplayUnit(int kisyu, string triggerCode, ushort triggerValue, ref string unit)
        {
            if (triggerCode != WrapFuncCodeModule.KWHP_TRIGGER_CODE)
            {
                return false;
            }
            unit = triggerValue == 1 ? "HP" : "kW";
            return true;
        }

        /// <summary>存在フラグ（比較先に存在するか）を取得します。</summary>
        public unsafe byte getExistFlg()
        {
            return (*_data).byteExist;
        }

        internal unsafe SPrdSdSy_Data* DataPointer
        {
            get { return _data; }
        }
    }
