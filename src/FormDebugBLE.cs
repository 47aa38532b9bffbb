/*
 * Shows a live text dump of the first terminal held in a shared reference-data table, together
 * with the serial-open flag. On load, a Windows Forms timer with a 500 ms interval is created, and
 * its Tick runs on the UI thread. Each tick rebuilds the text under a lock on RefData and writes
 * it to a read-only multiline text box. The Start/Stop button pauses and resumes that timer, using
 * its own caption as the state. The caller must assign RefData before the first tick and keep
 * IsSerialOpen current; the form only reads both.
 */
namespace LoggerReferenceTool
{
    using LoggerReferenceTool.SerialControl;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class FormDebugBLE : Form
    {
        public Queue<SerialControl.BACI.BACI_EventMessage> RcvDataQueue { get; set; }
        /// <summary>
        /// Read on every tick inside lock(RefData); a null value makes the lock throw
        /// ArgumentNullException, so it must be set before the form loads.
        /// </summary>
        public ReferenceDataTable RefData { get; set; }
        public Queue<byte> RcvByteQueue { get; set; }
        /// <summary>
        /// Only shown as "true" or "false" in the status line; the form never writes it.
        /// </summary>
        public bool IsSerialOpen { get; set; }


        public FormDebugBLE()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The caption is forced to the upper-case "STOP" here because the click handler compares
        /// against that exact string, while the designer sets "Stop".
        /// </summary>
        private void FormDebug_Load(object sender, EventArgs e)
        {
            this.buttonStartStop.Text = "STOP";
            this.InitUpdateTimer(500);
        }

        /// <summary>
        /// Builds the display from the first entry of TerminalData only. Extra terminals appear
        /// just in the count.
        /// </summary>
        private void updateText()
        {
            // Starts from the previous buffer, so when no terminal exists the last rendered text
            // stays on screen. Before any terminal arrives it is null, and the concatenation below
            // treats it as empty.
            string text = this.textRcvDataBuff;
            // The lock excludes only other code that also locks this same RefData instance. Every
            // First() and Last() call below re-reads the collections inside it.
            lock (this.RefData)
            {
                if (this.RefData.TerminalData.Count > 0)
                {
                    text = "Terminal Num   : " + this.RefData.TerminalData.Count;
                }

                if (this.RefData.TerminalData.Count > 0)
                {
                    text = text + "\r\nBD_ADDRESS     : " + this.RefData.TerminalData.First<TerminalDataTable>().BDAddress.ToString("X12")
                        + "\r\nIsRegisterd    : " + this.RefData.TerminalData.First<TerminalDataTable>().IsRegisterdSettingData
                        + "\r\nNowTime        : " + this.RefData.TerminalData.First<TerminalDataTable>().LatestTime
                        + "\r\nNowTemperature : " + this.RefData.TerminalData.First<TerminalDataTable>().LatestTemperature.ToString("0.0")
                        + "\r\nNowHumidity    : " + this.RefData.TerminalData.First<TerminalDataTable>().LatestHumidity.ToString("0.0")
                        + "\r\nLoggingDataNum : " + this.RefData.TerminalData.First<TerminalDataTable>().LoggingDataCount.ToString("0")
                        + "\r\n";
                    // Last() throws on an empty sequence, so the latest sample block is added only
                    // when LoggingDataCount is positive. Lines in that block are indented by two
                    // spaces.
                    if (this.RefData.TerminalData.First<TerminalDataTable>().LoggingDataCount > 0)
                    {
                        text = text
                            + "  Time         : " + this.RefData.TerminalData.First<TerminalDataTable>().LoggingData.Last<TerminalDataTable.LoggingDataTable>().Time
                            + "\r\n  Temperature  : " + this.RefData.TerminalData.First<TerminalDataTable>().LoggingData.Last<TerminalDataTable.LoggingDataTable>().Temperature.ToString("0.0")
                            + "\r\n  Humidity     : " + this.RefData.TerminalData.First<TerminalDataTable>().LoggingData.Last<TerminalDataTable.LoggingDataTable>().Humidity.ToString("0.0")
                            + "\r\n  AccelerationX: " + this.RefData.TerminalData.First<TerminalDataTable>().LoggingData.Last<TerminalDataTable.LoggingDataTable>().AccelerationX.ToString("0")
                            + "\r\n  AccelerationY: " + this.RefData.TerminalData.First<TerminalDataTable>().LoggingData.Last<TerminalDataTable.LoggingDataTable>().AccelerationY.ToString("0")
                            + "\r\n  AccelerationZ: " + this.RefData.TerminalData.First<TerminalDataTable>().LoggingData.Last<TerminalDataTable.LoggingDataTable>().AccelerationZ.ToString("0")
                            + "\r\n";
                    }
                    // Lines of settings are prefixed with "*" and appear only once setting data
                    // has been registered.
                    if (this.RefData.TerminalData.First<TerminalDataTable>().IsRegisterdSettingData)
                    {
                        text = text
                            + "* Interval     : " + this.RefData.TerminalData.First<TerminalDataTable>().SettingData.SensingInterval.ToString("0")
                            + "\r\n* HTEL         : " + this.RefData.TerminalData.First<TerminalDataTable>().SettingData.HigherTemperatureEmergencyLimit.ToString("0.0")
                            + "\r\n* HTWL         : " + this.RefData.TerminalData.First<TerminalDataTable>().SettingData.HigherTemperatureWarningLimit.ToString("0.0")
                            + "\r\n* LTWL         : " + this.RefData.TerminalData.First<TerminalDataTable>().SettingData.LowerTemperatureWarningLimit.ToString("0.0")
                            + "\r\n* LTEL         : " + this.RefData.TerminalData.First<TerminalDataTable>().SettingData.LowerTemperatureEmergencyLimit.ToString("0.0")
                            + "\r\n* HTWL_Time    : " + this.RefData.TerminalData.First<TerminalDataTable>().SettingData.OverTime_HTWL.ToString("0")
                            + "\r\n* LTWL_Time    : " + this.RefData.TerminalData.First<TerminalDataTable>().SettingData.UnderTime_LTWL.ToString("0")
                            + "\r\n* ImpactDetect : " + this.RefData.TerminalData.First<TerminalDataTable>().SettingData.ImpactDetectiongValue.ToString("0")
                            + "\r\n";
                    }
                    // Totals are prefixed with "+" and skipped while TotalingData is still null.
                    if (this.RefData.TerminalData.First<TerminalDataTable>().TotalingData != null)
                    {
                        text = text
                            + "+ Count_HTEL   : " + this.RefData.TerminalData.First<TerminalDataTable>().TotalingData.Count_HTELOver.ToString("0")
                            + "\r\n+ Count_LTEL   : " + this.RefData.TerminalData.First<TerminalDataTable>().TotalingData.Count_LTELUnder.ToString("0")
                            + "\r\n+ HTWL_and_HTEL: " + this.RefData.TerminalData.First<TerminalDataTable>().TotalingData.DurationBetween_HTWL_and_HTEL.ToString("0")
                            + "\r\n+ LTWL_and_LTEL: " + this.RefData.TerminalData.First<TerminalDataTable>().TotalingData.DurationBetween_LTWL_and_LTEL.ToString("0")
                            + "\r\n+ HTELOver     : " + this.RefData.TerminalData.First<TerminalDataTable>().TotalingData.Duration_HTELOver.ToString("0")
                            + "\r\n+ LTELUnder    : " + this.RefData.TerminalData.First<TerminalDataTable>().TotalingData.Duration_LTELUnder.ToString("0")
                            + "\r\n+ 1stTime_HTEL : " + this.RefData.TerminalData.First<TerminalDataTable>().TotalingData.FirstOverTime_HTEL
                            + "\r\n+ 1stTime_LTEL : " + this.RefData.TerminalData.First<TerminalDataTable>().TotalingData.FirstUnderTime_LTEL
                            + "\r\n+ MaxTemp      : " + this.RefData.TerminalData.First<TerminalDataTable>().TotalingData.MaxTemperature.ToString("0.0")
                            + "\r\n+ MaxTempTime  : " + this.RefData.TerminalData.First<TerminalDataTable>().TotalingData.MaxTemperatureDetectTime
                            + "\r\n+ MinTemp      : " + this.RefData.TerminalData.First<TerminalDataTable>().TotalingData.MinTemperature.ToString("0.0")
                            + "\r\n+ MinTempTime  : " + this.RefData.TerminalData.First<TerminalDataTable>().TotalingData.MinTemperatureDetectTime
                            + "\r\n";
                    }

                }
            }
            if (text != null)
            {
                this.textRcvDataBuff = text;
            }
            // The "none" default is always replaced by one of the two branches below.
            string bleConnectStatus = "none";
            if (this.IsSerialOpen)
            {
                bleConnectStatus = "true";
            }
            else
            {
                bleConnectStatus = "false";
            }
            this.textLog.Text = "IsSerialOpen : " + bleConnectStatus + "\r\nRecvData : \r\n" + this.textRcvDataBuff;
        }

        /// <summary>
        /// A running timer is stopped and started again so the new interval counts from this
        /// moment. A stopped timer keeps its state and only gets the new value.
        /// </summary>
        private void SetUpdateTimerInterval(int interval)
        {
            bool enabled = this.UpdateTimer.Enabled;
            if (enabled)
            {
                this.UpdateTimer.Stop();
            }

            this.UpdateTimer.Interval = interval;
            if (enabled)
            {
                this.UpdateTimer.Start();
            }

            // Records when the interval was last set; nothing in this class reads it.
            this.dt = System.DateTime.Now;
        }

        private void UpdateTimerTick(object sender, EventArgs e)
        {
            this.updateText();
        }

        /// <summary>
        /// Order matters: the interval is set while the timer is still disabled, the Tick handler
        /// is attached, and only then is it started. Calling this again would replace UpdateTimer
        /// without disposing the previous one.
        /// </summary>
        private void InitUpdateTimer(int interval)
        {
            this.UpdateTimer = new Timer();
            this.SetUpdateTimerInterval(interval);
            this.UpdateTimer.Tick += this.UpdateTimerTick;
            this.UpdateTimer.Start();
        }

        /// <summary>
        /// The caption is the only state. "STOP" means the timer is running, and a click pauses it.
        /// Any other text, including the designer's "Stop", starts the timer.
        /// </summary>
        private void buttonStartStop_Click(object sender, EventArgs e)
        {
            if (this.buttonStartStop.Text == "STOP")
            {
                this.UpdateTimer.Stop();
                this.buttonStartStop.Text = "START";
                return;
            }
            this.UpdateTimer.Start();
            this.buttonStartStop.Text = "STOP";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            // The timer is not in components: closing the window stops and releases it here.
            if (disposing && this.UpdateTimer != null)
            {
                this.UpdateTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the log box is docked to the top at 857x429, and the 60x25 button sits
        /// just below its right edge at (797, 430).
        /// </summary>
        private void InitializeComponent()
        {
            this.textLog = new System.Windows.Forms.TextBox();
            this.buttonStartStop = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textLog
            // 
            this.textLog.AcceptsReturn = true;
            this.textLog.Dock = System.Windows.Forms.DockStyle.Top;
            this.textLog.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0x80)));
            this.textLog.Location = new System.Drawing.Point(0, 0);
            this.textLog.Multiline = true;
            this.textLog.Name = "textLog";
            this.textLog.ReadOnly = true;
            this.textLog.Size = new System.Drawing.Size(857, 429);
            this.textLog.TabIndex = 0;
            // 
            // buttonStartStop
            // 
            this.buttonStartStop.Location = new System.Drawing.Point(797, 430);
            this.buttonStartStop.MaximumSize = new System.Drawing.Size(60, 25);
            this.buttonStartStop.Name = "buttonStartStop";
            this.buttonStartStop.Size = new System.Drawing.Size(60, 25);
            this.buttonStartStop.TabIndex = 1;
            this.buttonStartStop.Text = "Stop";
            this.buttonStartStop.UseVisualStyleBackColor = true;
            this.buttonStartStop.Click += new System.EventHandler(this.buttonStartStop_Click);
            // 
            // FormDebugBLE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(857, 458);
            this.Controls.Add(this.buttonStartStop);
            this.Controls.Add(this.textLog);
            this.MinimumSize = new System.Drawing.Size(20, 38);
            this.Name = "FormDebugBLE";
            this.Text = "FormDebugBLE";
            this.Load += new System.EventHandler(this.FormDebug_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Last text built by updateText. It persists across ticks so an empty terminal list does
        /// not blank the display.
        /// </summary>
        private string textRcvDataBuff;

        /// <summary>
        /// Created in InitUpdateTimer rather than in the designer, so it is disposed explicitly in
        /// Dispose.
        /// </summary>
        private Timer UpdateTimer;

        private DateTime dt;

        private IContainer components;

        private TextBox textLog;

        private Button buttonStartStop;
    }
}
