using System; using System.IO; using System.Linq; using System.Windows.Forms; using System.Collections.Generic; using Xunit;
namespace ALRIRIO.Tests {
public class DebugTmp {
  [Fact] public void Probe() {
    var log = new System.Text.StringBuilder();
    try {
    Ui.RunProgram(main => {
      var texts = new List<string>();
      Ui.AnswerMessageBox(texts, DialogResult.No);
      log.AppendLine("r1 " + MessageBox.Show("a","b",MessageBoxButtons.YesNoCancel));
      Ui.AnswerMessageBox(texts, DialogResult.Yes);
      log.AppendLine("r2 " + MessageBox.Show("a","b",MessageBoxButtons.YesNo));
      Ui.AnswerMessageBox(texts, DialogResult.No);
      log.AppendLine("r3 " + MessageBox.Show("a","b",MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk));
    });
    } catch (Exception ex) { log.AppendLine(ex.ToString()); }
    File.WriteAllText("/tmp/t_tmisc/probe.txt", log.ToString());
  }
}}
