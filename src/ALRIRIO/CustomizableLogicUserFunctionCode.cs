/*
 * Wraps one user-defined function code. The code, name, data format and range are copied from the
 * wrapper once, at construction, and the current value is kept as text. Edits are tracked by
 * comparing that text with a snapshot taken by ResetModify. PrdAdaptor converts the value between
 * text and its 16-bit communication form, and the text is parsed as a double before it is sent.
 */
using System;

namespace ALRIRIO {
    /// <summary>
    /// ユーザ定義機能コード
    /// </summary>
    public class CustomizableLogicUserFunctionCode {
        private ushort m_usDataFormat;
        private double m_dMinValue;
        private double m_dMaxValue;
        private string m_strCode = string.Empty;
        private string m_strName = string.Empty;
        private string m_strValue = string.Empty;
        /// <summary>
        /// Starts empty like the value, so a new object is unmodified until Value is set.
        /// </summary>
        private string m_strOriginalValue = string.Empty;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="funcCode">ファンクションコード情報</param>
        public CustomizableLogicUserFunctionCode(CustomizableLogicWrapFuncCode funcCode) {
            m_strCode = funcCode.getCode();
            m_strName = funcCode.getName();
            m_usDataFormat = funcCode.getDataFormat();
            m_dMinValue = funcCode.getMinValue();
            m_dMaxValue = funcCode.getMaxValue();
        }

        /// <summary>
        /// 編集状態
        /// </summary>
        public bool IsModify {
            // The comparison is ordinal on text, so "1.0" and "1" count as modified even though
            // they are equal as numbers.
            get { return !m_strValue.Equals(m_strOriginalValue); }
        }

        /// <summary>
        /// コード
        /// </summary>
        public string Code {
            get { return m_strCode; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name {
            get { return m_strName; }
        }

        /// <summary>
        /// データフォーマット
        /// </summary>
        public ushort DataFormat {
            get { return m_usDataFormat; }
        }

        /// <summary>
        /// 最小値
        /// </summary>
        public double MinValue {
            get { return m_dMinValue; }
        }

        /// <summary>
        /// 最大値
        /// </summary>
        public double MaxValue {
            get { return m_dMaxValue; }
        }

        /// <summary>
        /// 現在値
        /// </summary>
        public string Value {
            get { return m_strValue; }
            set { m_strValue = value; }
        }

        /// <summary>
        /// 編集フラグをリセットします。
        /// </summary>
        public void ResetModify() {
            m_strOriginalValue = m_strValue;
        }

        /// <summary>
        /// 現在値を数値で取得します。
        /// </summary>
        /// <returns>現在値</returns>
        public double GetValue() {
            double dValue = 0d;
            // Parses with the current culture; text that fails to parse, such as an empty string,
            // yields 0 because TryParse sets the out value to 0 on failure.
            double.TryParse(m_strValue, out dValue);
            return dValue;
        }

        /// <summary>
        /// 通信用の値を取得します。
        /// </summary>
        /// <param name="inKisyuEnum">機種</param>
        /// <returns>通信用の値</returns>
        public ushort GetCommValue(int inKisyuEnum) {
            // The model number is passed through so the conversion can depend on the model.
            return PrdAdaptor.ToUInt16(inKisyuEnum, GetValue(), m_usDataFormat);
        }

        /// <summary>
        /// 通信用の値を取得します。
        /// </summary>
        /// <returns>通信用の値</returns>
        public ushort GetCommValue() {
            return PrdAdaptor.ToUInt16(GetValue(), m_usDataFormat);
        }

        /// <summary>
        /// 通信で得た値を現在値に設定します。
        /// </summary>
        /// <param name="usValue">通信用の値</param>
        public void SetCommValue(ushort usValue) {
            // Replaces the value but not the snapshot, so a read from the device leaves IsModify
            // true until ResetModify is called.
            m_strValue = PrdAdaptor.ToMegaFloatDataFormatString(usValue, m_usDataFormat);
        }
    }
}
