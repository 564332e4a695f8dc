using System;

namespace ALRIRIO {
    /// <summary>
    /// シミュレータシーケンス情報
    /// </summary>
    public class CustomizableLogicLogicInfo {

        /// <summary>
        /// ステップNo.
        /// </summary>
        public string StepNo { get; set; }

        /// <summary>
        /// 機能名称
        /// </summary>
        public string FuncName { get; set; }

        /// <summary>
        /// 機能
        /// </summary>
        public string Func { get; set; }

        /// <summary>
        /// 機能第1入力
        /// </summary>
        public string In1 { get; set; }

        /// <summary>
        /// 機能第2入力
        /// </summary>
        public string In2 { get; set; }

        /// <summary>
        /// 機能第1パラメータ
        /// </summary>
        public string Prm1 { get; set; }

        /// <summary>
        /// 機能第2パラメータ
        /// </summary>
        public string Prm2 { get; set; }
    }
}
