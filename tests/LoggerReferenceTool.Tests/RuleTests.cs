/*
 * Checks the logger's binary formats and the tool's rules without hardware. Time stamps and the
 * parameter blocks are checked both ways. Hand-built advertising and scan-response events are fed
 * to SerialControllerBLE's receive loop or to ReferenceDataControl's worker thread, and the test
 * reads back the parsed events or the per-logger table. The two slider tabs are checked by typing
 * into a control hosted on a real form. Report, Reading and Settings build the event bytes, and
 * Process waits for the worker to drain its queue before reading results.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LoggerReferenceTool.SerialControl;
using LoggerReferenceTool.SerialControl.BACI;
using Xunit;
using Scan = LoggerReferenceTool.SerialControl.ReferenceDataControl.enOffset_ScanData.ServiceData;
using Adv = LoggerReferenceTool.SerialControl.ReferenceDataControl.enOffset_AdvData.ServiceData;

namespace LoggerReferenceTool.Tests
{
    /// <summary>
    /// Each test builds its own objects, so no test depends on another's state.
    /// </summary>
    public class RuleTests
    {
        // Seconds since 2000-01-01 both ways, around leap days and cycle ends.
        [Theory]
        [InlineData(2000, 1, 1, 0, 0, 0, 0u)]
        [InlineData(2000, 1, 2, 0, 0, 0, 86400u)]
        [InlineData(2000, 2, 29, 12, 34, 56, 5142896u)]
        [InlineData(2000, 3, 1, 0, 0, 0, 5184000u)]
        [InlineData(2000, 12, 31, 23, 59, 59, 31622399u)]
        [InlineData(2001, 1, 1, 0, 0, 0, 31622400u)]
        [InlineData(2003, 12, 31, 0, 0, 0, 126144000u)]
        [InlineData(2004, 2, 29, 0, 0, 0, 131328000u)]
        [InlineData(2004, 3, 1, 0, 0, 0, 131414400u)]
        [InlineData(2099, 12, 31, 23, 59, 59, 3155759999u)]
        public void TimeStamp_ConvertsBothWays(int y, int mo, int d, int h, int mi, int s, uint seconds)
        {
            // Worked case for the leap-day row: 59 whole days × 86400 = 5097600, plus 12 h 34 min
            // 56 s = 45296, gives 5142896. The last row, 3155759999, still fits in a uint.
            var dt = new DateTime(y, mo, d, h, mi, s);
            Assert.Equal(seconds, CommonFunc.convert_to_time_stamp(dt));
            Assert.Equal(dt, CommonFunc.convert_to_DateTime(seconds));
        }

        [Fact]
        public void LoggerParameters_FieldsAtTheirOffsetsBothWays()
        {
            // Every field gets a distinct value, so a field written at the wrong offset shows up
            // as a mismatch. UniqID also sets its two top bytes, so the test can check that they
            // are dropped.
            var p = new LOGGER_PARAMETERS
            {
                InitialTimeStamp = 0x11223344, TempUnit = 0x0102, HTEL = -123, LTEL = -456, HTWL = 321,
                HTWLTime = 0x0A0B0C0D, LTWL = -7, LTWLTime = 0x01020304, SensingInterval = 0x0E0F,
                ImpactDetectingValue = 0x99, UniqID = 0xABCD112233445566, HHumdyEL = 0x1718, LHumdyEL = 0x191A,
                HHumdyWL = 0x1B1C, HHumdyWLTime = 0x21222324, LHumdyWL = 0x1D1E, LHumdyWLTime = 0x31323334,
            };
            // The block is 60 bytes: the fields in order with zero padding at 18–19, 27–31, 38–41
            // and 54–55. BitConverter reads in the machine's byte order, which these checks take
            // to be little-endian.
            byte[] b = p.ConvertByteArray();
            Assert.Equal(60, b.Length);
            Assert.Equal(new object[] { p.InitialTimeStamp, p.TempUnit, p.HTEL, p.LTEL, p.HTWL, p.HTWLTime, p.LTWL, p.LTWLTime, p.SensingInterval, p.ImpactDetectingValue },
                new object[] { BitConverter.ToUInt32(b, 0), BitConverter.ToUInt16(b, 4), BitConverter.ToInt16(b, 6), BitConverter.ToInt16(b, 8), BitConverter.ToInt16(b, 10),
                    BitConverter.ToUInt32(b, 12), BitConverter.ToInt16(b, 16), BitConverter.ToUInt32(b, 20), BitConverter.ToUInt16(b, 24), b[26] });
            // UniqID is written as its low 6 bytes, lowest first, so 0xABCD112233445566 becomes 66
            // 55 44 33 22 11 and AB CD are lost.
            Assert.Equal(new byte[] { 0x66, 0x55, 0x44, 0x33, 0x22, 0x11 }, b.Skip(32).Take(6));
            Assert.Equal(new object[] { p.HHumdyEL, p.LHumdyEL, p.HHumdyWL, p.HHumdyWLTime, p.LHumdyWL, p.LHumdyWLTime },
                new object[] { BitConverter.ToUInt16(b, 42), BitConverter.ToUInt16(b, 44), BitConverter.ToUInt16(b, 46), BitConverter.ToUInt32(b, 48), BitConverter.ToUInt16(b, 52), BitConverter.ToUInt32(b, 56) });
            int[] padding = { 18, 19, 27, 28, 29, 30, 31, 38, 39, 40, 41, 54, 55 };
            Assert.All(padding, i => Assert.Equal(0, b[i]));

            // Parse skips the padding whatever it holds and keeps the low 6 bytes of UniqID.
            foreach (int i in padding) { b[i] = 0xEE; }
            // The expected value is cut to the 48 bits that survive the byte form; otherwise the
            // round trip could not compare equal.
            p.UniqID = 0x112233445566;
            Assert.Equal(p, new LOGGER_PARAMETERS().ParseByteArray(b));
        }

        [Fact]
        public void BleAndRfidParameters_FieldsAtTheirOffsetsBothWays()
        {
            var ble = new BLE_PARAMETERS { FastInterval = 0x1234, SlowInterval = 0x5678, Fast2Slow = 1250 };
            // Fast2Slow is stored in one byte in tenths, so 1250 becomes 125. Three zero bytes pad
            // the block to 8. Parsing must scale it back up for ble2 to equal ble.
            Assert.Equal(new byte[] { 0x34, 0x12, 0x78, 0x56, 125, 0, 0, 0 }, ble.ConvertByteArray());
            var ble2 = new BLE_PARAMETERS();
            ble2.ParseByteArray(ble.ConvertByteArray());
            Assert.Equal(ble, ble2);

            // The RFID block is 271 bytes: length byte, 12 EPC bytes at 1, KillPwd at 13, AccPwd
            // at 17, LockStatus at 21, QR type and magnification at 23–24, then 246 QR bytes from
            // 25.
            var r = new RFID_PARAMETERS
            {
                EpcDatalen = 12, EpcData = Enumerable.Range(1, 12).Select(i => (byte)i).ToArray(), KillPwd = 0x11223344, AccPwd = 0x55667788,
                LockStatus = 0x99AA, QRCodeType = 3, QRCodeMag = 4, QRCode = Enumerable.Range(0, 246).Select(i => (byte)(i ^ 0x5A)).ToArray(),
            };
            byte[] b = r.ConvertByteArray();
            Assert.Equal(271, b.Length);
            Assert.Equal(12, b[0]);
            Assert.Equal(r.EpcData, b.Skip(1).Take(12));
            Assert.Equal(new object[] { r.KillPwd, r.AccPwd, r.LockStatus, r.QRCodeType, r.QRCodeMag },
                new object[] { BitConverter.ToUInt32(b, 13), BitConverter.ToUInt32(b, 17), BitConverter.ToUInt16(b, 21), b[23], b[24] });
            Assert.Equal(r.QRCode, b.Skip(25));
            var r2 = new RFID_PARAMETERS();
            // Parsing comes in two calls: the 25-byte header, then the QR payload. A byte-for-byte
            // re-encode shows that the two parts together hold everything.
            r2.ParseByteArray1(b.Take(25).ToArray());
            r2.ParseByteArray2(b.Skip(25).ToArray());
            Assert.Equal(b, r2.ConvertByteArray());
        }

        [Fact]
        public void BaciParser_SkipsJunkAndKeepsTheValidEvents()
        {
            var ble = new SerialControllerBLE();
            // 27 data bytes give an event total of 11 + 27 = 38 and a 41-byte report: 3 header
            // bytes, 6 address bytes, 4 bytes of type/length/event/RSSI, the data and a trailing
            // byte.
            byte[] data = Enumerable.Range(0x30, 27).Select(i => (byte)i).ToArray();
            byte[] report = Report(0xF6E5D4C3B2A1, 0x02, data);
            // START_UP, a junk byte, an event without a body (length 0), then the report.
            byte[] first = new byte[] { 0x00, 0xFF, 0x0D, 0x2A, 0x04, 0x01, 0x01, 0x00, 0x7E, 0x04, 0x05, 0x00 }.Concat(report.Take(20)).ToArray();
            // Fed in two reads, the report split across them, then a junk byte after it.
            foreach (byte[] chunk in new[] { first, report.Skip(20).Concat(new byte[] { 0x33 }).ToArray() })
            {
                foreach (byte x in chunk) { ble.rcvByteQueue.Enqueue(x); }
                // RecvFunction is private and is called once per chunk, so the parser must keep
                // the half-received report in its queue between calls and finish it on the second.
                typeof(SerialControllerBLE).GetMethod("RecvFunction", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ble, null);
            }

            BACI_EventMessage[] events = ble.RcvDataQueue.ToArray();
            // Type 5 prints as "5" because it is not a named member of the event type enum, yet
            // the parser still passes it through.
            Assert.Equal(new[] { "START_UP", "5", "ADVERTISING_REPORT" }, events.Select(e => e.EventType.ToString()));
            Assert.Equal(BACI_EventMessage.Start_Up.enStatus.NORMAL, events[0].Payload.StartUp.status);
            Assert.Equal(new[] { 1, 0 }, new int[] { events[0].TotalLength, events[1].Body.Count });
            var adv = events[2].Payload.AdvertisingReport;
            Assert.Equal(38, events[2].TotalLength);
            Assert.Equal(0xF6E5D4C3B2A1, adv.BD_Address);
            // RSSI comes out as 0xC4 and RPA_WLI as the trailing 0xFF, the two bytes Report puts
            // around the data.
            Assert.Equal(new object[] { (byte)0, (byte)27, (byte)0x02, (byte)0xC4, (byte)0xFF }, new object[] { adv.BD_Address_type, adv.Adv_data_len, adv.Event_Type, adv.RSSI, adv.RPA_WLI });
            Assert.Equal(data, adv.Adv_data);
        }

        // Crossed limits of a scan response come out as LTEL <= LTWL < HTWL <= HTEL (tenths).
        [Theory]
        [InlineData(80, 90, 85, 90, 80, 75, 75)] // the code comment's example
        [InlineData(400, 300, 0, -50, 300, 0, -50)] // already ordered: unchanged
        [InlineData(400, 300, 300, -50, 300, 295, -50)] // LTWL equal to HTWL
        [InlineData(400, 300, 0, 50, 300, 0, 0)] // LTEL above LTWL
        public void ScanResponse_LimitsAreOrdered(short htel, short htwl, short ltwl, short ltel, int wantHtwl, int wantLtwl, int wantLtel)
        {
            // Settings takes its limits in the order htel, ltel, htwl, ltwl, while this theory's
            // parameters run htel, htwl, ltwl, ltel. First row: HTWL 90 is above HTEL 80 and drops
            // to 80; LTWL 85 is then not below it and becomes 80 − 5 = 75; LTEL 90 is above that
            // and becomes 75.
            var s = Process(Settings(htel, ltel, htwl, ltwl, 60)).SettingData;
            Assert.Equal(new[] { htel / 10f, wantHtwl / 10f, wantLtwl / 10f, wantLtel / 10f },
                new[] { s.HigherTemperatureEmergencyLimit, s.HigherTemperatureWarningLimit, s.LowerTemperatureWarningLimit, s.LowerTemperatureEmergencyLimit });
        }

        [Fact]
        public void Readings_AreTotalledAgainstTheLimits()
        {
            // Limits HTEL 40, HTWL 30, LTWL 0, LTEL -5; several readings sit exactly on a limit.
            // t(1) stays normal: the settings' arrival totals the latest reading once.
            Func<int, DateTime> t = k => new DateTime(2024, 2, 28, 23, 58, 0).AddMinutes(k);
            // Strictly above HTEL is only t(2) at 45.0. t(3) at 40.0 and t(5) at 35.0 fall between
            // HTWL and HTEL, which gives 120 s, but t(4) exactly on HTWL does not. Below LTEL are
            // t(6) and t(9). t(7) exactly on LTEL counts as between LTWL and LTEL, but t(8) on
            // LTWL does not. Each counted reading adds the 60 s interval.
            var term = Process(
                Reading(t(0), 500), Reading(t(1), 200), // before the settings: max/min only
                Settings(400, -50, 300, 0, 60),
                Reading(t(2), 450), Reading(t(2), 450), // a repeated reading counts once
                Reading(t(3), 400), Reading(t(4), 300), Reading(t(5), 350),
                Reading(t(6), -80), Reading(t(7), -50), Reading(t(8), 0), Reading(t(9), -65));
            var tt = term.TotalingData;
            // Eleven readings with one exact repeat give 10 rows. The two rows before the settings
            // are kept too.
            Assert.Equal(10, term.LoggingDataCount);
            Assert.Equal(new[] { 1, 2, 60, 120, 120, 60 },
                new[] { tt.Count_HTELOver, tt.Count_LTELUnder, tt.Duration_HTELOver, tt.Duration_LTELUnder, tt.DurationBetween_HTWL_and_HTEL, tt.DurationBetween_LTWL_and_LTEL });
            Assert.Equal(new[] { t(2), t(6) }, new[] { tt.FirstOverTime_HTEL, tt.FirstUnderTime_LTEL });
            // The maximum 50.0 at t(0) is from before the settings arrived, so max/min tracking
            // does not wait for the limits.
            Assert.Equal(new object[] { 50f, t(0), -8f, t(6) }, new object[] { tt.MaxTemperature, tt.MaxTemperatureDetectTime, tt.MinTemperature, tt.MinTemperatureDetectTime });
        }

        [Fact]
        public void Clones_DoNotChangeWithTheOriginal()
        {
            var term = Process(Settings(400, -50, 300, 0, 60), Reading(new DateTime(2026, 1, 1), 450));
            var copy = term.Clone();
            // Cloning a row is checked separately from cloning the whole table: the status change
            // on the row clone must not reach row 0.
            var row = term.LoggingData[0].Clone();
            row.SetLoggerStatus(1, (byte)TerminalDataTable.LoggerStatus.ErrorFlag.HTEL);
            term.LoggingData.Add(row);
            term.TotalingData.Count_HTELOver++;
            term.SettingData.SensingInterval = 10;
            Assert.Equal(TerminalDataTable.LoggerStatus.ErrorFlag.NO_ERROR, term.LoggingData[0].LoggerStatus.ErrorStatus);
            // The copy keeps 1 row, an HTEL count of 1 (from the single 45.0 reading) and the 60 s
            // interval, despite every change made to term afterwards.
            Assert.Equal(new[] { 1, 1, 60 }, new[] { copy.LoggingDataCount, copy.TotalingData.Count_HTELOver, copy.SettingData.SensingInterval });
        }

        // Each case starts from HTEL 40, HTWL 25, LTWL 0, LTEL -5 and types one value into one slider.
        [Fact]
        public void TemperatureTab_RangeChecksKeepLimitsOrdered()
        {
            // Slider indexes follow the names array: 0 HTEL, 1 HTWL, 2 LTWL, 3 LTEL. Values are in
            // degrees and move in 0.5 steps.
            var got = OnTab(() => new UserControl1(), new[] { "HTEL", "HTWL", "LTWL", "LTEL" },
                uc => ((UserControl1)uc).UpdateSetting(new LOGGER_PARAMETERS { HTEL = 400, HTWL = 250, LTWL = 0, LTEL = -50, HTWLTime = 60, LTWLTime = 60, SensingInterval = 60 }),
                Tuple.Create(1, 50m), Tuple.Create(1, 0m), Tuple.Create(2, 25m), Tuple.Create(2, -8m), Tuple.Create(0, 10m), Tuple.Create(3, 5m));
            Assert.Equal(new[]
            {
                "40 40 0 -5", // HTWL above HTEL: HTWL = HTEL
                "40 0.5 0 -5", // HTWL onto LTWL: one step above LTWL
                "40 25 24.5 -5", // LTWL onto HTWL: one step below HTWL
                "40 25 -5 -5", // LTWL below LTEL: LTWL = LTEL
                "25 25 0 -5", // HTEL below HTWL: HTEL = HTWL
                "40 25 0 0", // LTEL above LTWL: LTEL = LTWL
            }, got);
        }

        [Fact]
        public void HumidityTab_RangeChecksKeepLimitsOrdered()
        {
            // Same case pattern as the temperature tab, but humidity moves in whole steps:
            // HHumdyWL typed onto LHumdyWL 30 becomes 31, not 30.5.
            var got = OnTab(() => new UserControl7(), new[] { "HHumdyEL", "HHumdyWL", "LHumdyWL", "LHumdyEL" },
                uc => ((UserControl7)uc).UpdateSetting(new LOGGER_PARAMETERS { HHumdyEL = 80, HHumdyWL = 70, LHumdyWL = 30, LHumdyEL = 20, HHumdyWLTime = 60, LHumdyWLTime = 60 }),
                Tuple.Create(1, 90m), Tuple.Create(1, 30m), Tuple.Create(2, 70m), Tuple.Create(2, 10m), Tuple.Create(0, 50m), Tuple.Create(3, 40m));
            Assert.Equal(new[] { "80 80 30 20", "80 31 30 20", "80 70 69 20", "80 70 20 20", "70 70 30 20", "80 70 30 30" }, got);
        }

        /// <summary>
        /// One address for every built report, so Process always finds exactly one terminal.
        /// </summary>
        private static readonly long Addr = 0x0000C0FFEE0001;

        // Shows the tab in a form; per case: reset, type the value, read the four sliders.
        private static string[] OnTab(Func<UserControl> create, string[] names, Action<UserControl> reset, params Tuple<int, decimal>[] cases)
        {
            // The whole form lifetime runs inside Ui.Run, and the results come back as plain
            // strings.
            return Ui.Run(() =>
            {
                using (var form = new Form())
                {
                    UserControl uc = create();
                    form.Controls.Add(uc);
                    form.Show();
                    // The sliders are found by name and reached through reflection for
                    // MyNumericUpDown and Val.
                    object[] sliders = names.Select(n => MainWindow.Find(uc, "bindingSlider" + n)).ToArray();
                    return cases.Select(c =>
                    {
                        // Each case starts from the same reset, so only the single typed value
                        // drives the result.
                        reset(uc);
                        ((NumericUpDown)Prop(sliders[c.Item1], "MyNumericUpDown")).Value = c.Item2;
                        // The "0.#" format with the invariant culture gives "40", "0.5" and "-5",
                        // matching the expected strings on any locale.
                        return string.Join(" ", sliders.Select(s => Convert.ToDecimal(Prop(s, "Val")).ToString("0.#", CultureInfo.InvariantCulture)));
                    }).ToArray();
                }
            });
        }

        private static object Prop(object o, string name)
        {
            // An unknown property name makes GetProperty return null, and the call then throws
            // NullReferenceException.
            return o.GetType().GetProperty(name).GetValue(o);
        }

        // Runs the reports through ReferenceDataControl's own thread and returns the one logger's table.
        private static TerminalDataTable Process(params byte[][] reports)
        {
            // All events are parsed and queued before the worker starts, so it sees them in order.
            var control = new ReferenceDataControl { RcvDataQueue = new Queue<BACI_EventMessage>() };
            foreach (byte[] r in reports)
            {
                var m = new BACI_EventMessage();
                m.TransData_To_BACIEventData(new TransData(r));
                control.RcvDataQueue.Enqueue(m);
            }
            control.ReferenceDataWatchStart();
            var sw = Stopwatch.StartNew();
            // The thread holds the queue's lock while it drains and parses.
            while (true)
            {
                // The count is read under the same lock, so an empty queue here means the last
                // report has also been parsed.
                lock (control.RcvDataQueue) { if (control.RcvDataQueue.Count == 0) { break; } }
                // Fails after 10 s instead of hanging if the worker never empties the queue.
                Assert.True(sw.Elapsed.TotalSeconds < 10, "reports not processed");
                Thread.Sleep(20);
            }
            control.ReferenceDataWatchStop();
            return control.ReferenceData.TerminalData.Single();
        }

        // Advertising report event: [04][0D][total][address low first][type 0][len][event type][RSSI][data][FF].
        private static byte[] Report(long address, byte eventType, byte[] data)
        {
            // The total, 11 + data length, counts the bytes after these three: 6 address bytes,
            // address type, data length, event type, RSSI, the data and the trailing FF.
            var b = new List<byte> { 0x04, 0x0D, (byte)(11 + data.Length) };
            // GetBytes gives 8 bytes lowest first; the first 6 carry the address.
            b.AddRange(BitConverter.GetBytes(address).Take(6));
            b.AddRange(new byte[] { 0, (byte)data.Length, eventType, 0xC4 });
            b.AddRange(data);
            b.Add(0xFF);
            return b.ToArray();
        }

        /// <summary>
        /// Builds a 27-byte advertising report (event type 0x02). The temperature is in tenths as a
        /// short, so 450 means 45.0.
        /// </summary>
        private static byte[] Reading(DateTime time, short tenths)
        {
            var d = new byte[27];
            // Fixed leading bytes go in before the time and temperature fields are placed at their
            // enum offsets.
            new byte[] { 2, 1, 6, 23, 0x16, 0x0A, 0x18 }.CopyTo(d, 0);
            BitConverter.GetBytes(CommonFunc.convert_to_time_stamp(time)).CopyTo(d, (int)Adv.MEASURE_TIME);
            BitConverter.GetBytes(tenths).CopyTo(d, (int)Adv.TEMPERATURE);
            return Report(Addr, 0x02, d);
        }

        /// <summary>
        /// Builds a 31-byte scan response (event type 0x04). The limits are shorts in tenths and
        /// the interval is in seconds; every other byte stays zero.
        /// </summary>
        private static byte[] Settings(short htel, short ltel, short htwl, short ltwl, short interval)
        {
            var d = new byte[31];
            BitConverter.GetBytes(htel).CopyTo(d, (int)Scan.HTEL);
            BitConverter.GetBytes(ltel).CopyTo(d, (int)Scan.LTEL);
            BitConverter.GetBytes(htwl).CopyTo(d, (int)Scan.HTWL);
            BitConverter.GetBytes(ltwl).CopyTo(d, (int)Scan.LTWL);
            BitConverter.GetBytes(interval).CopyTo(d, (int)Scan.SENSING_INTERVAL);
            return Report(Addr, 0x04, d);
        }
    }
}
