/*
 * Starts the main window from four command-line arguments. With fewer than four it shows a usage
 * message and exits, and any extra arguments are ignored. A named MyMutex wraps the run, and the
 * program returns without a window when MyMutexWaitOne returns false.
 */
using System;
using System.Windows.Forms;
using LoggerReferenceTool.Comm;

namespace LoggerReferenceTool
{
    static class Program
    {
        /// <summary>
        /// LoggerReferenceTool &lt;port&gt; &lt;baud rate&gt; &lt;mode 0-4 (FormMain.enDemo)&gt; &lt;wireless&gt;
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length < 4)
            {
                MessageBox.Show("Usage: LoggerReferenceTool <port> <baud rate> <mode 0-4> <wireless>", "LoggerReferenceTool");
                return;
            }
            // 多重起動防止
            using (MyMutex mutex = new MyMutex("LoggerReferenceTool"))
            {
                if (!mutex.MyMutexWaitOne())
                {
                    return;
                }
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Port and baud rate pass on as strings, while the mode and wireless arguments go
                // through int.Parse, so non-numeric text there throws before any window opens.
                Application.Run(new FormMain(args[0], args[1], int.Parse(args[2]), int.Parse(args[3])));
            }
        }
    }
}
