/*
 * xUnit tests that drive the customizable-logic editor the way a user would, through the main
 * window's menu items and toolbar buttons, the tree's context menus and the editor's dialogs, each
 * test running inside Ui.RunProgram. They then check the drawing, the saved .cml and CSV files,
 * and the function codes read back from the simulated drive at station 1. Private helpers build
 * small drawings (input → gate → output), set symbol parameters, assign step numbers, and write
 * to, compare with or read from the drive. Dialog and message-box answers are registered before
 * the click that opens the dialog, and many answers post their clicks with BeginInvoke so they run
 * after the dialog has finished coming up. Tests that start the logic or switch to the keypad link
 * stop it or switch back before they end, because the drive keeps its state for later tests.
 */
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
            // Tests that assign this drawing expect the AND to get step number 1 and the function
            // codes U01 = 1, U02 = 0 and U03 = 1.
            return DrawTwoInOneOut<CustomizableLogicLogicControl>(main, "AND", "0000", "0001", "0100", out in1, out in2, out out1);
        }

        /// <summary>Inputs <paramref name="signal1"/>, <paramref name="signal2"/> → the tool box's <paramref name="symbol"/> → output <paramref name="signalOut"/>.</summary>
        private static T DrawTwoInOneOut<T>(MainForm main, string symbol, string signal1, string signal2, string signalOut,
            out CustomizableLogicInOutControl in1, out CustomizableLogicInOutControl in2, out CustomizableLogicInOutControl out1) where T : CustomizableLogicSymbolControl
        {
            // Each ClPlace takes the named symbol from the tool box onto the active canvas and
            // returns the control, so the order here is the placement order that an undo would
            // take back.
            in1 = Ui.ClPlace<CustomizableLogicInOutControl>(main, "Input");
            in2 = Ui.ClPlace<CustomizableLogicInOutControl>(main, "Input");
            var gate = Ui.ClPlace<T>(main, symbol);
            out1 = Ui.ClPlace<CustomizableLogicInOutControl>(main, "Output");
            // Fixed positions make the Describe strings and the saved drawing repeatable: the
            // inputs sit at x 10 (y 40 and 160), the gate at 200,60 and the output at 420,80.
            in1.Location = new System.Drawing.Point(10, 40);
            in2.Location = new System.Drawing.Point(10, 160);
            gate.Location = new System.Drawing.Point(200, 60);
            out1.Location = new System.Drawing.Point(420, 80);
            // The signal numbers are set before wiring; DrawAnd passes 0000 and 0001 for the
            // inputs and 0100 for the output.
            Ui.ClSetSignal(in1, signal1);
            Ui.ClSetSignal(in2, signal2);
            Ui.ClSetSignal(out1, signalOut);
            // Each input's only output terminal goes to one gate input (index 0 and 1), and the
            // gate's first output goes to the output symbol. This gives the three lines that the
            // save test counts.
            Ui.ClWire(in1.OutList[0], gate.InList[0]);
            Ui.ClWire(in2.OutList[0], gate.InList[1]);
            Ui.ClWire(gate.OutList[0], out1.InList[0]);
            return gate;
        }

        /// <summary>
        /// A fresh project has a project tree with its program, local FB and master FB roots, and
        /// one open tab for the startup program with nothing drawn on it.
        /// </summary>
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
                // The startup program is the first child of the program-main node. The next
                // assertion checks that the selected tab carries the same text.
                Assert.Equal(tree.StartupProgram, tree.ProgramMainNode.Nodes[0]);
                var tabs = CustomizableLogicTabControl.FindIn(form);
                Assert.Equal(1, tabs.TabCount);
                Assert.Equal(tree.StartupProgram.Text, tabs.SelectedCustomizableLogicTabPage.Text);
                // GetControlList of the base symbol type takes in every symbol kind, so an empty
                // list means the new page has no inputs, gates or comments.
                Assert.Empty(Ui.ClCanvas(form).GetControlList<CustomizableLogicSymbolControl>());
            });
        }

        /// <summary>
        /// Saves a drawing with wires and a set parameter as .cml, closes it, reopens it, and
        /// compares a text description of both canvases.
        /// </summary>
        [Fact]
        public void DrawConnectSetPropertySaveCmlAndReopenGivesSameDrawing()
        {
            string path = Path.Combine(Ui.ClTempDir(), "Drawing.cml");
            // Both strings live outside the RunProgram lambda so they can be compared after the
            // program has ended.
            string before = null, after = null;
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                CustomizableLogicInOutControl in1, in2, out1;
                DrawAnd(main, out in1, out in2, out out1);
                var delay = Ui.ClPlace<CustomizableLogicLogicControl>(main, "On delay");
                delay.Location = new System.Drawing.Point(200, 300);
                // The answer is registered before ShowPropertyDialog opens the dialog. It sets the
                // first visible parameter box to 2.5 and presses the dialog's accept button.
                Ui.ClAnswerDialog<CustomizableLogicLogicPropertyDialog>(d =>
                {
                    var up = d.Controls.OfType<CustomizableLogicParameterNumericUpDown>().First(c => c.Visible);
                    up.Value = 2.5m;
                    d.AcceptButton.PerformClick();
                });
                delay.ShowPropertyDialog();
                // The dialog's value reaches the symbol as Parameter1 (decimal 2.5m becomes double
                // 2.5).
                Assert.Equal(2.5, delay.Parameter1);
                before = Describe(Ui.ClCanvas(form));

                // The save-file dialog is answered with the temp path before the Save menu item
                // opens it.
                Ui.ClAnswerFileDialog(path);
                Ui.ClClick(main, "Save_ToolStripMenuItem");
                Assert.True(File.Exists(path));
                // After the save the form reports itself saved, and closing it disposes it, so the
                // reopen below cannot hand back the same instance.
                Assert.True(form.IsSaved);
                form.Close();
                Assert.True(form.IsDisposed);

                // ClOpenLogicProject loads the file into a new logic window, which the NotSame
                // assertion confirms.
                CustomizableLogicForm reopened = Ui.ClOpenLogicProject(main, path);
                Assert.NotSame(form, reopened);
                after = Describe(Ui.ClCanvas(reopened));
            });
            // .cml is the encrypted form: the drawing's names are not in it as text
            Assert.DoesNotContain("On delay", File.ReadAllText(path));
            // Same description before and after: every symbol name, position, Parameter1 and
            // in/out number, and every wire, survive the round trip.
            Assert.Equal(before, after);
            // For example, the delay at 200,300 with Parameter1 2.5 is described as "On
            // delay@200,300 p1=2.5".
            Assert.Contains("On delay@200,300 p1=2.5", after);
            // Describe writes one "line …" row per wire. DrawAnd made three: input 1 → AND, input
            // 2 → AND, AND → output.
            Assert.Equal(3, after.Split('\n').Count(l => l.StartsWith("line")));
        }

        /// <summary>
        /// Ctrl+Z on the canvas removes only the most recent placement.
        /// </summary>
        [Fact]
        public void UndoTakesBackTheLastPlacement()
        {
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                CustomizableLogicCanvasControl canvas = Ui.ClCanvas(form);
                var first = Ui.ClPlace<CustomizableLogicLogicControl>(main, "AND");
                var second = Ui.ClPlace<CustomizableLogicLogicControl>(main, "OR");
                // SendCmdKey takes a Message by reference plus the key combination. An empty
                // Message is enough, because only the keys matter, and the returned true means the
                // canvas handled the key.
                Message msg = new Message();
                Assert.True(canvas.SendCmdKey(ref msg, Keys.Control | Keys.Z));
                // With AND then OR placed, one undo leaves just ["AND"].
                Assert.Equal(new[] { "AND" }, canvas.GetControlList<CustomizableLogicSymbolControl>().Select(c => c.SymbolName).ToArray());
            });
        }

        /// <summary>
        /// The search dialog stays open while the drawing changes, and each Find Next searches the
        /// current symbols, including symbols rebuilt by an undo.
        /// </summary>
        [Fact]
        public void SearchLooksAtTheDrawingAsItIsNowAfterPlacingAndUndo()
        {
            // Collects the text of every message box answered during the test. The count shows how
            // many "not found" messages appeared.
            var texts = new List<string>();
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                CustomizableLogicCanvasControl canvas = Ui.ClCanvas(form);
                Ui.ClPlace<CustomizableLogicLogicControl>(main, "AND");
                // The toolbar button opens the search dialog without blocking, so FindOpenForm can
                // look it up for this logic window.
                Ui.ClClick(main, "CustomizableLogic_Search_ToolStripButton");
                CustomizableLogicSearchDialog dialog = CustomizableLogicSearchDialog.FindOpenForm(form);
                Assert.NotNull(dialog);
                Ui.ClControls<TextBox>(dialog).First().Text = "delay";
                // Find Next is chosen by its resource text, so the test follows the language the
                // resources load.
                Button findNext = Ui.ClControls<Button>(dialog).First(b => b.Text == CustomizableLogicResources.Search_FindNext);
                // Up to three message boxes are answered and their texts recorded. Only the miss
                // below should produce one.
                Ui.ClAnswerMessageBoxes(texts, 3);      // "not found" (a search that misses answers it too)
                findNext.PerformClick();
                // The canvas has only an AND, so searching "delay" misses and shows exactly one
                // message.
                Assert.Single(texts);                   // not there yet

                // placed after the first search
                var target = Ui.ClPlace<CustomizableLogicLogicControl>(main, "On delay");
                // The selection is cleared so the assertion below can only pass if Find Next
                // selected the delay.
                canvas.ClearSelection();
                findNext.PerformClick();
                // The hit is the newly placed delay and nothing else is selected.
                Assert.Equal(new[] { target }, canvas.GetSelectedSymbolList().ToArray());

                // an undo rebuilds the page's symbols
                Ui.ClPlace<CustomizableLogicLogicControl>(main, "OR");
                Message msg = new Message();
                // The undo takes back the OR. Because an undo rebuilds the page's symbols, the
                // delay is looked up again instead of reusing target.
                Assert.True(canvas.SendCmdKey(ref msg, Keys.Control | Keys.Z));
                var restored = canvas.GetControlList<CustomizableLogicLogicControl>().Single(c => c.SymbolName == "On delay");
                canvas.ClearSelection();
                findNext.PerformClick();
                // The search finds the rebuilt delay, and the message count is still one, so no
                // new "not found" appeared.
                Assert.True(restored.Selected);
                Assert.Single(texts);
                // The modeless dialog is closed so it does not outlive this logic window.
                dialog.Close();
            });
        }

        /// <summary>
        /// The main window's Copy and Paste buttons act on the logic canvas, and the View font item
        /// resizes comment symbols.
        /// </summary>
        [Fact]
        public void MainToolBarCopyPastesTheSelectedSymbolsAndViewFontChangesAComment()
        {
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                CustomizableLogicCanvasControl canvas = Ui.ClCanvas(form);
                Ui.ClPlace<CustomizableLogicLogicControl>(main, "AND");
                Ui.ClPlace<CustomizableLogicLogicControl>(main, "OR");
                Message msg = new Message();
                // Ctrl+A selects both placed gates, so Copy takes both of them.
                canvas.SendCmdKey(ref msg, Keys.Control | Keys.A);
                Ui.ClClick(main, "Copy_ToolStripButton");
                Ui.ClClick(main, "Putting_ToolStripButton");
                // After the paste every name appears twice. The names are sorted so the order of
                // the controls does not matter: AND, AND, OR, OR.
                Assert.Equal(new[] { "AND", "AND", "OR", "OR" }, canvas.GetControlList<CustomizableLogicSymbolControl>().Select(c => c.SymbolName).OrderBy(n => n).ToArray());

                var comment = Ui.ClPlace<CustomizableLogicCommentControl>(main, "Comment");
                int height = comment.Height;
                decimal size = 0;
                // Each call registers an answer for the font dialog before the menu item opens it.
                // The answer records the size the dialog showed, sets the new value and accepts.
                Action<decimal> font = value => Ui.ClAnswerDialog<CustomizableLogicFontPropertyDialog>(d =>
                {
                    var up = Ui.ClControls<NumericUpDown>(d).Single();
                    size = up.Value;
                    up.Value = value;
                    d.AcceptButton.PerformClick();
                });
                // A size of 40 makes the comment's text larger, so the comment's height must grow
                // past the height recorded before.
                font(40m);
                Ui.ClClick(main, "FuncCodeFont_ToolStripMenuItem");
                Assert.True(comment.Height > height, comment.Height + " <= " + height);
                font(size);                             // the size is kept in the logic settings
                // The second font dialog call restores the size the first dialog showed, so later
                // tests see the usual font.
                Ui.ClClick(main, "FuncCodeFont_ToolStripMenuItem");
            });
        }

        /// <summary>
        /// Print preview's document draws the logic tab. The test renders one page into a bitmap
        /// and counts the pixels that are not white.
        /// </summary>
        [Fact]
        public void PrintPreviewShowsTheTab()
        {
            // Counts sampled non-white pixels, not pages. It is set inside the dialog answer and
            // checked after the program has ended.
            int pages = 0;
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                Ui.ClPlace<CustomizableLogicLogicControl>(main, "AND");
                // The answer runs while the preview dialog comes up. It renders the document
                // itself so no printer is needed.
                Ui.ClAnswerDialog<PrintPreviewDialog>(d =>
                {
                    // no printer under the test display: the document's page handler draws into a bitmap
                    using (var bitmap = new System.Drawing.Bitmap(1100, 850))
                    using (var g = System.Drawing.Graphics.FromImage(bitmap))
                    {
                        g.Clear(System.Drawing.Color.White);
                        var doc = d.Document;
                        // OnBeginPrint and OnPrintPage are protected, so they are called through
                        // ClInvoke. The page arguments give a 1000×750 margin area at 50,50 on an
                        // 1100×850 page, and the page settings are null.
                        Ui.ClInvoke(doc, "OnBeginPrint", new System.Drawing.Printing.PrintEventArgs());
                        var page = new System.Drawing.Printing.PrintPageEventArgs(g, new System.Drawing.Rectangle(50, 50, 1000, 750), new System.Drawing.Rectangle(0, 0, 1100, 850), null);
                        Ui.ClInvoke(doc, "OnPrintPage", page);
                        // Only every second column and row is sampled: 550 × 425 = 233,750 pixels.
                        // More than 100 non-white ones count as a drawn AND.
                        for (int x = 0; x < bitmap.Width; x += 2)
                            for (int y = 0; y < bitmap.Height; y += 2)
                                if (bitmap.GetPixel(x, y).ToArgb() != System.Drawing.Color.White.ToArgb()) pages++;
                    }
                    // closed once the dialog has finished coming up (a Close while it still shows is lost)
                    d.BeginInvoke(new Action(d.Close));
                });
                // Mono's preview, when it gets to render before the dialog is answered, reports the missing printer
                Ui.AnswerMessageBox(new List<string>());
                // Both answers are registered before this click, which opens the preview.
                Ui.ClClick(main, "PrintPreview_ToolStripMenuItem");
            });
            Assert.True(pages > 100, "drawn pixels: " + pages);
        }

        /// <summary>
        /// A gate input left unconnected makes the check fail with an Error row in the output grid.
        /// Double-clicking that row selects the symbol at fault.
        /// </summary>
        [Fact]
        public void CheckWithUnconnectedInputListsErrorAndDoubleClickSelectsSymbol()
        {
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                var and = DrawInGateOut(main, "AND");     // its second input left unconnected
                var texts = new List<string>();
                // Any message boxes shown by the check are answered and recorded but not asserted.
                Ui.AnswerMessageBox(texts);
                // The FunctionCode button runs the check and the assignment. With the open input
                // it must leave the form unassigned.
                Ui.ClClick(main, "CustomizableLogic_FunctionCode_ToolStripButton");
                Assert.False(form.IsAssigned);
                var grid = Ui.Find<DataGridView>(form, "dataGridView_Output");
                // ClOutputRows gives the grid's rows as text. The first row starting with "Error"
                // is the one to double-click, and the failure message lists all rows.
                int row = Ui.ClOutputRows(form).FindIndex(r => r.StartsWith("Error"));
                Assert.True(row >= 0, string.Join(" / ", Ui.ClOutputRows(form)));
                Ui.ClCanvas(form).ClearSelection();
                // The private grid handler is called directly, with column 1 and the error row,
                // and a left-button double-click (2 clicks) at 1,1 inside the cell.
                Ui.ClInvoke(form, "dataGridView_Output_CellMouseDoubleClick", grid, new DataGridViewCellMouseEventArgs(1, row, 1, 1, new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0)));
                // The double-click selects the AND, which was unselected after ClearSelection.
                Assert.True(and.Selected);
            });
        }

        /// <summary>
        /// Checking and assigning a complete AND drawing gives it step 1, redraws its label and
        /// fills its write codes.
        /// </summary>
        [Fact]
        public void CheckAndAssignGivesStepNumbersAndFunctionCodes()
        {
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                CustomizableLogicInOutControl in1, in2, out1;
                var and = DrawAnd(main, out in1, out in2, out out1);
                var texts = new List<string>();
                // A copy of the symbol's image before assignment, so SameImage can show that the
                // assignment redrew it.
                var unassigned = new System.Drawing.Bitmap(and.BackgroundImage);
                Ui.AnswerMessageBox(texts);
                Ui.ClClick(main, "CustomizableLogic_FunctionCode_ToolStripButton");
                Assert.True(form.IsAssigned, string.Join(" / ", Ui.ClOutputRows(form)));
                Assert.Equal(1, and.StepNo);
                Assert.False(SameImage(and.BackgroundImage, unassigned));      // "S1" in place of "S---"
                // Keeps the write codes that have a code name and maps each name to its value cast
                // to int. ToDictionary throws if a code name repeats.
                var codes = and.WriteFuncCodeList.Cast<CustomizableLogicSymbolWriteFunctionCode>().Where(c => !string.IsNullOrEmpty(c.Code)).ToDictionary(c => c.Code, c => (int)c.Value);
                // The AND drawn by DrawAnd gets U01 = 1, U02 = 0 and U03 = 1.
                Assert.Equal(1, codes["U01"]);
                Assert.Equal(0, codes["U02"]);
                Assert.Equal(1, codes["U03"]);
            });
        }

        /// <summary>
        /// A step number fixed by the user in the step-number dialog replaces the automatic one at
        /// the next assignment.
        /// </summary>
        [Fact]
        public void StepNumberDialogListsTheAssignedStepAndAFixedUserNumberIsTakenByTheNextAssignment()
        {
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                CustomizableLogicInOutControl in1, in2, out1;
                var and = DrawAnd(main, out in1, out in2, out out1);
                Assign(main, form);
                Assert.Equal(1, and.StepNo);

                var texts = new List<string>();
                // The dialog is still open when the click returns, so it is found among
                // Application.OpenForms. Single fails if two are open.
                Ui.ClClick(main, "CustomizableLogic_StepNo_ToolStripButton");
                var dialog = Application.OpenForms.OfType<CustomizableLogicStepNoSettingDialog>().Single();
                var grid = Ui.ClControls<DataGridView>(dialog).Single();
                // The only automatically numbered step is 1, the AND. Convert.ToString turns a
                // null cell into an empty string, so rows without a number just do not match.
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["Column_StepNoAutoAssign"].Value) == "1");
                // The row is marked fixed and given the user number 3.
                row.Cells["Column_Fix"].Value = true;
                row.Cells["Column_StepNoUserAssign"].Value = "3";

                Ui.AnswerMessageBox(texts, DialogResult.Yes);   // keep the changes
                // Closing with unsaved edits asks once, with the Assign_FormCancel text, and the
                // Yes answer keeps the edits.
                dialog.Close();
                Assert.Equal(new[] { CustomizableLogicResources.Assign_FormCancel }, texts);
                Ui.ClClick(main, "CustomizableLogic_FunctionCode_ToolStripButton");
                // Reassigning now puts the AND at the user's step 3 instead of 1.
                Assert.Equal(3, and.StepNo);
            });
        }

        /// <summary>
        /// Pasting a copied program into the program-main folder marks a saved project as changed.
        /// </summary>
        [Fact]
        public void ProgramCopiedAndPastedIntoTheMainFolderIsAChangeTheSavedProjectMustSaveAgain()
        {
            string path = Path.Combine(Ui.ClTempDir(), "Pasted.cml");
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                CustomizableLogicInOutControl in1, in2, out1;
                DrawAnd(main, out in1, out in2, out out1);
                Ui.ClAnswerFileDialog(path);
                Ui.ClClick(main, "Save_ToolStripMenuItem");
                Assert.True(form.IsSaved);
                var tree = Ui.Find<CustomizableLogicTreeView>(form, "treeView");
                // tree.Nodes[0] is the project node. Its child with the Tree_Main text is the
                // program-main folder, and its first child is the startup program.
                TreeNode programMain = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == CustomizableLogicResources.Tree_Main);
                TreeMenu(tree, programMain.Nodes[0], "menuItem_Program_Copy");
                bool okWithoutName = true;
                // Answers the name dialog that the paste opens. It clears the name to see whether
                // OK turns off, then restores the suggested name and accepts.
                Ui.ClAnswerDialog<CustomizableLogicProgramNewDialog>(d =>
                {
                    // OK follows the name box: off while it is cleared, on again with a name
                    var name = Ui.Find<TextBox>(d, "textBox_Name");
                    string given = name.Text;
                    name.Text = "";
                    okWithoutName = ((Button)d.AcceptButton).Enabled;
                    name.Text = given;
                    d.AcceptButton.PerformClick();
                });
                // The paste goes to the folder node itself, so the folder ends up with two
                // programs.
                TreeMenu(tree, programMain, "menuItem_ProgramMain_Paste");
                // OK was disabled while the name box was empty.
                Assert.False(okWithoutName);
                Assert.Equal(2, programMain.Nodes.Count);
                // The paste made the project unsaved again, although it was saved before the copy.
                Assert.False(form.IsSaved);
            });
        }

        /// <summary>A right click on a tree node, then the item <paramref name="item"/> of the menu it opens.</summary>
        private static void TreeMenu(CustomizableLogicTreeView tree, TreeNode node, string item)
        {
            // A point 5 px inside the node's bounds, in tree coordinates, so the click lands on
            // the node.
            System.Drawing.Point at = node.Bounds.Location + new System.Drawing.Size(5, 5);
            // The right click is delivered through the protected OnNodeMouseClick, as a real click
            // on the node would be.
            Ui.ClInvoke(tree, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(node, MouseButtons.Right, 1, at.X, at.Y));
            // The message below carries screen coordinates, so the point is converted from tree
            // coordinates.
            at = tree.PointToScreen(at);
            // The window message makes the tree open the node's context menu. Its lParam packs Y
            // in the high 16 bits and X in the low ones: a screen point 120,345 becomes (345 <<
            // 16) | 120.
            Ui.ClInvoke(tree, "WndProc", Message.Create(tree.Handle, 0x007B, tree.Handle, (IntPtr)((at.Y << 16) | (at.X & 0xFFFF))));
            // Only the menu's top-level items are searched. Single throws if the item is not
            // there.
            ToolStripItem menuItem = node.ContextMenuStrip.Items.Find(item, false).Single();
            // The menu is closed before the click so no open menu is left behind.
            node.ContextMenuStrip.Close();
            menuItem.PerformClick();
        }

        /// <summary>
        /// CSV export after assigning opens a function-code sheet as the active MDI child, holding
        /// the assigned values.
        /// </summary>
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
                // CodeOnSheet reads the sheet's private code collection. The values match the ones
                // the AND test saw on the symbol.
                Assert.Equal(1, CodeOnSheet(sheet, "U01"));
                Assert.Equal(0, CodeOnSheet(sheet, "U02"));
                Assert.Equal(1, CodeOnSheet(sheet, "U03"));
            });
        }

        /// <summary>Input 0000 → On delay (time <paramref name="time"/>) → output 0100, checked and assigned (FunctionCode button).</summary>
        private static CustomizableLogicLogicControl DrawAssignedDelay(MainForm main, CustomizableLogicForm form, decimal time)
        {
            // The delay's time is set before the assignment, so the assigned codes include it.
            var delay = DrawInGateOut(main, "On delay");
            SetTime(delay, time);
            Assign(main, form);
            return delay;
        }

        /// <summary>Input 0000 → the tool box's <paramref name="gate"/> (its first input) → output 0100.</summary>
        private static CustomizableLogicLogicControl DrawInGateOut(MainForm main, string gate)
        {
            // Only the gate's first input is wired. A gate with a second input, like AND, is left
            // with it open, which the unconnected-input test relies on.
            var in1 = Ui.ClPlace<CustomizableLogicInOutControl>(main, "Input");
            var logic = Ui.ClPlace<CustomizableLogicLogicControl>(main, gate);
            var out1 = Ui.ClPlace<CustomizableLogicInOutControl>(main, "Output");
            in1.Location = new System.Drawing.Point(10, 40);
            logic.Location = new System.Drawing.Point(200, 40);
            out1.Location = new System.Drawing.Point(420, 40);
            // Input 0000 and output 0100, the same signals as DrawAnd's first input and its
            // output.
            Ui.ClSetSignal(in1, "0000");
            Ui.ClSetSignal(out1, "0100");
            Ui.ClWire(in1.OutList[0], logic.InList[0]);
            Ui.ClWire(logic.OutList[0], out1.InList[0]);
            return logic;
        }

        private static void SetTime(CustomizableLogicLogicControl delay, decimal time)
        {
            Ui.ClAnswerDialog<CustomizableLogicLogicPropertyDialog>(d =>
            {
                // The dialog is answered before ShowPropertyDialog opens it. The first visible
                // parameter box is the delay's time.
                d.Controls.OfType<CustomizableLogicParameterNumericUpDown>().First(c => c.Visible).Value = time;
                d.AcceptButton.PerformClick();
            });
            delay.ShowPropertyDialog();
        }

        private static void Assign(MainForm main, CustomizableLogicForm form)
        {
            Ui.ClClick(main, "CustomizableLogic_FunctionCode_ToolStripButton");
            // A failed check leaves the form unassigned, and the assertion message then lists
            // every output row.
            Assert.True(form.IsAssigned, string.Join(" / ", Ui.ClOutputRows(form)));
        }

        /// <summary>Write button → write dialog "Write" → its messages answered OK.</summary>
        private static List<string> WriteToDrive(MainForm main)
        {
            var texts = new List<string>();
            // Up to four message boxes from the write are answered and recorded. The list is
            // returned so callers can check the first one, such as the "finished" text.
            Ui.ClAnswerMessageBoxes(texts, 4);
            // The Write button is clicked through BeginInvoke so it runs after the write dialog
            // has finished showing.
            Ui.ClAnswerDialog<CustomizableLogicInverterWriteDialog>(d => d.BeginInvoke((Action)(() => Ui.ClControls<Button>(d).First(b => b.Text == CustomizableLogicResources.WriteToInverter_Button_Write).PerformClick())));
            Ui.ClClick(main, "CustomizableLogic_WriteToInverter_ToolStripButton");
            return texts;
        }

        /// <summary>Compare button → "with the drive" (or with <paramref name="file"/>) → the result dialog's differing codes (and its CSV when a path is given).</summary>
        private static List<string> CompareWithDrive(MainForm main, List<string> texts, string csvPath = null, string file = null)
        {
            // Stays null when no result dialog appears, which callers take as "no result" (for
            // example, when the drive does not answer).
            List<string> codes = null;
            Ui.ClAnswerMessageBoxes(texts, 4);
            // In the selection dialog, the file choice is ticked and its path typed only when a
            // file is given. Otherwise the dialog's default is kept before OK.
            Ui.ClAnswerDialog<CustomizableLogicCompareSelectDialog>(d => d.BeginInvoke((Action)(() =>
            {
                if (file != null)
                {
                    Ui.ClControls<RadioButton>(d).First(r => r.Text == CustomizableLogicResources.CompareSelect_File).Checked = true;
                    Ui.ClControls<TextBox>(d).First().Text = file;
                }
                Ui.ClControls<Button>(d).First(b => b.Text == Properties.Resources.Str_ButtonOK).PerformClick();
            })));
            // ClRows gives the codes listed as different. They are read at once, and the save and
            // close are posted so they run after the dialog is up.
            Ui.ClAnswerDialog<CustomizableLogicCompareResultDialog>(d =>
            {
                codes = d.ClRows();
                d.BeginInvoke((Action)(() =>
                {
                    if (csvPath != null)
                    {
                        // The CSV save dialog is answered before button_Save opens it. The result
                        // dialog is then closed either way.
                        Ui.ClAnswerFileDialog(csvPath);
                        Ui.Find<Button>(d, "button_Save").PerformClick();
                    }
                    d.Close();
                }));
            });
            Ui.ClClick(main, "CustomizableLogic_Compare_ToolStripButton");
            return codes;
        }

        private static ushort ReadFromDrive(string code)
        {
            // A direct online link to station 1 that bypasses the UI, so tests read the drive's
            // own value.
            var online = new CustomizableLogicOnline((short)1);
            var funcCode = new PrdParaFuncCode(code);
            // The read must succeed. The value comes back in the code object and is cast to
            // ushort.
            Assert.True(online.ReadFunctionCode(funcCode, false));
            return (ushort)funcCode.Value;
        }

        /// <summary>
        /// A wrong drive model stops a compare at the model question. After a write, the compare
        /// then reports no difference.
        /// </summary>
        [Fact]
        public void WriteToDriveThenCompareReportsNoDifference()
        {
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                DrawAssignedDelay(main, form, 3.5m);

                // a drive of another model: Cancel at the model question ends the compare with no result
                SimulatedDrive drive = SimulatedDrives.FindByStation(1);
                byte kisyu = drive.KisyuCode;
                // Adding one to the drive's model code makes the model check fail. The finally
                // block restores it even if an assertion throws.
                drive.KisyuCode = (byte)(kisyu + 1);
                try
                {
                    var texts = new List<string>();
                    bool comparing = true, resultShown = false;
                    // Cancel is the answer to the model question. It must be the only message,
                    // recorded in texts.
                    Ui.AnswerMessageBox(texts, DialogResult.Cancel);
                    Ui.ClAnswerDialog<CustomizableLogicCompareSelectDialog>(d => d.BeginInvoke((Action)(() => Ui.ClControls<Button>(d).First(b => b.Text == Properties.Resources.Str_ButtonOK).PerformClick())));
                    // a result window is closed while this compare runs, and left to the later compare
                    Ui.Answer(f =>
                    {
                        if (!comparing || !(f is CustomizableLogicCompareResultDialog))
                        {
                            return false;
                        }
                        resultShown = true;
                        f.BeginInvoke((Action)f.Close);
                        return true;
                    });
                    Ui.ClClick(main, "CustomizableLogic_Compare_ToolStripButton");
                    // From here on the handler above ignores result dialogs.
                    comparing = false;
                    Assert.Single(texts);
                    // Cancel ended the compare before a result window opened.
                    Assert.False(resultShown);
                }
                finally
                {
                    drive.KisyuCode = kisyu;
                }

                WriteToDrive(main);
                // After the write, U01 holds 10 for the delay step. The time 3.5 is stored in
                // hundredths as U04 = 350.
                Assert.Equal(10, ReadFromDrive("U01"));
                Assert.Equal(350, ReadFromDrive("U04"));
                var codes = CompareWithDrive(main, new List<string>());
                // A compare with no result dialog (null) and one listing no codes both count as no
                // difference.
                Assert.True(codes == null || codes.Count == 0, codes == null ? "" : string.Join(",", codes));
            });
        }

        [Fact]
        public void CompareWithADriveThatDoesNotAnswerGetsTheCommunicationMessage()
        {
            var texts = new List<string>();
            List<string> codes = null;
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                DrawAssignedDelay(main, form, 1.5m);
                // For the body only, the drives ini marks drive 0 offline, so the compare cannot
                // reach it.
                Ui.WithDrivesIni(new Dictionary<string, string> { { "Drive0_Online", "0" } }, () =>
                {
                    Ui.Pause(1500);
                    // the model check cannot ask the drive and asks whether to go on
                    Ui.ClAnswerDialog<AlmeTo.Dialog_GModel>(d => d.BeginInvoke((Action)(() => Ui.ClControls<Button>(d).First(b => b.Text == ALRIRIO.Properties.Resources.Str_ButtonOK).PerformClick())));
                    codes = CompareWithDrive(main, texts);
                });
            });
            // The compare ended before a result dialog, and the only message is the communication
            // text.
            Assert.Null(codes);     // no result
            Assert.Equal(new[] { "The drive does not answer. Check the connection and the station number." }, texts);
        }

        /// <summary>
        /// After a write, changing only the delay time shows one differing code, both in the result
        /// dialog and in its saved CSV.
        /// </summary>
        [Fact]
        public void ChangedParameterIsTheOnlyDifferenceInCompareAndItsCsv()
        {
            string csv = Path.Combine(Ui.ClTempDir(), "compare.csv");
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                var delay = DrawAssignedDelay(main, form, 1.5m);
                WriteToDrive(main);
                // Changing 1.5 to 4.25 and reassigning changes U04 from 150 to 425, while every
                // other code stays as written.
                SetTime(delay, 4.25m);
                Assign(main, form);
                var codes = CompareWithDrive(main, new List<string>(), csv);
                Assert.Equal(new[] { "U04" }, codes.ToArray());
            });
            // The CSV names the differing U04, and not U01, which is the same on both sides.
            string text = File.ReadAllText(csv);
            Assert.Contains("U04", text);
            Assert.DoesNotContain("U01", text);
        }

        /// <summary>
        /// A compare can use a saved .cml file in place of the drive. Here it shows the time
        /// changed after saving.
        /// </summary>
        [Fact]
        public void CompareWithASavedProjectListsTheChangedCode()
        {
            string path = Path.Combine(Ui.ClTempDir(), "Compared.cml");
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                var delay = DrawAssignedDelay(main, form, 1.5m);
                Ui.ClAnswerFileDialog(path);
                Ui.ClClick(main, "Save_ToolStripMenuItem");
                SetTime(delay, 4.25m);
                Assign(main, form);
                var texts = new List<string>();
                var codes = CompareWithDrive(main, texts, null, path);
                Assert.Equal(new[] { "U04" }, codes.ToArray());
                // No message boxes appear when comparing with a file.
                Assert.Empty(texts);
            });
        }

        [Fact]
        public void OverAKeypadLinkTheCompareReadsThroughTheKeypad()
        {
            var texts = new List<string>();
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                DrawAssignedDelay(main, form, 1.5m);
                UseKeypadLink(main);
                string destination = null;
                // Records the destination shown in the result dialog, then closes it.
                Ui.ClAnswerDialog<CustomizableLogicCompareResultDialog>(d =>
                {
                    destination = Ui.Find<TextBox>(d, "textBox_Destination").Text;
                    d.BeginInvoke((Action)(() => d.Close()));
                });
                CompareWithDrive(main, texts);
                // Over the keypad link, the destination text starts with "Keypad".
                Assert.StartsWith("Keypad", destination);
                Assert.Empty(texts);
                // Switches back off the keypad so later tests talk to the drive directly.
                Ui.UseUsbLink(main, false);
            });
        }

        /// <summary>Communication settings: the link goes through a keypad on USB.</summary>
        private static void UseKeypadLink(MainForm main)
        {
            // Selects USB with the touch panel as the target. The API check must then report the
            // panel connected.
            Ui.UseUsbLink(main, true, CommunicationViewData.USB_TARGET_PANEL);
            Assert.True(API.Is_TouchPanel_Connect_Check());
        }

        /// <summary>
        /// The start/stop dialog's Run and Stop buttons set the drive's U00 to 1 and back to 0.
        /// </summary>
        [Fact]
        public void StartStopChangesTheDriveRunCode()
        {
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                var texts = new List<string>();
                // -1 is never a valid read, so the assertion fails if the answer never ran.
                int afterRun = -1;
                Ui.ClAnswerMessageBoxes(texts, 4);
                Ui.ClAnswerDialog<CustomizableLogicStartStopDialog>(d => d.BeginInvoke((Action)(() =>
                {
                    // U00 is read while the dialog is still open, between Run and Stop.
                    Ui.ClControls<Button>(d).First(b => b.Text == Properties.Resources.Schedule_TypeRun).PerformClick();
                    afterRun = ReadFromDrive("U00");
                    Ui.ClControls<Button>(d).First(b => b.Text == Properties.Resources.Schedule_Stop).PerformClick();
                    d.Close();
                })));
                Assert.Equal(0, ReadFromDrive("U00"));
                Ui.ClClick(main, "CustomizableLogic_U00StartStop_ToolStripButton");
                Assert.Equal(1, afterRun);
                // The Run and Stop clicks each show one message box.
                Assert.Equal(2, texts.Count);
                Assert.Equal(0, ReadFromDrive("U00"));
            });
        }

        /// <summary>
        /// The logic is started on the drive, and two symbols are monitored. The logic symbol's
        /// monitor codes and the output's label must show the running values, and monitoring must
        /// stop on the second click.
        /// </summary>
        [Fact]
        public void MonitorShowsTheRunningLogicsValuesAndStops()
        {
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                // input 0000 (run forward, off while the drive stands) → NOT → output: the output is on
                var not = DrawInGateOut(main, "NOT");
                Assign(main, form);
                WriteToDrive(main);
                // One message box (the start) is answered. The dialog only clicks Run and closes,
                // so the logic stays running.
                Ui.ClAnswerMessageBoxes(new List<string>(), 1);
                Ui.ClAnswerDialog<CustomizableLogicStartStopDialog>(d => d.BeginInvoke((Action)(() =>
                {
                    Ui.ClControls<Button>(d).First(b => b.Text == Properties.Resources.Schedule_TypeRun).PerformClick();
                    d.Close();
                })));
                Ui.ClClick(main, "CustomizableLogic_U00StartStop_ToolStripButton");
                Assert.Equal(1, ReadFromDrive("U00"));

                // The one Output symbol of the drawing, found by its InOut kind.
                var out1 = Ui.ClCanvas(form).GetControlList<CustomizableLogicInOutControl>().Single(c => c.InOut == CustomizableLogicInOutControl.InOuts.Output);
                // A copy of the NOT's image before monitoring, compared at the end to show that
                // monitoring redrew it.
                var notImage = new System.Drawing.Bitmap(not.BackgroundImage);
                // Monitor is ticked from each symbol's context menu before the toolbar button
                // starts monitoring.
                Ui.ClContextMenu(not, CustomizableLogicResources.Menu_Monitor);
                Ui.ClContextMenu(out1, CustomizableLogicResources.Menu_Monitor);
                Ui.ClClick(main, "CustomizableLogic_Monitor_ToolStripButton");
                Assert.True(form.IsMonitoring);
                // The form's private monitor manager and the control's private GetMonitorFuncList
                // are reached by reflection to read the monitored values.
                var manager = typeof(CustomizableLogicForm).GetField("m_monitorFuncCodeManager", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
                var getList = typeof(CustomizableLogicMonitorControl).GetMethod("GetMonitorFuncList", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                // WA00 of step 1: bit0 input 1 (off), bit8 output (on)
                Ui.WaitUntil(() =>
                {
                    // Polls for up to 8000 ms until the first monitored code is WA00 with value
                    // 0x100: bit 8 set and bit 0 clear.
                    var list = getList.Invoke(not, new[] { manager }) as PrdParaMonFuncList;
                    return list != null && list.Count > 0 && list[0].FuncCode == "WA00" && list[0].Value == 0x100;
                }, 8000);
                // the output shows its bit and WA04 in format 5 (0.01); the logic symbol its values
                string shown = null;
                // Builds the label the output should show, for example WA04 = 150 giving
                // "ON/1.50". The label is drawn through the private DrawInOut, and the test waits
                // until the output's image matches it pixel for pixel.
                Ui.WaitUntil(() =>
                {
                    var list = getList.Invoke(out1, new[] { manager }) as PrdParaMonFuncList;
                    if (list == null) return false;
                    PrdParaFuncCode wa04 = list.Cast<PrdParaFuncCode>().Single(c => c.FuncCode == "WA04");
                    shown = "ON/" + (wa04.Value / 100.0).ToString("F2", System.Globalization.CultureInfo.InvariantCulture);
                    return SameImage(out1.BackgroundImage, (System.Drawing.Image)Ui.ClInvoke(out1, "DrawInOut", true, shown));
                }, 8000);
                // The NOT's image changed from the copy taken before monitoring.
                Assert.False(SameImage(not.BackgroundImage, notImage));
                Ui.ClClick(main, "CustomizableLogic_Monitor_ToolStripButton");
                // Stopping may finish later, so the test polls up to 5000 ms for IsMonitoring to
                // go false.
                Ui.WaitUntil(() => !form.IsMonitoring, 5000);

                // the logic is stopped again (the drive keeps its state for the later tests)
                Ui.ClAnswerMessageBoxes(new List<string>(), 1);
                Ui.ClAnswerDialog<CustomizableLogicStartStopDialog>(d => d.BeginInvoke((Action)(() =>
                {
                    Ui.ClControls<Button>(d).First(b => b.Text == Properties.Resources.Schedule_Stop).PerformClick();
                    d.Close();
                })));
                Ui.ClClick(main, "CustomizableLogic_U00StartStop_ToolStripButton");
                Assert.Equal(0, ReadFromDrive("U00"));
            });
        }

        /// <summary>
        /// Writing from one logic window while another window monitors the drive shows the
        /// Monitor_Stopping warning.
        /// </summary>
        [Fact]
        public void WriteWhileAnotherLogicWindowMonitorsGetsTheWarning()
        {
            List<string> texts = null;
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm first = Ui.ClNewLogicProject(main);
                DrawInGateOut(main, "NOT");
                // The first window's input symbol is marked for monitoring before the toolbar
                // button starts it.
                var input = Ui.ClCanvas(first).GetControlList<CustomizableLogicInOutControl>().First(c => c.InOut == CustomizableLogicInOutControl.InOuts.Input);
                Ui.ClContextMenu(input, CustomizableLogicResources.Menu_Monitor);
                Ui.ClClick(main, "CustomizableLogic_Monitor_ToolStripButton");
                Assert.True(first.IsMonitoring);

                // The new window becomes the active one. Placements, assignment and the write
                // below act on it, and the first window is activated again later.
                CustomizableLogicForm second = Ui.ClNewLogicProject(main);
                DrawInGateOut(main, "NOT");
                Assign(main, second);
                texts = WriteToDrive(main);

                // The first window is activated so the Monitor button stops its monitoring.
                first.Activate();
                Ui.ClClick(main, "CustomizableLogic_Monitor_ToolStripButton");
                Ui.WaitUntil(() => !first.IsMonitoring, 5000);
            });
            // The only message from the write is the warning that monitoring stops.
            Assert.Equal(new[] { CustomizableLogicResources.Monitor_Stopping }, texts);
        }

        /// <summary>
        /// Online operation in one click: it assigns, compares, writes from the result dialog, runs
        /// the logic and starts monitoring.
        /// </summary>
        [Fact]
        public void OnlineOperationAssignsComparesWritesRunsAndMonitors()
        {
            var texts = new List<string>();
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                var not = DrawInGateOut(main, "NOT");
                Ui.ClContextMenu(not, CustomizableLogicResources.Menu_Monitor);
                // the drive holds another logic: the compare finds differences
                Assert.True(new CustomizableLogicOnline((short)1).WriteFunctionCode(new PrdParaFuncCode("U01", 0), false));
                List<string> codes = null;
                Ui.ClAnswerMessageBoxes(texts, 6);
                // Takes the differing codes, then presses the result dialog's write button, which
                // leads to the write dialog answered next.
                Ui.ClAnswerDialog<CustomizableLogicCompareResultDialog>(d =>
                {
                    codes = d.ClRows();
                    d.BeginInvoke((Action)(() => Ui.Find<Button>(d, "button_WriteToInverter").PerformClick()));
                });
                Ui.ClAnswerDialog<CustomizableLogicInverterWriteDialog>(d => d.BeginInvoke((Action)(() => Ui.ClControls<Button>(d).First(b => b.Text == CustomizableLogicResources.WriteToInverter_Button_Write).PerformClick())));
                Ui.ClClick(main, "CustomizableLogic_OnlineOperation_ToolStripButton");
                Assert.True(form.IsAssigned);
                // U01 was among the differences. After the write it holds 3 for the NOT step, and
                // the logic runs (U00 = 1).
                Assert.Contains("U01", codes);
                Assert.Equal(3, ReadFromDrive("U01"));
                Assert.Equal(1, ReadFromDrive("U00"));
                Assert.True(form.IsMonitoring);
                Ui.ClClick(main, "CustomizableLogic_Monitor_ToolStripButton");
                Ui.WaitUntil(() => !form.IsMonitoring, 5000);
                // U00 is written back to 0 directly so the logic is stopped for later tests.
                Assert.True(new CustomizableLogicOnline((short)1).WriteFunctionCode(new PrdParaFuncCode("U00", 0), false));
            });
            // the write's end, then the user function codes written after the logic
            Assert.Equal(CustomizableLogicResources.WriteToInverter_Finished, texts[0]);
            // Three messages in all, and the first is the write's end.
            Assert.Equal(3, texts.Count);
        }

        /// <summary>
        /// Locking a project with a password saves it and hides its drawing. After a reopen, a
        /// wrong password is refused and the right one shows the drawing again.
        /// </summary>
        [Fact]
        public void LockedProjectAsksForItsPassword()
        {
            string path = Path.Combine(Ui.ClTempDir(), "Locked.cml");
            var messages = new List<string>();
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                Ui.ClPlace<CustomizableLogicLogicControl>(main, "AND");
                var tree = Ui.Find<CustomizableLogicTreeView>(form, "treeView");
                // The two text boxes take the password and its confirmation, both "secret", before
                // OK.
                Ui.ClAnswerDialog<CustomizableLogicPasswordLockDialog>(d =>
                {
                    var boxes = Ui.ClControls<TextBox>(d).ToList();
                    boxes[0].Text = "secret";
                    boxes[1].Text = "secret";
                    Ui.ClControls<Button>(d).First(b => b.Text == Properties.Resources.Str_ButtonOK).PerformClick();
                });
                Ui.AnswerMessageBox(new List<string>());        // save before locking
                Ui.ClAnswerFileDialog(path);
                // The lock handler is called directly. It saves to the answered path and then
                // locks.
                Ui.ClInvoke(tree, "menuItem_Project_PasswordLock_Click", tree, EventArgs.Empty);
                Assert.True(form.IsProjectLocked);
                Assert.True(File.Exists(path));
                // While locked, the window shows no program tabs.
                Assert.Equal(0, CustomizableLogicTabControl.FindIn(form).TabCount);
                form.Close();

                CustomizableLogicForm reopened = Ui.ClOpenLogicProject(main, path);
                Assert.True(reopened.IsProjectLocked);
                Assert.Equal(0, CustomizableLogicTabControl.FindIn(reopened).TabCount);     // no drawing before the password
                var tree2 = Ui.Find<CustomizableLogicTreeView>(reopened, "treeView");
                Ui.AnswerMessageBox(messages);
                // Both tries happen in one posted callback: "wrong" gets the incorrect-password
                // message, and "secret" then unlocks.
                Ui.ClAnswerDialog<CustomizableLogicPasswordUnlockDialog>(d => d.BeginInvoke((Action)(() =>
                {
                    TextBox box = Ui.ClControls<TextBox>(d).First();
                    Button ok = Ui.ClControls<Button>(d).First(b => b.Text == Properties.Resources.Str_ButtonOK);
                    box.Text = "wrong";
                    ok.PerformClick();
                    box.Text = "secret";
                    ok.PerformClick();
                })));
                Ui.ClInvoke(tree2, "menuItem_Project_PasswordUnlock_Click", tree2, EventArgs.Empty);
                Assert.False(reopened.IsProjectLocked);
                Assert.Equal(new[] { "AND" }, Ui.ClCanvas(reopened).GetControlList<CustomizableLogicSymbolControl>().Select(c => c.SymbolName).ToArray());
            });
            // Exactly one message was shown: the incorrect-password one for the wrong try.
            Assert.Equal(new[] { CustomizableLogicResources.Lock_PasswordIncorrect }, messages.ToArray());
        }

        /// <summary>Tree: master FB root "New" (2 inputs, 1 output) and the new master FB's "Save".</summary>
        private static CustomizableLogicMasterFbNode CreateAndSaveMasterFb(CustomizableLogicTreeView tree, string name)
        {
            // Name, 2 inputs and 1 output are entered in the FB property dialog that the New
            // handler opens.
            Ui.ClAnswerDialog<CustomizableLogicFunctionBlockPropertyDialog>(d =>
            {
                Ui.ClControls<TextBox>(d).First().Text = name;
                var counts = Ui.ClControls<NumericUpDown>(d).ToList();
                counts[0].Value = 2;
                counts[1].Value = 1;
                Ui.ClControls<Button>(d).First(b => b.Text == Properties.Resources.Str_ButtonOK).PerformClick();
            });
            Ui.ClInvoke(tree, "menuItem_MasterFbRoot_New_Click", tree, EventArgs.Empty);
            var node = MasterFb(tree, name);
            // The node is selected first, as each master-FB handler here is called after its node
            // is selected.
            tree.SelectedNode = node;
            Ui.ClInvoke(tree, "menuItem_MasterFb_Save_Click", tree, EventArgs.Empty);
            return node;
        }

        private static CustomizableLogicMasterFbNode MasterFb(CustomizableLogicTreeView tree, string name)
        {
            // SingleOrDefault gives null for a missing name and throws if two master FBs share it.
            return tree.MasterFbRootNode.Nodes.Cast<TreeNode>().OfType<CustomizableLogicMasterFbNode>().SingleOrDefault(n => n.FunctionBlockName == name);
        }

        [Fact]
        public void MasterFbExportImportRoundTripRestoresTheFb()
        {
            // A name made unique from a Guid (6 hex digits), so master FB files from other runs
            // cannot clash with it.
            string name = "XFB" + Guid.NewGuid().ToString("N").Substring(0, 6);
            string exfbl = Path.Combine(Ui.ClTempDir(), "blocks.exfbl");
            var texts = new List<string>();
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                var tree = Ui.Find<CustomizableLogicTreeView>(form, "treeView");
                var node = CreateAndSaveMasterFb(tree, name);
                // Checking the node chooses it for export. The export writes the .exfbl file and
                // answers up to two messages.
                node.Checked = true;
                Ui.ClAnswerFileDialog(exfbl);
                Ui.ClAnswerMessageBoxes(texts, 2);
                Ui.ClInvoke(tree, "menuItem_MasterFb_Export_Click", tree, EventArgs.Empty);
                Assert.True(File.Exists(exfbl), string.Join(" / ", texts));

                tree.SelectedNode = node;
                Ui.ClAnswerMessageBoxes(texts, 1);
                Ui.ClInvoke(tree, "menuItem_MasterFb_Delete_Click", tree, EventArgs.Empty);
                Assert.Null(MasterFb(tree, name));
                // Besides deleting the node, any files of this FB left in the master FB folder are
                // deleted, so the import can only take it from the .exfbl.
                foreach (string f in Directory.GetFiles(CustomizableLogicIni.CSTMINF.MasterFBFullPath, name + ".*")) File.Delete(f);

                Ui.ClAnswerFileDialog(exfbl);
                Ui.ClAnswerMessageBoxes(texts, 2);
                Ui.ClInvoke(tree, "menuItem_MasterFbRoot_Import_Click", tree, EventArgs.Empty);
                var restored = MasterFb(tree, name);
                Assert.NotNull(restored);
                // The imported FB keeps its 2 inputs.
                Assert.Equal(2, restored.FunctionBlockInfo.InCount);
            });
        }

        /// <summary>
        /// A master FB saved from one project window is in the tool box of a second project.
        /// </summary>
        [Fact]
        public void MasterFbSavedFromOneProjectIsUsedInAnother()
        {
            string name = "MFB" + Guid.NewGuid().ToString("N").Substring(0, 6);
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm first = Ui.ClNewLogicProject(main);
                var tree = Ui.Find<CustomizableLogicTreeView>(first, "treeView");
                CreateAndSaveMasterFb(tree, name);
                // Saving wrote at least one file named after the FB into the master FB folder.
                Assert.NotEmpty(Directory.GetFiles(CustomizableLogicIni.CSTMINF.MasterFBFullPath, name + ".*"));

                CustomizableLogicForm second = Ui.ClNewLogicProject(main);
                Assert.NotSame(first, second);
                var fb = Ui.ClPlace<CustomizableLogicFunctionBlockControl>(main, name);
                // The FB lands on the second window's canvas with the 2 inputs and 1 output it was
                // given.
                Assert.Same(second, fb.CanvasControl.CustomizableLogicForm);
                Assert.Equal(2, fb.InList.Count);
                Assert.Equal(1, fb.OutList.Count);
            });
        }

        /// <summary>The terminal's property dialog: its FB terminal number (1 on).</summary>
        private static void SetFbTerminal(CustomizableLogicInOutControl symbol, int number)
        {
            Ui.ClAnswerDialog<CustomizableLogicInOutPropertyDialog>(d =>
            {
                // The terminal combo box is the one whose first item is "-". Index 0 is "-" and
                // index n is terminal n, so number 2 selects item 2.
                Ui.ClControls<ComboBox>(d).Single(c => c.Items.Count > 0 && Equals(c.Items[0], "-")).SelectedIndex = number;
                Ui.Find<Button>(d, "button_OK").PerformClick();
            });
            symbol.ShowPropertyDialog();
            // The chosen terminal number comes back as FbInOutNo.
            Assert.Equal(number, symbol.FbInOutNo);
        }

        /// <summary>
        /// A program using a master FB with logic inside it checks, assigns and writes. The FB's
        /// inner AND becomes step 1.
        /// </summary>
        [Fact]
        public void ProgramWithAMasterFbChecksAssignsAndWrites()
        {
            string name = "IL" + Guid.NewGuid().ToString("N").Substring(0, 6);
            List<string> texts = null;
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                var tree = Ui.Find<CustomizableLogicTreeView>(form, "treeView");
                var node = CreateAndSaveMasterFb(tree, name);
                // inside the master FB: FB inputs 1 and 2 -> AND -> FB output 1
                tree.SelectedNode = node;
                // Opening the master FB puts its contents on the active canvas, so the placements
                // below go inside the FB.
                Ui.ClInvoke(tree, "menuItem_MasterFb_Open_Click", tree, EventArgs.Empty);
                var fbIn1 = Ui.ClPlace<CustomizableLogicInOutControl>(main, "Input");
                var fbIn2 = Ui.ClPlace<CustomizableLogicInOutControl>(main, "Input");
                var and = Ui.ClPlace<CustomizableLogicLogicControl>(main, "AND");
                var fbOut = Ui.ClPlace<CustomizableLogicInOutControl>(main, "Output");
                fbIn1.Location = new System.Drawing.Point(10, 40);
                fbIn2.Location = new System.Drawing.Point(10, 160);
                and.Location = new System.Drawing.Point(200, 60);
                fbOut.Location = new System.Drawing.Point(420, 80);
                // FB inputs 1 and 2 and FB output 1 tie the inner terminals to the FB symbol's
                // InList and OutList.
                SetFbTerminal(fbIn1, 1);
                SetFbTerminal(fbIn2, 2);
                SetFbTerminal(fbOut, 1);
                Ui.ClWire(fbIn1.OutList[0], and.InList[0]);
                Ui.ClWire(fbIn2.OutList[0], and.InList[1]);
                Ui.ClWire(and.OutList[0], fbOut.InList[0]);
                tree.SelectedNode = node;
                // Saving again stores the inner drawing in the master FB.
                Ui.ClInvoke(tree, "menuItem_MasterFb_Save_Click", tree, EventArgs.Empty);

                // the program: 0002, 0001 -> the FB -> 0101
                CustomizableLogicTabControl.FindIn(form).SelectedIndex = 0;
                CustomizableLogicInOutControl in1, in2, out1;
                var fb = DrawTwoInOneOut<CustomizableLogicFunctionBlockControl>(main, name, "0002", "0001", "0101", out in1, out in2, out out1);
                Ui.AnswerMessageBox(new List<string>());
                Assign(main, form);
                texts = WriteToDrive(main);
            });
            Assert.Equal(CustomizableLogicResources.WriteToInverter_Finished, texts[0]);
            // Step 1 is the AND inside the FB, and U01 = 1 matches the AND's value in the plain
            // AND test.
            Assert.Equal(1, ReadFromDrive("U01"));             // step 1: the AND inside the FB
        }

        /// <summary>
        /// The user function dialog writes U05 to the drive, saves the values to CSV, and restores
        /// them by loading that CSV and writing again.
        /// </summary>
        [Fact]
        public void UserFunctionCsvRoundTripThroughTheDriveRestoresValues()
        {
            string csv = Path.Combine(Ui.ClTempDir(), "user.csv");
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                var texts = new List<string>();
                Ui.ClClick(main, "CustomizableLogic_UserFunction_ToolStripButton");
                CustomizableLogicUserFunctionDialog dialog = CustomizableLogicUserFunctionDialog.FindOpenForm(form);
                Assert.NotNull(dialog);
                // Finds a dialog button by its resource text.
                Func<string, Button> button = t => Ui.ClControls<Button>(dialog).First(b => b.Text == t);
                var grid = Ui.ClControls<DataGridView>(dialog).First();
                Action<string> setU05 = v =>
                {
                    // The row whose bound item has the code U05 gets the new text value. Two
                    // messages (confirm and written) are answered before the write.
                    DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => ((CustomizableLogicUserFunctionCode)r.DataBoundItem).Code == "U05");
                    row.Cells["Value"].Value = v;
                    Ui.ClAnswerMessageBoxes(texts, 2);                  // confirm, written
                    button(CustomizableLogicResources.WriteToInverter_Button_Write).PerformClick();
                };
                setU05("1.25");
                // The value is stored in hundredths: 1.25 becomes 125, and 3.50 below becomes 350.
                Assert.Equal(125, ReadFromDrive("U05"));
                Ui.ClAnswerFileDialog(csv);
                button(CustomizableLogicResources.UserFunction_SaveCsv).PerformClick();
                Assert.True(File.Exists(csv));
                setU05("3.50");
                Assert.Equal(350, ReadFromDrive("U05"));
                Ui.ClAnswerFileDialog(csv);
                // Loading the CSV saved at 1.25 and writing again brings U05 back from 350 to 125.
                button(CustomizableLogicResources.UserFunction_LoadCsv).PerformClick();
                Ui.ClAnswerMessageBoxes(texts, 2);
                button(CustomizableLogicResources.WriteToInverter_Button_Write).PerformClick();
                Assert.Equal(125, ReadFromDrive("U05"));
                dialog.Close();
            });
            // The CSV starts with the list's section header.
            Assert.StartsWith("[CustomizableLogicUserFunctionCodeList]", File.ReadAllText(csv));
        }

        /// <summary>
        /// A symbol chosen for tracing is saved to the trace settings file with the project name. A
        /// real-time trace window then offers its output as a signal.
        /// </summary>
        [Fact]
        public void TraceSelectionIsSavedForTheTraceWindow()
        {
            var texts = new List<string>();
            string project = null;
            CstmzRtmWaveInfo wave = new CstmzRtmWaveInfo();
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                var delay = DrawAssignedDelay(main, form, 2m);
                // The settings file from an earlier run is deleted, so Load only succeeds on this
                // run's save.
                if (File.Exists(CstmzRtmWaveInfo.GetFilePath())) File.Delete(CstmzRtmWaveInfo.GetFilePath());
                project = form.FileName;
                form.SwitchTraceTarget(delay);          // the symbol's context menu "Trace"
                Ui.AnswerMessageBox(texts);
                // The trace monitor button writes the selection, and the answered message is
                // recorded but not asserted.
                Ui.ClClick(main, "CustomizableLogic_TraceMonitor_ToolStripButton");
                Assert.True(wave.Load());
                // At least one analog entry uses a WA code, the kind the delay's output gives.
                Assert.Contains(wave.AnalogList, a => (a.FncKind + a.FncNo).StartsWith("WA"));

                // a real-time trace window opened now offers the selected symbol's output as a signal
                string name = wave.AnalogList.First(a => (a.FncKind + a.FncNo).StartsWith("WA")).Name;
                // Opens a real-time trace window and picks the saved name as signal 1.
                RealTimeTraceForm trace = Ui.OpenTrace(main, "RealTime_ToolStripButton", d => Ui.Signal(d, 1, name));
                // Array index 1 is the second analog channel, which took the picked signal.
                var ch2 = Ui.Field<RtmWaveInfo>(trace, "rtm").m_stRtmWaveInf.astAnalogCh[1];
                // The channel's wave name is the signal name with "#" added.
                Assert.Equal(name + "#", ch2.szWaveName);
                // The channel's code address is kind << 8 | number. It must decode to the code
                // written as the last word of the name.
                Assert.Equal(name.Split(' ').Last(), PrdParaFuncCode.FromAddress((ushort)((ch2.byFuncCodeKind << 8) | ch2.byFuncCodeNo)));
            });
            Assert.Equal(project, wave.ProjectName);
            File.Delete(CstmzRtmWaveInfo.GetFilePath());    // a later trace window would import it at its start
        }

        private static bool SameImage(System.Drawing.Image a, System.Drawing.Image b)
        {
            // Both images are copied into Bitmaps so GetPixel works whatever the image type. A
            // size difference returns false before any pixel is read.
            var x = new System.Drawing.Bitmap(a);
            var y = new System.Drawing.Bitmap(b);
            if (x.Size != y.Size) return false;
            for (int i = 0; i < x.Width; i++)
                for (int j = 0; j < x.Height; j++)
                    if (x.GetPixel(i, j) != y.GetPixel(i, j)) return false;
            return true;
        }

        private static int CodeOnSheet(FuncCodeForm sheet, string code)
        {
            // Reads the sheet's private code collection by reflection and returns the named code
            // as an unsigned 16-bit value.
            var collection = (WrapFuncCodeCollection)typeof(FuncCodeForm).GetField("funcCodeCollection", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(sheet);
            return collection.getFuncCode(code).getValueUInt16();
        }

        private static string Describe(CustomizableLogicCanvasControl canvas)
        {
            // One line per symbol: name@x,y, plus " p1=" for logic symbols and " no=" for in/out
            // symbols. Sorting makes the text independent of control order.
            var lines = canvas.GetControlList<CustomizableLogicSymbolControl>()
                .Select(s => s.SymbolName + "@" + s.Location.X + "," + s.Location.Y
                    + (s is CustomizableLogicLogicControl ? " p1=" + ((CustomizableLogicLogicControl)s).Parameter1 : "")
                    + (s is CustomizableLogicInOutControl ? " no=" + ((CustomizableLogicInOutControl)s).InOutNo : ""))
                .OrderBy(x => x).ToList();
            // One line per wire, naming both ends by symbol, Point text (such as {X=200,Y=60}) and
            // terminal number. These lines are sorted too and follow the symbol lines.
            lines.AddRange(canvas.LineList.Select(l => "line " + l.From.ParentSymbol.SymbolName + "@" + l.From.ParentSymbol.Location + "#" + l.From.No
                + " -> " + l.To.ParentSymbol.SymbolName + "@" + l.To.ParentSymbol.Location + "#" + l.To.No).OrderBy(x => x));
            return string.Join("\n", lines);
        }

        /// <summary>
        /// The project properties dialog shows the model data. Edit opens the model dialog, and the
        /// capacity picked there is kept in the form after OK.
        /// </summary>
        [Fact]
        public void ProjectPropertiesEditTakesACapacityOfTheModel()
        {
            var shown = new List<string>();
            double held = 0;
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                var tree = Ui.Find<CustomizableLogicTreeView>(form, "treeView");
                TreeNode project = tree.Nodes[0];
                // Joins the six text boxes, notes whether the high version box is left of the low
                // one, and adds the group box title, giving one comparable string per dialog
                // showing.
                Func<Form, string> texts = d => string.Join("|", new[] { "textBox_Model", "textBox_Voltage", "textBox_Capacity", "textBox_Explanation", "textBox_VersionHigh", "textBox_VersionLow" }
                    .Select(n => Ui.Find<TextBox>(d, n).Text))
                    + (Ui.Find<TextBox>(d, "textBox_VersionHigh").Left < Ui.Find<TextBox>(d, "textBox_VersionLow").Left ? "|high first|" : "|low first|")
                    + Ui.Find<GroupBox>(d, "groupBox1").Text;
                // The same right-click path as TreeMenu, but sent only as the window message, then
                // the Properties item of the project node's menu.
                Action properties = () =>
                {
                    // a right click on the project node, then its Properties item
                    System.Drawing.Point at = tree.PointToScreen(project.Bounds.Location + new System.Drawing.Size(5, 5));
                    Ui.ClInvoke(tree, "WndProc", Message.Create(tree.Handle, 0x007B, tree.Handle, (IntPtr)((at.Y << 16) | (at.X & 0xFFFF))));
                    ToolStripItem item = project.ContextMenuStrip.Items.Find("menuItem_Project_Property", false).Single();
                    project.ContextMenuStrip.Close();
                    item.PerformClick();
                };
                // Answers the model dialog that Edit opens: capacity 0.75 kW, then OK.
                Ui.ClAnswerDialog<CustomizableLogicInverterSelectDialog>(d =>
                {
                    Ui.Field<ComboBox>(d, "comboBox_Capacity").SelectedItem = "0.75 kW";
                    Ui.ClControls<Button>(d).First(b => b.Text == Properties.Resources.Str_ButtonOK).PerformClick();
                });
                // Edit opens its dialog from this one: click it outside the answering timer's tick
                Ui.ClAnswerDialog<CustomizableLogicProjectPropertyDialog>(d => d.BeginInvoke((Action)(() =>
                {
                    // The first capture is before editing, the second after Edit has changed the
                    // capacity.
                    shown.Add(texts(d));
                    Ui.Find<TextBox>(d, "textBox_Explanation").Text = "Pump logic";
                    Ui.Find<TextBox>(d, "textBox_VersionHigh").Text = "2";
                    Ui.Find<TextBox>(d, "textBox_VersionLow").Text = "5";
                    Ui.Find<Button>(d, "button_Edit").PerformClick();
                    shown.Add(texts(d));
                    Ui.Find<Button>(d, "button_OK").PerformClick();
                })));
                // The first opening, with Edit and OK.
                properties();
                // After OK, the form's model info holds the new capacity.
                held = form.InverterInfo.Capacity;
                // The second opening only records what is shown and cancels, to show that the
                // edits were kept.
                Ui.ClAnswerDialog<CustomizableLogicProjectPropertyDialog>(d =>
                {
                    shown.Add(texts(d));
                    Ui.Find<Button>(d, "button_Cancel").PerformClick();
                });
                properties();
            });
            // Before Edit the capacity is 1.5 kW with empty explanation and versions 0/0. After
            // Edit and OK it is 0.75 kW with "Pump logic" and 2/5, and the reopened dialog shows
            // the same.
            Assert.Equal(new[]
            {
                "Model A|3-phase 200V|1.5 kW||0|0|high first|Explanation",
                "Model A|3-phase 200V|0.75 kW|Pump logic|2|5|high first|Explanation",
                "Model A|3-phase 200V|0.75 kW|Pump logic|2|5|high first|Explanation",
            }, shown.ToArray());
            Assert.Equal(0.75, held);
        }

        /// <summary>
        /// Over the keypad link the write first asks for confirmation. Cancel leaves the form
        /// unassigned and the drive unchanged, and OK assigns and writes.
        /// </summary>
        [Fact]
        public void OverAKeypadLinkTheWriteAsksFirstCancelWritesNothingAndOkAssignsAndWrites()
        {
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                SetTime(DrawInGateOut(main, "On delay"), 2.75m);
                UseKeypadLink(main);
                // The drive must not already hold 275, or the unchanged check below would prove
                // nothing.
                ushort before = ReadFromDrive("U04");
                Assert.NotEqual(275, before);
                // Cancel is posted after the confirmation dialog is up.
                Ui.ClAnswerDialog<CustomizableLogicInverterWriteToTPConfirmDialog>(d => d.BeginInvoke((Action)(() => d.CancelButton.PerformClick())));
                Ui.ClClick(main, "CustomizableLogic_WriteToInverter_ToolStripButton");
                Assert.False(form.IsAssigned);
                Assert.Equal(before, ReadFromDrive("U04"));
                // This confirmation answer is registered before WriteToDrive adds its own answers
                // and clicks Write.
                Ui.ClAnswerDialog<CustomizableLogicInverterWriteToTPConfirmDialog>(d => d.BeginInvoke((Action)(() => d.AcceptButton.PerformClick())));
                WriteToDrive(main);
                Assert.True(form.IsAssigned);
                Assert.Equal(10, ReadFromDrive("U01"));
                // The delay's 2.75 is written as 275, and U01 holds 10, the same value as in the
                // direct write test.
                Assert.Equal(275, ReadFromDrive("U04"));
                Ui.UseUsbLink(main, false);
            });
        }

        /// <summary>
        /// The function-code switch's dialog refuses an empty choice. The chosen code's group and
        /// number go to the drive and survive a save and reopen.
        /// </summary>
        [Fact]
        public void AFunctionCodeStepTakesTheCodePickedInItsDialogIntoTheDriveAndTheProjectFile()
        {
            string path = Path.Combine(Ui.ClTempDir(), "FunctionCode.cml");
            var texts = new List<string>();
            bool openAfterEmptyOk = false;
            byte group = 0;
            // GetAddressH gives the group byte of F03, used below as the expected Parameter1.
            Assert.True(PrdParaFuncCode.GetAddressH("F03", ref group));
            Ui.RunProgram(main =>
            {
                CustomizableLogicForm form = Ui.ClNewLogicProject(main);
                var step = DrawInGateOut(main, "Function code switch");
                Ui.AnswerMessageBox(texts);
                Ui.ClAnswerDialog<CustomizableLogicFunctionCodeProrertyDialog>(d => d.BeginInvoke((Action)(() =>
                {
                    ComboBox codes = Ui.ClControls<ComboBox>(d).Single();
                    // With nothing selected, OK shows "Choose a function code." and the dialog
                    // stays visible. Choosing F03 and pressing OK again then closes it.
                    codes.SelectedIndex = -1;
                    d.AcceptButton.PerformClick();
                    openAfterEmptyOk = d.Visible;
                    codes.SelectedItem = codes.Items.Cast<CustomizableLogicFunctionCodePropertyInfo>().First(i => i.Code == "F03");
                    d.AcceptButton.PerformClick();
                })));
                // The protected OnDoubleClick opens the symbol's property dialog as a double-click
                // on it would.
                Ui.ClInvoke(step, "OnDoubleClick", EventArgs.Empty);
                // Parameter1 holds F03's group and Parameter2 its number 3.
                Assert.Equal(new double[] { group, 3 }, new[] { step.Parameter1, step.Parameter2 });
                Assign(main, form);
                WriteToDrive(main);
                // After the write, U01 holds 6006 for this step, and U04 and U05 hold the group
                // and the number.
                Assert.Equal(6006, ReadFromDrive("U01"));
                Assert.Equal(group, ReadFromDrive("U04"));
                Assert.Equal(3, ReadFromDrive("U05"));

                Ui.ClAnswerFileDialog(path);
                Ui.ClClick(main, "Save_ToolStripMenuItem");
                form.Close();
                // The reopened file has only one logic symbol, the switch, and its parameters are
                // unchanged.
                var reopened = Ui.ClCanvas(Ui.ClOpenLogicProject(main, path)).GetControlList<CustomizableLogicLogicControl>().Single();
                Assert.Equal(new double[] { group, 3 }, new[] { reopened.Parameter1, reopened.Parameter2 });
            });
            Assert.True(openAfterEmptyOk);
            Assert.Equal(new[] { "Choose a function code." }, texts);
        }

        /// <summary>
        /// The conversion dialog refuses an upper limit of 700 with the limit message and stays
        /// open. A value of 500 is accepted.
        /// </summary>
        [Fact]
        public void TheConversionDialogRefusesAParameterOverItsUpperLimitAndKeepsAGoodOne()
        {
            var texts = new List<string>();
            bool openAfterRefusal = false;
            Ui.RunProgram(main =>
            {
                Ui.ClNewLogicProject(main);
                var conversion = Ui.ClPlace<CustomizableLogicLogicControl>(main, "Conversion");
                Ui.AnswerMessageBox(texts);
                Ui.ClAnswerDialog<CustomizableLogicConversionPropertyDialog>(d => d.BeginInvoke((Action)(() =>
                {
                    var upperLimit = Ui.Find<CustomizableLogicParameterNumericUpDown>(d, "numericUpDown_Parameter1");
                    // 700 is refused and the dialog stays visible. 500 then closes it and reaches
                    // Parameter1.
                    upperLimit.Value = 700m;
                    Ui.Find<Button>(d, "button_OK").PerformClick();
                    openAfterRefusal = d.Visible;
                    upperLimit.Value = 500m;
                    Ui.Find<Button>(d, "button_OK").PerformClick();
                })));
                Ui.ClInvoke(conversion, "OnDoubleClick", EventArgs.Empty);
                Assert.Equal(500, conversion.Parameter1);
            });
            Assert.True(openAfterRefusal);
            // The one message is the resource format filled with the parameter's label "Output
            // upper limit".
            Assert.Equal(new[] { string.Format(CustomizableLogicResources.Parameter_ExceedsUpperLimit_Format, "Output upper limit") }, texts);
        }
    }
}
