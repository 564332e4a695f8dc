using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ALRIRIO;
using ALRIRIO.Class;
using ALRIRIO.FormSource.EasyMenuForm;
using ALRIRIO.FormSource.MainForm.Dialog;
using ALRIRIO.FormSource.MainForm.SettingFile;
using Xunit;

namespace ALRIRIO.Tests
{
    /// <summary>
    /// The main window's own jobs: window and view menus, recent files, language, region and
    /// VG-mode menus, easy menu, add-in manager, About, drag and drop, close and exit; then the rules
    /// they rest on (model archive decrypting, add-in archives, the INI reader).
    /// </summary>
    public class MainWindowTests
    {
        // ---------------------------------------------------------------- jobs

        [Fact]
        public void WindowMenuCascadesAndTilesTheOpenWindows()
        {
            Run(main =>
            {
                Ui.ClickItem(main, "EasyMenu_ToolStripMenuItem");
                Ui.ClickItem(main, "Schedule_ToolStripMenuItem");
                Ui.WaitUntil(() => main.MdiChildren.Length == 2);
                Form a = main.MdiChildren[0], b = main.MdiChildren[1];

                Ui.ClickItem(main, "TileVertical_ToolStripMenuItem");   // side by side
                // This lets the layout run before the bounds are read.
                Application.DoEvents();
                Assert.Equal(a.Top, b.Top);
                Assert.NotEqual(a.Left, b.Left);

                Ui.ClickItem(main, "TileHorizontal_ToolStripMenuItem"); // one above the other
                Application.DoEvents();
                Assert.Equal(a.Left, b.Left);
                Assert.NotEqual(a.Top, b.Top);

                Ui.ClickItem(main, "CasCadeToolStripMenuItem");         // stepped down and right
                Application.DoEvents();
                // The order of the windows after the cascade is not known, so the upper one is
                // taken as the first.
                Form first = a.Top < b.Top ? a : b, second = first == a ? b : a;
                Assert.True(second.Top > first.Top && second.Left > first.Left);
            });
        }

        [Fact]
        public void ViewMenuHidesAndShowsToolbarAndStatusBar()
        {
            Run(main =>
            {
                ToolStrip toolbar = main.Controls.OfType<ToolStrip>().Single(s => s.Name == "ToolStrip");
                StatusStrip status = main.Controls.OfType<StatusStrip>().Single();
                Assert.True(toolbar.Visible && status.Visible);
                Assert.True(Item(main, "Main_ToolStripMenuItem").Checked);
                Assert.True(Item(main, "StatusBar_ToolStripMenuItem").Checked);

                Ui.ClickItem(main, "Main_ToolStripMenuItem");
                Ui.ClickItem(main, "StatusBar_ToolStripMenuItem");
                Assert.False(toolbar.Visible);
                Assert.False(status.Visible);
                Assert.False(Item(main, "Main_ToolStripMenuItem").Checked);
                Assert.False(Item(main, "StatusBar_ToolStripMenuItem").Checked);

                Ui.ClickItem(main, "Main_ToolStripMenuItem");
                Ui.ClickItem(main, "StatusBar_ToolStripMenuItem");
                Assert.True(toolbar.Visible && status.Visible);
                Assert.True(Item(main, "Main_ToolStripMenuItem").Checked);
            });
        }

        [Fact]
        public void SavedSheetAppearsInRecentFilesAndReopensFromThereAfterRestart()
        {
            string path = Path.Combine(Ui.TempDir(), "recent1.FNL");
            KeepingSettings(() =>
            {
                Run(main =>
                {
                    FuncCodeForm sheet = Ui.NewSheet(main);
                    Ui.AnswerFileDialog(path);
                    Ui.ClickItem(main, "SaveAs_ToolStripMenuItem");
                    Ui.WaitUntil(() => File.Exists(path));
                    ToolStripMenuItem recent = Item(main, "LatestFile1_toolStripMenuItem");
                    Assert.True(recent.Available);
                    // The ampersand makes the digit 1 the item's access key.
                    Assert.Equal("&1 " + path, recent.Text);
                });

                Restart();
                Run(main =>
                {
                    ToolStripMenuItem recent = Item(main, "LatestFile1_toolStripMenuItem");
                    Assert.Equal("&1 " + path, recent.Text);
                    recent.PerformClick();
                    Ui.WaitUntil(() => main.MdiChildren.OfType<FuncCodeForm>().Any());
                    Assert.Equal("recent1.FNL", main.MdiChildren.OfType<FuncCodeForm>().Single().FuncCodeName);
                });
            });
        }

        [Fact]
        public void LanguageChoiceWarnsAndTheNextStartRunsInThatCulture()
        {
            var messages = new List<string>();
            KeepingSettings(() =>
            {
                Run(main =>
                {
                    OpenDropDown(main, "Language_ToolStripMenuItem");
                    Assert.True(Item(main, "English_ToolStripMenuItem").Checked);
                    Ui.AnswerMessageBox(messages);
                    Ui.ClickItem(main, "Japanese_ToolStripMenuItem");
                    Assert.Equal(new[] { Properties.Resources.WarnMsg_ChangeLangOrRegion }, messages);
                    Assert.True(Item(main, "Japanese_ToolStripMenuItem").Checked);
                    // the running program keeps its language until the next start
                    Assert.Equal("en-US", Thread.CurrentThread.CurrentCulture.Name);
                });

                Restart();
                Run(main =>
                {
                    Assert.Equal("ja-JP", Thread.CurrentThread.CurrentCulture.Name);
                    Assert.Equal("ja-JP", Thread.CurrentThread.CurrentUICulture.Name);
                    Assert.True(Item(main, "Japanese_ToolStripMenuItem").Checked);
                    Ui.AnswerMessageBox(messages);
                    Ui.ClickItem(main, "English_ToolStripMenuItem");
                });

                Restart();
                Run(main => Assert.Equal("en-US", Thread.CurrentThread.CurrentCulture.Name));
                // There is one warning for each language change. The third start clicks nothing.
                Assert.Equal(2, messages.Count);
            });
        }

        [Fact]
        public void RegionMenuListsTheInstalledRegionsWithTheCurrentOneChecked()
        {
            var messages = new List<string>();
            Run(main =>
            {
                ToolStripMenuItem region = OpenDropDown(main, "RegionSpec_ToolStripMenuItem");
                ToolStripMenuItem[] items = region.DropDownItems.OfType<ToolStripMenuItem>().ToArray();
                Assert.Equal(API.GetInstallRegionList(), items.Select(i => i.Text).ToArray());
                // Exactly one region is checked, the one in the settings.
                Assert.Equal(new[] { MainSetting.Default.RegionSpecText }, items.Where(i => i.Checked).Select(i => i.Text).ToArray());

                // choosing the region in effect stores nothing and asks nothing
                Ui.AnswerMessageBox(messages);
                items.Single(i => i.Checked).PerformClick();
                Assert.Empty(messages);
            });
        }

        [Fact]
        public void VgModeMenusStoreTheModeAndMoveTheCheckMark()
        {
            KeepingSettings(() =>
            {
                Run(main =>
                {
                    Assert.True(Item(main, "VGXMode_ToolStripMenuItem").Checked);
                    Ui.ClickItem(main, "VG5Mode_ToolStripMenuItem");
                    Assert.True(Item(main, "VG5Mode_ToolStripMenuItem").Checked);
                    Assert.False(Item(main, "VGXMode_ToolStripMenuItem").Checked);
                });
                Restart();
                Run(main =>
                {
                    Assert.Equal((int)MainSetting.VGXMode.V005, MainSetting.Default.VGXModeValue);
                    Assert.True(Item(main, "VG5Mode_ToolStripMenuItem").Checked);
                    Ui.ClickItem(main, "VGXMode_ToolStripMenuItem");
                    Assert.True(Item(main, "VGXMode_ToolStripMenuItem").Checked);
                    Assert.False(Item(main, "VG5Mode_ToolStripMenuItem").Checked);
                });
                Restart();
                Assert.Equal((int)MainSetting.VGXMode.V003, MainSetting.Default.VGXModeValue);
            });
        }

        [Fact]
        public void EasyMenuTilesOpenTheJobsWindowsWithTheEnglishTiles()
        {
            Run(main =>
            {
                Ui.ClickItem(main, "EasyMenu_ToolStripMenuItem");
                EasyMenuForm menu = Ui.Child<EasyMenuForm>(main);
                menu.Refresh();
                // English tiles are cut 80x85 from the sprite (Japanese ones 80x80)
                Ui.WaitUntil(() => Ui.Field<int>(menu, "HEIGHT") == 85, 3000);

                Tile(menu, "OprMonitor_button");
                Assert.NotNull(Ui.Child<FormSource.DriveMonitor.DriveMonitorForm>(main));
                Tile(menu, "ConnectSet_button");
                Assert.NotNull(Ui.Child<ScheduleForm>(main));
                Tile(menu, "TestOpr_button");
                Assert.True(Ui.Field<Control>(main, "trialRunMainControl").Visible);

                // the tiles that open dialogs
                var dialogs = new List<string>();
                foreach (string tile in new[] { "FuncCode_button", "ComSet_button", "MltMonitor_button", "RealTimer_button" })
                {
                    Ui.Answer(f =>
                    {
                        // Only windows from the program's own assembly are answered. Returning
                        // false leaves any other window to other handlers.
                        if (f.GetType().Assembly != typeof(MainForm).Assembly) return false;
                        dialogs.Add(f.GetType().Name);
                        f.DialogResult = DialogResult.Cancel;
                        return true;
                    });
                    Tile(menu, tile);
                }
                // the real-time trace opens with its trace settings
                Assert.Equal(new[] { "Dialog_FileOrAmp", "CommunicationForm", "CustomizableLogicStartupDialog", "Dialog_WaveDetailsSetting" }, dialogs);
            });
        }

        [Fact]
        public void EasyMenuShownAtStartWhenItsNextStartBoxIsTicked()
        {
            KeepingSettings(() =>
            {
                Run(main =>
                {
                    // This assumes the easy menu's start box is not ticked in the user's settings.
                    Assert.Empty(main.MdiChildren);
                    Ui.ClickItem(main, "EasyMenu_ToolStripButton");
                    EasyMenuForm menu = Ui.Child<EasyMenuForm>(main);
                    Ui.Find<CheckBox>(menu, "NextStart_checkBox").Checked = true;
                    Ui.Find<Button>(menu, "Close_button").PerformClick();
                });
                Restart();
                Run(main =>
                {
                    EasyMenuForm menu = Ui.Child<EasyMenuForm>(main);
                    Assert.True(Ui.Find<CheckBox>(menu, "NextStart_checkBox").Checked);
                });
            });
        }

        [Fact]
        public void AddinManagerAddsAnAddinSavesTheListAndReadsItBack()
        {
            string dir = Ui.TempDir();
            string addin = Path.Combine(dir, "AD000001_test.CIP");
            File.WriteAllBytes(addin, Header("ADD-IN 000001 test").Concat(new byte[64]).ToArray());
            string notAddin = Path.Combine(dir, "AD000002_test.CIP");
            File.WriteAllBytes(notAddin, Header("MODELS 1.0.0").Concat(new byte[64]).ToArray());
            var messages = new List<string>();
            KeepingAddinFiles(() =>
            {
                Run(main =>
                {
                    string[] shown = null;
                    Exception failure = null;
                    // The work is posted to the dialog's own message loop, so it runs while the
                    // modal dialog is shown and its controls are live.
                    Ui.Answer<Dialog_AddinParam>(dlg => dlg.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            // a file whose header is no add-in's is refused
                            Ui.AnswerMessageBox(messages);
                            Ui.AnswerFileDialog(notAddin);
                            Ui.Find<Button>(dlg, "btnAddAddin").PerformClick();
                            Ui.AnswerFileDialog(addin);
                            Ui.Find<Button>(dlg, "btnAddAddin").PerformClick();
                            CheckedListBox list = Ui.Find<CheckedListBox>(dlg, "AddinList");
                            shown = list.Items.Cast<string>().ToArray();
                            // Selecting the entry fills textVersionInfo with the version read from
                            // the file's header.
                            list.SelectedIndex = 0;
                            Assert.True(list.GetItemChecked(0));
                            Assert.Equal("ADD-IN 000001 test", Ui.Find<TextBox>(dlg, "textVersionInfo").Text);
                            Ui.AnswerMessageBox(messages);
                            Ui.Find<Button>(dlg, "btnOK").PerformClick();
                        }
                        catch (Exception ex)
                        {
                            failure = ex;
                            dlg.Close();
                        }
                    })));
                    Ui.ClickItem(main, "Option_ToolStripMenuItem");
                    if (failure != null) throw failure;
                    Assert.Equal(new[] { "AD000001_test.CIP" }, shown);
                    // The refusal comes first. Pressing OK then shows the
                    // change-language-or-region warning.
                    Assert.Equal(new[] { Properties.Resources.WarnMsg_NotAddinFormat, Properties.Resources.WarnMsg_ChangeLangOrRegion }, messages);

                    // opened again: the saved list is read back
                    Ui.Answer<Dialog_AddinParam>(dlg =>
                    {
                        shown = Ui.Find<CheckedListBox>(dlg, "AddinList").Items.Cast<string>().ToArray();
                        Ui.Find<Button>(dlg, "btnCancel").PerformClick();
                    });
                    Ui.ClickItem(main, "Option_ToolStripMenuItem");
                    Assert.Equal(new[] { "AD000001_test.CIP" }, shown);
                });
                string xml = File.ReadAllText(AddinSettingFile());
                Assert.Contains("AD000001_test.CIP", xml);
                Assert.Contains("ADD-IN 000001 test", xml);
            });
        }

        [Fact]
        public void AboutShowsTheProgramNameAndVersion()
        {
            Run(main =>
            {
                foreach (string item in new[] { "About_ToolStripMenuItem", "Version_ToolStripButton" })
                {
                    string text = null;
                    Ui.Answer<Dialog_About>(dlg =>
                    {
                        // The text of all the dialog's top-level controls is joined, so the
                        // asserts do not depend on which label holds the name or the version.
                        text = string.Join("\n", dlg.Controls.OfType<Control>().Select(c => c.Text));
                        dlg.DialogResult = DialogResult.OK;
                    });
                    Ui.ClickItem(main, item);
                    Assert.Contains("ALRIRIO", text);
                    Assert.Contains(typeof(MainForm).Assembly.GetName().Version.ToString(), text);
                    Assert.Contains("MODELS: MODELS 1.0.0", text);
                }
            });
        }

        [Fact]
        public void DroppedFileOpensByItsExtension()
        {
            string dir = Ui.TempDir();
            string sheetPath = Path.Combine(dir, "dropped.FNL");
            string other = Path.Combine(dir, "notes.txt");
            File.WriteAllText(other, "x");
            var messages = new List<string>();
            Run(main =>
            {
                FuncCodeForm sheet = Ui.NewSheet(main);
                Ui.AnswerFileDialog(sheetPath);
                Ui.ClickItem(main, "SaveAs_ToolStripMenuItem");
                Ui.WaitUntil(() => File.Exists(sheetPath));
                sheet.Close();
                Ui.WaitUntil(() => main.MdiChildren.Length == 0);

                Drop(main, sheetPath);
                Ui.WaitUntil(() => main.MdiChildren.OfType<FuncCodeForm>().Any());
                // The sheet's name is the file name alone, without the folder.
                Assert.Equal("dropped.FNL", main.MdiChildren.OfType<FuncCodeForm>().Single().FuncCodeName);

                Ui.AnswerMessageBox(messages);
                Drop(main, other);
                Assert.Equal(new[] { Properties.Resources.WarnMsg_FileOpen }, messages);
                // A file with an unknown extension is refused with a warning and opens no window.
                Assert.Single(main.MdiChildren);
            });
        }

        [Fact]
        public void CloseAndExitRunTheOpenSheetsCloseCheck()
        {
            var messages = new List<string>();
            bool closed = false;
            Run(main =>
            {
                main.FormClosed += (s, e) => closed = true;
                FuncCodeForm sheet = Ui.NewSheet(main);
                // Setting IsSaveFile makes the close check ask the save question.
                sheet.IsSaveFile = true; // the sheet holds unsaved changes

                // File > Close, then Cancel in the sheet's save question: the sheet stays
                AnswerSaveQuestion(DialogResult.Cancel);
                Ui.ClickItem(main, "Close_ToolStripMenuItem");
                Assert.False(sheet.IsDisposed);

                // Exit, Cancel: the program stays
                AnswerSaveQuestion(DialogResult.Cancel);
                Ui.ClickItem(main, "Exit_ToolStripMenuItem");
                Assert.False(closed);
                Assert.False(sheet.IsDisposed);

                // Exit, No (do not save), OK: the sheet and the program close
                AnswerSaveQuestion(DialogResult.No);
                // Answering No leads to an information message about closing without saving, and
                // OK lets the exit go on.
                Ui.AnswerMessageBox(messages, DialogResult.OK);
                Ui.ClickItem(main, "Exit_ToolStripMenuItem");
                Ui.WaitUntil(() => closed);
            });
            // The message list is checked after Run, because the program has exited by then.
            Assert.Equal(new[] { Properties.Resources.InfoMsg_NoSaveClose }, messages);
        }

        // ---------------------------------------------------------------- rules and error paths

        [Fact]
        public void ModelArchiveHeaderIsReadAndADamagedArchiveFailsToDecrypt()
        {
            string archive = MODELS_Decrypt.GetDecryptFileName();
            Assert.Equal("MODELS 1.0.0", MODELS_Decrypt.FileVerInfo(archive));
            string dir = Ui.TempDir();

            // the header is intact, the encrypted body is cut short and damaged: the decoder throws
            // (MainForm_Shown catches it and shows WarnMsg_FailedToDecrypt)
            byte[] damaged = File.ReadAllBytes(archive);
            // The file is cut to half its length, so the encrypted body also ends early.
            damaged = damaged.Take(damaged.Length / 2).ToArray();
            // Every seventh byte from offset 40 on is flipped. The header Header() writes for
            // "MODELS 1.0.0" takes 4 + 12 = 16 bytes, so it stays readable and only the body is
            // damaged.
            for (int i = 40; i < damaged.Length; i += 7) damaged[i] ^= 0x5A;
            string bad = Path.Combine(dir, "bad.CIP");
            File.WriteAllBytes(bad, damaged);
            // ThrowsAny, because the test does not fix which exception the decoder raises for a
            // damaged body.
            Assert.ThrowsAny<Exception>(() => MODELS_Decrypt.FileDecrypt(bad, Path.Combine(dir, "out.zip"), MODELS_Decrypt.PASSWORD));

            // a header length out of range (0 or over 128) reads as no version and is refused
            File.WriteAllBytes(bad, BitConverter.GetBytes(129).Concat(new byte[200]).ToArray());
            Assert.Equal("", MODELS_Decrypt.FileVerInfo(bad));
            // A bad header makes FileDecrypt throw IOException rather than return false.
            Assert.Throws<IOException>(() => MODELS_Decrypt.FileDecrypt(bad, Path.Combine(dir, "out.zip"), MODELS_Decrypt.PASSWORD));
            // A missing file gives an empty version, not an exception.
            Assert.Equal("", MODELS_Decrypt.FileVerInfo(Path.Combine(dir, "missing.CIP")));

            // the shipped archive decrypts into a zip holding the model data set
            string zip = Path.Combine(dir, "good.zip");
            // The data set is expected to be unpacked beside the zip, in the same folder.
            Assert.True(MODELS_Decrypt.FileDecrypt(archive, zip, MODELS_Decrypt.PASSWORD));
            Assert.True(MODELS_Decrypt.vExist(zip));
            Assert.True(File.Exists(Path.Combine(dir, "models.ini")));
        }

        [Fact]
        public void AddinArchiveRulesHeaderAndNameAndAnUndecryptableArchiveIsNotMerged()
        {
            // The accepted forms put one separator, or none, between ADD and IN in any case and
            // then six digits. "ADDIN" with five digits is refused, and so is the model archive's
            // own version text.
            Assert.True(MODELS_AddIN.ISAddinComment("ADD-IN 123456 Model B"));
            Assert.True(MODELS_AddIN.ISAddinComment("add_in123456"));
            Assert.True(MODELS_AddIN.ISAddinComment("Add in 000001"));
            Assert.False(MODELS_AddIN.ISAddinComment("ADDIN 12345"));
            Assert.False(MODELS_AddIN.ISAddinComment("MODELS 1.0.0"));

            string dir = Ui.TempDir();
            string addin = Path.Combine(dir, "AD123456.CIP");
            File.WriteAllBytes(addin, Header("ADD-IN 123456").Concat(Enumerable.Range(0, 64).Select(i => (byte)i)).ToArray());
            var reader = new MODELS_AddIN();
            Assert.Equal(0, reader.ReadAddInInfo(addin));
            Assert.Equal("ADD-IN 123456", reader.GetInformation().Version);
            Assert.Equal(AddINState.IsRead, reader.GetInformation().State);

            string target = Path.Combine(dir, "target");
            Directory.CreateDirectory(target);
            int tempsBefore = Directory.GetDirectories(Path.GetTempPath()).Length;
            // The body is the bytes 0 to 63 and not an encrypted archive, so the install fails at
            // decoding.
            Assert.Equal(enAddIN_Result.ERR_DECODE, new MODELS_AddIN().InstallAddIn(addin, target));
            // A failed install leaves the target folder empty and keeps the scratch folder count
            // in the system temp folder unchanged.
            Assert.Empty(Directory.GetFileSystemEntries(target));
            Assert.Equal(tempsBefore, Directory.GetDirectories(Path.GetTempPath()).Length);

            // a file without a readable header is read as an error
            File.WriteAllBytes(addin, new byte[] { 0xFF, 0xFF, 0xFF, 0x7F, 1, 2 });
            // The first four bytes are read as the header length, the way Header() writes it, and
            // only two bytes follow them. The result codes are 0 for a read header, 1 for a read
            // with an error and -1 for a missing file.
            Assert.Equal(1, reader.ReadAddInInfo(addin));
            Assert.Equal(AddINState.IsRead | AddINState.IsError, reader.GetInformation().State);
            Assert.Equal(-1, reader.ReadAddInInfo(Path.Combine(dir, "missing.CIP")));
        }

        // ---------------------------------------------------------------- helpers

        /// <summary>Ui.RunProgram, with the dialog watcher bound to this run's UI thread.</summary>
        private static void Run(Action<MainForm> body)
        {
            Ui.RunProgram(main =>
            {
                Ui.UnbindWatcher();
                body(main);
            });
        }

        private static ToolStripMenuItem Item(MainForm main, string name)
        {
            return (ToolStripMenuItem)Ui.AllItems(main).First(i => i.Name == name);
        }

        /// <summary>Opens a menu's drop-down as a user does, then closes it again.</summary>
        private static ToolStripMenuItem OpenDropDown(MainForm main, string name)
        {
            ToolStripMenuItem item = Item(main, name);
            var owner = (ToolStripMenuItem)item.OwnerItem;
            // The owner's drop-down has to be open before the item's own drop-down can open.
            owner.ShowDropDown();
            item.ShowDropDown();
            Application.DoEvents();
            item.HideDropDown();
            owner.HideDropDown();
            return item;
        }

        private static void AnswerSaveQuestion(DialogResult result)
        {
            Ui.Answer(f =>
            {
                if (!(f is AlmeTo.Dialog_SaveConfirmation)) return false;
                f.DialogResult = result;
                return true;
            });
        }

        private static void Tile(EasyMenuForm menu, string button)
        {
            Ui.Find<Button>(menu, button).PerformClick();
            Application.DoEvents();
        }

        /// <summary>A file dragged from the file manager and dropped on the main window.</summary>
        private static void Drop(MainForm main, string path)
        {
            var data = new DataObject(DataFormats.FileDrop, new[] { path });
            // There is no key state, the point is 10,10, Copy is the allowed effect and the effect
            // starts at None. OnDragEnter must change it to Copy.
            var args = new DragEventArgs(data, 0, 10, 10, DragDropEffects.Copy, DragDropEffects.None);
            // The protected drag handlers are called directly, because the test makes no real
            // drag.
            MethodInfo on = typeof(Control).GetMethod("OnDragEnter", BindingFlags.Instance | BindingFlags.NonPublic);
            on.Invoke(main, new object[] { args });
            Assert.Equal(DragDropEffects.Copy, args.Effect);
            // The same args go to OnDragDrop, as they do in a real drag.
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { args });
        }

        /// <summary>
        /// The header is a 4-byte length in the machine's byte order, then the text. The length
        /// counts UTF-8 bytes, not characters, so "MODELS 1.0.0" gives 4 + 12 = 16 bytes.
        /// </summary>
        private static byte[] Header(string version)
        {
            byte[] text = Encoding.UTF8.GetBytes(version);
            return BitConverter.GetBytes(text.Length).Concat(text).ToArray();
        }

        /// <summary>A new start of the program reads the user settings from their file again.</summary>
        private static void Restart()
        {
            // Reload drops the in-memory values and reads the saved file. Anything seen after it
            // must have been saved by the program.
            MainSetting.Default.Reload();
            EasyMenuFormSettings.Default.Reload();
        }

        /// <summary>Runs the body, then puts the user's settings back as they were.</summary>
        private static void KeepingSettings(Action body)
        {
            // Every MainSetting property is saved by name. The finally block writes them back and
            // saves them, so a failing test still leaves the user's settings as they were.
            var saved = new Dictionary<string, object>();
            foreach (SettingsProperty p in MainSetting.Default.Properties)
            {
                saved[p.Name] = MainSetting.Default[p.Name];
            }
            // Of the easy-menu settings, only this flag is saved and put back.
            bool easy = EasyMenuFormSettings.Default.EasyMenu_Flg;
            try
            {
                body();
            }
            finally
            {
                foreach (var kv in saved)
                {
                    MainSetting.Default[kv.Key] = kv.Value;
                }
                MainSetting.Default.Save();
                EasyMenuFormSettings.Default.EasyMenu_Flg = easy;
                EasyMenuFormSettings.Default.Save();
            }
        }

        private static string AddinSettingFile()
        {
            return Common.GetUserAppDir(Path.Combine(Common.MyAddinDir, Common.MyAddinSettingFile));
        }

        /// <summary>Runs the body, then puts the user's add-in folder back as it was.</summary>
        private static void KeepingAddinFiles(Action body)
        {
            string dir = Path.GetDirectoryName(AddinSettingFile());
            string[] before = Directory.Exists(dir) ? Directory.GetFiles(dir) : new string[0];
            byte[] setting = File.Exists(AddinSettingFile()) ? File.ReadAllBytes(AddinSettingFile()) : null;
            try
            {
                body();
            }
            finally
            {
                // Any file that was not there before is deleted. This includes the setting file if
                // the body created it.
                foreach (string f in Directory.Exists(dir) ? Directory.GetFiles(dir) : new string[0])
                {
                    if (!before.Contains(f)) File.Delete(f);
                }
                // The setting file is only rewritten if it existed before.
                if (setting != null) File.WriteAllBytes(AddinSettingFile(), setting);
            }
        }
    }

    internal static partial class Ui
    {
        /// <summary>
        /// Stops the dialog watcher: Mono ties a running timer to the thread that started it, so the
        /// next Answer starts it again on the current program's UI thread.
        /// </summary>
        internal static void UnbindWatcher()
        {
            // The watcher is null until the first Answer.
            if (watcher != null)
            {
                watcher.Stop();
            }
        }
    }
}
