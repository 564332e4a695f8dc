using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ALRIRIO.Tests
{
    /// <summary>What a user does in the customizable-logic editor: its menu/toolbar items, tool box, file dialogs.</summary>
    internal static partial class Ui
    {
        /// <summary>A main-window menu or toolbar item by its Designer name.</summary>
        internal static ToolStripItem ClItem(MainForm main, string name)
        {
            foreach (ToolStrip strip in ClAllStrips(main))
            {
                var pending = new Stack<ToolStripItem>(strip.Items.Cast<ToolStripItem>());
                while (pending.Count > 0)
                {
                    ToolStripItem item = pending.Pop();
                    if (item.Name == name)
                    {
                        return item;
                    }
                    var dropDown = item as ToolStripDropDownItem;
                    if (dropDown != null)
                    {
                        foreach (ToolStripItem child in dropDown.DropDownItems)
                        {
                            pending.Push(child);
                        }
                    }
                }
            }
            throw new Exception("no item " + name);
        }

        private static IEnumerable<ToolStrip> ClAllStrips(Control root)
        {
            foreach (Control c in root.Controls)
            {
                if (c is ToolStrip)
                {
                    yield return (ToolStrip)c;
                }
                foreach (ToolStrip s in ClAllStrips(c))
                {
                    yield return s;
                }
            }
        }

        /// <summary>Clicks a main-window item and asserts it was enabled.</summary>
        internal static void ClClick(MainForm main, string name)
        {
            ToolStripItem item = ClItem(main, name);
            Assert.True(item.Enabled, name + " is disabled");
            item.PerformClick();
        }

        /// <summary>Answers the next modal dialog of type T with <paramref name="act"/>.</summary>
        internal static void ClAnswerDialog<T>(Action<T> act) where T : Form
        {
            Answer(f =>
            {
                T t = f as T;
                if (t == null)
                {
                    return false;
                }
                act(t);
                return true;
            });
        }

        /// <summary>Menu Customizable logic → startup dialog "Create new" → the new editor window.</summary>
        internal static CustomizableLogicForm ClNewLogicProject(MainForm main)
        {
            ClFreshToolBox();
            ClAnswerDialog<CustomizableLogicStartupDialog>(d => Find<Button>(d, "button_CreateNew").PerformClick());
            ClClick(main, "CustomizableLogic_ToolStripMenuItem");
            var form = main.ActiveMdiChild as CustomizableLogicForm;
            Assert.NotNull(form);
            return form;
        }

        /// <summary>Menu Customizable logic → startup dialog "Open file" → file dialog → the editor window.</summary>
        internal static CustomizableLogicForm ClOpenLogicProject(MainForm main, string path)
        {
            ClAnswerFileDialog(path);
            // the file dialog opens from the button: click it outside the answering timer's tick
            ClAnswerDialog<CustomizableLogicStartupDialog>(d => d.BeginInvoke((Action)(() => Find<Button>(d, "button_ReadFile").PerformClick())));
            ClClick(main, "CustomizableLogic_ToolStripMenuItem");
            var form = main.ActiveMdiChild as CustomizableLogicForm;
            Assert.NotNull(form);
            return form;
        }

        /// <summary>Types <paramref name="path"/> into the next open/save file dialog and presses its Open/Save button.</summary>
        internal static void ClAnswerFileDialog(string path)
        {
            Answer(f =>
            {
                FieldInfo ownerField = f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic);
                var dialog = ownerField == null ? null : ownerField.GetValue(f) as FileDialog;
                if (dialog == null)
                {
                    return false;
                }
                Func<string, object> field = n => typeof(FileDialog).GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                ((ComboBox)field("fileNameComboBox")).Text = path;
                ((Button)field("openSaveButton")).PerformClick();
                return true;
            });
        }

        /// <summary>The canvas of the editor's open tab.</summary>
        internal static CustomizableLogicCanvasControl ClCanvas(CustomizableLogicForm form)
        {
            return CustomizableLogicTabControl.FindIn(form).SelectedCustomizableLogicTabPage.CanvasControl;
        }

        /// <summary>Opens the tool box (toolbar button) and double-clicks its item <paramref name="caption"/>: the symbol lands on the open tab.</summary>
        internal static T ClPlace<T>(MainForm main, string caption) where T : CustomizableLogicSymbolControl
        {
            CustomizableLogicToolBox toolBox = CustomizableLogicToolBox.GetInstance();
            if (toolBox != null && toolBox.Visible && toolBox.Project != main.ActiveMdiChild)
            {
                ClClick(main, "CustomizableLogic_ToolBox_ToolStripButton");     // hides it
            }
            if (toolBox == null || !toolBox.Visible)
            {
                ClClick(main, "CustomizableLogic_ToolBox_ToolStripButton");
                toolBox = CustomizableLogicToolBox.GetInstance();
            }
            CustomizableLogicToolBoxItem item = ClToolBoxItems(toolBox).First(i => i.Caption == caption);
            return (T)item.PlaceOnActiveCanvas();
        }

        private static IEnumerable<CustomizableLogicToolBoxItem> ClToolBoxItems(Control root)
        {
            foreach (Control c in root.Controls)
            {
                if (c is CustomizableLogicToolBoxItem)
                {
                    yield return (CustomizableLogicToolBoxItem)c;
                }
                foreach (CustomizableLogicToolBoxItem i in ClToolBoxItems(c))
                {
                    yield return i;
                }
            }
        }

        /// <summary>Drags with the mouse from an output connector to an input connector.</summary>
        internal static void ClWire(CustomizableLogicConnectInfo from, CustomizableLogicConnectInfo to)
        {
            CustomizableLogicSymbolControl s = from.ParentSymbol;
            CustomizableLogicCanvasControl canvas = s.CanvasControl;
            canvas.OnSymbolMouseDown(s, new MouseEventArgs(MouseButtons.Left, 1, from.Location.X - s.Left, from.Location.Y - s.Top, 0));
            canvas.OnSymbolMouseUp(s, new MouseEventArgs(MouseButtons.Left, 1, to.Location.X - s.Left, to.Location.Y - s.Top, 0));
            Assert.True(to.IsConnected, "wire not drawn");
        }

        /// <summary>Opens the symbol's context menu and clicks its item <paramref name="text"/>.</summary>
        internal static void ClContextMenu(CustomizableLogicSymbolControl symbol, string text)
        {
            ContextMenuStrip menu = symbol.ContextMenuStrip;
            // a right click: the window gets WM_CONTEXTMENU at the mouse's screen point
            System.Drawing.Point at = symbol.PointToScreen(new System.Drawing.Point(5, 5));
            ClInvoke(symbol, "WndProc", Message.Create(symbol.Handle, 0x007B, symbol.Handle, (IntPtr)((at.Y << 16) | (at.X & 0xFFFF))));
            ToolStripItem item = menu.Items.Cast<ToolStripItem>().FirstOrDefault(i => i.Text == text);
            Assert.True(item != null, "no context menu item " + text + " in: " + string.Join(",", menu.Items.Cast<ToolStripItem>().Select(i => i.Text)));
            item.PerformClick();
            menu.Close();
        }

        /// <summary>Opens the terminal's property dialog and types its signal number.</summary>
        internal static void ClSetSignal(CustomizableLogicInOutControl symbol, string number)
        {
            Answer(f =>
            {
                if (!(f is CustomizableLogicInOutPropertyDialog))
                {
                    return false;
                }
                Find<CustomizableLogicInOutPropertyControl>(f, "inoutPropertyControl").TextBoxNo.Text = number;
                Find<Button>(f, "button_OK").PerformClick();
                return true;
            });
            symbol.ShowPropertyDialog();
            Assert.Equal(number, symbol.InOutNo);
        }

        /// <summary>The rows of the editor's output grid as "type|code|message".</summary>
        internal static List<string> ClOutputRows(CustomizableLogicForm form)
        {
            var grid = Find<DataGridView>(form, "dataGridView_Output");
            return grid.Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Skip(1).Select(c => Convert.ToString(c.FormattedValue))))
                .ToList();
        }

        internal static IEnumerable<T> ClControls<T>(Control root) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                if (c is T) yield return (T)c;
                foreach (T t in ClControls<T>(c)) yield return t;
            }
        }

        /// <summary>Calls a window's own event handler (a private method named by the Designer).</summary>
        internal static object ClInvoke(object target, string method, params object[] args)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (m != null) return m.Invoke(target, args);
            }
            throw new Exception("no method " + method);
        }

        /// <summary>Answers the next <paramref name="count"/> message boxes with OK, noting their texts.</summary>
        internal static void ClAnswerMessageBoxes(List<string> texts, int count)
        {
            for (int i = 0; i < count; i++)
            {
                AnswerMessageBox(texts);
            }
        }

        /// <summary>The differing function codes listed by a compare result dialog.</summary>
        internal static List<string> ClRows(this CustomizableLogicCompareResultDialog dialog)
        {
            var grid = Find<DataGridView>(dialog, "dataGridView");
            var list = grid.DataSource as System.Collections.IEnumerable;
            if (list == null) return new List<string>();
            return list.Cast<CustomizableLogicCompareResultItem>().Select(i => i.FunctionCode).ToList();
        }

        /// <summary>
        /// The tool box is a process-wide singleton made on an earlier run's (ended) UI thread: a
        /// new one is made on this run's (Ui.RunProgram renews the dialog watcher itself).
        /// </summary>
        internal static void ClFreshToolBox()
        {
            FieldInfo tb = typeof(CustomizableLogicToolBox).GetField("s_instance", BindingFlags.Static | BindingFlags.NonPublic);
            tb.SetValue(null, null);
        }

        internal static string ClTempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "cltest_" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
