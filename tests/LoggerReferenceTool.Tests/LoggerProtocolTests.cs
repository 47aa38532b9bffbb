/*
 * Drives FormMain's logger protocol and its XMODEM firmware upload byte by byte against Peer, a
 * pseudo-terminal held by the test, so each case can inject bad checksums, NAKs, silence or
 * cancels at exact points. Peer.Send writes as the logger would, and Peer.Take and Expect consume
 * the tool's output in order, failing after 5 s. Connected and Recovery bring a window to the
 * state a case starts from: settings already read in mode 1, or a recovery upload about to send
 * its first block in mode 4. The last case checks SerialControllerLogger on its own, without a
 * window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using LoggerReferenceTool.MyControl;
using LoggerReferenceTool.SerialControl;
using Xunit;

namespace LoggerReferenceTool.Tests
{
    /// <summary>Failure paths of the logger protocol and of XMODEM, against a peer that misbehaves on purpose.</summary>
    public class LoggerProtocolTests : IDisposable
    {
        /// <summary>
        /// Every case uses this one port; Peer unlinks it before linking, so a link left behind
        /// does not block the next case.
        /// </summary>
        private const string Port = "/dev/ttyUSB60";
        private const string IspError = "NG: ISP updating error. Please reset and restart the system";
        /// <summary>
        /// Each frame ends in Frame's checksum: ReqConnect sums to 0x01, giving 0xFE; ReadReq's
        /// 0x41+0x01+0x3C is 0x7E, giving 0x81; WriteReq's body sums to 0x7F, so Frame appends
        /// 0x80.
        /// </summary>
        private static readonly byte[] ReqConnect = { 0x01, 0x00, 0xFE }, ReadReq = { 0x41, 0x01, 0x3C, 0x81 }, WriteReq = Frame(0x42, 0x01, 0x3C);
        /// <summary>
        /// Ack and Nak are what the peer sends as the logger; ToolAck and ToolNak are what the tool
        /// answers with.
        /// </summary>
        private const byte Ack = 0x80, Nak = 0x81, ToolAck = 0xC0, ToolNak = 0xC1;
        /// <summary>
        /// A new folder for each case; it holds the ini and becomes the current directory.
        /// </summary>
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "lrt-" + Guid.NewGuid().ToString("N"))).FullName;

        public LoggerProtocolTests()
        {
            // The ini comes from the test's build output, so every case starts from the same
            // settings file.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LoggerReferenceTool.ini"), Path.Combine(dir, "LoggerReferenceTool.ini"));
            Environment.CurrentDirectory = dir;
        }

        public void Dispose()
        {
            // Moves off this case's folder before the next case sets its own.
            Environment.CurrentDirectory = Path.GetTempPath();
        }

        [Theory]
        [InlineData(1)] // NAKed, the resent frame is taken
        [InlineData(2)] // a second bad frame drops to Disconnect: the next Req_Connect starts a new read
        public void BadChecksumInReceivedData_IsNakedAndGivenOneMoreChance(int badFrames)
        {
            using (var peer = new Peer(Port))
            using (var main = new MainWindow(Port, FormMain.enDemo.USB_Setting))
            {
                // Handshake: the tool acknowledges the connect and asks for the settings, and the
                // peer acknowledges that request before sending the frame.
                peer.Send(ReqConnect);
                peer.Expect(ToolAck);
                peer.Expect(ReadReq);
                peer.Send(Ack);
                for (int i = 0; i < badFrames; i++)
                {
                    // Flipping bits of the last byte spoils the checksum and leaves the body as it
                    // was.
                    byte[] bad = Config(425);
                    bad[bad.Length - 1] ^= 0x55;
                    peer.Send(bad);
                    peer.Expect(ToolNak);
                }
                if (badFrames == 1)
                {
                    // After one NAK, the resent good frame is accepted.
                    peer.Send(Config(425));
                    peer.Expect(ToolAck);
                    Ui.WaitFor(() => main.Get<UserControl1>("userControl11").Enabled, "the tabs to be enabled");
                    // Config(425) reads back as 42.5, so the raw value is in tenths.
                    Assert.Equal(42.5m, Ui.Run(() => main.Get<BindingSliderDecimal>("userControl11.bindingSliderHTEL").Val));
                }
                else
                {
                    // After the second NAK the tool starts over: a new Req_Connect gets the full
                    // handshake, and the tabs stay disabled because no settings arrived.
                    peer.Send(ReqConnect);
                    peer.Expect(ToolAck);
                    peer.Expect(ReadReq);
                    Assert.False(Ui.Run(() => main.Get<UserControl1>("userControl11").Enabled));
                }
            }
        }

        [Fact]
        public void NakToAWriteFrame_ResendsTheSameFrameOnceAndCompletes()
        {
            using (var peer = new Peer(Port))
            using (var main = Connected(peer))
            {
                // Posted, because the download ends in a message box.
                main.Click("userControl11.buttonDL");
                peer.Expect(WriteReq);
                peer.Send(Ack);
                // The write data frame is 63 bytes: a 0x61 0x3C header, the body, then the
                // checksum of the first 62 bytes.
                byte[] data = peer.Take(63);
                Assert.Equal(new byte[] { 0x61, 0x3C }, data.Take(2));
                Assert.Equal(Frame(data.Take(62).ToArray()), data);
                peer.Send(Nak);
                // After the NAK, the same 63 bytes must come again.
                peer.Expect(data);
                peer.Send(Ack);
                Assert.Equal(": Download Completed", Ui.TakeMessageBox());
                // The tabs are enabled again once the box is closed.
                Ui.WaitFor(() => main.Get<UserControl1>("userControl11").Enabled, "the tabs to be enabled again");
            }
        }

        [Theory]
        [InlineData(false)] // the logger NAKs twice
        [InlineData(true)]  // the logger stays silent: the 1 s response timer fails it twice
        public void SecondFailureOfAWrite_DisconnectsAndReportsFailure(bool silent)
        {
            using (var peer = new Peer(Port))
            using (var main = Connected(peer))
            {
                main.Click("userControl11.buttonDL");
                // Two rounds: each WriteReq gets a NAK or, when silent, is left to time out, and
                // the second failure ends the write.
                for (int i = 0; i < 2; i++)
                {
                    peer.Expect(WriteReq);
                    if (!silent)
                    {
                        peer.Send(Nak);
                    }
                }
                Assert.Equal("NG: Download Failed", Ui.TakeMessageBox());
                // 1.5 s is longer than the 1 s response timer, so a third WriteReq would have
                // arrived by then.
                Assert.Equal(0, peer.Pending(1500)); // no third try
                Assert.False(Ui.Run(() => main.Get<UserControl1>("userControl11").Enabled));
                // A failed write leaves the tabs disabled and the status at Disconnect.
                Assert.Equal("Disconnect", Ui.Run(() => main.Get<Label>("userControl11.labelConnectStatus").Text));
            }
        }

        [Theory]
        [InlineData(1)]  // resent once, then the transfer completes
        [InlineData(10)] // 9 resends, the 10th NAK cancels
        public void XmodemNak_ResendsTheBlockUpToNineTimes(int naks)
        {
            // 100 bytes of i*7 wrapped into a byte (i = 40 gives 280, stored as 24).
            byte[] fw = Enumerable.Range(0, 100).Select(i => (byte)(i * 7)).ToArray();
            using (var peer = new Peer(Port))
            using (var main = Recovery(peer, fw))
            {
                // The first XMODEM block after 'C' is 133 bytes: SOH 0x01, block number 1 and its
                // complement 0xFE, 128 data bytes, then a 2-byte CRC.
                byte[] block = peer.Take(133);
                Assert.Equal(new byte[] { 0x01, 0x01, 0xFE }, block.Take(3));
                // The 100 image bytes plus 28 bytes of 0x1A fill the 128-byte block.
                Assert.Equal(fw.Concat(Enumerable.Repeat((byte)0x1A, 28)), block.Skip(3).Take(128));
                // Each 0x15 (NAK) asks for the block again; NAKs 1 to 9 get a resend and the 10th
                // does not.
                for (int i = 1; i <= naks; i++)
                {
                    peer.Send(0x15);
                    if (i < 10)
                    {
                        peer.Expect(block);
                    }
                }
                if (naks < 10)
                {
                    // 0x06 (ACK) accepts the only block; the tool then sends 0x04 (EOT), and the
                    // peer's ACK of it completes the upload.
                    peer.Send(0x06);
                    peer.Expect(0x04);
                    peer.Send(0x06);
                    Assert.StartsWith(": ISP Download Completed.", Ui.TakeMessageBox());
                }
                else
                {
                    // After the 10th NAK the tool cancels with 0x18 (CAN) and reports the ISP
                    // error.
                    peer.Expect(0x18);
                    Assert.Equal(IspError, Ui.TakeMessageBox());
                }
                // In either case the form closes itself afterwards.
                Ui.WaitFor(() => main.Form.IsDisposed, "the form to close");
            }
        }

        [Theory]
        [InlineData("\x18")]
        [InlineData("Error")]
        public void XmodemCanOrErrorFromTheLogger_AbortsWithoutReplyAndReportsFailure(string reply)
        {
            using (var peer = new Peer(Port))
            using (var main = Recovery(peer, new byte[200]))
            {
                peer.Take(133);
                // The reply's characters go out as single bytes: 0x18 (CAN), or the ASCII of
                // Error.
                peer.Send(reply.Select(c => (byte)c).ToArray());
                Assert.Equal(IspError, Ui.TakeMessageBox());
                Ui.WaitFor(() => main.Form.IsDisposed, "the form to close");
                // 300 ms with no byte from the tool shows it sent nothing after the abort.
                Assert.Equal(0, peer.Pending(300));
            }
        }

        [Fact]
        public void SecondUpdateBySameController_SendsTheFileAgain()
        {
            byte[] fw = Enumerable.Range(0, 100).Select(i => (byte)i).ToArray();
            using (var peer = new Peer(Port))
            {
                // One Peer serves both rounds; in the second, newProgram false keeps the
                // controllers the first window used.
                foreach (bool newProgram in new[] { true, false })
                {
                    using (var main = Recovery(peer, fw, newProgram))
                    {
                        // The first block must carry the image again, so a reused controller has
                        // to start the file from its beginning.
                        Assert.Equal(fw, peer.Take(133).Skip(3).Take(100));
                        peer.Send(0x06);
                        peer.Expect(0x04);
                        peer.Send(0x06);
                        Assert.StartsWith(": ISP Download Completed.", Ui.TakeMessageBox());
                        Ui.WaitFor(() => main.Form.IsDisposed, "the form to close");
                    }
                }
            }
        }

        [Fact]
        public void ReopenedPort_IsNotClosedByTheEndedWatchThread()
        {
            using (var peer = new Peer(Port))
            {
                // A controller on its own, without FormMain.
                var logger = new SerialControllerLogger { PortName = Port, Baurate = 9600 };
                logger.SerialOpen();
                logger.SerialWatchStart();
                logger.SerialWatchStop();
                // The private thread field is read through MainWindow.Find, and the reopen waits
                // until that thread has ended.
                Ui.WaitFor(() => !((Thread)MainWindow.Find(logger, "_serialThread")).IsAlive, "the watch thread to end");
                // The port stays open after the reopen, so the ended watch thread did not close
                // it.
                Assert.True(logger.SerialOpen());
                Assert.True(logger.IsSerialOpen());
                logger.CloseSerialPort();
            }
        }

        /// <summary>Mode 1 window after a clean connect and settings read.</summary>
        private static MainWindow Connected(Peer peer)
        {
            // The same handshake as the first case with a good settings frame, ending once mode 1
            // enables its tabs.
            var main = new MainWindow(Port, FormMain.enDemo.USB_Setting);
            peer.Send(ReqConnect);
            peer.Expect(ToolAck);
            peer.Expect(ReadReq);
            peer.Send(Ack);
            peer.Send(Config(425));
            peer.Expect(ToolAck);
            Ui.WaitFor(() => main.Get<UserControl1>("userControl11").Enabled, "the tabs to be enabled");
            return main;
        }

        /// <summary>Mode 4 window, Recovery with the given image, started by the receiver's 'C'.</summary>
        private MainWindow Recovery(Peer peer, byte[] image, bool newProgram = true)
        {
            // An instance method because the image file goes in this case's folder.
            string fw = Path.Combine(dir, "fw.bin");
            File.WriteAllBytes(fw, image);
            // With newProgram false, the static controllers from an earlier window are kept.
            var main = new MainWindow(Port, FormMain.enDemo.Firm_Update, newProgram);
            Ui.Run(() =>
            {
                var uc5 = main.Get<UserControl5>("userControl51");
                // The private path field is set directly instead of through a drag and drop.
                uc5.GetType().GetField("strFileFullPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(uc5, fw);
                main.Get<RadioButton>("userControl51.radioRecovery").Checked = true;
            });
            main.Click("userControl51.buttonDL");
            // The control greying out shows the tool has begun the update and waits for the
            // receiver.
            Ui.WaitFor(() => !main.Get<UserControl5>("userControl51").Enabled, "the update to start");
            // 'C' is the XMODEM receiver's request to start with CRC checks, and the first block
            // follows it.
            peer.Send((byte)'C');
            return main;
        }

        private static byte[] Config(short htel)
        {
            // Values the tabs accept (time boxes 1..1000 units, impact value > 0, ordered limits).
            var p = new LOGGER_PARAMETERS
            {
                InitialTimeStamp = CommonFunc.convert_to_time_stamp(new DateTime(2026, 1, 1)), HTEL = htel, HTWL = 300, HTWLTime = 600, LTWL = 50, LTWLTime = 600,
                SensingInterval = 10, ImpactDetectingValue = 10, UniqID = 1, HHumdyEL = 80, LHumdyEL = 20, HHumdyWL = 70, HHumdyWLTime = 600, LHumdyWL = 30, LHumdyWLTime = 600,
            };
            // Settings frame: a 0x21 0x3C header, the parameters' bytes, then Frame's checksum.
            return Frame(new byte[] { 0x21, 0x3C }.Concat(p.ConvertByteArray()).ToArray());
        }

        /// <summary>Appends the checksum: one's complement of the byte sum.</summary>
        private static byte[] Frame(params byte[] body)
        {
            // Summed as an int, then ~ and the byte cast keep the low 8 bits, so a sum of 0x7E
            // gives 0x81.
            return body.Concat(new[] { (byte)~body.Aggregate(0, (s, b) => s + b) }).ToArray();
        }
    }

    /// <summary>A scripted device: a pty whose slave is linked at the port; it keeps the slave open so the master never hangs up.</summary>
    internal sealed class Peer : IDisposable
    {
        /// <summary>
        /// master is the side Peer reads and writes; slave is only held open.
        /// </summary>
        private readonly int master, slave;
        private readonly string link;
        /// <summary>
        /// Everything the tool wrote, in order; bytes are never removed, and taken marks how far
        /// Take has read.
        /// </summary>
        private readonly List<byte> rx = new List<byte>();
        private readonly Thread reader;
        /// <summary>
        /// Set by Dispose; Read sees it within 100 ms through the poll timeout.
        /// </summary>
        private volatile bool stop;
        private int taken;

        public Peer(string port)
        {
            link = port;
            master = posix_openpt(2 | 0x100); // O_RDWR | O_NOCTTY
            Assert.True(master >= 0 && grantpt(master) == 0 && unlockpt(master) == 0, "no pty");
            // ptsname gives the slave's device path, which is linked at the port below.
            string name = Marshal.PtrToStringAnsi(ptsname(master));
            slave = open(name, 2 | 0x100);
            // symlink fails if the path already exists, so a link left from an earlier run is
            // removed first.
            unlink(port);
            Assert.True(slave >= 0 && symlink(name, port) == 0, "cannot link " + port);
            // A background thread, so a reader still running does not keep the process alive.
            reader = new Thread(Read) { IsBackground = true };
            reader.Start();
        }

        public void Send(params byte[] data)
        {
            // A short write fails the test.
            Assert.Equal(data.Length, (int)write(master, data, (IntPtr)data.Length));
        }

        /// <summary>The next n bytes from the tool, waiting up to 5 s for them.</summary>
        public byte[] Take(int n)
        {
            var until = DateTime.Now.AddSeconds(5);
            while (true)
            {
                lock (rx)
                {
                    // Bytes are handed out only when all n are available, never a partial reply.
                    if (rx.Count - taken >= n)
                    {
                        taken += n;
                        return rx.GetRange(taken - n, n).ToArray();
                    }
                    // The failure message lists in hex what arrived but was not taken.
                    Assert.True(DateTime.Now < until, "waited for " + n + " bytes, got: " + BitConverter.ToString(rx.Skip(taken).ToArray()));
                }
                Thread.Sleep(20);
            }
        }

        public void Expect(params byte[] data)
        {
            // Compared as hex strings, so a mismatch shows both sequences readably.
            Assert.Equal(BitConverter.ToString(data), BitConverter.ToString(Take(data.Length)));
        }

        /// <summary>Bytes received but not taken, after waiting ms.</summary>
        public int Pending(int ms)
        {
            // Sleeps first, so bytes that arrive late are still counted.
            Thread.Sleep(ms);
            lock (rx) { return rx.Count - taken; }
        }

        private void Read()
        {
            var buf = new byte[4096];
            // events 1 is POLLIN: wake when the master has data to read.
            var p = new PollFd { fd = master, events = 1 };
            while (!stop)
            {
                if (poll(ref p, 1, 100) > 0)
                {
                    long n = (long)read(master, buf, (IntPtr)buf.Length);
                    // A read of 0 or less is followed by a short sleep instead of a busy loop.
                    if (n > 0) { lock (rx) { rx.AddRange(buf.Take((int)n)); } }
                    else { Thread.Sleep(10); }
                }
            }
        }

        public void Dispose()
        {
            // The reader is stopped and joined before the descriptors close, so it never reads a
            // closed fd; the link goes first so the port path stops pointing at the pty.
            stop = true;
            reader.Join();
            unlink(link);
            close(slave);
            close(master);
        }

        /// <summary>
        /// Matches C's struct pollfd: int fd, short events, short revents.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd { public int fd; public short events, revents; }

        [DllImport("libc")] private static extern int posix_openpt(int flags);
        [DllImport("libc")] private static extern int grantpt(int fd);
        [DllImport("libc")] private static extern int unlockpt(int fd);
        [DllImport("libc")] private static extern IntPtr ptsname(int fd);
        [DllImport("libc")] private static extern int open(string path, int flags);
        [DllImport("libc")] private static extern int close(int fd);
        [DllImport("libc")] private static extern int symlink(string target, string path);
        [DllImport("libc")] private static extern int unlink(string path);
        [DllImport("libc")] private static extern int poll(ref PollFd fds, uint n, int timeout);
        /// <summary>
        /// read and write take and return sizes as IntPtr, matching size_t and ssize_t.
        /// </summary>
        [DllImport("libc")] private static extern IntPtr read(int fd, byte[] buf, IntPtr n);
        [DllImport("libc")] private static extern IntPtr write(int fd, byte[] buf, IntPtr n);
    }
}
