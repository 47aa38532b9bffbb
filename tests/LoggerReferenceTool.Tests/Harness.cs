using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// FormMain's controllers are static and the ini is read from the current directory: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LoggerReferenceTool.Tests
{
    /// <summary>
    /// One UI thread for the whole run (Mono's Windows Forms keeps to one thread); tests hand work to it.
    /// </summary>
    internal static class Ui
    {
        private static Control marshal;

        static Ui()
        {
            // The thread must not touch Ui's statics while this type initializer runs.
            Control control = null;
            var ready = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                control = new Control();
                control.CreateControl();
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            marshal = control;
        }

        public static T Run<T>(Func<T> f)
        {
            return (T)marshal.Invoke(f);
        }

        public static void Run(Action a)
        {
            marshal.Invoke(a);
        }

        /// <summary>For actions that open a modal box: returns at once.</summary>
        public static void Post(Action a)
        {
            marshal.BeginInvoke(a);
        }

        public static void WaitFor(Func<bool> condition, string what, int seconds = 15)
        {
            var sw = Stopwatch.StartNew();
            while (!Run(condition))
            {
                Assert.True(sw.Elapsed.TotalSeconds < seconds, "timed out waiting for " + what + Run(() => string.Concat(Boxes().Select(f => "; box: " + BoxText(f)))));
                Thread.Sleep(100);
            }
        }

        public static Form[] Boxes()
        {
            return Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray();
        }

        private static string BoxText(Form box)
        {
            return box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
        }

        /// <summary>Waits for a message box, closes it and returns its caption and text.</summary>
        public static string TakeMessageBox(int seconds = 15)
        {
            Form box = null;
            WaitFor(() => (box = Boxes().FirstOrDefault()) != null, "a message box", seconds);
            return Run(() =>
            {
                string text = BoxText(box);
                box.Close();
                return text;
            });
        }
    }

    /// <summary>
    /// Starts a stand-in from stubs/serial on a pseudo-terminal port and stops it.
    /// </summary>
    internal sealed class StandIn : IDisposable
    {
        public static readonly string Root = FindRoot();
        private readonly Process process;
        private readonly string port;
        public readonly StringWriter Output = new StringWriter();

        public StandIn(string script, string port, string args)
        {
            // A link left by a killed stand-in would look ready before the new one is linked.
            File.Delete(port);
            this.port = port;
            var info = new ProcessStartInfo("python3", "-u " + Path.Combine(Root, "stubs", "serial", script) + " " + port + " " + args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            process = Process.Start(info);
            process.OutputDataReceived += (s, e) => { lock (Output) { Output.WriteLine(e.Data); } };
            process.ErrorDataReceived += (s, e) => { lock (Output) { Output.WriteLine(e.Data); } };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            var sw = Stopwatch.StartNew();
            while (!File.Exists(port))
            {
                Assert.True(sw.Elapsed.TotalSeconds < 10 && !process.HasExited, script + " did not open " + port + ": " + Log);
                Thread.Sleep(50);
            }
        }

        public string Log
        {
            get { lock (Output) { return Output.ToString(); } }
        }

        public void Dispose()
        {
            if (!process.HasExited)
            {
                process.Kill();
            }
            process.WaitForExit(5000);
            // Killed, the stand-in cannot remove its link.
            File.Delete(port);
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "LoggerReferenceTool.slnx")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            return dir;
        }
    }

    /// <summary>
    /// FormMain as the program starts it, with access to its parts by name.
    /// </summary>
    internal sealed class MainWindow : IDisposable
    {
        public readonly FormMain Form;

        public MainWindow(string port, FormMain.enDemo mode, bool newProgram = true)
        {
            // Each window starts as a new program does: FormMain's controllers are static.
            if (newProgram)
            {
                var watch = new SerialControl.ReferenceDataControl();
                SetStatic("_serialLogger", new SerialControl.SerialControllerLogger());
                SetStatic("_serialBLE", new SerialControl.SerialControllerBLE());
                SetStatic("_referenceWatch", watch);
                SetStatic("_referenceData", watch.ReferenceData);
            }
            bool shown = false;
            Form = Ui.Run(() =>
            {
                var f = new FormMain(port, "9600", (int)mode, 0);
                f.Shown += (s, e) => shown = true;
                return f;
            });
            // Posted, so a message box shown while it loads fails the wait instead of blocking the test.
            Ui.Post(() => Form.Show());
            try
            {
                Ui.WaitFor(() => shown, "FormMain to load");
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        private static void SetStatic(string name, object value)
        {
            typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
        }

        public T Get<T>(string name)
        {
            return (T)Find(Form, name);
        }

        /// <summary>A field of the form or of one of its user controls, looked up by name.</summary>
        public static object Find(object owner, string name)
        {
            foreach (string part in name.Split('.'))
            {
                owner = owner.GetType().GetField(part, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(owner);
            }
            return owner;
        }

        public void Click(string button)
        {
            Ui.Post(() => Get<Button>(button).PerformClick());
        }

        public void Dispose()
        {
            Ui.Run(() =>
            {
                foreach (Form box in Ui.Boxes())
                {
                    box.Close();
                }
                if (!Form.IsDisposed)
                {
                    Form.Close();
                }
            });
            // The controllers are static: wait until their threads have closed the ports.
            foreach (string controller in new[] { "_serialLogger", "_serialBLE" })
            {
                object c = Find(Form, controller);
                Ui.WaitFor(() => !(bool)c.GetType().GetField("ThreadLive").GetValue(c), controller + " to stop");
            }
        }
    }
}
