/*
 * End-to-end tests that start FormMain in three of its modes through MainWindow, on the UI thread
 * that Ui owns. Where a device is needed, a Python script started by StandIn answers on a
 * pseudo-terminal port. Window steps go through Ui.Run or Ui.Post, and modal boxes are read and
 * closed with Ui.TakeMessageBox, so every check touches controls only on that one thread. Each
 * test gets its own temporary folder as the current directory, and files the window saves land
 * there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace LoggerReferenceTool.Tests
{
    public class DisplayAndFirmwareJobTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test case, so each case gets its own empty folder;
        /// the Single() on the saved CSV below depends on that.
        /// </summary>
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "lrt-" + Guid.NewGuid().ToString("N"))).FullName;

        public DisplayAndFirmwareJobTests()
        {
            // Files the window saves land in this test's folder, where the Mode 3 test looks for
            // them.
            Environment.CurrentDirectory = dir;
        }

        public void Dispose()
        {
            // Moves the current directory off this test's folder before the next case sets its
            // own.
            Environment.CurrentDirectory = Path.GetTempPath();
        }

        /// <summary>
        /// The logger id the adapter script reports: it prefixes each scenario line, appears in the
        /// logger list and starts the saved CSV's name.
        /// </summary>
        private const string Logger = "C0FFEE000050";

        [Fact]
        public void Mode3_ShowsTheLoggersValuesAndTotals_SavesAndClears()
        {
            string scenario = Path.Combine(dir, "scenario.txt");
            // One settings line and five readings 10 s apart; the totals asserted below follow
            // from these limits and temperatures.
            File.WriteAllLines(scenario, new[]
            {
                Logger + " settings htel=30.0 ltel=0.0 htwl=25.0 ltwl=5.0 interval=10",
                Logger + " reading time=2026-01-02T03:04:05 temp=20.0 hum=40",
                Logger + " reading time=2026-01-02T03:04:15 temp=27.0 hum=42",
                Logger + " reading time=2026-01-02T03:04:25 temp=32.0 hum=44",
                Logger + " reading time=2026-01-02T03:04:35 temp=-2.5 hum=50",
                Logger + " reading time=2026-01-02T03:04:45 temp=33.5 hum=46",
            });
            // Runs adapter.py on the port, and the constructor returns only once the port link
            // exists; it is disposed early below and again by the using.
            var adapter = new StandIn("adapter.py", "/dev/ttyUSB50", "--scenario " + scenario);
            using (adapter)
            using (var main = new MainWindow("/dev/ttyUSB50", FormMain.enDemo.BLE_Display))
            {
                try
                {
                    // Mode 3 starts with the tabs enabled, before any logger is picked.
                    Assert.True(Ui.Run(() => main.Get<TabControl>("tabControl").Enabled));
                    // Reads a display label by its path through userControl31, on the UI thread.
                    Func<string, string> label = name => Ui.Run(() => main.Get<Label>("userControl31." + name).Text);

                    // Open the logger list as a user does, then pick the logger.
                    var combo = main.Get<ComboBox>("userControl31.comboLoggerSelect");
                    // Retried every 100 ms for up to 15 s, until the adapter's logger has reached
                    // the list.
                    Ui.WaitFor(() => { combo.DroppedDown = true; combo.DroppedDown = false; return combo.Items.Contains(Logger); }, "the logger in the list");
                    Ui.Run(() => combo.SelectedIndex = combo.Items.IndexOf(Logger));
                    // 33.5 and 46 belong to the fifth and last reading, so waiting for them waits
                    // until every reading has arrived.
                    Ui.WaitFor(() => main.Get<Label>("userControl31.labelTemp").Text == "33.5", "the latest temperature");
                    Assert.Equal("46", label("labelHumidity"));
                    // Traced from the scenario: 2 and 20 fit the two readings above htel 30.0
                    // (32.0 and 33.5) at the 10 s interval; 1 and 10 fit the one reading below
                    // ltel 0.0 (-2.5); 10 fits 27.0, the only reading between htwl 25.0 and htel
                    // 30.0; max and min are 33.5 and -2.5.
                    Assert.Equal(new[] { "2", "20", "1", "10", "10", "33.5", "-2.5" },
                        new[] { "labelCountHTEL", "labelHTEL_Duration", "labelCountLTEL", "labelLTEL_Duration", "labelHTWL_HTEL_Duration", "labelMaxTemp", "labelMinTemp" }.Select(label));

                    // Impact zoom-in narrows by 0.5 G a click and stops at +/-1 G.
                    var view = main.Get<Chart>("userControl31.chartImpact").ChartAreas[0].AxisY.ScaleView;
                    // Click i expects ±max(1, 4 − 0.5·i): ±3.5 after the first click, ±1 after the
                    // sixth, and clicks 7 and 8 leave it at ±1.
                    for (int i = 1; i <= 8; i++)
                    {
                        Ui.Run(() => main.Get<Button>("userControl31.btnPlusI").PerformClick());
                        double end = Math.Max(1, 4 - 0.5 * i);
                        // ViewStart and ViewEnd are read through reflection as non-public instance
                        // properties of the axis's scale view.
                        Assert.Equal(new[] { -end, end }, new[] { "ViewStart", "ViewEnd" }.Select(p => (double)view.GetType().GetProperty(p, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view)));
                    }

                    // The BLE Monitor tab opens once a logger is selected.
                    Ui.Run(() => main.Get<TabControl>("tabControl").SelectedTab = main.Get<TabPage>("BLE_Monitor"));
                    // The selected tab is read back, so a refused switch would fail here.
                    Assert.Equal("BLE_Monitor", Ui.Run(() => main.Get<TabControl>("tabControl").SelectedTab.Name));
                    // The monitor tab shows the same latest temperature and humidity as the data
                    // tab.
                    Assert.Equal("33.5 46", Ui.Run(() => main.Get<Label>("userControl41.labelTemp").Text + " " + main.Get<Label>("userControl41.labelHumidity").Text));
                    // Back to the data tab before saving.
                    Ui.Run(() => main.Get<TabControl>("tabControl").SelectedTab = main.Get<TabPage>("BLE_Data"));

                    // Debug build: the diagnostic window shows the first logger.
                    string first = Ui.Run(() => main.Form.GetLoggerBDAddressList()[0]);
                    // Any open FormDebugBLE will do, but its textLog must carry the address the
                    // form lists first.
                    Ui.WaitFor(() => Application.OpenForms.OfType<FormDebugBLE>().Any(f => f.Controls["textLog"].Text.Contains("BD_ADDRESS     : " + first)), "FormDebugBLE to show the first logger");

                    // The adapter goes away, so no new reading comes in after Clear.
                    adapter.Dispose();
                    // Posted, because the save ends in a modal box that TakeMessageBox then reads
                    // and closes.
                    main.Click("userControl31.buttonSave");
                    string saved = Ui.TakeMessageBox();
                    // Single fails on zero or several matches, so exactly one CSV for this logger
                    // must exist in the folder.
                    string csv = Directory.GetFiles(dir, Logger + "_*.csv").Single();
                    Assert.Contains("File Output", saved);
                    Assert.Contains(Path.GetFileName(csv), saved);
                    string[] lines = File.ReadAllLines(csv);
                    // Six lines for five readings; with the fourth reading at index 4, one line
                    // comes before the readings.
                    Assert.Equal(6, lines.Length);
                    // A saved row holds the time with slashes and seconds, then temperature and
                    // humidity.
                    Assert.StartsWith("2026/01/02 03:04:35,-2.5,50,", lines[4]);

                    main.Click("userControl31.buttonClear");
                    Assert.Equal(": Logging Data Clear", Ui.TakeMessageBox());
                    // Clear resets values to the --.- placeholder and counts to 0.
                    Ui.WaitFor(() => main.Get<Label>("userControl31.labelTemp").Text == "--.-", "the cleared display");
                    Assert.Equal(new[] { "0", "--.-" }, new[] { "labelCountHTEL", "labelMaxTemp" }.Select(label));

                    // Tables without a record draw only the empty padding points and guide lines.
                    var none = new SortedDictionary<DateTime, decimal?>();
                    // Even with empty tables, each of the three series holds 60 points.
                    Assert.Equal(new[] { 60, 60, 60 }, Ui.Run(() =>
                    {
                        // All four tables are the same empty instance; UpdateView runs on the UI
                        // thread because it touches the charts.
                        main.Get<UserControl3>("userControl31").UpdateView(none, none, none, none);
                        // Each entry is a chart field and a series name joined by a dot.
                        return new[] { "chartImpact.X", "chartTemperature.Temperature", "chartTemperature.HTEL" }
                            .Select(c => main.Get<Chart>("userControl31." + c.Split('.')[0]).Series[c.Split('.')[1]].Points.Count).ToArray();
                    }));
                }
                finally
                {
                    // FormMain leaves its diagnostic window open.
                    Ui.Run(() => { foreach (var f in Application.OpenForms.OfType<FormDebugBLE>().ToList()) f.Close(); });
                }
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Mode4_DeliversTheFirmwareFile(bool recovery)
        {
            // The recovery and normal cases use separate ports, and logger.py is told which mode
            // to act in.
            string port = recovery ? "/dev/ttyUSB52" : "/dev/ttyUSB51";
            string bin = Path.Combine(dir, "fw.bin"), received = Path.Combine(dir, "received.bin");
            // 1000 random bytes are not a multiple of 128, so the last block needs padding.
            var image = new byte[1000];
            new Random().NextBytes(image);
            File.WriteAllBytes(bin, image);
            // logger.py writes the image it receives to received.bin.
            using (new StandIn("logger.py", port, "--firmware-out " + received + (recovery ? " --recovery" : "")))
            using (var main = new MainWindow(port, FormMain.enDemo.Firm_Update))
            {
                // Drop the file on the file label, as a user does.
                Ui.Run(() => typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main.Get<Label>("userControl51.labelFileName"),
                    new object[] { new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { bin }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) }));
                // The label shows only the file name, not the folder.
                Assert.Equal("fw.bin", Ui.Run(() => main.Get<Label>("userControl51.labelFileName").Text));

                // A file gone since it was chosen is refused and nothing starts.
                File.Move(bin, bin + ".away");
                // Download is clicked while the chosen file is missing.
                main.Click("userControl51.buttonDL");
                Assert.Contains("File not found", Ui.TakeMessageBox());
                // The control stays enabled, which shows no update started.
                Assert.True(Ui.Run(() => main.Get<UserControl5>("userControl51").Enabled));
                File.Move(bin + ".away", bin);

                if (recovery)
                {
                    // Only the recovery case clicks radioRecovery; the other case keeps the
                    // default choice.
                    Ui.Run(() => main.Get<RadioButton>("userControl51.radioRecovery").PerformClick());
                }
                main.Click("userControl51.buttonDL");
                // 60 s instead of 15, to cover the whole transfer.
                Assert.Contains("ISP Download Completed", Ui.TakeMessageBox(60));
                // FormMain closes itself after the update, so MainWindow.Dispose skips Close for
                // the disposed form.
                Ui.WaitFor(() => main.Form.IsDisposed, "FormMain to close itself");
                // 1000 bytes are 7 full 128-byte XMODEM blocks plus 104, so the last block carries
                // 24 bytes of 0x1A padding, 1024 bytes in all.
                var expected = image.Concat(Enumerable.Repeat((byte)0x1A, 24)).ToArray();
                // Waits until the file exists at full length before comparing its contents.
                Ui.WaitFor(() => File.Exists(received) && File.ReadAllBytes(received).Length == expected.Length, "the received image");
                Assert.Equal(expected, File.ReadAllBytes(received));
            }
        }

        [Fact]
        public void MenuVersion_ShowsProductAndVersion()
        {
            using (var main = new MainWindow("/dev/ttyUSB53", FormMain.enDemo.Firm_Update))
            {
                // Posted, so a click that only returns once FormVersion closes does not block the
                // test.
                Ui.Post(() => main.Get<ToolStripMenuItem>("versionToolStripMenuItem").PerformClick());
                Form version = null;
                // The wait keeps the found form in version for the checks below.
                Ui.WaitFor(() => (version = Application.OpenForms.OfType<FormVersion>().FirstOrDefault()) != null, "FormVersion");
                // The product and version labels, joined by a space.
                Assert.Equal("LoggerReferenceTool Version 1.0.0", Ui.Run(() => version.Controls["labelProduct"].Text + " " + version.Controls["labelVersion"].Text));
                Ui.Run(() => ((Button)version.Controls["buttonOK"]).PerformClick());
                // Clicking OK must close the form.
                Ui.WaitFor(() => !Application.OpenForms.OfType<FormVersion>().Any(), "FormVersion to close");
            }
        }
    }
}
