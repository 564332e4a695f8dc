using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ALRIRIO;
using Xunit;

namespace ALRIRIO.Tests
{
    /// <summary>The customizable-logic editor's jobs, from the main window's Customizable logic menu and toolbar.</summary>
    public class CustomizableLogicTests
    {
        /// <summary>Two inputs → AND → output, drawn from the tool box and wired with the mouse; the inputs get signals 0000/0001, the output 0100.</summary>
        private static CustomizableLogicLogicControl DrawAnd(MainForm main, out CustomizableLogicInOutControl in1, out CustomizableLogicInOutControl in2, out CustomizableLogicInOutControl out1)
        {
            in1 = Ui.ClPlace<CustomizableLogicInOutControl>(main, "Input");
            in2 = Ui.ClPlace<CustomizableLogicInOutControl>(main, "Input");
            var and = Ui.ClPlace<CustomizableLogicLogicControl>(main, "AND");
            out1 = Ui.ClPlace<CustomizableLogicInOutControl>(main, "Output");
            in1.Location = new System.Drawing.Point(10, 40);
            in2.Location = new System.Drawing.Point(10, 160);
            and.Location = new System.Drawing.Point(200, 60);
            out1.Location = new System.Drawing.Point(420, 80);
            Ui.ClLog("placed"); Ui.ClSetSignal(in1, "0000"); Ui.ClLog("signal");
            Ui.ClSetSignal(in2, "0001");
            Ui.ClSetSignal(out1, "0100");
            Ui.ClLog("signals"); Ui.ClWire(in1.OutList[0], and.InList[0]);
            Ui.ClWire(in2.OutList[0], and.InList[1]);
            Ui.ClWire(and.OutList[0], out1.InList[0]);
            return and;
        }

        [Fact]
        public void NewProjectOpensWithTreeAndEmptyProgramTab()
        {
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                var tree = Ui.Find<CustomizableLogicTreeView>(form, "treeView");
                Assert.NotNull(tree.ProgramMainNode);
                Assert.NotNull(tree.LocalFbRootNode);
                Assert.NotNull(tree.MasterFbRootNode);
                Assert.Equal(tree.StartupProgram, tree.ProgramMainNode.Nodes[0]);
                var tabs = CustomizableLogicTabControl.FindIn(form);
                Assert.Equal(1, tabs.TabCount);
                Assert.Equal(tree.StartupProgram.Text, tabs.SelectedCustomizableLogicTabPage.Text);
                Assert.Empty(Ui.ClCanvas(form).GetControlList<CustomizableLogicSymbolControl>());
            });
        }

        [Fact]
        public void DrawConnectSetPropertySaveCmlAndReopenGivesSameDrawing()
        {
            string path = Path.Combine(Ui.ClTempDir(), "Drawing.cml");
            string before = null, after = null;
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                CustomizableLogicInOutControl in1, in2, out1;
                DrawAnd(main, out in1, out in2, out out1);
                var delay = Ui.ClPlace<CustomizableLogicLogicControl>(main, "On delay");
                delay.Location = new System.Drawing.Point(200, 300);
                Ui.ClAnswerDialog<CustomizableLogicLogicPropertyDialog>(d =>
                {
                    var up = d.Controls.OfType<CustomizableLogicParameterNumericUpDown>().First(c => c.Visible);
                    up.Value = 2.5m;
                    d.AcceptButton.PerformClick();
                });
                delay.ShowPropertyDialog();
                Assert.Equal(2.5, delay.Parameter1);
                Ui.ClLog("prop"); before = Describe(Ui.ClCanvas(form));

                Ui.ClAnswerFileDialog(path);
                Ui.ClClick(main, "Save_ToolStripMenuItem");
                Ui.ClLog("saved"); Assert.True(File.Exists(path));
                Assert.True(form.IsSaved);
                form.Close();
                Assert.True(form.IsDisposed);

                CustomizableLogicForm reopened = Ui.ClOpenLogicProject(main, path);
                Assert.NotSame(form, reopened);
                Ui.ClLog("reopened"); after = Describe(Ui.ClCanvas(reopened));
            });
            // .cml is the encrypted form: the drawing's names are not in it as text
            Assert.DoesNotContain("On delay", File.ReadAllText(path));
            Assert.Equal(before, after);
            Assert.Contains("On delay@200,300 p1=2.5", after);
            Assert.Equal(3, after.Split('\n').Count(l => l.StartsWith("line")));
        }

        [Fact]
        public void UndoTakesBackTheLastPlacement()
        {
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                CustomizableLogicCanvasControl canvas = Ui.ClCanvas(form);
                var first = Ui.ClPlace<CustomizableLogicLogicControl>(main, "AND");
                var second = Ui.ClPlace<CustomizableLogicLogicControl>(main, "OR");
                Message msg = new Message();
                Assert.True(canvas.SendCmdKey(ref msg, Keys.Control | Keys.Z));
                Assert.Equal(new[] { "AND" }, canvas.GetControlList<CustomizableLogicSymbolControl>().Select(c => c.SymbolName).ToArray());
            });
        }

        [Fact]
        public void SearchFindsSymbolByNameAndSelectsIt()
        {
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                Ui.ClPlace<CustomizableLogicLogicControl>(main, "AND");
                var target = Ui.ClPlace<CustomizableLogicLogicControl>(main, "On delay");
                Ui.ClCanvas(form).ClearSelection();
                Ui.ClClick(main, "CustomizableLogic_Search_ToolStripButton");
                CustomizableLogicSearchDialog dialog = CustomizableLogicSearchDialog.FindOpenForm(form);
                Assert.NotNull(dialog);
                Ui.ClControls<TextBox>(dialog).First().Text = "delay";
                Ui.ClControls<Button>(dialog).First(b => b.Text == "Find Next").PerformClick();
                Assert.True(target.Selected);
                Assert.Equal(new[] { target }, Ui.ClCanvas(form).GetSelectedSymbolList().ToArray());
                dialog.Close();
            });
        }

        [Fact]
        public void PrintPreviewShowsTheTab()
        {
            int pages = 0;
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                Ui.ClPlace<CustomizableLogicLogicControl>(main, "AND");
                Ui.ClAnswerDialog<PrintPreviewDialog>(d =>
                {
                    var controller = new System.Drawing.Printing.PreviewPrintController();
                    d.Document.PrintController = controller;
                    d.Document.Print();
                    pages = controller.GetPreviewPageInfo().Length;
                    d.Close();
                });
                Ui.ClClick(main, "PrintPreview_ToolStripMenuItem");
            });
            Assert.True(pages >= 1);
        }

        [Fact]
        public void CheckWithUnconnectedInputListsErrorAndDoubleClickSelectsSymbol()
        {
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                var in1 = Ui.ClPlace<CustomizableLogicInOutControl>(main, "Input");
                var and = Ui.ClPlace<CustomizableLogicLogicControl>(main, "AND");
                var out1 = Ui.ClPlace<CustomizableLogicInOutControl>(main, "Output");
                in1.Location = new System.Drawing.Point(10, 40);
                and.Location = new System.Drawing.Point(200, 60);
                out1.Location = new System.Drawing.Point(420, 80);
                Ui.ClSetSignal(in1, "0000");
                Ui.ClSetSignal(out1, "0100");
                Ui.ClWire(in1.OutList[0], and.InList[0]);
                Ui.ClWire(and.OutList[0], out1.InList[0]);
                var texts = new List<string>();
                Ui.AnswerMessageBox(texts);
                Ui.ClClick(main, "CustomizableLogic_FunctionCode_ToolStripButton");
                Ui.ClLog("check: " + string.Join(" / ", texts) + " rows: " + string.Join(" / ", Ui.ClOutputRows(form)));
                Assert.False(form.IsAssigned);
                var grid = Ui.Find<DataGridView>(form, "dataGridView_Output");
                int row = Ui.ClOutputRows(form).FindIndex(r => r.StartsWith("Error"));
                Assert.True(row >= 0, string.Join(" / ", Ui.ClOutputRows(form)));
                Ui.ClCanvas(form).ClearSelection();
                Ui.ClInvoke(form, "dataGridView_Output_CellMouseDoubleClick", grid, new DataGridViewCellMouseEventArgs(1, row, 1, 1, new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0)));
                Assert.True(and.Selected);
            });
        }

        [Fact]
        public void CheckAndAssignGivesStepNumbersAndFunctionCodes()
        {
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                CustomizableLogicInOutControl in1, in2, out1;
                var and = DrawAnd(main, out in1, out in2, out out1);
                var texts = new List<string>();
                Ui.AnswerMessageBox(texts);
                Ui.ClClick(main, "CustomizableLogic_FunctionCode_ToolStripButton");
                Ui.ClLog("assign: " + string.Join(" / ", texts) + " rows: " + string.Join(" / ", Ui.ClOutputRows(form)));
                Assert.True(form.IsAssigned, string.Join(" / ", Ui.ClOutputRows(form)));
                Assert.Equal(1, and.StepNo);
                var codes = and.WriteFuncCodeList.Cast<CustomizableLogicSymbolWriteFunctionCode>().ToDictionary(c => c.Code, c => (int)c.Value);
                Assert.Equal(1, codes["U01"]);
                Assert.Equal(0, codes["U02"]);
                Assert.Equal(1, codes["U03"]);
            });
        }

        [Fact]
        public void ExportOpensFunctionCodeSheetWithAssignedCodes()
        {
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                CustomizableLogicInOutControl in1, in2, out1;
                DrawAnd(main, out in1, out in2, out out1);
                Ui.AnswerMessageBox(new List<string>());
                Ui.ClClick(main, "CustomizableLogic_FunctionCode_ToolStripButton");
                Assert.True(form.IsAssigned);
                Ui.ClClick(main, "CsvExport_ToolStripMenuItem");
                var sheet = main.ActiveMdiChild as FuncCodeForm;
                Assert.NotNull(sheet);
                Ui.ClLog("sheet " + sheet.Text);
            });
        }

        private static string Describe(CustomizableLogicCanvasControl canvas)
        {
            var lines = canvas.GetControlList<CustomizableLogicSymbolControl>()
                .Select(s => s.SymbolName + "@" + s.Location.X + "," + s.Location.Y
                    + (s is CustomizableLogicLogicControl ? " p1=" + ((CustomizableLogicLogicControl)s).Parameter1 : "")
                    + (s is CustomizableLogicInOutControl ? " no=" + ((CustomizableLogicInOutControl)s).InOutNo : ""))
                .OrderBy(x => x).ToList();
            lines.AddRange(canvas.LineList.Select(l => "line " + l.From.ParentSymbol.SymbolName + "@" + l.From.ParentSymbol.Location + "#" + l.From.No
                + " -> " + l.To.ParentSymbol.SymbolName + "@" + l.To.ParentSymbol.Location + "#" + l.To.No).OrderBy(x => x));
            return string.Join("\n", lines);
        }
    }
}
