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
        [Fact]
        public void ProgramStartsToMainWindowWithModelDataAndWiredMenus()
        {
            string[] otherForms = null;
            Dictionary<string, Delegate> menu = null, tools = null;
            Ui.RunProgram(main =>
            {
                otherForms = Application.OpenForms.Cast<Form>().Where(f => !(f is MainForm) && f.Modal).Select(f => f.GetType().Name).ToArray();
                menu = Ui.ClickHandlers(main.MainMenuStrip);
                tools = Ui.ClickHandlers(main.Controls.OfType<ToolStrip>().First(s => !(s is MenuStrip) && !(s is StatusStrip)));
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
