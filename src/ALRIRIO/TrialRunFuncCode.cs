using System;
using ALRIRIO.Class;


namespace ALRIRIO
{
    /// <summary>
    /// 試運転ファンクション機能設定ファイル解析クラス
    /// </summary>
    public abstract class TrialRunFuncCode
    {
        /// <summary>ファンクションNo.</summary>
        protected string m_strFuncNo = string.Empty;

        /// <summary>ファンクションNo.</summary>
        public string FuncNo
        {
            get { return m_strFuncNo; }
        }

        /// <summary>制御方法
        /// 0:設定値
        /// 1:入力端子機能選択
        /// 2:出力端子機能選択
        /// 3:入力端子モニタ
        /// 4:出力端子モニタ
        /// 5:速度
        /// 6:トルク
        /// 7:STOP優先（1.0.8.0修正時追加）
        /// </summary>
        protected ushort m_usFormat = 0;

        /// <summary>制御方法
        /// 0:設定値
        /// 1:入力端子機能選択
        /// 2:出力端子機能選択
        /// 3:入力端子モニタ
        /// 4:出力端子モニタ
        /// 5:速度
        /// 6:トルク
        /// 7:STOP優先（1.0.8.0修正時追加）
        /// </summary>
        public ushort Format
        {
            get { return m_usFormat; }
        }

        /// <summary>
        /// 読出し済みか
        /// </summary>
        public bool IsReaded
        {
            // Loaded means a function number was read; an empty INI entry therefore counts as
            // never loaded, whatever Format holds.
            get { return (!(string.IsNullOrEmpty(m_strFuncNo))); }
        }

        /// <summary>
        /// 設定ファイルのファンクションNo.エントリ名
        /// </summary>
        abstract protected String IniEntryFuncNo { get; }


        /// <summary>
        /// クリア
        /// </summary>
        public virtual void clear()
        {
            m_strFuncNo = string.Empty;
            m_usFormat = 0;
        }

        /// <summary>
        /// 文字列化
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format("FuncNo:{0} / Format:{1}", m_strFuncNo, m_usFormat);
        }

        /// <summary>
        /// 設定ファイルから読み出し
        /// </summary>
        /// <param name="oIniReader"></param>
        internal virtual void readFromFile(TrialRunInifile oIniReader)
        {
            // Clearing first means a failed or partial read leaves the empty state rather than
            // values from an earlier file.
            clear();

            m_strFuncNo = oIniReader.GetMyIniString(IniEntryFuncNo);
            // The format comes from the function-number entry itself, so FuncNo must be set before
            // this line.
            FuncCodeCommon oFunc = new FuncCodeCommon(oIniReader, m_strFuncNo);
            m_usFormat = oFunc.Format;
        }
    }
}
