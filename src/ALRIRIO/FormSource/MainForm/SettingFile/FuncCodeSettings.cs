namespace ALRIRIO.FormSource.MainForm.SettingFile
{
    /// <summary>
    /// User settings of the function-code sheet grid: which optional columns are shown
    /// (DispListFlg, one bit per column, see FuncCodeForm.LET_DataGridView_Columns_DispInit) and
    /// the print layout (Flg_Print: compact table when true).
    /// </summary>
    internal sealed partial class DataGridViewSetting : global::System.Configuration.ApplicationSettingsBase
    {
        private static DataGridViewSetting defaultInstance = ((DataGridViewSetting)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new DataGridViewSetting())));

        public static DataGridViewSetting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>Default 0x007D: comparison, minimum, maximum, factory value, unit, run-write.</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("125")]
        public int DispListFlg
        {
            get { return ((int)(this["DispListFlg"])); }
            set { this["DispListFlg"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Flg_Print
        {
            get { return ((bool)(this["Flg_Print"])); }
            set { this["Flg_Print"] = value; }
        }
    }

    /// <summary>Remembered window sizes of the sheet's tool windows.</summary>
    internal sealed partial class WindowSize : global::System.Configuration.ApplicationSettingsBase
    {
        private static WindowSize defaultInstance = ((WindowSize)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new WindowSize())));

        public static WindowSize Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("420, 300")]
        public global::System.Drawing.Size FuncCodeInfoForm_size
        {
            get { return ((global::System.Drawing.Size)(this["FuncCodeInfoForm_size"])); }
            set { this["FuncCodeInfoForm_size"] = value; }
        }
    }
}
