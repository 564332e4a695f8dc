using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ALRIRIO;
using Xunit;

namespace ALRIRIO.Tests
{
    /// <summary>
    /// The function-code sheet: new sheet, edit with range check, undo, factory value, save/open,
    /// CSV export/import, print preview, read/write/compare with the drive, locks and safety unlock.
    /// </summary>
    public class FuncCodeTests
    {
        /// <summary>
        /// Instance members, private and public, so reflection reaches the sheet's private handlers
        /// and fields.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        // ---------------------------------------------------------------- jobs

        [Fact]
        public void NewSheetListsTheDefinitionsCodesWithTheirFactoryValues()
        {
            Ui.RunProgram(main =>
            {
                FuncCodeForm sheet = Ui.NewSheet(main);
                DataGridView grid = Grid(sheet);
                Assert.Equal("60.0", Value(grid, "F03"));
                Assert.Equal("6.0", Value(grid, "F07"));
                Assert.Equal("4", Value(grid, "P01"));
                Assert.True(Row(grid, "F03").Visible);
                // monitor words are not listed among the sheet's values
                DataGridViewRow monitor = Row(grid, "M01", false);
                // M01 may be absent from the grid or present but hidden. Either way it is not
                // listed.
                Assert.True(monitor == null || !monitor.Visible);
            });
        }

        [Fact]
        public void EditTakesAValueInRangeRefusesOneOutsideThenUndoAndFactoryValueRestore()
        {
            var messages = new List<string>();
            Ui.RunProgram(main =>
            {
                FuncCodeForm sheet = Ui.NewSheet(main);
                DataGridView grid = Grid(sheet);

                // out of range (F03: 25.0 .. 500.0): the dialog stays with the range message, then 50.0 is taken
                Ui.AnswerMessageBox(messages);
                EditValue(grid, "F03", 600m, 50m);
                Assert.Equal(new[] { Properties.Resources.WarnMsg_OutOfRangeFuncCodeValue }, messages);
                Assert.Equal("50.0", Value(grid, "F03"));
                // Column 0 marks an edited code with "*". Undo clears it back to "".
                Assert.Equal("*", Row(grid, "F03").Cells[0].Value);

                Click(main, "Returns_ToolStripMenuItem");       // Edit > Undo
                Assert.Equal("60.0", Value(grid, "F03"));
                Assert.Equal("", Row(grid, "F03").Cells[0].Value);

                EditValue(grid, "F07", 12.5m);
                Assert.Equal("12.5", Value(grid, "F07"));
                Click(main, "InitialValue_ToolStripMenuItem"); // Edit > Factory value
                Assert.Equal("6.0", Value(grid, "F07"));
            });
        }

        [Fact]
        public void NewWindowCopiesTheSheetWithItsEditUnderTheNextNumber()
        {
            Ui.RunProgram(main =>
            {
                FuncCodeForm sheet = Ui.NewSheet(main);
                EditValue(Grid(sheet), "F07", 12.5m);
                Click(main, "NewWindowToolStripMenuItem");
                FuncCodeForm copy = (FuncCodeForm)main.MdiChildren.Last();
                Assert.NotSame(sheet, copy);
                Assert.Equal(new[] { 1, 2 }, new[] { sheet.FormNumber, copy.FormNumber });
                Assert.Equal("12.5", Value(Grid(copy), "F07"));
                // the copy holds its own values
                EditValue(Grid(copy), "F07", 13.0m);
                Assert.Equal("12.5", Value(Grid(sheet), "F07"));
            });
        }

        [Fact]
        public void SaveAsThenOpenShowsTheChangedValueAndCompareWithTheFileListsANewEdit()
        {
            string dir = TempDir();
            string path = Path.Combine(dir, "sheet1.FNL");
            Ui.RunProgram(main =>
            {
                FuncCodeForm sheet = Ui.NewSheet(main);
                EditValue(Grid(sheet), "F07", 20.5m);
                AnswerFileDialog(path);
                Click(main, "SaveAs_ToolStripMenuItem");
                // The file may appear after the click returns, so the test waits for it.
                Ui.WaitUntil(() => File.Exists(path));
                Assert.Equal("sheet1.FNL", sheet.FuncCodeName);

                // closing: the value still differs from the drive, so the sheet asks; "No" and OK close it
                var asked = new List<string>();
                // The save question is answered "No", and the message box that follows is answered
                // OK.
                Ui.Answer(f => { if (!(f is AlmeTo.Dialog_SaveConfirmation)) return false; f.DialogResult = DialogResult.No; return true; });
                Ui.AnswerMessageBox(asked, DialogResult.OK);
                sheet.Close();
                Ui.WaitUntil(() => main.MdiChildren.Length == 0);

                AnswerFileDialog(path);
                Click(main, "Open_ToolStripMenuItem");
                Ui.WaitUntil(() => main.MdiChildren.OfType<FuncCodeForm>().Any());
                FuncCodeForm opened = main.MdiChildren.OfType<FuncCodeForm>().Single();
                Assert.Equal("20.5", Value(Grid(opened), "F07"));
                Assert.Equal("60.0", Value(Grid(opened), "F03"));

                // an edit, then compare with the saved file: only that code is listed, with the file's value
                EditValue(Grid(opened), "F07", 21.0m);
                Ui.AnswerMessageBox(asked, DialogResult.No);    // compare with a saved sheet file
                AnswerFileDialog(path);
                Ui.Find<Button>(opened, "LET_button_Comp").PerformClick();
                DataGridView grid = Grid(opened);
                Assert.Equal(new[] { "F07" }, grid.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => (string)r.Cells[1].Value).ToArray());
                Assert.Equal("20.5", Convert.ToString(Row(grid, "F07").Cells[4].Value));
            });
            // the sheet file is the [HEADER]/[DATA] text, gzipped
            Assert.Equal(new byte[] { 0x1f, 0x8b }, File.ReadAllBytes(path).Take(2).ToArray());
        }

        [Fact]
        public void CsvExportWritesHeaderAndRowsAndAnEditedCsvImports()
        {
            string dir = TempDir();
            string csv = Path.Combine(dir, "export.csv");
            var messages = new List<string>();
            Ui.RunProgram(main =>
            {
                FuncCodeForm sheet = Ui.NewSheet(main);
                EditValue(Grid(sheet), "F08", 7.5m);
                Ui.AnswerMessageBox(messages);              // "export the displayed information?" OK
                AnswerFileDialog(csv);
                Click(main, "CsvExport_ToolStripMenuItem");
                Ui.WaitUntil(() => File.Exists(csv));

                // The file is read and written back with the same code page 932, so the rewrite
                // changes only the F03 line.
                string[] lines = File.ReadAllLines(csv, Encoding.GetEncoding(932));
                Assert.StartsWith(WrapFuncCodeCollection.CSV_HEAD_KEY + ",", lines[0]);
                Assert.Equal("Func,Item Name, Setting value,Initial value", lines[1]);
                // Rows read code, name, setting, initial value. F08 shows the edited 7.5 followed
                // by the factory 6.0.
                Assert.Contains(lines, l => l.StartsWith("F08,") && l.Contains(",7.5,6.0"));
                Assert.Contains("[comment]", lines);

                // the user edits F03 in the CSV and imports it
                File.WriteAllLines(csv, lines.Select(l => l.StartsWith("F03,") ? "F03,Maximum frequency,80.0,60.0" : l).ToArray(), Encoding.GetEncoding(932));
                string warning = null;
                Ui.Answer(f =>
                {
                    if (!(f is WarningDialog_ImportRead)) return false;
                    warning = Ui.Find<Label>(f, "label_Warning").Text;
                    Ui.Find<Button>(f, "button_Continue").PerformClick();
                    return true;
                });
                AnswerFileDialog(csv);
                Click(main, "CsvImport_ToolStripMenuItem");
                Ui.WaitUntil(() => warning != null && Value(Grid(sheet), "F03") == "80.0");
                // The warning label may hold only whitespace when nothing differs.
                Assert.Equal("", warning.Trim());              // same model: no mismatch listed
                Assert.Equal("7.5", Value(Grid(sheet), "F08"));

                // with the drive-error list chosen in the tree, the export first asks its question
                TreeView tree = Ui.Find<TreeView>(sheet, "LET_treeView_FuncCode");
                tree.SelectedNode = tree.Nodes[0].Nodes["InvErrNode"];
                messages.Clear();
                Ui.AnswerMessageBox(messages, DialogResult.Cancel);
                Click(main, "CsvExport_ToolStripMenuItem");
            });
            // The export asks first. Cancel ends it there, so no file dialog is answered and no
            // file is written.
            Assert.Equal(new[] { Properties.Resources.InfoMsg_ExportCommError }, messages);
            Assert.EndsWith("?", messages[0]);
        }

        /// <summary>
        /// Printing: under Mono without an installed printer PrintDocument.Print refuses
        /// (InvalidPrinterException) and the preview stays empty, so the sheet's own print handlers
        /// are run here as the print controller runs them, onto page images.
        /// </summary>
        [Fact]
        public void PrintHandlersLayTheSheetOutOnPagesAndEnd()
        {
            var pages = new List<Bitmap>();
            Ui.RunProgram(main =>
            {
                FuncCodeForm sheet = Ui.NewSheet(main);
                // Paper sizes are in hundredths of an inch, so 827 × 1169 is A4 at 8.27 × 11.69
                // in. With 50 on each side the margin bounds are 50,50 with a size of 827 − 100 =
                // 727 by 1169 − 100 = 1069.
                var settings = new PageSettings { PaperSize = new PaperSize("A4", 827, 1169), Margins = new Margins(50, 50, 50, 50) };
                Action<string, EventArgs> call = (name, args) =>
                    typeof(FuncCodeForm).GetMethod(name, Any).Invoke(sheet, new object[] { null, args });
                call("pd_BeginPrint", new PrintEventArgs());
                bool more = true;
                // The cap of 50 stops the loop if HasMorePages never turns false. The range check
                // below then fails instead of the test hanging.
                while (more && pages.Count < 50)
                {
                    // Each page is a bitmap with one pixel per hundredth of an inch of the paper,
                    // so the page bounds and the margin bounds map directly onto pixels.
                    var page = new Bitmap(827, 1169);
                    pages.Add(page);
                    using (Graphics g = Graphics.FromImage(page))
                    {
                        g.Clear(Color.White);
                        var e = new PrintPageEventArgs(g, new Rectangle(50, 50, 727, 1069), new Rectangle(0, 0, 827, 1169), settings);
                        call("pd_PrintPage", e);
                        more = e.HasMorePages;
                    }
                }
                call("pd_EndPrint", new PrintEventArgs());
            });
            // about 150 shown codes at one line each: more than one page, and the last page ends it
            Assert.InRange(pages.Count, 2, 20);
            Bitmap last = pages.Last();
            // This scans the band x 50..749, y 50..149, which is the top of the last page's margin
            // area. Any non-white pixel there means the last page carries printed lines.
            Assert.True(Enumerable.Range(50, 100).Any(y => Enumerable.Range(50, 700).Any(x => last.GetPixel(x, y).ToArgb() != Color.White.ToArgb())), "the last page is blank");
        }

        [Fact]
        public void WriteToTheDriveThenReadItBackAndCompareListsTheDifference()
        {
            Ui.RunProgram(main =>
            {
                FuncCodeForm sheet = ReadSheetFromDrive(main, 0);
                DataGridView grid = Grid(sheet);
                // The grid shows values with "." and one decimal, so the value is parsed and
                // formatted in the invariant culture.
                decimal now = decimal.Parse(Value(grid, "F16"), CultureInfo.InvariantCulture);
                // The value is toggled between 5.5 and 4.5, so the write changes the drive
                // whichever value it held before.
                decimal next = now == 5.5m ? 4.5m : 5.5m;
                EditValue(grid, "F16", next);

                var answers = new List<string>();
                Ui.AnswerMessageBox(answers, DialogResult.No);  // write only the edited codes
                Ui.Find<Button>(sheet, "LET_button_Writ").PerformClick();
                Assert.Single(answers);
                Assert.Equal(3, ALRIRIO.Class.Singleton.Instance.Flg);   // the progress dialog ran and ended with the write
                Assert.True(main.Enabled && sheet.Enabled);

                FuncCodeForm back = ReadSheetFromDrive(main, 0);
                Assert.Equal(next.ToString("0.0", CultureInfo.InvariantCulture), Value(Grid(back), "F16"));

                // an edit in the sheet read back, then compare with the drive: only that code is listed
                string onDrive = Value(Grid(back), "F15");
                // This picks a value that differs from the drive's, so the compare has exactly one
                // difference to list.
                EditValue(Grid(back), "F15", onDrive == "65.0" ? 66.0m : 65.0m);
                Ui.AnswerMessageBox(answers, DialogResult.Yes); // compare with the connected drive
                Ui.Find<Button>(back, "LET_button_Comp").PerformClick();
                DataGridView bg = Grid(back);
                Assert.True(bg.Columns[4].Visible);
                // After a compare only the differing codes stay visible. Column 1 holds the code,
                // and column 4 holds the other side's value.
                List<string> listed = bg.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => (string)r.Cells[1].Value).ToList();
                Assert.Equal(new[] { "F15" }, listed);
                Assert.Equal(onDrive, Convert.ToString(Row(bg, "F15").Cells[4].Value));
            });
        }

        [Fact]
        public void AutoTuningRunsOnTheDriveAndTheSheetTakesTheMeasuredMotorConstants()
        {
            var texts = new List<string>();
            var left = new List<string>();
            Ui.RunProgram(main =>
            {
                FuncCodeForm sheet = ReadSheetFromDrive(main, 0);
                Ui.Watchdog(left, 30);
                Ui.Find<TabControl>(sheet, "FuncCode_tabControl").SelectedTab = Ui.Field<TabPage>(sheet, "ATT_tabPage");
                Ui.AnswerMessageBox(texts);     // "tuning will start"
                Ui.AnswerMessageBox(texts);     // "tuning finished"
                Ui.Find<Button>(sheet, "ATT_button_Start").PerformClick();

                Assert.Empty(left);
                Assert.Equal(new[] { Properties.Resources.InfoMsg_AutoTuningIsStart, Properties.Resources.InfoMsg_HVAC_AutoTuningFinished }, texts);
                Assert.Equal("Finished", Ui.Find<TextBox>(sheet, "ATT_textBox_ProcessingContent").Text);
                DataGridViewRow noLoad = Ui.Find<DataGridView>(sheet, "ATT_dataGridView").Rows[0];
                Assert.Equal("No-load current", noLoad.Cells[0].Value);
                Assert.NotEqual(noLoad.Cells[1].Value, noLoad.Cells[2].Value);
                // the measured value is in the drive and in the sheet
                Assert.Equal(PrdAdaptor.ReadFuncCode("P06"), Collection(sheet).getFuncCode("P06").getValueUInt16());
            });
        }

        [Fact]
        public void EthernetOptionTabWritesTheIpSettingsToTheDriveAndASheetReadAgainShowsThem()
        {
            Ui.RunProgram(main =>
            {
                FuncCodeForm sheet = ReadSheetFromDrive(main, 0);
                Ui.Find<TabControl>(sheet, "FuncCode_tabControl").SelectedTab = Ui.Field<TabPage>(sheet, "OPC_TabPage");
                Assert.Equal(PrdAdaptor.ReadFuncCode("o201").ToString(), Ui.Find<TextBox>(sheet, "textBox_ip1").Text);
                // The last IP byte is set to whichever of 77 and 78 the drive does not hold, so
                // the write is visible on read-back.
                string ip4 = PrdAdaptor.ReadFuncCode("o204") == 77 ? "78" : "77";
                Ui.Find<TextBox>(sheet, "textBox_ip4").Text = ip4;
                // Combo index 1 is expected to reach the drive as o213 = 1, and to come back as
                // index 1 on a fresh read.
                Ui.Find<ComboBox>(sheet, "comboBox_ipset").SelectedIndex = 1;
                Ui.Find<Button>(sheet, "button_set").PerformClick();
                Assert.Equal(ip4, PrdAdaptor.ReadFuncCode("o204").ToString());
                Assert.Equal(1, PrdAdaptor.ReadFuncCode("o213"));

                FuncCodeForm back = ReadSheetFromDrive(main, 0);
                Ui.Find<TabControl>(back, "FuncCode_tabControl").SelectedTab = Ui.Field<TabPage>(back, "OPC_TabPage");
                Assert.Equal(ip4, Ui.Find<TextBox>(back, "textBox_ip4").Text);
                Assert.Equal(1, Ui.Find<ComboBox>(back, "comboBox_ipset").SelectedIndex);
            });
        }

        [Fact]
        public void SpeedTabScalesTheSpeedCodesToANewSheaveAndTheWriteTakesThemToTheDrive()
        {
            Ui.RunProgram(main =>
            {
                FuncCodeForm sheet = ReadSheetFromDrive(main, 0);
                WrapFuncCodeCollection codes = Collection(sheet);
                Ui.Find<TabControl>(sheet, "FuncCode_tabControl").SelectedTab = Ui.Field<TabPage>(sheet, "SPD_tabPage");
                DataGridView rows = Ui.Find<DataGridView>(sheet, "SPD_dataGridView_Result");
                Assert.Equal(new[] { "L34", "L35" }, rows.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()).ToArray());
                double high = codes.getFuncCode("L34").getValue();
                // The sheave is toggled between 1000 and 800, so the new value always differs from
                // L332 and the speeds really change.
                double sheave = codes.getFuncCode("L332").getValue() == 1000 ? 800 : 1000;
                // motor speed × π × roping × load-side gear × sheave ÷ (60 × motor-side gear), against the elevator speed
                double ratio = codes.getFuncCode("F03").getValue() * Math.PI / (codes.getFuncCode("L327").getValue() + 1) * codes.getFuncCode("L331").getValue()
                    * sheave / (60 * codes.getFuncCode("L329").getValue()) / codes.getFuncCode("L31").getValue();

                Ui.Find<RadioButton>(sheet, "SPD_radioButton_Sheave").Checked = true;
                Ui.Find<TextBox>(sheet, "SPD_textBox_SheaveDiameter").Text = sheave.ToString(CultureInfo.InvariantCulture);
                Ui.Find<Button>(sheet, "SPD_button_Setting").PerformClick();
                Assert.Equal(Math.Round(high * ratio, 2), double.Parse(rows.Rows[0].Cells[3].Value.ToString(), CultureInfo.InvariantCulture), 2);
                var texts = new List<string>();
                Ui.AnswerMessageBox(texts);     // apply?
                Ui.AnswerMessageBox(texts);     // applied
                Ui.Find<Button>(sheet, "SPD_button_Apply").PerformClick();
                Assert.Equal(new[] { ALRIRIO.Properties.Resources.InfoMsg_ApplySpeedValue, ALRIRIO.Properties.Resources.InfoMsg_ApplySpeedValueSucceed }, texts);
                Assert.Equal(sheave, codes.getFuncCode("L332").getValue());
                Assert.Equal(high * ratio, codes.getFuncCode("L34").getValue(), 2);

                Ui.AnswerMessageBox(texts, DialogResult.No);  // write only the edited codes
                Ui.Find<TabControl>(sheet, "FuncCode_tabControl").SelectedTab = Ui.Field<TabPage>(sheet, "LET_tabPage");
                Ui.Find<Button>(sheet, "LET_button_Writ").PerformClick();
                Assert.Equal(sheave, PrdAdaptor.ReadFuncCode("L332"));
                // The drive holds L34 in hundredths. A sheet value of 0.75 reads back from the
                // drive as 75.
                Assert.Equal(Math.Round(high * ratio * 100), PrdAdaptor.ReadFuncCode("L34"));
            });
        }

        [Fact]
        public void PasswordLockedDriveCodesAreRefusedOnReadAndWriteAndReadOnlyCodesCannotBeEdited()
        {
            Ui.RunProgram(main =>
            {
                // drive 2 (stand-in settings) locks F07/F08 behind its password: read refuses them
                var listed = new List<string>();
                // The answer is registered before the read, because the error list opens during
                // the read.
                PressOkOnErrorList(listed);
                FuncCodeForm sheet = ReadSheetFromDrive(main, 1);
                Ui.WaitUntil(() => listed.Contains("F07"));
                WrapFuncCodeCollection codes = Collection(sheet);
                // The refused code carries a non-zero error code, and a code the drive allowed
                // keeps 0.
                Assert.Equal(19, codes.getFuncCode("F07").getErrorCode());
                Assert.Equal(0, codes.getFuncCode("F03").getErrorCode());

                // a write of a locked code is refused and listed
                EditValue(Grid(sheet), "F08", 9.0m);
                listed.Clear();
                PressOkOnErrorList(listed);
                Ui.AnswerMessageBox(new List<string>(), DialogResult.No);
                Ui.Find<Button>(sheet, "LET_button_Writ").PerformClick();
                Ui.WaitUntil(() => listed.Contains("F08"));
                Assert.Equal(18, codes.getFuncCode("F08").getErrorCode());

                // a read-only code (H101): the read-only message instead of the set dialog, value kept
                DataGridView grid = Grid(sheet);
                string before = Value(grid, "H101");
                var messages = new List<string>();
                // Each message seen must be the read-only warning. At least one must appear.
                Ui.AnswerMessageBox(messages);                  // on entering the cell
                Ui.AnswerMessageBox(messages);                  // on the double click
                DoubleClickValue(grid, "H101");
                Assert.NotEmpty(messages);
                Assert.All(messages, m => Assert.Equal(Properties.Resources.WarnMsg_ReadOnly, m));
                Assert.Equal(before, Value(grid, "H101"));
            });
        }

        [Fact]
        public void FunctionalSafetyUnlockNeedsTheDrivesPassword()
        {
            var messages = new List<string>();
            Ui.RunProgram(main =>
            {
                FuncCodeForm sheet = ReadSheetFromDrive(main, 0);
                DataGridView grid = Grid(sheet);
                Assert.False(Row(grid, "SF10").Visible);

                // a wrong password: the password error, the codes stay hidden
                Ui.Answer(f => AnswerSafety(f, "1111", true));
                Ui.AnswerMessageBox(messages);
                Click(main, "FuncSafe_ToolStripMenuItem");
                Assert.Equal(new[] { Properties.Resources.InfoMsg_PasswordError }, messages);
                Assert.False(Row(grid, "SF10").Visible);

                // the drive's password (SF01, default 0) unlocks them
                Ui.Answer(f => AnswerSafety(f, "0", false));
                Click(main, "FuncSafe_ToolStripMenuItem");
                Assert.True(Row(Grid(sheet), "SF10").Visible);
            });
        }

        [Fact]
        public void WritingAllCodesOfAFreshSheetAndOfASheetReadBackEndsWithoutAnErrorList()
        {
            var listed = new List<string>();
            Ui.RunProgram(main =>
            {
                PressOkOnErrorList(listed);
                FuncCodeForm fresh = Ui.NewSheet(main);
                Ui.AnswerMessageBox(new List<string>(), DialogResult.Yes);  // write all codes
                Ui.Find<Button>(fresh, "LET_button_Writ").PerformClick();
                Assert.Empty(listed);

                // every written value reads back from the drive
                FuncCodeForm back = ReadSheetFromDrive(main, 0);
                WrapFuncCodeCollection written = Collection(fresh), read = Collection(back);
                foreach (WrapFuncCode f in written.getFuncCodes())
                {
                    // Only sheet I/O codes that are not read-only are compared, and on their raw
                    // 16-bit words.
                    if (WrapFuncCodeCollection.IsSheetIoCode(f) && f.getReadOnlyFlg() != 1)
                    {
                        Assert.True(f.getValueUInt16() == read.getFuncCode(f.getCode()).getValueUInt16(), f.getCode() + " does not read back");
                    }
                }
                Ui.AnswerMessageBox(new List<string>(), DialogResult.Yes);
                Ui.Find<Button>(back, "LET_button_Writ").PerformClick();
                Assert.Empty(listed);
                Assert.True(main.Enabled && back.Enabled);
            });
        }

        [Fact]
        public void EachSecretKeyOfTheSheetAsksForItsPasswordAndTheRightOneShowsTheSecretCodes()
        {
            var messages = new List<string>();
            Ui.RunProgram(main =>
            {
                FuncCodeForm sheet = Ui.NewSheet(main);
                TabControl tabs = Ui.Find<TabControl>(sheet, "FuncCode_tabControl");
                Func<string, bool> shown = code => { DataGridViewRow r = Row(Grid(sheet), code, false); return r != null && r.Visible; };
                Assert.False(shown("K221") || shown("y99"));

                // secret level 1: a wrong password gets its message, the right one shows K221
                Ui.AnswerMessageBox(messages);
                // Ctrl+Shift+1 asks for the level-1 password. This one is refused.
                SecretKey(tabs, Keys.D1, "0303");
                Assert.Equal(new[] { Properties.Resources.InfoMsg_PasswordError }, messages);
                Assert.False(shown("K221"));
                SecretKey(tabs, Keys.D1, "2332");
                Assert.True(shown("K221"));
                Assert.False(shown("y99"));

                // secret level 2 shows y99 as well
                SecretKey(tabs, Keys.D2, "0303");
                Assert.True(shown("K221") && shown("y99"));
                // Only the wrong password raised a message. The right ones raise none.
                Assert.Single(messages);
            });
        }

        // ---------------------------------------------------------------- rules and error paths

        [Fact]
        public void CsvOfAnotherModelRaisesTheImportWarningWithTheMismatches()
        {
            string dir = TempDir();
            string csv = Path.Combine(dir, "other.csv");
            string warning = null;
            Ui.RunProgram(main =>
            {
                FuncCodeForm sheet = Ui.NewSheet(main);
                File.WriteAllLines(csv, new[]
                {
                    WrapFuncCodeCollection.CSV_HEAD_KEY + ",Model Z,9,3," + WrapFuncCodeCollection.CSV_VERSION + ",9,4,2026/01/01 - 00:00:00",
                    "Func,Item Name, Setting value,Initial value",
                    "F03,Maximum frequency,90.0,60.0",
                    "[comment]",
                    "\"\"",
                }, Encoding.GetEncoding(932));
                Ui.Answer(f =>
                {
                    if (!(f is WarningDialog_ImportRead)) return false;
                    warning = Ui.Find<Label>(f, "label_Warning").Text;
                    // Cancel on the warning must leave every value unchanged.
                    Ui.Find<Button>(f, "button_Cancel").PerformClick();
                    return true;
                });
                AnswerFileDialog(csv);
                Click(main, "CsvImport_ToolStripMenuItem");
                Ui.WaitUntil(() => warning != null);
                Assert.Equal("60.0", Value(Grid(sheet), "F03"));      // cancelled: nothing imported
            });
            Assert.Contains(Properties.Resources.WarnMsg_ReadHeaderModel, warning);
            Assert.Contains(Properties.Resources.WarnMsg_ReadHeaderCapa, warning);
            Assert.Contains(Properties.Resources.WarnMsg_ReadHeaderVolt, warning);
            Assert.Contains(Properties.Resources.WarnMsg_ReadHeaderArea, warning);
            Assert.DoesNotContain(Properties.Resources.WarnMsg_ReadHeaderVersion, warning);
        }

        [Fact]
        public void CsvImportKeepsAnOutOfRangeValueAndListsItAndAnUnknownCode_OkOnTheListsLeavesTheProgramUsable()
        {
            string dir = TempDir();
            string csv = Path.Combine(dir, "bad.csv");
            var listed = new List<string>();
            bool closed = false;
            Ui.RunProgram(main =>
            {
                main.FormClosed += (s, e) => closed = true;
                FuncCodeForm sheet = Ui.NewSheet(main);
                File.WriteAllLines(csv, new[]
                {
                    WrapFuncCodeCollection.CSV_HEAD_KEY + ",AUTO,0,0," + WrapFuncCodeCollection.CSV_VERSION + ",J,4,2026/01/01 - 00:00:00",
                    "Func,Item Name, Setting value,Initial value",
                    "F03,Maximum frequency,900.0,60.0",
                    "Q99,No such code,1,1",
                    "F07,Acceleration time 1,30.0,6.0",
                    "[comment]",
                    "\"imported\"",
                }, Encoding.GetEncoding(932));
                Ui.Answer(f => { if (!(f is WarningDialog_ImportRead)) return false; Ui.Find<Button>(f, "button_Continue").PerformClick(); return true; });
                // the not-found list, then the list of refused values
                PressOkOnErrorList(listed);
                PressOkOnErrorList(listed);
                AnswerFileDialog(csv);
                Click(main, "CsvImport_ToolStripMenuItem");
                // The import finishes after the dialogs close, so the test waits for the value and
                // for both lists.
                Ui.WaitUntil(() => Value(Grid(sheet), "F07") == "30.0");
                Ui.WaitUntil(() => listed.Contains("Q99") && listed.Contains("F03"));
                WrapFuncCodeCollection codes = Collection(sheet);
                Assert.Equal("60.0", Value(Grid(sheet), "F03"));
                Assert.Equal(2, codes.getFuncCode("F03").getErrorFlg());
                Assert.Equal(1, codes.getNotFoundFuncCodeAllSum());
                Assert.Equal("Q99", codes.getNotFoundFuncNo(0));
                Assert.Equal("imported", codes.getComment());

                // OK on the error lists gave the windows their input back: File > Exit asks the
                // sheet's close check (do not save, OK), then the program ends
                Ui.WaitUntil(() => Application.OpenForms.OfType<ErrorDialog_WriteReadErr>().Count() == 0);
                Assert.True(main.Enabled && sheet.Enabled);
                Ui.Answer(f => { if (!(f is AlmeTo.Dialog_SaveConfirmation)) return false; f.DialogResult = DialogResult.No; return true; });
                Ui.AnswerMessageBox(new List<string>());
                Click(main, "Exit_ToolStripMenuItem");
                Ui.WaitUntil(() => closed);
            });
        }

        // ---------------------------------------------------------------- helpers

        /// <summary>The toolbar's "read the sheet from the drive" for the drive in the given slot.</summary>
        private static FuncCodeForm ReadSheetFromDrive(MainForm main, int slot)
        {
            int before = main.MdiChildren.Length;
            Assert.True(main.CreateFuncCodeFormByInverterRead(slot, true, false));
            // The sheet window appears after the call returns, so the test waits for a new MDI
            // child.
            Ui.WaitUntil(() => main.MdiChildren.Length > before);
            return (FuncCodeForm)main.MdiChildren.Last();
        }

        /// <summary>Clicks a main-menu or toolbar item of the main window by its Designer name.</summary>
        private static void Click(MainForm main, string itemName)
        {
            // This is a depth-first walk over every ToolStrip, including nested drop-down items.
            // The first item popped with the name is clicked, and an unknown name throws.
            var pending = new Stack<ToolStripItem>();
            foreach (ToolStrip strip in AllControls(main).OfType<ToolStrip>())
            {
                foreach (ToolStripItem item in strip.Items) pending.Push(item);
            }
            while (pending.Count > 0)
            {
                ToolStripItem item = pending.Pop();
                if (item.Name == itemName)
                {
                    item.PerformClick();
                    return;
                }
                var drop = item as ToolStripDropDownItem;
                if (drop != null) foreach (ToolStripItem child in drop.DropDownItems) pending.Push(child);
            }
            throw new InvalidOperationException("no menu item " + itemName);
        }

        /// <summary>
        /// Yields every descendant depth-first, so tool strips nested inside panels are found too.
        /// </summary>
        private static IEnumerable<Control> AllControls(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (Control d in AllControls(c)) yield return d;
            }
        }

        private static DataGridView Grid(FuncCodeForm sheet)
        {
            return Ui.Find<DataGridView>(sheet, "LET_dataGridView");
        }

        private static WrapFuncCodeCollection Collection(FuncCodeForm sheet)
        {
            // The sheet's code collection is a private field, read by reflection.
            return (WrapFuncCodeCollection)typeof(FuncCodeForm).GetField("funcCodeCollection", Any).GetValue(sheet);
        }

        private static DataGridViewRow Row(DataGridView grid, string code, bool required = true)
        {
            // Column 1 holds the code, column 3 the shown value, and column 0 the "*" mark of an
            // edited code.
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToString(r.Cells[1].Value) == code);
            // With required false, a missing row returns null instead of failing.
            if (required) Assert.True(row != null, "no row " + code);
            return row;
        }

        private static string Value(DataGridView grid, string code)
        {
            return Convert.ToString(Row(grid, code).Cells[3].Value);
        }

        private static void DoubleClickValue(DataGridView grid, string code)
        {
            DataGridViewRow row = Row(grid, code);
            grid.CurrentCell = row.Cells[3];
            // OnCellDoubleClick is protected, so it is invoked by reflection. CurrentCell is moved
            // to the value cell first, which lets the handler see that cell as current. Entering
            // the cell can itself raise a message, as the read-only case shows.
            typeof(DataGridView).GetMethod("OnCellDoubleClick", Any).Invoke(grid, new object[] { new DataGridViewCellEventArgs(3, row.Index) });
        }

        /// <summary>Double-clicks the code's value and enters the values in turn in the set dialog (OK each time).</summary>
        private static void EditValue(DataGridView grid, string code, params decimal[] values)
        {
            bool answered = false;
            Ui.Answer(f =>
            {
                var dlg = f as AlmeTo.Dialog_FuncCodeSet;
                if (dlg == null) return false;
                Button ok = Ui.Find<Button>(f, "button_OK");
                // The flag is set as soon as the watcher claims the set dialog, not when OK runs.
                // The check after the double click therefore fails only when no set dialog was
                // seen at all.
                answered = true;
                // clicked from the message loop, not from inside the watcher's tick, so that a
                // range message shown by OK can be answered in turn
                f.BeginInvoke((Action)(() =>
                {
                    foreach (decimal v in values)
                    {
                        dlg.ValueSpinBox = v;
                        ok.PerformClick();
                    }
                }));
                return true;
            });
            DoubleClickValue(grid, code);
            Assert.True(answered, "the set dialog of " + code + " did not open");
        }

        /// <summary>Answers the next error list: notes its codes, then presses its OK button.</summary>
        private static void PressOkOnErrorList(List<string> listed)
        {
            Ui.Answer(f =>
            {
                if (!(f is ErrorDialog_WriteReadErr)) return false;
                DataGridView rows = Ui.Find<DataGridView>(f, "LET_dataGridView1");
                listed.AddRange(rows.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[0].Value)));
                Button ok = Ui.Find<Button>(f, "button_OK");
                // The click is posted so the list closes from its own message loop after its codes
                // are noted.
                f.BeginInvoke((Action)(() => ok.PerformClick()));
                return true;
            });
        }

        /// <summary>Presses Ctrl+Shift+<paramref name="key"/> on the sheet's tabs and enters the password (OK).</summary>
        private static void SecretKey(TabControl tabs, Keys key, string password)
        {
            bool asked = false;
            Ui.Answer<AlmeTo.Dialog_PasswordInput>(d =>
            {
                asked = true;
                // The dialog's controls are found by type: exactly one text box, and OK by its
                // resource text.
                d.Controls.OfType<TextBox>().Single().Text = password;
                Button ok = d.Controls.OfType<Button>().Single(b => b.Text == Properties.Resources.Str_ButtonOK);
                d.BeginInvoke((Action)(() => ok.PerformClick()));
            });
            tabs.Focus();
            // OnKeyDown is protected and is raised directly on the tab control with
            // Ctrl+Shift+key. The tabs get focus first so the handler runs in the same state as a
            // real key press.
            typeof(Control).GetMethod("OnKeyDown", Any).Invoke(tabs, new object[] { new KeyEventArgs(Keys.Control | Keys.Shift | key) });
            Assert.True(asked, "the password dialog did not open");
        }

        /// <summary>Enters the password in the unlock dialog and clicks OK (then Cancel when the password is refused).</summary>
        private static bool AnswerSafety(Form f, string password, bool thenCancel)
        {
            if (!(f is AlmeTo.Dialog_FuncSafeUnlock)) return false;
            f.Controls.OfType<TextBox>().Single().Text = password;
            f.BeginInvoke((Action)(() =>
            {
                f.Controls.OfType<Button>().Single(b => b.Text == Properties.Resources.Str_ButtonOK).PerformClick();
                // After OK with a refused password the unlock dialog stays open. Setting
                // DialogResult on a modal form closes it, so the program goes on with the codes
                // still hidden.
                if (thenCancel) f.DialogResult = DialogResult.Cancel;
            }));
            return true;
        }

        /// <summary>Answers the next open/save file dialog with the given path.</summary>
        private static void AnswerFileDialog(string path)
        {
            Ui.Answer(f =>
            {
                // Only a form whose private "owner" field holds a FileDialog is claimed. Every
                // other form returns false and is left to the other watchers.
                FieldInfo owner = f.GetType().GetField("owner", Any);
                var dialog = owner == null ? null : owner.GetValue(f) as FileDialog;
                if (dialog == null) return false;
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(dialog)).Text = path;
                Button ok = (Button)typeof(FileDialog).GetField("openSaveButton", Any).GetValue(dialog);
                f.BeginInvoke((Action)(() => ok.PerformClick()));
                return true;
            });
        }

        private static string TempDir()
        {
            // Eight hex characters of a new GUID give each test its own directory.
            string dir = Path.Combine(Path.GetTempPath(), "tfunc_" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// The codes drive 2 refuses are the sheet's communication error list: listed under the
        /// tree's name for them, saved by List > Export CSV with "Drive errors" chosen and by
        /// Last Error > Communication, and taken over by a write the drive refuses; a sheet read
        /// from drive 1 holds none.
        /// </summary>
        [Fact]
        public void DriveRefusedCodesAreTheCommunicationErrorListThatBothExportsSave()
        {
            string dir = TempDir();
            var messages = new List<string>();
            string title = null;
            Func<string, string[]> rows = path => File.ReadAllLines(path, Encoding.GetEncoding(932));
            Ui.RunProgram(main =>
            {
                // the list's Output into a folder that does not exist warns that the export failed
                Ui.Answer<ErrorDialog_WriteReadErr>(d => d.BeginInvoke((Action)(() =>
                {
                    // The "missing" folder is never created, so the Output export fails and the
                    // failure warning is expected.
                    AnswerFileDialog(Path.Combine(dir, "missing", "x.csv"));
                    Ui.AnswerMessageBox(messages);
                    Ui.Find<Button>(d, "button_Output").PerformClick();
                    title = d.Text;
                    Ui.Find<Button>(d, "button_OK").PerformClick();
                })));
                FuncCodeForm sheet = ReadSheetFromDrive(main, 1);
                Ui.WaitUntil(() => title != null);
                Assert.Equal(Properties.Resources.Str_FuncTree_InvErr, title);
                Assert.Equal(new[] { Properties.Resources.WarnMsg_FailureExport }, messages);
                messages.Clear();

                TreeView tree = Ui.Find<TreeView>(sheet, "LET_treeView_FuncCode");
                tree.SelectedNode = tree.Nodes[0].Nodes["InvErrNode"];
                Ui.AnswerMessageBox(messages);
                AnswerFileDialog(Path.Combine(dir, "list.csv"));
                Click(main, "CsvExport_ToolStripMenuItem");
                Ui.WaitUntil(() => File.Exists(Path.Combine(dir, "list.csv")));
                Assert.Equal(new[] { Properties.Resources.InfoMsg_ExportCommError }, messages);
                Assert.Equal(new[] { "F07", "F08" }, rows(Path.Combine(dir, "list.csv")).Select(l => l.Split(',')[0].Trim('"')));

                var lastError = (ToolStripMenuItem)Ui.AllItems(main).First(i => i.Name == "lastErrorToolStripMenuItem");
                // The drop-down is opened and closed before Enabled is checked, so any state set
                // when it opens is current.
                lastError.ShowDropDown();
                lastError.HideDropDown();
                Assert.True(lastError.DropDownItems["communicationToolStripMenuItem"].Enabled);
                Assert.False(lastError.DropDownItems["fileInfomationToolStripMenuItem"].Enabled);
                AnswerFileDialog(Path.Combine(dir, "last.csv"));
                Click(main, "communicationToolStripMenuItem");
                Ui.WaitUntil(() => File.Exists(Path.Combine(dir, "last.csv")));
                // Both exports must write the same lines, so the two files are compared line for
                // line.
                Assert.Equal(rows(Path.Combine(dir, "list.csv")), rows(Path.Combine(dir, "last.csv")));

                // an edited F07 written to the drive is refused: the list now tells of the write
                EditValue(Grid(sheet), "F07", 9.0m);
                PressOkOnErrorList(new List<string>());
                Ui.AnswerMessageBox(new List<string>(), DialogResult.No);
                Ui.Find<Button>(sheet, "LET_button_Writ").PerformClick();
                AnswerFileDialog(Path.Combine(dir, "write.csv"));
                Click(main, "communicationToolStripMenuItem");
                Ui.WaitUntil(() => File.Exists(Path.Combine(dir, "write.csv")));
                Assert.StartsWith("\"F07\"", rows(Path.Combine(dir, "write.csv"))[0]);
                Assert.EndsWith(Properties.Resources.Str_SettingNumIs + "18" + Properties.Resources.Str_IsAbnormal + "\"", rows(Path.Combine(dir, "write.csv"))[0]);

                // A sheet read from drive 1 holds no refused codes, so the Communication item
                // turns disabled again.
                ReadSheetFromDrive(main, 0);
                lastError.ShowDropDown();
                lastError.HideDropDown();
                Assert.False(lastError.DropDownItems["communicationToolStripMenuItem"].Enabled);
            });
        }

        // ---------------------------------------------------------------- keypad copy slots

        /// <summary>
        /// Over the keypad link (USB, target 4) Read from drive asks which copy slot to read (the
        /// stand-in's keypad: slot 1 holds drive 1's codes, slot 2 drive 2's, slot 3 none) and the
        /// sheet takes the values of the slot picked, whichever drive is chosen; Cancel opens no sheet.
        /// </summary>
        [Fact]
        public void ReadOverAKeypadLinkAsksForTheCopySlotAndTheSheetTakesThatSlotsValues()
        {
            Ui.RunProgram(main =>
            {
                Ui.UseUsbLink(main, true, CommunicationViewData.USB_TARGET_RTU_TP);
                try
                {
                    var offered = new List<string>();
                    FuncCodeForm second = ReadThroughKeypad(main, 0, 1, offered);
                    Assert.Equal(new[] { "Data1: Model A", "Data2: Model A" }, offered);
                    // Drive 0 is chosen, but entry 1 (slot 2) is picked. The sheet takes that
                    // slot's u98, not the chosen drive's.
                    Assert.Equal("4", Value(Grid(second), "u98"));     // drive 2's capacity code
                    FuncCodeForm first = ReadThroughKeypad(main, 1, 0, offered);
                    Assert.Equal("3", Value(Grid(first), "u98"));
                    int open = main.MdiChildren.Length;
                    // A pick of −1 presses Cancel. No sheet is returned and the window count stays
                    // the same.
                    Assert.Null(ReadThroughKeypad(main, 0, -1, offered));
                    Assert.Equal(open, main.MdiChildren.Length);
                }
                finally
                {
                    // The normal link is restored even when an assertion fails, so later tests do
                    // not run over the keypad link.
                    Ui.UseUsbLink(main, false);
                }
            });
        }

        /// <summary>
        /// Function Codes > Read from drive <paramref name="drive"/>; in the slot dialog (its entries
        /// noted in <paramref name="offered"/>) picks entry <paramref name="pick"/> with OK, or Cancel
        /// for -1. Returns the sheet opened, or null.
        /// </summary>
        private static FuncCodeForm ReadThroughKeypad(MainForm main, int drive, int pick, List<string> offered)
        {
            int before = main.MdiChildren.Length;
            PressOkOnErrorList(new List<string>());     // the codes a password-locked drive kept out of its copy
            Ui.Answer<AlmeTo.Dialog_FileOrAmp>(d =>
            {
                Ui.Find<ComboBox>(d, "comboBox_INV_Target").SelectedIndex = drive;
                Ui.Find<Button>(d, "button_Inv").PerformClick();
            });
            Ui.Answer<AlmeTo.Dialog_DataSlotSelection>(d =>
            {
                ComboBox slots = Ui.Find<ComboBox>(d, "comboBox1");
                offered.Clear();
                offered.AddRange(slots.Items.Cast<object>().Select(o => o.ToString()));
                // Cancel still gets a valid selection (entry 0), so only the button pressed
                // decides whether a sheet opens.
                slots.SelectedIndex = Math.Max(0, pick);
                Button button = Ui.Find<Button>(d, pick >= 0 ? "button_OK" : "button_Cancel");
                d.BeginInvoke((Action)(() => button.PerformClick()));
            });
            Ui.ClickItem(main, "FuncCodeSet_ToolStripMenuItem");
            // Null when the read opened no new window.
            return main.MdiChildren.Length > before ? (FuncCodeForm)main.MdiChildren.Last() : null;
        }
    }
}
