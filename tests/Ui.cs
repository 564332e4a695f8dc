using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ALRIRIO.Tests
{
    /// <summary>Drives the program as a user would: starts it through Program.Main, answers its dialogs, waits for its workers.</summary>
    internal static partial class Ui
    {
        /// <summary>
        /// Runs Program.Main on an STA thread; <paramref name="body"/> runs on the UI thread once the main
        /// window is up and idle, then the main window is closed and Main returns.
        /// </summary>
        internal static void RunProgram(Action<MainForm> body)
        {
            Exception failure = null;
            var thread = new Thread(() =>
            {
                FreshUiThread();
                bool done = false;
                int idleCount = 0;
                EventHandler idle = null;
                idle = (s, e) =>
                {
                    MainForm main = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
                    if (done || main == null || !main.Visible || ++idleCount < 3)
                    {
                        return;
                    }
                    done = true;
                    Application.Idle -= idle;
                    try
                    {
                        body(main);
                    }
                    catch (Exception ex)
                    {
                        failure = ex;
                    }
                    handlers.Clear();
                    foreach (Form child in main.MdiChildren)
                    {
                        child.Dispose();
                    }
                    main.Close();
                };
                Application.Idle += idle;
                try
                {
                    typeof(MainForm).Assembly.EntryPoint.Invoke(null, null);
                }
                catch (Exception ex)
                {
                    failure = failure ?? ex;
                }
                if (!done && failure == null)
                {
                    failure = new Exception("the main window never came up");
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(180)), "Program.Main did not return");
            if (failure != null)
            {
                throw new Exception("failed inside the running program", failure);
            }
        }

        /// <summary>
        /// Each run has its own UI thread, but Mono binds a running timer and the WinForms
        /// synchronization context (BackgroundWorker progress and completion) to the thread that made
        /// them: both are made anew on this run's thread.
        /// </summary>
        private static void FreshUiThread()
        {
            if (watcher != null)
            {
                watcher.Stop();
                watcher = null;
            }
            seen.Clear();
            FieldInfo invokeControl = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic);
            if (invokeControl != null)
            {
                var control = new Control();
                control.CreateControl();
                IntPtr handle = control.Handle;
                invokeControl.SetValue(null, control);
            }
        }

        private static readonly List<Func<Form, bool>> handlers = new List<Func<Form, bool>>();
        private static readonly HashSet<Form> seen = new HashSet<Form>();
        private static System.Windows.Forms.Timer watcher;

        /// <summary>
        /// Answers the next modal window (dialog or message box) that <paramref name="handler"/> accepts:
        /// it returns true when it has dealt with the window (clicked a button, closed it).
        /// </summary>
        internal static void Answer(Func<Form, bool> handler)
        {
            handlers.Add(handler);
            if (watcher == null)
            {
                watcher = new System.Windows.Forms.Timer { Interval = 100 };
                watcher.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (!form.Visible || !form.Modal || seen.Contains(form))
                        {
                            continue;
                        }
                        foreach (Func<Form, bool> h in handlers.ToArray())
                        {
                            if (h(form))
                            {
                                seen.Add(form);
                                handlers.Remove(h);
                                break;
                            }
                        }
                    }
                };
            }
            watcher.Start();
        }

        /// <summary>Closes the next message box, noting its text in <paramref name="texts"/>.</summary>
        internal static void AnswerMessageBox(List<string> texts, DialogResult result = DialogResult.OK)
        {
            Answer(f =>
            {
                string text = MessageText(f);
                if (text == null)
                {
                    return false;
                }
                texts.Add(text);
                f.DialogResult = result;
                return true;
            });
        }

        /// <summary>The text of a message box, or null when the window is no message box.</summary>
        internal static string MessageText(Form form)
        {
            FieldInfo field = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return field == null ? null : (string)field.GetValue(form);
        }

        /// <summary>Lets the program's message loop run until <paramref name="condition"/> holds.</summary>
        internal static void WaitUntil(Func<bool> condition, int timeoutMs = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out waiting");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>The click handlers of every item in a menu or tool strip, by item name.</summary>
        internal static Dictionary<string, Delegate> ClickHandlers(ToolStrip strip)
        {
            var result = new Dictionary<string, Delegate>();
            PropertyInfo events = typeof(System.ComponentModel.Component).GetProperty("Events", BindingFlags.Instance | BindingFlags.NonPublic);
            FieldInfo key = typeof(ToolStripItem).GetField("EventClick", BindingFlags.Static | BindingFlags.NonPublic)
                         ?? typeof(ToolStripItem).GetField("ClickEvent", BindingFlags.Static | BindingFlags.NonPublic);
            var pending = new Stack<ToolStripItem>(strip.Items.Cast<ToolStripItem>());
            while (pending.Count > 0)
            {
                ToolStripItem item = pending.Pop();
                var list = (System.ComponentModel.EventHandlerList)events.GetValue(item, null);
                Delegate handler = list[key.GetValue(null)];
                if (handler != null)
                {
                    result[item.Name] = handler;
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
            return result;
        }

        /// <summary>A control of a form by its Designer name, searched through all child controls.</summary>
        internal static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).First();
        }
    }
}
