using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ALRIRIO.Tests
{
    /// <summary>Helpers of the drive-monitor, trial-run, schedule and communication tests.</summary>
    internal static partial class Ui
    {
        /// <summary>Answers the next open/save file dialog with <paramref name="path"/> (types the name, presses Open/Save).</summary>
        internal static void AnswerFileDialog(string path)
        {
            Answer(f =>
            {
                FieldInfo owner = f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic);
                var dialog = owner == null ? null : owner.GetValue(f) as FileDialog;
                if (dialog == null)
                {
                    return false;
                }
                Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Field<Button>(dialog, "openSaveButton").PerformClick();
                return true;
            });
        }

        /// <summary>Answers the next window of type <typeparamref name="T"/> with <paramref name="act"/>.</summary>
        internal static void Answer<T>(Action<T> act) where T : Form
        {
            Answer(f =>
            {
                var t = f as T;
                if (t == null)
                {
                    return false;
                }
                act(t);
                return true;
            });
        }

        /// <summary>A private field of an object (a form's own state that the user sees through it).</summary>
        internal static T Field<T>(object obj, string name)
        {
            for (Type t = obj.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                {
                    return (T)f.GetValue(obj);
                }
            }
            throw new MissingFieldException(obj.GetType().Name, name);
        }

        /// <summary>A user's click on a grid cell.</summary>
        internal static void ClickCell(DataGridView grid, int column, int row)
        {
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(column, row) });
        }

        /// <summary>File > New, the model dialog answered with its defaults (the one model).</summary>
        internal static FuncCodeForm NewSheet(MainForm main)
        {
            Answer(f =>
            {
                if (!(f is AlmeTo.Dialog_Initialization)) return false;
                Find<Button>(f, "button_OK").PerformClick();
                return true;
            });
            int before = main.MdiChildren.Length;
            ClickItem(main, "New_ToolStripMenuItem");
            WaitUntil(() => main.MdiChildren.Length > before);
            return (FuncCodeForm)main.MdiChildren.Last();
        }

        /// <summary>A user's click on a menu or tool strip item of the main window.</summary>
        internal static void ClickItem(MainForm main, string name)
        {
            ToolStripItem item = AllItems(main).First(i => i.Name == name);
            item.PerformClick();
        }

        internal static IEnumerable<ToolStripItem> AllItems(MainForm main)
        {
            var pending = new Stack<ToolStripItem>(main.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()));
            while (pending.Count > 0)
            {
                ToolStripItem item = pending.Pop();
                yield return item;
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

        /// <summary>The MDI child of type <typeparamref name="T"/> that the main window shows.</summary>
        internal static T Child<T>(MainForm main) where T : Form
        {
            return main.MdiChildren.OfType<T>().First(f => !f.IsDisposed);
        }

        /// <summary>
        /// Closes every modal window left open for <paramref name="seconds"/> (one nobody answered)
        /// and notes it in <paramref name="left"/>, so that a broken job fails fast.
        /// </summary>
        internal static void Watchdog(List<string> left, int seconds = 15)
        {
            // Answer's watcher timer belongs to the thread of the program run that made it: a
            // later run (a restart, the next test) needs its own.
            watcher = null;
            var first = new Dictionary<Form, DateTime>();
            var t = new System.Windows.Forms.Timer { Interval = 500 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToArray())
                {
                    DateTime seen;
                    if (!first.TryGetValue(f, out seen))
                    {
                        first[f] = DateTime.Now;
                    }
                    else if (DateTime.Now - seen > TimeSpan.FromSeconds(seconds))
                    {
                        left.Add(f.GetType().Name + " " + f.Text + " " + MessageText(f));
                        f.DialogResult = DialogResult.Cancel;
                    }
                }
            };
            t.Start();
        }

        /// <summary>Like WaitUntil, but says whether the condition came true (no assert).</summary>
        internal static bool WaitFor(Func<bool> condition, int timeoutMs = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>A fresh temp folder for a test's files.</summary>
        internal static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "alririo_tmisc_" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Sets keys of the drive stand-in's settings file (drives.ini beside the exe) for the body,
        /// then puts the file back.
        /// </summary>
        internal static void WithDrivesIni(Dictionary<string, string> keys, Action body)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "drives.ini");
            string original = File.ReadAllText(path);
            try
            {
                SetDrivesIni(path, original, keys);
                body();
            }
            finally
            {
                File.WriteAllText(path, original);
                File.SetLastWriteTimeUtc(path, DateTime.UtcNow);
            }
        }

        internal static void SetDrivesIni(string path, string original, Dictionary<string, string> keys)
        {
            var lines = original.Replace("\r\n", "\n").Split('\n').ToList();
            foreach (var kv in keys)
            {
                int at = lines.FindIndex(l => l.StartsWith(kv.Key + "="));
                if (at >= 0)
                {
                    lines[at] = kv.Key + "=" + kv.Value;
                }
                else
                {
                    lines.Insert(lines.IndexOf("[Drives]") + 1, kv.Key + "=" + kv.Value);
                }
            }
            File.WriteAllText(path, string.Join("\n", lines));
            File.SetLastWriteTimeUtc(path, DateTime.UtcNow.AddSeconds(1));
        }
    }
}
