/*
 * Drives the main window against a StandIn that runs logger.py on a port of its own and keeps what
 * it was sent in a text store. Each line of the store is a key and hex bytes. The constructor
 * copies the ini from the test output into a fresh temp directory and makes that directory
 * current, so the tool's ini, serial history and log files all land there. Tests may seed the
 * store, connect in one mode, wait for the tabs to be enabled, change controls, press a tab's
 * button, and then parse the store or the ini to check what was written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LoggerReferenceTool.MyControl;
using LoggerReferenceTool.SerialControl;
using QRCoder;
using Xunit;

namespace LoggerReferenceTool.Tests
{
    /// <summary>The setting modes' jobs against the logger stand-in; each test has its own port /dev/ttyUSB4n (n = 1 to 8).</summary>
    public class SettingJobTests : IDisposable
    {
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "lrt-" + Guid.NewGuid().ToString("N"))).FullName;

        public SettingJobTests()
        {
            // The ini is copied before the directory change, while BaseDirectory still names the
            // test output.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LoggerReferenceTool.ini"), Ini);
            Environment.CurrentDirectory = dir;
        }

        public void Dispose()
        {
            // The current directory is moved off dir before the recursive delete, so the directory
            // is no longer in use.
            Environment.CurrentDirectory = Path.GetTempPath();
            Directory.Delete(dir, true);
        }

        private string Ini => Path.Combine(dir, "LoggerReferenceTool.ini");

        private string Store => Path.Combine(dir, "store.txt");

        [Theory]
        [InlineData(FormMain.enDemo.USB_Setting, 1)]
        [InlineData(FormMain.enDemo.BLE_Setting, 2)]
        [InlineData(FormMain.enDemo.RFID_Setting, 8)]
        public void ShowsTheLoggersSettingsOnConnect(FormMain.enDemo mode, int port)
        {
            var rfid = new RFID_PARAMETERS { EpcDatalen = 2, KillPwd = 0x1234ABCD, QRCodeMag = 4 };
            rfid.EpcData[0] = 0xAB;
            byte[] r = rfid.ConvertByteArray();
            // Seeds the store with the lines config, ble, rfid1 (first 25 bytes) and rfid2 (the
            // 246 QR bytes), using the same split as ParseByteArray1/2.
            File.WriteAllText(Store, "config " + Hex(new LOGGER_PARAMETERS
            {
                HTEL = 355, LTEL = -50, HTWL = 250, HTWLTime = 7200, LTWL = 0, LTWLTime = 120, SensingInterval = 30,
                ImpactDetectingValue = 20, UniqID = 7, HHumdyEL = 85, LHumdyEL = 15, HHumdyWL = 75, HHumdyWLTime = 3600,
                LHumdyWL = 25, LHumdyWLTime = 600,
            }.ConvertByteArray()) + "\nble " + Hex(new BLE_PARAMETERS { FastInterval = 300, SlowInterval = 3000, Fast2Slow = 120 }.ConvertByteArray())
                + "\nrfid1 " + Hex(r.Take(25)) + "\nrfid2 " + Hex(r.Skip(25)) + "\n");
            using (var logger = Logger(port))
            using (var main = Connect(logger, port, mode))
            {
                Assert.True(Ui.Run(() => main.Get<Control>("userControl71").Enabled));
                // The stored 355 tenths show as 35.5 on the slider.
                Assert.Equal(35.5m, Num(main, "userControl11.bindingSliderHTEL"));
                // HTWLTime 7200 s is shown as 2 with the unit box on "hour".
                Assert.Equal(2m, Num(main, "userControl11.numericHTWL"));
                Assert.Equal("hour", Text(main, "userControl11.comboHTWL"));
                Assert.Equal(85m, Num(main, "userControl71.bindingSliderHHumdyEL"));
                if (mode == FormMain.enDemo.BLE_Setting)
                {
                    Assert.Equal(300m, Num(main, "userControl21.bindingSliderFast"));
                    // Fast2Slow goes through the one-byte tenths form (12) and is shown as 120
                    // again.
                    Assert.Equal(120m, Num(main, "userControl21.bindingSliderChgTime"));
                }
                if (mode == FormMain.enDemo.RFID_Setting)
                {
                    // EPC and password bytes are shown as lowercase hex, and magnification as its
                    // plain number.
                    Assert.Equal("ab", Text(main, "userControl61.EpcData1"));
                    Assert.Equal("1234abcd", Text(main, "userControl61.KillPwd"));
                    Assert.Equal("4", Text(main, "userControl61.QRCodeMag"));
                }
            }
        }

        [Fact]
        public void Mode1_DownloadWritesTemperatureAndHumidityAndRecordsTheSerialNo()
        {
            using (var logger = Logger(3))
            using (var main = Connect(logger, 3, FormMain.enDemo.USB_Setting))
            {
                // The config as read before any change, from the store the StandIn keeps.
                var expected = new LOGGER_PARAMETERS().ParseByteArray(Stored("config"));
                Ui.Run(() =>
                {
                    // 45.5 on the slider must reach the logger as 455 tenths.
                    main.Get<BindingSliderDecimal>("userControl11.bindingSliderHTEL").MyNumericUpDown.Value = 45.5m;
                    main.Get<BindingSlider>("userControl71.bindingSliderHHumdyEL").MyNumericUpDown.Value = 95;
                });
                main.Click("userControl11.buttonDL");
                Assert.Equal(": Download Completed", Ui.TakeMessageBox());
                // The clock is the PC's; the rest is what was read, with the two changes.
                var sent = new LOGGER_PARAMETERS().ParseByteArray(Stored("config"));
                expected.HTEL = 455;
                expected.HHumdyEL = 95;
                expected.InitialTimeStamp = sent.InitialTimeStamp;
                // Equality also covers UniqID, so the serial number sent is the one read from the
                // logger.
                Assert.Equal(expected, sent);
                // The two-minute window allows for the time between the download and this check.
                Assert.InRange(CommonFunc.convert_to_DateTime(sent.InitialTimeStamp), DateTime.Now.AddMinutes(-2), DateTime.Now);
            }
            // The sent serial number 1 (the logger's) is the last one now, 2 the next.
            string ini = File.ReadAllText(Ini);
            Assert.Contains("SerialNextNo=0x000000000002", ini);
            Assert.Contains("SerialLastNo=0x000000000001", ini);
            Assert.Equal("0x000000000001,", File.ReadAllText(Path.Combine(dir, "SerialNoHistory.txt")).Trim());
        }

        [Fact]
        public void Mode2_InitializeLoadsTheIniIntoTheTabs()
        {
            string ini = File.ReadAllText(Ini);
            // Each key's existing line is replaced whole. A key with no line in the ini is left
            // out silently, since the regex then matches nothing.
            foreach (string kv in new[] { "HTEL=55.5", "HHEL=95", "TotalTimeOverHTWL_Select=sec", "TotalTimeOverHHWL=2", "TotalTimeOverHHWL_Select=hour", "AdvertiseIntervalFast=500" })
            {
                string key = kv.Split('=')[0];
                ini = Regex.Replace(ini, "(?m)^" + key + "=[^\r\n]*", kv);
            }
            File.WriteAllText(Ini, ini);
            using (var logger = Logger(4))
            using (var main = Connect(logger, 4, FormMain.enDemo.BLE_Setting))
            {
                // No humidity-tab button is pressed here, yet the humidity values below are also
                // expected to come from the ini.
                main.Click("userControl11.buttonInit");
                Show(main, "BLE_Setting");
                main.Click("userControl21.buttonInit");
                // The BLE tab's values are waited for rather than asserted at once; the fast
                // slider reaching 500 marks the load as done.
                Ui.WaitFor(() => main.Get<BindingSlider>("userControl21.bindingSliderFast").Val == 500, "the BLE tab's Initialize");
                Assert.Equal(55.5m, Num(main, "userControl11.bindingSliderHTEL"));
                Assert.Equal(10m, Num(main, "userControl11.numericHTWL"));
                Assert.Equal("sec", Text(main, "userControl11.comboHTWL"));
                Assert.Equal(95m, Num(main, "userControl71.bindingSliderHHumdyEL"));
                Assert.Equal(2m, Num(main, "userControl71.numericHHumdyWL"));
                Assert.Equal("hour", Text(main, "userControl71.comboHHumdyWL"));
            }
        }

        [Fact]
        public void Mode1_LogsTheFramesAndSavesTheLog()
        {
            using (var logger = Logger(5))
            using (var main = Connect(logger, 5, FormMain.enDemo.USB_Setting))
            {
                // The tool ACKs the settings data before it shows them, so the log is complete here.
                string[] lines = Ui.Run(() => main.Get<ListBox>("userControl11.listBoxLog").Items.Cast<string>().ToArray());
                // The first 21 characters are the time prefix. Runs of spaces are collapsed so the
                // frames compare as single-spaced text.
                string[] frames = lines.Select(l => Regex.Replace(l.Substring(21), " +", " ")).ToArray(); // date cut off
                Assert.Equal("Recv REQ CONNECTION 01 00 FE", frames[0]);
                string[] tail = frames.Skip(frames.Length - 5).ToArray();
                Assert.Equal(new[] { "Send ACK C0", "Send REQ CONFIG_READ 41 01 3C 81", "Recv ACK 80", "Send ACK C0" }, new[] { tail[0], tail[1], tail[2], tail[4] });
                // StartsWith checks the CONFIG frame's header and the stored config bytes;
                // anything after them is not checked.
                Assert.StartsWith("Recv DATA CONFIG 21 3C " + BitConverter.ToString(Stored("config")).Replace("-", " "), tail[3]);

                // The click is posted, and then the message box it opens is taken.
                Ui.Post(() => main.Get<ToolStripMenuItem>("saveToolStripMenuItem").PerformClick());
                string box = Ui.TakeMessageBox();
                string file = Directory.GetFiles(dir, "CommLog_*.txt").Single();
                Assert.Equal(": File Output\r\n " + dir + "\\" + Path.GetFileName(file), box);
                // The saved file must hold exactly the list box lines, in order.
                Assert.Equal(lines, File.ReadAllLines(file));
            }
        }

        [Fact]
        public void Mode2_DownloadWritesTheBLESettings()
        {
            using (var logger = Logger(6))
            using (var main = Connect(logger, 6, FormMain.enDemo.BLE_Setting))
            {
                Show(main, "BLE_Setting");
                Ui.Run(() =>
                {
                    main.Get<BindingSlider>("userControl21.bindingSliderFast").MyNumericUpDown.Value = 500;
                    // 1230 is a multiple of 10, so it survives Fast2Slow's one-byte tenths form
                    // (123).
                    main.Get<BindingSlider>("userControl21.bindingSliderChgTime").MyNumericUpDown.Value = 1230;
                });
                main.Click("userControl21.buttonDL");
                Assert.Equal(": Download Completed", Ui.TakeMessageBox());
            }
            var ble = new BLE_PARAMETERS();
            ble.ParseByteArray(Stored("ble"));
            // SlowInterval is not changed in this test; 2000 is the value the tab already held.
            Assert.Equal(new BLE_PARAMETERS { FastInterval = 500, SlowInterval = 2000, Fast2Slow = 1230 }, ble);
        }

        [Fact]
        public void Mode0_DownloadWritesTheRFIDSettingsWithTheQRCode()
        {
            const string text = "PDF-LOGGER-0001";
            string info;
            using (var logger = Logger(7))
            using (var main = Connect(logger, 7, FormMain.enDemo.RFID_Setting))
            {
                Show(main, "RFID_Setting");
                info = Ui.Run(() =>
                {
                    // Index 3 selects an EPC length of 3, which the check on EpcDatalen confirms.
                    main.Get<ComboBox>("userControl61.EpcDataLen").SelectedIndex = 3;
                    for (int i = 1; i <= 4; i++)
                    {
                        // The texts "11", "22", "33" are read as hex bytes 0x11, 0x22, 0x33.
                        main.Get<TextBox>("userControl61.EpcData" + i).Text = (i * 11).ToString(); // the 4th is past the length
                    }
                    main.Get<TextBox>("userControl61.KillPwd").Text = "89abcdef";
                    // Index 1 selects magnification 2.
                    main.Get<ComboBox>("userControl61.QRCodeMag").SelectedIndex = 1;
                    main.Get<TextBox>("userControl61.QRCodeText").Text = text;
                    main.Get<Button>("userControl61.QRCodeShow").PerformClick();
                    return main.Get<Label>("userControl61.QRCodeInfo").Text;
                });
                main.Click("userControl61.DLButton");
                Assert.Equal(": Download Completed", Ui.TakeMessageBox());
            }
            var sent = new RFID_PARAMETERS();
            sent.ParseByteArray1(Stored("rfid1"));
            sent.ParseByteArray2(Stored("rfid2"));
            Assert.Equal(3, sent.EpcDatalen);
            Assert.Equal(new byte[] { 0x11, 0x22, 0x33, 0, 0, 0, 0, 0, 0, 0, 0, 0 }, sent.EpcData);
            Assert.Equal(0x89ABCDEFu, sent.KillPwd);
            Assert.Equal(2, sent.QRCodeMag);

            // The code the tab showed: its version as the type, its modules (quiet zone left out)
            // one bit each, low bit first, each row starting on a new byte.
            QRCodeData qr = new QRCodeGenerator().CreateQrCode(text, QRCodeGenerator.ECCLevel.M);
            Assert.Equal("Type: " + qr.Version + ". Error Correct Lvel: M.", info);
            Assert.Equal(qr.Version, sent.QRCodeType);
            // QRCoder's ModuleMatrix includes a 4-module quiet zone on each side, hence −8 and +4.
            // For a 21-module code, rowBytes = (21 + 7) / 8 = 3, so 63 bytes are used and the rest
            // of the 246 stay zero.
            int size = qr.ModuleMatrix.Count - 8, rowBytes = (size + 7) / 8;
            var expected = new byte[246];
            for (int y = 0; y < size; y++)
            {
                for (int x = 0; x < size; x++)
                {
                    expected[y * rowBytes + x / 8] |= (byte)((qr.ModuleMatrix[y + 4][x + 4] ? 1 : 0) << (x % 8));
                }
            }
            Assert.Equal(expected, sent.QRCode);
        }

        /// <summary>The stand-in on /dev/ttyUSB4n.</summary>
        private StandIn Logger(int n)
        {
            // Each test passes its own n, so no two tests share a port or a store.
            return new StandIn("logger.py", "/dev/ttyUSB4" + n, "--store " + Store);
        }

        /// <summary>FormMain on /dev/ttyUSB4n, once the read chain has enabled the tabs.</summary>
        private static MainWindow Connect(StandIn logger, int n, FormMain.enDemo mode)
        {
            var main = new MainWindow("/dev/ttyUSB4" + n, mode);
            try
            {
                // Connect returns only after the read chain has enabled userControl11.
                Ui.WaitFor(() => main.Get<Control>("userControl11").Enabled, "the setting tabs to be enabled");
            }
            catch (Exception e)
            {
                main.Dispose();
                // The StandIn's log is appended to the message, so a failed connect shows what the
                // logger side saw.
                throw new Exception(e.Message + "\n" + logger.Log);
            }
            return main;
        }

        /// <summary>Selects a tab, as a user does before pressing its buttons.</summary>
        private static void Show(MainWindow main, string tab) => Ui.Run(() => main.Get<TabControl>("tabControl").SelectedTab = main.Get<TabPage>(tab));

        /// <summary>A slider's or number box's value, read on the UI thread.</summary>
        private static decimal Num(MainWindow main, string path)
        {
            object c = main.Get<object>(path);
            // The decimal slider is tried first, then the integer one; any other control must be a
            // NumericUpDown or the cast throws.
            return Ui.Run(() => c is BindingSliderDecimal d ? d.Val : c is BindingSlider s ? s.Val : ((NumericUpDown)c).Value);
        }

        private static string Text(MainWindow main, string path) => Ui.Run(() => main.Get<Control>(path).Text);

        /// <summary>
        /// BitConverter.ToString gives "AB-CD"; the dashes are removed to match the store's plain
        /// hex.
        /// </summary>
        private static string Hex(IEnumerable<byte> bytes) => BitConverter.ToString(bytes.ToArray()).Replace("-", "");

        /// <summary>An entry of the stand-in's store file as bytes.</summary>
        private byte[] Stored(string key)
        {
            // The space after the key keeps one key from matching a longer key with the same
            // prefix. First throws if the key has no line.
            string hex = File.ReadAllLines(Store).First(l => l.StartsWith(key + " ")).Substring(key.Length + 1);
            // Each pair of hex characters becomes one byte; an odd last character is ignored.
            return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(2 * i, 2), 16)).ToArray();
        }
    }
}
