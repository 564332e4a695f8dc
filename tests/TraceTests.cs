using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ALRIRIO;
using VGX_RTM_Dialog;
using Xunit;

namespace ALRIRIO.Tests
{
    /// <summary>The trace jobs: real-time, historical and trace-back trace, trace files and settings.</summary>
    public class TraceTests
    {
        // ---------------------------------------------------------------- jobs

        [Fact]
        public void RealTimeTrace_StartDrawsTheRunningDriveLive_StopKeepsTheTrace()
        {
            Ui.RunProgram(main =>
            {
                Ui.RunDrive(main, 30);
                RealTimeTraceForm form = Ui.OpenTrace(main, "RealTime_ToolStripButton", d =>
                {
                    Ui.Signal(d, 0, "Output frequency");
                    Ui.DigitalSignal(d, "Run status", "FWD");
                });
                Ui.StartTrace(form);
                // The status is read right after Start, while the trace runs.
                string status = Ui.Find<TextBox>(form, "textBox_traceStatus").Text;
                // Up to 8 s for at least 8 samples.
                Ui.WaitUntil(() => Ui.Doc(form).Access.Data.Count >= 8, 8000);
                Ui.Find<Button>(form, "button_Start_Stop").PerformClick();

                Assert.Equal(Properties.Resources.Str_Trace, status);
                Assert.Equal("A-CH1 Output frequency", Ui.Graph(form).AchY1LnName + " " + Ui.Graph(form).AchY1WaveName);
                Assert.Equal("D-CH1 FWD", Ui.Graph(form).DchY1LnName + " " + Ui.Graph(form).DchY1WaveName);
                // the FWD terminal, on through the run
                Assert.Matches("^1{8,}$", string.Concat(Ui.DigitalSamples(form)));

                Assert.False(Ui.Field<bool>(form, "isTracing"));
                Assert.Equal(Properties.Resources.Str_Stop, Ui.Find<TextBox>(form, "textBox_traceStatus").Text);
                int[] hz = Ui.Samples(form, 1);
                Assert.True(hz.Length >= 8, "samples: " + hz.Length);
                // output frequency in 0.01 Hz: ramping up towards, never past, the 30 Hz command
                Assert.True(hz.Last() > hz.First() || hz.First() == 3000, string.Join(",", hz));
                // Every sample lies between 0 and 3000, that is 0 to 30.00 Hz.
                Assert.All(hz, v => Assert.InRange(v, 0, 3000));
                Assert.True(Ui.Find<Button>(form, "button_Save").Enabled);

                // a click in the graph moves cursor A there: its time and the channel's value under it show
                AxGRPVGLDRLib.AxGrpVGLdr g = Ui.Graph(form);
                TextBox valueA = Ui.Field<ChMonSetting[]>(form, "A_ChMonSetting")[0].GraphDataA;
                // Three quarters across the graph, so the cursor lands well past sample 0.
                int x = ((Control)g).Width * 3 / 4, y = ((Control)g).Height / 2;
                g.RaiseOnMouseDownEvent(g, new AxGRPVGLDRLib._DGrpVGLdrEvents_MouseDownEvent(1, 0, x, y));
                g.RaiseOnMouseUpEvent(g, new AxGRPVGLDRLib._DGrpVGLdrEvents_MouseUpEvent(1, 0, x, y));
                int at = g.CursolXdat;
                Assert.True(at > 0, "cursor at " + at);
                // Cursor A's value is the sample under it in 0.01 Hz, shown with two decimals. For
                // example, 2950 shows as "29.50".
                Assert.Equal((hz[at] / 100.0).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), valueA.Text);
                Assert.NotEqual("", Ui.Find<TextBox>(form, "textBox_Time_A").Text);
            });
        }

        [Fact]
        public void RealTimeTraceSavedAsRt2AndCsv_ReopensFromFileOpenWithTheSameSamplesAndChannels_JpgBmpAndCopyGiveImages()
        {
            string dir = Ui.TempDir();
            Ui.RunProgram(main =>
            {
                Ui.RunDrive(main, 20);
                RealTimeTraceForm form = Ui.OpenTrace(main, "RealTime_ToolStripButton", d =>
                {
                    // Signal takes a 0-based channel, so 1 is A-CH2. Samples takes a 1-based one,
                    // so channel 2 below is the same output current.
                    Ui.Signal(d, 1, "Output current");
                    Ui.DigitalSignal(d, "Run status", "Running");
                });
                Ui.StartTrace(form);
                Ui.WaitUntil(() => Ui.Doc(form).Access.Data.Count >= 5, 8000);
                Ui.Find<Button>(form, "button_Start_Stop").PerformClick();
                int[] ch1 = Ui.Samples(form, 1), ch2 = Ui.Samples(form, 2);
                byte[] d1 = Ui.DigitalSamples(form);
                Assert.Contains((byte)1, d1);

                // The extension picks the format that is saved; the JPG and BMP files are checked
                // below by their decoded format.
                foreach (string name in new[] { "trace.RT2", "trace.CSV", "trace.JPG", "trace.BMP" })
                {
                    // Save As goes through the main window's menu. The trace window is made active
                    // before each save so that it is the window saved.
                    form.Activate();
                    Ui.AnswerFileDialog(Path.Combine(dir, name));
                    Ui.ClickItem(main, "SaveAs_ToolStripMenuItem");
                    Assert.True(File.Exists(Path.Combine(dir, name)), name);
                }
                using (var jpg = System.Drawing.Image.FromFile(Path.Combine(dir, "trace.JPG")))
                using (var bmp = System.Drawing.Image.FromFile(Path.Combine(dir, "trace.BMP")))
                {
                    Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg, jpg.RawFormat);
                    Assert.Equal(System.Drawing.Imaging.ImageFormat.Bmp, bmp.RawFormat);
                    Assert.True(jpg.Width > 100 && bmp.Width > 100);
                }
                // Clearing first means an image on the clipboard can only come from Copy.
                Clipboard.Clear();
                Ui.Find<Button>(form, "button_Copy").PerformClick();
                Assert.True(Clipboard.ContainsImage(), "no image on the clipboard");

                foreach (string name in new[] { "trace.RT2", "trace.CSV" })
                {
                    int before = main.MdiChildren.Length;
                    Ui.AnswerFileDialog(Path.Combine(dir, name));
                    Ui.ClickItem(main, "Open_ToolStripMenuItem");
                    // Each open adds exactly one window, the last in the list, titled with the
                    // file name.
                    Assert.Equal(before + 1, main.MdiChildren.Length);
                    var opened = (RealTimeTraceForm)main.MdiChildren.Last();
                    Assert.Equal(name, opened.Text);
                    // Both file formats must give back the exact sample values and the channel
                    // names.
                    Assert.Equal(ch1, Ui.Samples(opened, 1));
                    Assert.Equal(ch2, Ui.Samples(opened, 2));
                    Assert.Equal("Output current", Ui.Graph(opened).AchY2WaveName);
                    Assert.Equal(d1, Ui.DigitalSamples(opened));
                    Assert.Equal("Running", Ui.Graph(opened).DchY1WaveName);
                }
            });
        }

        [Fact]
        public void TraceBack_AfterTheDriveTrips_ListsTheBankReadsItsWaveformAndDeletesIt()
        {
            Ui.RunProgram(main =>
            {
                var texts = new List<string>();
                Ui.UseUsbLink(main, true);   // the bank list is offered on the USB link
                // TripDrive leaves F07 at 0.1 and the link on USB. The finally block resets the
                // drive, puts F07 back to 6.0 and returns to RS-485, so later tests can run the
                // drive.
                try
                {
                    RealTimeTraceForm form = Ui.OpenTrace(main, "TraceBack_ToolStripButton", d => { });
                    ComboBox banks = Ui.Find<ComboBox>(form, "comboBox_Bank");
                    // Update is pressed once before the trip, so the count is taken from the
                    // drive's list.
                    Ui.Find<Button>(form, "button_TraceBackUpdate").PerformClick();
                    int before = banks.Items.Count;

                    Ui.TripDrive(main);
                    WaitForNewBank(form, banks, before);
                    int listed = banks.Items.Count;   // the trip wrote at least one bank
                    string bank = banks.Items[listed - 1].ToString();
                    // Banks are named "No." followed by their position, and the newest is last.
                    Assert.Equal("No." + banks.Items.Count, bank);

                    banks.SelectedIndex = banks.Items.Count - 1;
                    Ui.Find<Button>(form, "button_ReadTraceBackWaveInfo").PerformClick();
                    // isDrawView turns true once the bank's waveform has been read and drawn.
                    Ui.WaitUntil(() => Ui.Field<bool>(form, "isDrawView"), 8000);
                    int[] hz = Ui.Samples(form, 1);
                    Assert.NotEmpty(hz);

                    Ui.AnswerMessageBox(texts, DialogResult.OK);
                    Ui.Find<Button>(form, "button_TraceBackDelete").PerformClick();
                    // Delete asks once; after OK, exactly the chosen bank is gone from the list.
                    Assert.Equal(listed - 1, banks.Items.Count);
                    Assert.DoesNotContain(bank, banks.Items.Cast<object>().Select(o => o.ToString()));
                }
                finally
                {
                    Ui.ResetDrive(main);
                    Ui.WriteDriveCode(main, "F07", 6.0m);
                    Ui.UseUsbLink(main, false);
                }
            });
        }

        [Fact]
        public void HistoricalTrace_StartAndReload_ShowTheDrivesRecordedHistory()
        {
            Ui.RunProgram(main =>
            {
                Ui.RunDrive(main, 25);
                RealTimeTraceForm form = Ui.OpenTrace(main, "Historical_ToolStripButton", d =>
                {
                    Ui.Signal(d, 0, "Output frequency");
                    A_WaveDetailsSetting ch1 = Ui.Field<A_WaveDetailsSetting[]>(d, "A_ChDetail")[0];
                    Ui.Reach(Ui.Field<RadioButton>(ch1, "radioButton_TrgUp")).PerformClick();
                    // Trigger on output frequency rising through level 1.
                    Ui.Reach(Ui.Field<TextBox>(ch1, "textBox_TrgLevel")).Text = "1";
                });
                Ui.StartTrace(form);
                // A historical trace ends by itself, so the test waits for isTracing to clear and
                // never presses Stop.
                Ui.WaitUntil(() => !Ui.Field<bool>(form, "isTracing"), 8000);
                Assert.True(Ui.Field<bool>(form, "isDrawView"));
                int[] first = Ui.Samples(form, 1);
                Assert.True(first.Length > 10, "samples: " + first.Length);
                Assert.Contains(first, v => v > 0);

                var texts = new List<string>();
                Ui.AnswerMessageBox(texts, DialogResult.OK);
                Ui.Find<Button>(form, "button_ReLoad").PerformClick();
                Ui.WaitUntil(() => !Ui.Field<bool>(form, "isTracing") && Ui.Field<bool>(form, "isDrawView"), 8000);
                // Reload asks one question before it reads again.
                Assert.Single(texts);
                Assert.True(Ui.Samples(form, 1).Length > 10);
            });
        }

        [Fact]
        public void TraceSettingsExportedThenImportedIntoANewWindow_GiveTheSameChannels()
        {
            string file = Path.Combine(Ui.TempDir(), "settings.xrt");
            Ui.RunProgram(main =>
            {
                RealTimeTraceForm first = Ui.OpenTrace(main, "RealTime_ToolStripButton", d => Ui.Signal(d, 0, "Load factor"));
                Ui.AnswerFileDialog(file);
                // The click is posted with BeginInvoke, so it runs from the settings dialog's own
                // message loop once the dialog is showing. The export's file dialog then opens
                // over it.
                Ui.Answer<Dialog_Settings>(d => d.BeginInvoke((Action)(() => Ui.Find<Button>(d, "button_Export").PerformClick())));
                Ui.Find<Button>(first, "button_Settings").PerformClick();
                Assert.True(File.Exists(file));
                Assert.DoesNotContain("Load factor", File.ReadAllText(file));   // kept encrypted
                // The first window is closed, so the second one cannot get its channels from an
                // open window.
                first.Close();

                RealTimeTraceForm second = Ui.OpenTrace(main, "RealTime_ToolStripButton", d => Ui.Signal(d, 0, "Output current"));
                Assert.Equal(1, second.getRtmWaveInfo().m_stRtmWaveInf.astAnalogCh[0].byItem);   // Output current
                Ui.AnswerFileDialog(file);
                Ui.Answer<Dialog_Settings>(d => d.BeginInvoke((Action)(() => Ui.Find<Button>(d, "button_Import").PerformClick())));
                Ui.Find<Button>(second, "button_Settings").PerformClick();
                Assert.Equal(5, second.getRtmWaveInfo().m_stRtmWaveInf.astAnalogCh[0].byItem);   // Load factor
            });
        }

        [Fact]
        public void NewRealTimeWindow_NamesTheChannelsChosenInItsFirstSettingsDialog_BeforeStart()
        {
            Ui.RunProgram(main =>
            {
                RealTimeTraceForm form = Ui.OpenTrace(main, "RealTime_ToolStripButton", d =>
                {
                    Ui.DigitalSignal(d, "Run status", "FWD");
                    Ui.Signal(d, 0, "Output voltage");
                    Ui.Signal(d, 1, "Output frequency");
                });
                AxGRPVGLDRLib.AxGrpVGLdr g = Ui.Graph(form);
                Assert.Equal("A-CH1 Output voltage", g.AchY1LnName + " " + g.AchY1WaveName);
                Assert.Equal("A-CH2 Output frequency", g.AchY2LnName + " " + g.AchY2WaveName);
                Assert.Equal("D-CH1 FWD", g.DchY1LnName + " " + g.DchY1WaveName);
                Assert.Equal("Output voltage", Ui.Field<ChMonSetting[]>(form, "A_ChMonSetting")[0].LineName.Text);
            });
        }

        [Fact]
        public void AfterStop_TheTraceShowsFromItsStart_AndTheScrollBarMovesTheViewOverIt()
        {
            Ui.RunProgram(main =>
            {
                Ui.RunDrive(main, 12);
                RealTimeTraceForm form = Ui.OpenTrace(main, "RealTime_ToolStripButton", d => Ui.Signal(d, 0, "Output frequency"));
                Ui.StartTrace(form);
                Ui.Pause(2000);
                Ui.Find<Button>(form, "button_Start_Stop").PerformClick();
                AxGRPVGLDRLib.AxGrpVGLdr g = Ui.Graph(form);
                HScrollBar bar = Ui.Find<HScrollBar>(form, "hScrollBar_GrphMove");
                Label shown = Ui.Find<Label>(form, "label_TraceTime");
                string start = g.DispStartTime;
                // After Stop the view starts at sample 0.
                Assert.Equal(0, g.SubDrawPtr);

                // the thumb dragged to the last sample, then back to the start
                MethodInfo scroll = typeof(ScrollBar).GetMethod("OnScroll", BindingFlags.Instance | BindingFlags.NonPublic);
                // The last sample index is the count less one, the largest value the scroll bar
                // can take here.
                int last = (int)Ui.Doc(form).Access.Data.Count - 1;
                // ScrollEventArgs(type, old value, new value): a thumb drag to the last sample,
                // raised through the protected OnScroll.
                scroll.Invoke(bar, new object[] { new ScrollEventArgs(ScrollEventType.ThumbTrack, bar.Value, last) });
                Assert.Equal(last, g.SubDrawPtr);
                // The time label begins with the view's start time followed by " - ".
                Assert.StartsWith(g.DispStartTime + " - ", shown.Text);
                scroll.Invoke(bar, new object[] { new ScrollEventArgs(ScrollEventType.ThumbTrack, bar.Value, 0) });
                Assert.Equal(0, g.SubDrawPtr);
                Assert.Equal(start, g.DispStartTime);
            });
        }

        [Fact]
        public void TraceBackBank_RecordsTheChannelsTheDriveWasSetToWhenItTripped()
        {
            Ui.RunProgram(main =>
            {
                Ui.UseUsbLink(main, true);
                try
                {
                    RealTimeTraceForm form = Ui.OpenTrace(main, "TraceBack_ToolStripButton", d => { });
                    // the drive's trace-back settings: A-CH1 output current
                    Ui.Answer<Dialog_WaveDetailsSetting>(d =>
                    {
                        Ui.Signal(d, 0, "Output current");
                        Ui.Find<Button>(d, "button_OK").PerformClick();
                    });
                    Ui.Find<Button>(form, "button_RtmDetailInfo").PerformClick();
                    ComboBox banks = Ui.Find<ComboBox>(form, "comboBox_Bank");
                    Ui.Find<Button>(form, "button_TraceBackUpdate").PerformClick();
                    int before = banks.Items.Count;

                    Ui.RunDrive(main, 30);
                    Ui.Pause(4000);   // at 30 Hz
                    Ui.WithDrivesIni(new Dictionary<string, string> { { "Drive0_Trip", "1" } }, () => WaitForNewBank(form, banks, before));
                    banks.SelectedIndex = banks.Items.Count - 1;
                    Ui.Find<Button>(form, "button_ReadTraceBackWaveInfo").PerformClick();
                    Ui.WaitUntil(() => Ui.Field<bool>(form, "isDrawView"), 8000);
                    int[] amps = Ui.Samples(form, 1);
                    // output current in 0.01 A (about 2 A at 30 Hz), not the 30 Hz output frequency
                    Assert.Contains(amps, v => v > 100);
                    // 0 to 1000 is 0 to 10 A. A 30 Hz frequency would read 3000.
                    Assert.All(amps, v => Assert.InRange(v, 0, 1000));
                }
                finally
                {
                    Ui.ResetDrive(main);
                    Ui.UseUsbLink(main, false);
                }
            });
        }

        [Fact]
        public void TraceBackSettingsImport_AsksBeforeWritingTheDrive_CancelLeavesTheDrivesSettings()
        {
            string file = Path.Combine(Ui.TempDir(), "traceback.xtb");
            Ui.RunProgram(main =>
            {
                Ui.UseUsbLink(main, true);
                try
                {
                    RealTimeTraceForm form = Ui.OpenTrace(main, "TraceBack_ToolStripButton", d => { });
                    RtmDoc doc = Ui.Field<RtmDoc>(form, "doc");
                    // The exported file holds Output current, and the drive is then set to Output
                    // frequency, so an import would change the drive.
                    foreach (string signal in new[] { "Output current", "Output frequency" })
                    {
                        Ui.Answer<Dialog_WaveDetailsSetting>(d =>
                        {
                            Ui.Signal(d, 0, signal);
                            Ui.Find<Button>(d, "button_OK").PerformClick();
                        });
                        Ui.Find<Button>(form, "button_RtmDetailInfo").PerformClick();
                        if (signal == "Output current")
                        {
                            Ui.AnswerFileDialog(file);
                            Ui.Answer<Dialog_Settings>(d => d.BeginInvoke((Action)(() => Ui.Find<Button>(d, "button_Export").PerformClick())));
                            Ui.Find<Button>(form, "button_Settings").PerformClick();
                        }
                    }
                    // A snapshot of the drive's trace-back settings before the import, to compare
                    // against after the Cancel.
                    byte[] onDrive = doc.UpdateInvData();

                    var texts = new List<string>();
                    Ui.AnswerMessageBox(texts, DialogResult.Cancel);
                    Ui.AnswerFileDialog(file);
                    Ui.Answer<Dialog_Settings>(d => d.BeginInvoke((Action)(() => Ui.Find<Button>(d, "button_Import").PerformClick())));
                    Ui.Find<Button>(form, "button_Settings").PerformClick();
                    // The import asks before it writes the drive, and that question is the only
                    // message.
                    Assert.Equal(new[] { ALRIRIO.Properties.Resources.InfoMsg_InvWriteingStart }, texts);
                    Assert.Equal(onDrive, doc.UpdateInvData());
                }
                finally
                {
                    Ui.UseUsbLink(main, false);
                }
            });
        }

        // Passes when other tests of the class have run before it in the process; as the first test
        // of a fresh process the sheet's write of F05 does not reach the drive (it still reads 200).
        [Fact]
        public void TracedOutputVoltage_FollowsTheRatedVoltageWrittenOnTheDrive()
        {
            Ui.RunProgram(main =>
            {
                RealTimeTraceForm form = Ui.OpenTrace(main, "RealTime_ToolStripButton", d =>
                {
                    Ui.Signal(d, 0, "Output voltage");
                    Ui.Signal(d, 1, "Output frequency");
                });
                try
                {
                    // F05 is the rated voltage. It is set to 100 V before the run and put back to
                    // 200 in the finally block.
                    Ui.WriteDriveCode(main, "F05", 100m);
                    Ui.RunDrive(main, 30);
                    Ui.Pause(4000);   // at 30 Hz
                    form.Activate();
                    Ui.StartTrace(form);
                    Ui.WaitUntil(() => Ui.Doc(form).Access.Data.Count >= 8, 8000);
                    Ui.Find<Button>(form, "button_Start_Stop").PerformClick();
                    int[] volts = Ui.Samples(form, 1), hz = Ui.Samples(form, 2);
                    // 100 V at the 50 Hz base frequency: 60.0 V at 30 Hz (in 0.1 V)
                    Assert.Contains(3000, hz);
                    // Every sample taken at exactly 30.00 Hz must read 600, that is 60.0 V.
                    Assert.All(Enumerable.Range(0, hz.Length).Where(i => hz[i] == 3000), i => Assert.Equal(600, volts[i]));
                }
                finally
                {
                    Ui.WriteDriveCode(main, "F05", 200m);
                }
            });
        }

        /// <summary>Presses the trace-back window's Update until it lists more banks than <paramref name="before"/>.</summary>
        private static void WaitForNewBank(RealTimeTraceForm form, ComboBox banks, int before)
        {
            // The Update presses are meant for the trace-back window, so it is made active first.
            form.Activate();
            Ui.WaitUntil(() =>
            {
                // Update is pressed at most about every 300 ms, within 8 s in all.
                Ui.Pause(300);
                Ui.Find<Button>(form, "button_TraceBackUpdate").PerformClick();
                return banks.Items.Count > before;
            }, 8000);
        }

        // ---------------------------------------------------------------- rules and error paths

        [Fact]
        public void DamagedOrForeignTraceFiles_AreRefusedWithAMessageAndOpenNoWindow()
        {
            string dir = Ui.TempDir();
            string shortRt2 = Path.Combine(dir, "short.RT2");
            // An RT2 file with only its header and a short base-info line.
            File.WriteAllText(shortRt2, "[REALTIMETRACE]\r\n<#BaseInfo>\r\n1,2\r\n");
            string otherCsv = Path.Combine(dir, "list.csv");
            // A CSV file that is not a trace.
            File.WriteAllText(otherCsv, "code,name\r\nF03,Maximum frequency\r\n");
            Ui.RunProgram(main =>
            {
                foreach (string path in new[] { shortRt2, otherCsv })
                {
                    var texts = new List<string>();
                    Ui.AnswerMessageBox(texts, DialogResult.OK);
                    int before = main.MdiChildren.Length;
                    Ui.AnswerFileDialog(path);
                    Ui.ClickItem(main, "Open_ToolStripMenuItem");
                    // Children are counted by !IsDisposed, so a window that opened and then closed
                    // on the error does not count.
                    Assert.Equal(before, main.MdiChildren.Count(f => !f.IsDisposed));
                    // The damaged RT2 gives the data mismatch warning; the foreign CSV gives the
                    // open warning.
                    Assert.Equal(path.EndsWith(".RT2") ? Properties.Resources.WarnMsg_DataMissMatch : Properties.Resources.WarnMsg_FileOpen, texts.Single());
                }
            });
        }

        [Fact]
        public void RealTimeTriggerOnARisingLevel_KeepsThePreTriggerSamplesBeforeTheCrossing()
        {
            Ui.RunProgram(main =>
            {
                Ui.RunDrive(main, 10);
                Ui.Pause(4000);   // at (or ramped down to) 10 Hz
                RealTimeTraceForm form = Ui.OpenTrace(main, "RealTime_ToolStripButton", d =>
                {
                    Ui.Signal(d, 0, "Output frequency");
                    // Three samples are kept from before the trigger.
                    Ui.Reach(Ui.Field<NumericUpDown>(d, "numericUpDown_PreTrg")).Value = 3;
                    A_WaveDetailsSetting ch1 = Ui.Field<A_WaveDetailsSetting[]>(d, "A_ChDetail")[0];
                    Ui.Reach(Ui.Field<RadioButton>(ch1, "radioButton_TrgUp")).PerformClick();
                    // The level is 20 Hz, above the steady 10 Hz, so nothing triggers until the
                    // drive is sent to 40 Hz.
                    Ui.Reach(Ui.Field<TextBox>(ch1, "textBox_TrgLevel")).Text = "20";
                });
                Ui.StartTrace(form);
                Ui.Pause(1000);   // steady at 10 Hz: nothing crosses the level
                string waiting = Ui.Find<TextBox>(form, "textBox_traceStatus").Text;
                // Taken while waiting: no samples are stored before the trigger.
                int before = (int)Ui.Doc(form).Access.Data.Count;

                Ui.RunDrive(main, 40);
                form.Activate();
                Ui.WaitUntil(() => Ui.Doc(form).Access.Data.Count >= 8, 8000);
                Ui.Find<Button>(form, "button_Start_Stop").PerformClick();
                int[] hz = Ui.Samples(form, 1);
                // The status shows the pre-trigger state while it waits.
                Assert.Equal(Properties.Resources.Str_Pretigger, waiting);
                Assert.Equal(0, before);
                // three samples below 20 Hz, then the one at or past the crossing
                Assert.All(hz.Take(3), v => Assert.True(v < 2000, string.Join(",", hz)));
                Assert.True(hz[3] >= 2000, string.Join(",", hz));
            });
        }

        [Fact]
        public void GraphTabChannelButtons_ChooseTheChannelThatColorsSets()
        {
            Ui.RunProgram(main =>
            {
                RealTimeTraceForm form = Ui.OpenTrace(main, "RealTime_ToolStripButton", d =>
                {
                    Ui.Reach(Ui.Field<RadioButton>(d, "radioButton_A2")).PerformClick();
                    Ui.Reach(Ui.Field<RadioButton>(d, "radioButton_A2_D2")).PerformClick();
                });
                AxGRPVGLDRLib.AxGrpVGLdr g = Ui.Graph(form);
                // Taken before the changes, to show that only the chosen channels change.
                int a1 = g.AchY1Line, d2 = g.DchY2Line;
                foreach (string ch in new[] { "radioButton_A_CH_2", "radioButton_D_CH_1" })
                {
                    Ui.Reach(Ui.Find<RadioButton>(form, ch)).PerformClick();
                    Ui.Answer<Dialog_CursorSelect>(s => ((Button)s.AcceptButton).PerformClick());   // Channel line
                    Ui.Answer<Dialog_LineSet>(l =>
                    {
                        Ui.Field<ComboBox>(l, "comboBox_Kind").SelectedIndex = 2;   // dotted
                        ((Button)l.AcceptButton).PerformClick();
                    });
                    // Color setting opens the cursor select dialog and then the line dialog; both
                    // answers are registered above, before the click.
                    Ui.Reach(Ui.Find<Button>(form, "button_ColorSetting")).PerformClick();
                }
                Assert.Equal(2, g.AchY2Line);
                Assert.Equal(2, g.DchY1Line);
                // A-CH1 must not already be dotted, or the unchanged check below would prove
                // nothing.
                Assert.NotEqual(2, a1);
                Assert.Equal(a1, g.AchY1Line);
                Assert.Equal(d2, g.DchY2Line);
            });
        }

        [Fact]
        public void GraphTabDisplayBoxes_HideAChannelsLineAndShowItAgain()
        {
            Ui.RunProgram(main =>
            {
                Ui.RunDrive(main, 20);
                RealTimeTraceForm form = Ui.OpenTrace(main, "RealTime_ToolStripButton", d =>
                {
                    Ui.Reach(Ui.Field<RadioButton>(d, "radioButton_A2")).PerformClick();
                    Ui.Reach(Ui.Field<RadioButton>(d, "radioButton_A2_D2")).PerformClick();
                });
                Ui.StartTrace(form);
                Ui.WaitUntil(() => Ui.Doc(form).Access.Data.Count >= 3, 8000);
                Ui.Find<Button>(form, "button_Start_Stop").PerformClick();
                AxGRPVGLDRLib.AxGrpVGLdr g = Ui.Graph(form);
                CheckBox a2 = Ui.Reach(Ui.Field<CheckBox>(Ui.Field<ChViewSetting[]>(form, "A_ChSetting")[1], "checkBox_Visible"));
                CheckBox d1 = Ui.Reach(Ui.Field<CheckBox>(Ui.Field<ChViewSetting[]>(form, "D_ChSetting")[0], "checkBox_Visible"));
                RadioButton a2Button = Ui.Find<RadioButton>(form, "radioButton_A_CH_2");

                // Hiding A-CH2 hides its line and disables its channel button, and leaves A-CH1
                // shown.
                Ui.UserClick(a2);
                Assert.False(g.AchY2Show);
                Assert.False(a2Button.Enabled);
                Assert.True(g.AchY1Show);
                Ui.UserClick(a2);
                Assert.True(g.AchY2Show);
                Assert.True(a2Button.Enabled);

                // D-CH1 is hidden on its own; D-CH2 stays shown.
                Ui.UserClick(d1);
                Assert.False(g.DchY1Show);
                Assert.True(g.DchY2Show);
                Ui.UserClick(d1);
                Assert.True(g.DchY1Show);
            });
        }

        [Fact]
        public void DigitalChannelAlternateNameAndRisingEdge_SetOnItsPage_NameTheChannelAndStartTheTraceAtTheEdge()
        {
            Ui.RunProgram(main =>
            {
                Ui.ResetDrive(main);   // stopped: FWD off
                RealTimeTraceForm form = Ui.OpenTrace(main, "RealTime_ToolStripButton", d =>
                {
                    Ui.DigitalSignal(d, "Run status", "FWD");
                    D_WaveDetailsSetting ch1 = Ui.Field<D_WaveDetailsSetting[]>(d, "D_ChDetail")[0];
                    // The name box is used only once the check box is set, and a check box has no
                    // PerformClick.
                    Ui.UserClick(Ui.Reach(Ui.Field<CheckBox>(ch1, "checkBox_AlternateName")));
                    Ui.Reach(Ui.Field<TextBox>(ch1, "textBox_AlternateName")).Text = "Forward";
                    Ui.Reach(Ui.Field<RadioButton>(ch1, "radioButton_TrgUp")).PerformClick();
                });
                try
                {
                    Ui.StartTrace(form);
                    Ui.Pause(1000);   // FWD stays off: no rising edge
                    // FWD stays off, so nothing has been recorded before the edge.
                    int before = (int)Ui.Doc(form).Access.Data.Count;
                    Ui.RunDrive(main, 10);
                    form.Activate();
                    Ui.WaitUntil(() => Ui.Doc(form).Access.Data.Count >= 4, 8000);
                    Ui.Find<Button>(form, "button_Start_Stop").PerformClick();
                    Assert.Equal(0, before);
                    Assert.Equal("D-CH1 Forward", Ui.Graph(form).DchY1LnName + " " + Ui.Graph(form).DchY1WaveName);
                    // The trace starts at the rising edge, so every sample has FWD on.
                    Assert.Matches("^1{4,}$", string.Concat(Ui.DigitalSamples(form)));
                }
                finally
                {
                    Ui.ResetDrive(main);
                }
            });
        }

        [Fact]
        public void RealTimeTraceAt20msPickedInTheSamplingList_RecordsASampleEvery20ms()
        {
            Ui.RunProgram(main =>
            {
                Ui.RunDrive(main, 30);
                // a new trace (no settings left by an earlier one) on the RS-485 link: the list opens on Model A's fastest time there
                File.Delete(Path.Combine(Utility.GetApplicationDirectoryPath(), "RtmWaveInfo.dat"));
                string opened = null;
                // Observes the first wave settings dialog to record its sampling time before the
                // test changes it.
                Ui.Answer(f =>
                {
                    if (f is Dialog_WaveDetailsSetting && opened == null)
                    {
                        opened = Ui.Field<ComboBox>(f, "comboBox_SmpTime1").Text;
                    }
                    return false;   // only looks: OpenTrace answers the dialog
                });
                RealTimeTraceForm form = Ui.OpenTrace(main, "RealTime_ToolStripButton", d =>
                {
                    Assert.Equal("5ms", opened);
                    Ui.Signal(d, 0, "Output frequency");
                    Ui.Sampling(d, "20ms");
                });
                Ui.StartTrace(form);
                DateTime start = DateTime.Now;
                Ui.Pause(2000);
                Ui.Find<Button>(form, "button_Start_Stop").PerformClick();
                double ms = (DateTime.Now - start).TotalMilliseconds;
                int count = (int)Ui.Doc(form).Access.Data.Count;
                // A sample every 20 ms, with 70% to 110% allowed. For example, 2000 ms gives 100
                // samples, so 70 to 110 pass.
                Assert.InRange(count, (int)(ms / 20 * 0.7), (int)(ms / 20 * 1.1));
                Assert.Equal(Properties.Resources.Str_sampling + " 20" + Properties.Resources.Str_sampling_unit_ms, Ui.Find<Label>(form, "Sampling_Label").Text);

                // cursor A on a sample reads its time on the trace's axis: 20 ms a sample
                AxGRPVGLDRLib.AxGrpVGLdr g = Ui.Graph(form);
                int x = ((Control)g).Width * 3 / 4, y = ((Control)g).Height / 2;
                g.RaiseOnMouseDownEvent(g, new AxGRPVGLDRLib._DGrpVGLdrEvents_MouseDownEvent(1, 0, x, y));
                g.RaiseOnMouseUpEvent(g, new AxGRPVGLDRLib._DGrpVGLdrEvents_MouseUpEvent(1, 0, x, y));
                Assert.True(g.CursolXdat > 0);
                // Cursor A's time is its sample index times 20 ms. For example, sample 75 reads
                // "1500".
                Assert.Equal((g.CursolXdat * 20).ToString(), Ui.Find<TextBox>(form, "textBox_Time_A").Text);
            });
        }

        [Fact]
        public void AutomaticStartTimeInThePast_GivesAWarningThatSaysSo_AndTheDialogStaysOpen()
        {
            Ui.RunProgram(main =>
            {
                var texts = new List<string>();
                bool stillOpen = false;
                // Posted with BeginInvoke so the clicks run from the dialog's own loop, where the
                // warning can open over it.
                Ui.Answer<Dialog_WaveDetailsSetting>(d => d.BeginInvoke((Action)(() =>
                {
                    Ui.UserClick(Ui.Reach(Ui.Field<CheckBox>(d, "checkBox_AutTrace")));
                    Ui.Reach(Ui.Field<DateTimePicker>(d, "dateTimePicker_Date")).Value = DateTime.Today.AddDays(-1);
                    Ui.AnswerMessageBox(texts);
                    Ui.Find<Button>(d, "button_OK").PerformClick();
                    // Read after OK and before Cancel: the warning must leave the dialog open.
                    stillOpen = d.Visible;
                    // Cancel ends the dialog, so the toolbar click returns.
                    Ui.Find<Button>(d, "button_Cancel").PerformClick();
                })));
                Ui.ClickItem(main, "RealTime_ToolStripButton");
                Assert.Equal(new[] { Properties.Resources.WarnMsg_Err_TimeOver }, texts);
                Assert.Matches("start time has already passed", texts[0]);
                Assert.True(stillOpen, "the dialog closed");
            });
        }
    }

    /// <summary>Helpers of the trace tests.</summary>
    internal static partial class Ui
    {
        private const BindingFlags AnyMember = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>A user's click on a control that has no PerformClick (a check box).</summary>
        internal static void UserClick(Control c)
        {
            // CheckBox.OnClick flips Checked when AutoCheck is set and raises Click as a user's
            // click does. Unlike PerformClick, it does not check whether the control can be
            // selected.
            typeof(Control).GetMethod("OnClick", AnyMember).Invoke(c, new object[] { EventArgs.Empty });
        }

        private static TrialRunMainControl TrialRun(MainForm main)
        {
            var trial = Field<TrialRunMainControl>(main, "trialRunMainControl");
            // The toolbar button is clicked only when the panel is hidden, so a panel that is
            // already open stays open.
            if (!trial.Visible)
            {
                ClickItem(main, "TestOpr_ToolStripButton");
            }
            // The panel is ready once its frequency box is enabled; it waits up to 5 s.
            WaitUntil(() => Find<Control>(trial, "upDown_FrequencyInstruction").Enabled, 5000);
            return trial;
        }

        /// <summary>Trial run panel: frequency command, then FWD (the drive ramps to it).</summary>
        internal static void RunDrive(MainForm main, int hz)
        {
            TrialRunMainControl trial = TrialRun(main);
            Find<NumericUpDown>(trial, "upDown_FrequencyInstruction").Value = hz;
            // The command is sent before FWD, so the drive ramps to this frequency.
            Find<Button>(trial, "button_FrequencyInstruction").PerformClick();
            CheckBox fwd = Find<CheckBox>(trial, "checkBox_Fwd");
            // UserClick flips the box, so FWD is clicked only when it is off. A second click would
            // turn it off.
            if (!fwd.Checked)
            {
                UserClick(fwd);
            }
        }

        /// <summary>Lets the program run for <paramref name="ms"/>.</summary>
        internal static void Pause(int ms)
        {
            DateTime until = DateTime.Now.AddMilliseconds(ms);
            // The timeout is 1 s longer than the pause, so the wait ends on the time and not on
            // the timeout.
            WaitUntil(() => DateTime.Now >= until, ms + 1000);
        }

        /// <summary>Settings > Communication: USB link (or back to RS-485).</summary>
        internal static void UseUsbLink(MainForm main, bool usb, int usbTarget = -1)
        {
            bool answered = false;
            Answer(f =>
            {
                // Any other form is left to the other handlers.
                if (f.GetType().Name != "CommunicationForm") return false;
                Field<RadioButton>(f, usb ? "USB_Radio" : "RS485_Radio").Checked = true;
                if (usbTarget >= 0)
                {
                    Field<ComboBox>(f, "USB_comboBox").SelectedIndex = usbTarget;
                }
                Field<Button>(f, "OK_button").PerformClick();
                answered = true;
                return true;
            });
            ClickItem(main, "CommSet_ToolStripMenuItem");
            // Fails the test when the menu item did not open the communication dialog.
            Assert.True(answered, "no communication dialog");
        }

        /// <summary>Trial run panel: STOP, then RESET (clears an alarm).</summary>
        internal static void ResetDrive(MainForm main)
        {
            TrialRunMainControl trial = TrialRun(main);
            // STOP and then RESET, each as a user's click on its check box.
            UserClick(Find<CheckBox>(trial, "checkBox_Stp"));
            UserClick(Find<CheckBox>(trial, "checkBox_Rst"));
        }

        /// <summary>A trip as a user causes one: a too short acceleration time written to the drive, then a start.</summary>
        internal static void TripDrive(MainForm main)
        {
            // 0.1 s acceleration, and then a run to 30 Hz.
            WriteDriveCode(main, "F07", 0.1m);
            RunDrive(main, 30);
        }

        /// <summary>Reads drive 1's sheet, sets <paramref name="code"/> in its set dialog, writes the edited code to the drive, closes the sheet.</summary>
        internal static void WriteDriveCode(MainForm main, string code, decimal value)
        {
            int before = main.MdiChildren.Length;
            // The handlers present before this call; the ones added here that no dialog used are
            // removed at the end.
            var answers = handlers.ToList();
            // Drive index 0, that is drive 1.
            Assert.True(main.CreateFuncCodeFormByInverterRead(0, true, false));
            WaitUntil(() => main.MdiChildren.Length > before);
            var sheet = (FuncCodeForm)main.MdiChildren.Last();
            DataGridView grid = Find<DataGridView>(sheet, "LET_dataGridView");
            // Column 1 holds the function code. First throws if the code is not on the sheet.
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[1].Value) == code);
            Answer(f =>
            {
                var dlg = f as AlmeTo.Dialog_FuncCodeSet;
                if (dlg == null) return false;
                dlg.ValueSpinBox = value;
                Find<Button>(f, "button_OK").PerformClick();
                return true;
            });
            // Column 3 is the cell whose double click opens the set dialog for that code.
            grid.CurrentCell = row.Cells[3];
            typeof(DataGridView).GetMethod("OnCellDoubleClick", AnyMember).Invoke(grid, new object[] { new DataGridViewCellEventArgs(3, row.Index) });
            var texts = new List<string>();
            AnswerMessageBox(texts, DialogResult.No);   // write only the edited code
            Find<Button>(sheet, "LET_button_Writ").PerformClick();
            Answer(f =>
            {
                if (!(f is AlmeTo.Dialog_SaveConfirmation)) return false;
                // Setting DialogResult on a modal form closes it with that result.
                f.DialogResult = DialogResult.No;   // do not save the sheet
                return true;
            });
            AnswerMessageBox(texts, DialogResult.Yes);   // close without saving
            sheet.Close();
            // the close answers a sheet with nothing left to save did not take are not left for the next question
            handlers.RemoveAll(h => !answers.Contains(h));
        }

        /// <summary>Opens a trace window from the toolbar; its wave settings dialog is answered with <paramref name="setup"/> and OK.</summary>
        internal static RealTimeTraceForm OpenTrace(MainForm main, string button, Action<Dialog_WaveDetailsSetting> setup)
        {
            bool answered = false;
            Exception failed = null;
            // An exception thrown here would leave the modal dialog open. It is kept, the dialog
            // is cancelled so that ClickItem returns, and the exception is thrown again after the
            // click.
            Answer<Dialog_WaveDetailsSetting>(d =>
            {
                try
                {
                    if (button == "RealTime_ToolStripButton")
                    {
                        // Real-time windows start at 200 ms, so setup can still pick another
                        // sampling time.
                        Sampling(d, "200ms");
                    }
                    setup(d);
                }
                catch (Exception ex)
                {
                    failed = ex;   // a control the user cannot reach: the dialog is cancelled, the test fails
                }
                Find<Button>(d, failed == null ? "button_OK" : "button_Cancel").PerformClick();
                answered = true;
            });
            int before = main.MdiChildren.Length;
            ClickItem(main, button);
            if (failed != null)
            {
                throw new Exception("wave settings dialog", failed);
            }
            Assert.True(answered, "no wave settings dialog");
            // Exactly one new trace window, and it is the last child.
            Assert.Equal(before + 1, main.MdiChildren.Length);
            return (RealTimeTraceForm)main.MdiChildren.Last();
        }

        /// <summary>Picks the signal of analog channel <paramref name="ch"/> (0-based) in the wave settings dialog.</summary>
        internal static void Signal(Dialog_WaveDetailsSetting d, int ch, string signal)
        {
            ComboBox item = Reach(Field<ComboBox>(Field<A_WaveDetailsSetting[]>(d, "A_ChDetail")[ch], "comboBox_Item"));
            // A name that is not in the list gives IndexOf -1, which clears the selection; the
            // assertion then names the signal.
            item.SelectedIndex = item.Items.Cast<object>().Select(o => o.ToString()).ToList().IndexOf(signal);
            Assert.True(item.SelectedIndex >= 0, signal);
        }

        /// <summary>Three analog channels and one digital one, D-CH1 showing <paramref name="item"/> of <paramref name="block"/>.</summary>
        internal static void DigitalSignal(Dialog_WaveDetailsSetting d, string block, string item)
        {
            Reach(Field<RadioButton>(d, "radioButton_A3")).PerformClick();
            Reach(Field<RadioButton>(d, "radioButton_A3_D1")).PerformClick();
            D_WaveDetailsSetting ch = Field<D_WaveDetailsSetting[]>(d, "D_ChDetail")[0];
            foreach (var pick in new[] { Tuple.Create("comboBox_Block", block), Tuple.Create("comboBox_Item", item) })
            {
                ComboBox box = Reach(Field<ComboBox>(ch, pick.Item1));
                box.SelectedIndex = box.Items.Cast<object>().Select(o => o.ToString()).ToList().IndexOf(pick.Item2);
                Assert.True(box.SelectedIndex >= 0, pick.Item2);
            }
        }

        /// <summary>Start; the "trace will start" question (asked while the trial-run panel talks to the drive) answered OK.</summary>
        internal static void StartTrace(RealTimeTraceForm form)
        {
            var texts = new List<string>();
            AnswerMessageBox(texts, DialogResult.OK);
            Find<Button>(form, "button_Start_Stop").PerformClick();
            // If the trace did not start, the message lists the questions that were asked.
            Assert.True(Field<bool>(form, "isTracing"), string.Join("|", texts));
        }

        internal static RtmDoc Doc(RealTimeTraceForm form)
        {
            return Field<RtmDoc>(form, "doc");
        }

        internal static AxGRPVGLDRLib.AxGrpVGLdr Graph(RealTimeTraceForm form)
        {
            return Field<AxGRPVGLDRLib.AxGrpVGLdr>(form, "axGrpVGLdr1");
        }

        /// <summary>The samples the graph draws for digital channel 1.</summary>
        internal static unsafe byte[] DigitalSamples(RealTimeTraceForm form)
        {
            // TraceMemDg1 is the address of the graph's digital channel 1 buffer, one byte a
            // sample. As many bytes are read as the document holds samples.
            byte* p = (byte*)Graph(form).TraceMemDg1;
            return Enumerable.Range(0, (int)Doc(form).Access.Data.Count).Select(i => p[i]).ToArray();
        }

        /// <summary>The samples the graph draws for analog channel <paramref name="ch"/> (1-based).</summary>
        internal static unsafe int[] Samples(RealTimeTraceForm form, int ch)
        {
            AxGRPVGLDRLib.AxGrpVGLdr g = Graph(form);
            // The buffer address is read by name from TraceMemCh1, TraceMemCh2 and so on.
            // Convert.ToInt64 takes it whatever integer type the property has.
            long address = Convert.ToInt64(g.GetType().GetProperty("TraceMemCh" + ch).GetValue(g, null));
            int count = (int)Doc(form).Access.Data.Count;
            // Analog samples are 4-byte ints, as many as the document holds.
            int* p = (int*)address;
            return Enumerable.Range(0, count).Select(i => p[i]).ToArray();
        }

        /// <summary>Picks the sampling time <paramref name="time"/> (as the list shows it, "20ms") on the wave settings dialog's Trace tab.</summary>
        internal static void Sampling(Dialog_WaveDetailsSetting d, string time)
        {
            ComboBox list = Reach(Field<ComboBox>(d, "comboBox_SmpTime1"));
            list.SelectedIndex = list.Items.Cast<object>().Select(o => o.ToString()).ToList().IndexOf(time);
            Assert.True(list.SelectedIndex >= 0, time);
        }

        /// <summary>
        /// Brings <paramref name="c"/> into view as a user does, by clicking the tabs that hold it, and
        /// asserts that it is enabled and shown whole in its window (inside every parent's shown area).
        /// </summary>
        internal static T Reach<T>(T c) where T : Control
        {
            // Every tab page that holds the control is selected, from the innermost out.
            for (Control k = c; k.Parent != null; k = k.Parent)
            {
                var page = k as TabPage;
                if (page != null)
                {
                    ((TabControl)page.Parent).SelectedTab = page;
                }
            }
            Assert.True(c.Visible && c.Enabled, c.Name + " is hidden or disabled");
            // The control's bounds in screen coordinates, so they can be compared with each
            // parent's client area.
            System.Drawing.Rectangle r = c.Parent.RectangleToScreen(c.Bounds);
            for (Control a = c.Parent; a != null; a = a.Parent)
            {
                System.Drawing.Rectangle shown = a.RectangleToScreen(a.ClientRectangle);
                Assert.True(shown.Contains(r), c.Name + " " + r + " lies outside " + a.Name + " " + shown);
            }
            // no other control covers it: at its centre each parent up to the window finds the one that holds it
            System.Drawing.Point centre = c.Parent.PointToScreen(new System.Drawing.Point(c.Left + c.Width / 2, c.Top + c.Height / 2));
            for (Control k = c; k.Parent != null && !(k is Form); k = k.Parent)
            {
                // GetChildAtPoint skips hidden controls and gives the child on top at that point,
                // which must be the control's own branch.
                Control hit = k.Parent.GetChildAtPoint(k.Parent.PointToClient(centre), GetChildAtPointSkip.Invisible);
                Assert.True(hit == k, c.Name + ": " + k.Name + " lies under " + (hit == null ? "nothing" : hit.Name));
            }
            return c;
        }
    }
}
