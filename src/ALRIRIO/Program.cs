/*
 * Starts the application. It sets the thread cultures from the saved language, refuses to start
 * when another copy is running, asks for a region when none is stored, runs the main form and
 * clears function-code filter data on exit. The language comes from SelectLanguage when that is
 * "ja" or "us". Otherwise a dialog is shown on a Japanese OS, and "us" is stored on any other.
 * Exceptions escaping the main form are written to the trap log instead of ending the process.
 */
using System;
using System.Windows.Forms;

using ALRIRIO.FormSource.MainForm.SettingFile;
using ALRIRIO.FormSource.MainForm.Dialog;

namespace ALRIRIO
{
    static class Program
    {
        private const String INI_XLOADER_PATH = "XLoader.ini";
        private const String INI_SECTION_LANGUAGE = "Language";

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, which is why it precedes the language
            // dialog.
            Application.SetCompatibleTextRenderingDefault(false);
            Common.ProgInit();

            String strLanguageId;
            String strCultureUI;
            String strCulture;

            strLanguageId = MainSetting.Default.SelectLanguage;

            //起動中に言語が変更された場合の対応
            if (strLanguageId == "ja" || strLanguageId == "us"){
                MainSetting.Default.Language = MainSetting.Default.SelectLanguage;
            }
            else {
                //日本語環境の場合は、言語選択ダイアログで言語を選択できる
                if (Common.IsJpnOSCulture()) { 
                    // Language is read back after the dialog closes, so whatever the dialog stores
                    // there decides the culture.
                    InitializationLanguageForm fLanguage = new InitializationLanguageForm();
                    fLanguage.ShowDialog();
                }
                else {
                    MainSetting.Default.Language = "us";
                    MainSetting.Default.SelectLanguage = "us";
                }                
            }

            strLanguageId = MainSetting.Default.Language;

            // For example, "us" gives UI culture "en" and culture "en-US". Any other value,
            // including an unset one, falls to the default case, which also rewrites Language to
            // "en".
            switch (strLanguageId) {
                case "ja":
                    strCultureUI = "ja-JP";
                    strCulture = "ja-JP";
                    break;
                case "us":
                    strCultureUI = "en";
                    strCulture = "en-US";
                    break;
                default:
                    strCultureUI = "en";
                    MainSetting.Default.Language = "en";
                    strCulture = "en-US";
                    break;
            }

            // Both cultures are set before any resource string is shown, so the messages and forms
            // below use the chosen language; true lets user overrides of the culture settings
            // apply.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(strCultureUI, true);
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(strCulture, true);

            //プログラム二重起動確認
            if (System.Diagnostics.Process.GetProcessesByName(
                System.Diagnostics.Process.GetCurrentProcess().ProcessName).Length > 1
                || IsOtherInstanceRunningOnMono()) {
                    // The process list includes the current process, so a count above 1 means
                    // another copy is running; the message is shown and Main returns before any
                    // main form exists.
                    Common.dispInfoOK(Properties.Resources.InfoMsg_Loader_Start);                         
                    return;
            }

            //地域選択を判定し、必要があれば地域選択画面を表示する
            if ((MainSetting.Default.RegionSpecText == "init") 
                || (String.IsNullOrWhiteSpace(MainSetting.Default.RegionSpecText))) {

                InitializationRegionSpecForm f = new InitializationRegionSpecForm();
                // When RegionCount is exactly 1, no region dialog is shown.
                if (f.RegionCount != 1) {
                    f.ShowDialog();
                }
            }
            // This runs whether or not the region dialog appeared, using whatever RegionSpecText
            // is stored.
            API.SetLangSelectIndex(MainSetting.Default.RegionSpecText);

            try {
                Application.Run(new MainForm());
            }
            catch (Exception ex) {
                //トラップエラーログの記録
                Common.WriteTrapMessage(ex.ToString());
            }

            //ファンクションコードの絞込み情報が残った場合は削除する。
            WrapFuncCode.ReleaseKwHpTable();
        }

        /// <summary>
        /// The duplicate check above compares process names. Under Mono on Linux every other
        /// instance is listed under the runtime's name (mono-sgen), not the program's, so there
        /// the same check is made on the command lines in /proc: another process running this
        /// program's exe counts as a running instance.
        /// </summary>
        private static bool IsOtherInstanceRunningOnMono()
        {
            // Mono.Runtime is found only under Mono, and /proc exists only on Linux-like systems;
            // anywhere else this returns false and the name comparison alone decides.
            if (Type.GetType("Mono.Runtime") == null || !System.IO.Directory.Exists("/proc"))
            {
                return false;
            }
            string exeName = System.IO.Path.GetFileName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            int self = System.Diagnostics.Process.GetCurrentProcess().Id;
            foreach (string dir in System.IO.Directory.GetDirectories("/proc"))
            {
                int pid;
                // Only numeric /proc entries are processes, and the current process is skipped so
                // it cannot match itself.
                if (!int.TryParse(System.IO.Path.GetFileName(dir), out pid) || pid == self)
                {
                    continue;
                }
                try
                {
                    // cmdline separates arguments with NUL bytes. A process that has ended or
                    // cannot be read throws, and the empty catch skips it.
                    string[] args = System.IO.File.ReadAllText(System.IO.Path.Combine(dir, "cmdline")).Split('\0');
                    // args[0] is the runtime; the exe is the first argument that is not an option
                    for (int i = 1; i < args.Length; i++)
                    {
                        // For example, with "mono --debug ALRIRIO.exe", "--debug" is skipped and
                        // "ALRIRIO.exe" is compared by file name only, ignoring case.
                        if (args[i].StartsWith("-"))
                        {
                            continue;
                        }
                        if (string.Equals(System.IO.Path.GetFileName(args[i]), exeName, StringComparison.OrdinalIgnoreCase))
                        {
                            return true;
                        }
                        // Only the first non-option argument is compared, so a later match does
                        // not count.
                        break;
                    }
                }
                catch
                {
                }
            }
            // No other process in /proc matched this program's file name.
            return false;
        }
    }
}
