using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ALRIRIO;
using Xunit;

namespace ALRIRIO.Tests
{
    /// <summary>The start job: Program.Main up to the main window, then closed again.</summary>
    public class StartTests
    {
        /// <summary>Runs Program.Main on an STA thread; <paramref name="onMainFormIdle"/> runs once the main window is up and idle, and closes it.</summary>
        internal static void RunProgram(Action<MainForm> onMainFormIdle)
        {
            Exception failure = null;
            var thread = new Thread(() =>
            {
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
                        onMainFormIdle(main);
                    }
                    catch (Exception ex)
                    {
                        failure = ex;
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
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(90)), "Program.Main did not return");
            if (failure != null)
            {
                throw new Exception("start failed", failure);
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

        [Fact]
        public void ProgramStartsToMainWindowWithModelDataAndWiredMenus()
        {
            string[] otherForms = null;
            Dictionary<string, Delegate> menu = null, tools = null;
            RunProgram(main =>
            {
                otherForms = Application.OpenForms.Cast<Form>().Where(f => !(f is MainForm) && f.Modal).Select(f => f.GetType().Name).ToArray();
                menu = ClickHandlers(main.MainMenuStrip);
                tools = ClickHandlers(main.Controls.OfType<ToolStrip>().First(s => !(s is MenuStrip) && !(s is StatusStrip)));
            });

            Assert.Empty(otherForms);
            // the model archive was extracted at start
            Assert.True(File.Exists(Path.Combine(Common.getTmpDirPath(), "models.ini")));
            // every menu item wired in the Designer reaches a MainForm method
            Assert.True(menu.Count > 60, "menu handlers: " + menu.Count);
            Assert.All(menu.Values.Concat(tools.Values), d => Assert.IsType<MainForm>(d.Target));
            Assert.Equal("New_ToolStripButton_Click", menu["New_ToolStripMenuItem"].Method.Name);
            Assert.Equal("Open_ToolStripButton_Click", menu["Open_ToolStripMenuItem"].Method.Name);
        }
    }
}
