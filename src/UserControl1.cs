using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using LoggerReferenceTool.IniFile;
using LoggerReferenceTool.SerialControl;

namespace LoggerReferenceTool
{
    public partial class UserControl1 : UserControl
    {
        public class DownloadEventArgs : EventArgs
        {
            LOGGER_PARAMETERS _param;

            public DownloadEventArgs(LOGGER_PARAMETERS param)
            {
                _param = param;
            }

            public LOGGER_PARAMETERS Param
            {
                get { return _param; }
            }
        }

        public delegate void DownloadEventHandler(object sender, DownloadEventArgs args);

        public event DownloadEventHandler DownloadEvent;

        public delegate void InitializeReadEventHandler(object sender);

        public event InitializeReadEventHandler InitializeReadEvent;

        /// <summary>
        /// Seconds per unit, indexed like the "sec", "min", "hour", "day" combo items; e.g. 5 at
        /// index 2 is 5 * 3600 = 18000 seconds.
        /// </summary>
        int[] SecParUnit = { 1, 60, 3600, 24 * 3600 };

        /// <summary>
        /// TempUnit has no control; it is taken from the ini by Initialize or from the last read
        /// and sent back unchanged.
        /// </summary>
        UInt16 tempUnit;

        public UserControl1()
        {
            InitializeComponent();

            bindingSliderHTEL.MyTrackBar.Scroll += new EventHandler(bindingSliderHTEL_trackBar_Scroll);
            bindingSliderHTEL.MyNumericUpDown.ValueChanged += new EventHandler(bindingSliderHTEL_numeric_ValueChanged);
            bindingSliderHTEL.MyNumericUpDown.KeyDown += new KeyEventHandler(numericXXXXX_KeyDown);
            bindingSliderHTEL.MyNumericUpDown.Leave += new EventHandler(numericXXXXX_Leave);

            bindingSliderLTEL.MyTrackBar.Scroll += new EventHandler(bindingSliderLTEL_trackBar_Scroll);
            bindingSliderLTEL.MyNumericUpDown.ValueChanged += new EventHandler(bindingSliderLTEL_numeric_ValueChanged);
            bindingSliderLTEL.MyNumericUpDown.KeyDown += new KeyEventHandler(numericXXXXX_KeyDown);
            bindingSliderLTEL.MyNumericUpDown.Leave += new EventHandler(numericXXXXX_Leave);

            bindingSliderHTWL.MyTrackBar.Scroll += new EventHandler(bindingSliderHTWL_trackBar_Scroll);
            bindingSliderHTWL.MyNumericUpDown.ValueChanged += new EventHandler(bindingSliderHTWL_numeric_ValueChanged);
            bindingSliderHTWL.MyNumericUpDown.KeyDown += new KeyEventHandler(numericXXXXX_KeyDown);
            bindingSliderHTWL.MyNumericUpDown.Leave += new EventHandler(numericXXXXX_Leave);

            bindingSliderLTWL.MyTrackBar.Scroll += new EventHandler(bindingSliderLTWL_trackBar_Scroll);
            bindingSliderLTWL.MyNumericUpDown.ValueChanged += new EventHandler(bindingSliderLTWL_numeric_ValueChanged);
            bindingSliderLTWL.MyNumericUpDown.KeyDown += new KeyEventHandler(numericXXXXX_KeyDown);
            bindingSliderLTWL.MyNumericUpDown.Leave += new EventHandler(numericXXXXX_Leave);

            // The panel starts disabled until a connection is reported.
            UpdateConnectStatus(false);
        }

        /// <summary>
        /// Sets the range of the four limit sliders. The sliders' own Load keeps the range set
        /// here, so this may be called before the control is shown.
        /// </summary>
        public void SetSliderMinMax(decimal min, decimal max)
        {
            // Detached so that a value pulled into the new range does not run range checks against
            // the other sliders.
            ClrTempEventHandler();
            bindingSliderHTEL.SetParam(min, max);
            bindingSliderLTEL.SetParam(min, max);
            bindingSliderHTWL.SetParam(min, max);
            bindingSliderLTWL.SetParam(min, max);
            SetTempEventHandler();
        }

        private void ClrTempEventHandler()
        {
            bindingSliderHTEL.MyTrackBar.Scroll -= new EventHandler(bindingSliderHTEL_trackBar_Scroll);
            bindingSliderHTEL.MyNumericUpDown.ValueChanged -= new EventHandler(bindingSliderHTEL_numeric_ValueChanged);

            bindingSliderLTEL.MyTrackBar.Scroll -= new EventHandler(bindingSliderLTEL_trackBar_Scroll);
            bindingSliderLTEL.MyNumericUpDown.ValueChanged -= new EventHandler(bindingSliderLTEL_numeric_ValueChanged);

            bindingSliderHTWL.MyTrackBar.Scroll -= new EventHandler(bindingSliderHTWL_trackBar_Scroll);
            bindingSliderHTWL.MyNumericUpDown.ValueChanged -= new EventHandler(bindingSliderHTWL_numeric_ValueChanged);

            bindingSliderLTWL.MyTrackBar.Scroll -= new EventHandler(bindingSliderLTWL_trackBar_Scroll);
            bindingSliderLTWL.MyNumericUpDown.ValueChanged -= new EventHandler(bindingSliderLTWL_numeric_ValueChanged);
        }

        private void SetTempEventHandler()
        {
            bindingSliderHTEL.MyTrackBar.Scroll += new EventHandler(bindingSliderHTEL_trackBar_Scroll);
            bindingSliderHTEL.MyNumericUpDown.ValueChanged += new EventHandler(bindingSliderHTEL_numeric_ValueChanged);

            bindingSliderLTEL.MyTrackBar.Scroll += new EventHandler(bindingSliderLTEL_trackBar_Scroll);
            bindingSliderLTEL.MyNumericUpDown.ValueChanged += new EventHandler(bindingSliderLTEL_numeric_ValueChanged);

            bindingSliderHTWL.MyTrackBar.Scroll += new EventHandler(bindingSliderHTWL_trackBar_Scroll);
            bindingSliderHTWL.MyNumericUpDown.ValueChanged += new EventHandler(bindingSliderHTWL_numeric_ValueChanged);

            bindingSliderLTWL.MyTrackBar.Scroll += new EventHandler(bindingSliderLTWL_trackBar_Scroll);
            bindingSliderLTWL.MyNumericUpDown.ValueChanged += new EventHandler(bindingSliderLTWL_numeric_ValueChanged);
        }

        /// <summary>
        /// The lower emergency limit may not exceed the lower warning limit.
        /// </summary>
        private void LTEL_RangeCheck()
        {
            if (bindingSliderLTEL.Val > bindingSliderLTWL.Val)
            {
                bindingSliderLTEL.SetParam(bindingSliderLTWL.Val);
            }
        }

        /// <summary>
        /// The higher emergency limit may not fall below the higher warning limit.
        /// </summary>
        private void HTEL_RangeCheck()
        {
            if (bindingSliderHTEL.Val < bindingSliderHTWL.Val)
            {
                bindingSliderHTEL.SetParam(bindingSliderHTWL.Val);
            }
        }

        /// <summary>
        /// Keeps LTWL strictly below HTWL by one interval and not below LTEL; only one of these two
        /// corrections is applied per call.
        /// </summary>
        private void LTWL_RangeCheck()
        {
            if (bindingSliderLTWL.Val >= bindingSliderHTWL.Val)
            {
                bindingSliderLTWL.SetParam(bindingSliderHTWL.Val - bindingSliderHTWL.Interval);
            }
            else if (bindingSliderLTWL.Val < bindingSliderLTEL.Val)
            {
                bindingSliderLTWL.SetParam(bindingSliderLTEL.Val);
            }
        }

        /// <summary>
        /// Keeps HTWL strictly above LTWL by one interval and not above HTEL.
        /// </summary>
        private void HTWL_RangeCheck()
        {
            if (bindingSliderHTWL.Val <= bindingSliderLTWL.Val)
            {
                bindingSliderHTWL.SetParam(bindingSliderLTWL.Val + bindingSliderLTWL.Interval);
            }
            else if (bindingSliderHTWL.Val > bindingSliderHTEL.Val)
            {
                bindingSliderHTWL.SetParam(bindingSliderHTEL.Val);
            }
        }

        private void bindingSliderLTEL_trackBar_Scroll(object sender, EventArgs e)
        {
            LTEL_RangeCheck();
        }

        private void bindingSliderHTEL_trackBar_Scroll(object sender, EventArgs e)
        {
            HTEL_RangeCheck();
        }

        private void bindingSliderLTWL_trackBar_Scroll(object sender, EventArgs e)
        {
            LTWL_RangeCheck();
        }

        private void bindingSliderHTWL_trackBar_Scroll(object sender, EventArgs e)
        {
            HTWL_RangeCheck();
        }

        private void bindingSliderLTEL_numeric_ValueChanged(object sender, EventArgs e)
        {
            LTEL_RangeCheck();
        }

        private void bindingSliderHTEL_numeric_ValueChanged(object sender, EventArgs e)
        {
            HTEL_RangeCheck();
        }

        private void bindingSliderLTWL_numeric_ValueChanged(object sender, EventArgs e)
        {
            LTWL_RangeCheck();
        }

        private void bindingSliderHTWL_numeric_ValueChanged(object sender, EventArgs e)
        {
            HTWL_RangeCheck();
        }

        /// <summary>
        /// Puts the current Value back into the text when the user has erased the box, so that it
        /// never stays blank.
        /// </summary>
        private void numericNotEmpty(object sender)
        {
            NumericUpDown numeric = (NumericUpDown)sender;
            if (numeric.Text.Length == 0)
            {
                numeric.Text = numeric.Value.ToString();
            }
        }

        private void numericXXXXX_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                numericNotEmpty(sender);
            }
        }

        private void numericXXXXX_Leave(object sender, EventArgs e)
        {
            numericNotEmpty(sender);
        }

        /// <summary>
        /// Limits the day to the length of the chosen month, e.g. 29 for February 2024; a larger
        /// day is lowered to it, so the manual date is always valid.
        /// </summary>
        private void numericRTCYearMonth_ValueChanged(object sender, EventArgs e)
        {
            numericRTCDay.Maximum = DateTime.DaysInMonth((int)numericRTCYear.Value, (int)numericRTCMonth.Value);
        }

        /// <summary>
        /// Rounds to the nearest multiple of interval, halves away from zero, as the slider does
        /// itself; with 0.5, 25.3 gives 25.5 and -1.2 gives -1.0.
        /// </summary>
        private decimal GetTempVal(decimal value, decimal interval)
        {
            decimal temp = (value < 0) ? (value - (interval / 2)) : (value + (interval / 2));
            return temp - (temp % interval);
        }

        private decimal ClampToRange(NumericUpDown numeric, decimal value)
        {
            if (value > numeric.Maximum)
            {
                return numeric.Maximum;
            }
            else if (value < numeric.Minimum)
            {
                return numeric.Minimum;
            }
            return value;
        }

        /// <summary>
        /// Total time in seconds: count times the seconds of the chosen unit, e.g. 3 with "min"
        /// gives 180.
        /// </summary>
        private uint GetTotalTime(NumericUpDown numeric, ComboBox combo)
        {
            return (uint)((int)numeric.Value * SecParUnit[combo.SelectedIndex]);
        }

        /// <summary>
        /// Walks from the largest unit down and keeps the first that divides the time exactly, e.g.
        /// 7200 s shows as 2 hour and 90 s as 90 sec. A quotient outside the count's range throws.
        /// </summary>
        private void SetTotalTime(NumericUpDown numeric, ComboBox combo, uint seconds)
        {
            for (int i = SecParUnit.Length - 1; i >= 0; i--)
            {
                if ((seconds % SecParUnit[i]) == 0)
                {
                    numeric.Value = (seconds / SecParUnit[i]);
                    combo.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Reads the stored settings into every control. The limits are rounded to the slider
        /// interval, clamped to the slider range and ordered so that LTEL &lt;= LTWL &lt; HTWL
        /// &lt;= HTEL, then applied with the range-check handlers detached.
        /// </summary>
        private void Initialize_ReadGeneralSetting()
        {
            IniFileCtrl.clsGeneralSetting.ReadKeyValue();

            decimal hTEL = GetTempVal(IniFileCtrl.clsGeneralSetting.decHTEL, bindingSliderHTEL.Interval);
            if (hTEL > bindingSliderHTEL.Max)
            {
                hTEL = bindingSliderHTEL.Max;
            }
            else if (hTEL <= bindingSliderHTEL.Min)
            {
                hTEL = bindingSliderHTEL.Min + bindingSliderHTEL.Interval;
            }

            decimal lTEL = GetTempVal(IniFileCtrl.clsGeneralSetting.decLTEL, bindingSliderLTEL.Interval);
            if (lTEL >= bindingSliderLTEL.Max)
            {
                lTEL = bindingSliderLTEL.Max - bindingSliderLTEL.Interval;
            }
            else if (lTEL < bindingSliderLTEL.Min)
            {
                lTEL = bindingSliderLTEL.Min;
            }

            // Keeps the lower emergency limit at least one interval below the higher one.
            if (lTEL >= hTEL)
            {
                lTEL = hTEL - bindingSliderLTEL.Interval;
            }

            decimal hTWL = GetTempVal(IniFileCtrl.clsGeneralSetting.decHTWL, bindingSliderHTWL.Interval);
            if (hTWL > bindingSliderHTWL.Max)
            {
                hTWL = bindingSliderHTWL.Max;
            }
            else if (hTWL <= bindingSliderHTWL.Min)
            {
                hTWL = bindingSliderHTWL.Min + bindingSliderHTWL.Interval;
            }
            // The higher warning limit must lie in (lTEL, hTEL]; hTEL and lTEL are final here.
            if (hTWL > hTEL)
            {
                hTWL = hTEL;
            }
            else if (hTWL <= lTEL)
            {
                hTWL = lTEL + bindingSliderHTWL.Interval;
            }

            decimal lTWL = GetTempVal(IniFileCtrl.clsGeneralSetting.decLTWL, bindingSliderLTWL.Interval);
            if (lTWL >= bindingSliderLTWL.Max)
            {
                lTWL = bindingSliderLTWL.Max - bindingSliderLTWL.Interval;
            }
            else if (lTWL < bindingSliderLTWL.Min)
            {
                lTWL = bindingSliderLTWL.Min;
            }
            // The lower warning limit must lie in [lTEL, hTWL); this runs last because it depends
            // on hTWL.
            if (lTWL >= hTWL)
            {
                lTWL = hTWL - bindingSliderLTWL.Interval;
            }
            else if (lTWL < lTEL)
            {
                lTWL = lTEL;
            }

            // An unknown unit text gives -1 from FindString, so it falls back to index 0
            // (seconds).
            int findHTWL = comboHTWL.FindString(IniFileCtrl.clsGeneralSetting.strTotalTimeOverHTWL_Select);
            if (findHTWL < 0)
            {
                findHTWL = 0;
            }
            int findLTWL = comboLTWL.FindString(IniFileCtrl.clsGeneralSetting.strTotalTimeOverLTWL_Select);
            if (findLTWL < 0)
            {
                findLTWL = 0;
            }

            // Handlers are detached so that the range checks do not clamp the sliders against each
            // other while they are set one by one.
            ClrTempEventHandler();
            bindingSliderHTEL.SetParam(hTEL);
            bindingSliderLTEL.SetParam(lTEL);
            bindingSliderHTWL.SetParam(hTWL);
            bindingSliderLTWL.SetParam(lTWL);
            SetTempEventHandler();

            numericHTWL.Value = ClampToRange(numericHTWL, IniFileCtrl.clsGeneralSetting.decTotalTimeOverHTWL);
            comboHTWL.SelectedIndex = findHTWL;
            numericLTWL.Value = ClampToRange(numericLTWL, IniFileCtrl.clsGeneralSetting.decTotalTimeOverLTWL);
            comboLTWL.SelectedIndex = findLTWL;

            // Select 1 is "min", anything else "sec".
            numericSensingIntervalSeconds.Value = ClampToRange(numericSensingIntervalSeconds, IniFileCtrl.clsGeneralSetting.decSensingIntervalSeconds);
            numericSensingIntervalMinutes.Value = ClampToRange(numericSensingIntervalMinutes, IniFileCtrl.clsGeneralSetting.decSensingIntervalMinutes);
            if (IniFileCtrl.clsGeneralSetting.intSensingInterval_Select == 1)
            {
                radioSensingIntervalMinutes.Checked = true;
            }
            else
            {
                radioSensingIntervalSeconds.Checked = true;
            }

            // Select 1 is "step", anything else "value".
            numericImpactValue.Value = ClampToRange(numericImpactValue, IniFileCtrl.clsGeneralSetting.decImpactDetectingThresholdValue);
            numericImpactStep.Value = ClampToRange(numericImpactStep, IniFileCtrl.clsGeneralSetting.intImpactDetectingThresholdStep);
            if (IniFileCtrl.clsGeneralSetting.intImpactDetectingThreshold_Select == 1)
            {
                radioImpactStep.Checked = true;
            }
            else
            {
                radioImpactValue.Checked = true;
            }

            // Year and month first: their handler sets the day's maximum for the day clamp below.
            numericRTCYear.Value = ClampToRange(numericRTCYear, IniFileCtrl.clsGeneralSetting.decRTCSetting_Year);
            numericRTCMonth.Value = ClampToRange(numericRTCMonth, IniFileCtrl.clsGeneralSetting.decRTCSetting_Month);
            numericRTCDay.Value = ClampToRange(numericRTCDay, IniFileCtrl.clsGeneralSetting.decRTCSetting_Day);
            numericRTCHour.Value = ClampToRange(numericRTCHour, IniFileCtrl.clsGeneralSetting.decRTCSetting_Hour);
            numericRTCMinute.Value = ClampToRange(numericRTCMinute, IniFileCtrl.clsGeneralSetting.decRTCSetting_Minute);
            // Select 1 is "manual", anything else the PC's time.
            if (IniFileCtrl.clsGeneralSetting.intRTCSetting_Select == 1)
            {
                radioRTCManual.Checked = true;
            }
            else
            {
                radioRTCAuto.Checked = true;
            }

            numericSerialNextNo.Value = IniFileCtrl.clsGeneralSetting.ui16SerialNextNo;

            tempUnit = IniFileCtrl.clsGeneralSetting.ui16TempUnit;
        }

        public void UpdateConnectStatus(bool isConnect)
        {
            labelConnectStatus.Text = isConnect ? @"Connect" : @"Disconnect";
            // Disabling the control also disables its buttons, so nothing can be sent while the
            // device is disconnected.
            this.Enabled = isConnect;
        }

        public void UpdateSetting(LOGGER_PARAMETERS param)
        {
            try
            {
                // Detached so that setting each slider does not run range checks against
                // neighbours that still hold old values.
                ClrTempEventHandler();

                // Tenths of a degree; the sliders round to their half-degree step.
                bindingSliderHTEL.SetParam(param.HTEL / 10.0M);
                bindingSliderLTEL.SetParam(param.LTEL / 10.0M);
                bindingSliderHTWL.SetParam(param.HTWL / 10.0M);
                SetTotalTime(numericHTWL, comboHTWL, param.HTWLTime);
                bindingSliderLTWL.SetParam(param.LTWL / 10.0M);
                SetTotalTime(numericLTWL, comboLTWL, param.LTWLTime);

                // Whole minutes show as minutes, e.g. 120 s as 2 min; 0 s is refused by the minutes
                // count.
                if ((param.SensingInterval % 60) == 0)
                {
                    numericSensingIntervalMinutes.Value = param.SensingInterval / 60;
                    radioSensingIntervalMinutes.Checked = true;
                }
                else
                {
                    numericSensingIntervalSeconds.Value = param.SensingInterval;
                    radioSensingIntervalSeconds.Checked = true;
                }

                numericImpactValue.Value = param.ImpactDetectingValue;
                radioImpactValue.Checked = true;

                // The logger's clock goes into the manual fields, to the minute; the PC time /
                // manual choice is left as it is.
                DateTime dt = CommonFunc.convert_to_DateTime(param.InitialTimeStamp);
                numericRTCYear.Value = dt.Year;
                numericRTCMonth.Value = dt.Month;
                numericRTCDay.Value = dt.Day;
                numericRTCHour.Value = dt.Hour;
                numericRTCMinute.Value = dt.Minute;

                numericSerialNextNo.Value = param.UniqID;

                tempUnit = param.TempUnit;

                SetTempEventHandler();
            }
            catch (Exception)
            {
                // Any failure while applying device values falls back to the settings stored in
                // the settings file.
                Initialize_ReadGeneralSetting();
            }
        }

        private void buttonInit_Click(object sender, EventArgs e)
        {
            Initialize_ReadGeneralSetting();
            // FormMain makes the Humidity tab reload from the same file.
            if (InitializeReadEvent != null)
            {
                InitializeReadEvent(this);
            }
        }

        private void buttonDL_Click(object sender, EventArgs e)
        {
            // The humidity fields stay zero here; FormMain fills them from the Humidity tab.
            LOGGER_PARAMETERS param = new LOGGER_PARAMETERS();

            DateTime dt = DateTime.Now;
            if (radioRTCManual.Checked)
            {
                dt = new DateTime((int)numericRTCYear.Value, (int)numericRTCMonth.Value, (int)numericRTCDay.Value,
                    (int)numericRTCHour.Value, (int)numericRTCMinute.Value, 0);
            }
            param.InitialTimeStamp = CommonFunc.convert_to_time_stamp(dt);
            param.TempUnit = tempUnit;
            // Sent as tenths of a degree, e.g. 25.5 as 255.
            param.HTEL = (Int16)(bindingSliderHTEL.Val * 10);
            param.LTEL = (Int16)(bindingSliderLTEL.Val * 10);
            param.HTWL = (Int16)(bindingSliderHTWL.Val * 10);
            param.HTWLTime = GetTotalTime(numericHTWL, comboHTWL);
            param.LTWL = (Int16)(bindingSliderLTWL.Val * 10);
            param.LTWLTime = GetTotalTime(numericLTWL, comboLTWL);
            if (radioSensingIntervalMinutes.Checked)
            {
                param.SensingInterval = (UInt16)(numericSensingIntervalMinutes.Value * 60);
            }
            else
            {
                param.SensingInterval = (UInt16)numericSensingIntervalSeconds.Value;
            }
            if (radioImpactStep.Checked)
            {
                // The step table is read from the ini here, so it need not have been loaded by
                // Initialize; a missing step key gives 0.
                IniFileCtrl.clsImpactDetectingThresholdStep.ReadKeyValue();
                param.ImpactDetectingValue = (byte)IniFileCtrl.clsImpactDetectingThresholdStep.decStep[(int)numericImpactStep.Value - 1];
            }
            else
            {
                param.ImpactDetectingValue = (byte)numericImpactValue.Value;
            }
            param.UniqID = (UInt64)numericSerialNextNo.Value;

            if (DownloadEvent == null)
            {
                return;
            }
            DownloadEvent(this, new DownloadEventArgs(param));

            try
            {
                // The sent number becomes the last one and the next one advances by the increment
                // (wrapping past 0xFFFF); base and increment are kept as the ini holds them.
                IniFileCtrl.clsGeneralSetting.ReadSerialNoCtrl();
                UInt16 lastNo = (UInt16)numericSerialNextNo.Value;
                UInt16 nextNo = (UInt16)(lastNo + IniFileCtrl.clsGeneralSetting.ui16SerialIncrementValue);
                IniFileCtrl.clsGeneralSetting.WriteSerialNoCtrl(IniFileCtrl.clsGeneralSetting.ui16SerialBaseNo,
                    IniFileCtrl.clsGeneralSetting.ui16SerialIncrementValue, nextNo, lastNo);
                numericSerialNextNo.Value = nextNo;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Serial No. Save Failed\r\n " + ex.Message, "NG", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// One line per frame: date-time, direction and data type in padded columns, then the
        /// bytes in hex, e.g. "41 01 3C 81" for a config read request.
        /// </summary>
        public void AppendLog(CommDataForLog data)
        {
            string line = string.Format("{0}  {1,-11}  {2,-17}  {3}", data.datetime, data.direction, data.dataType,
                BitConverter.ToString(data.dataArray).Replace("-", " "));
            listBoxLog.Items.Add(line);
            // Keeps the newest line in view.
            listBoxLog.TopIndex = listBoxLog.Items.Count - 1;
        }

        /// <summary>
        /// Writes the log lines to CommLog_yyyyMMdd_HHmmss.txt in the current directory.
        /// </summary>
        public void SaveCommunicationLog()
        {
            string path = Directory.GetCurrentDirectory() + "\\" + "CommLog_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".txt";

            bool result = true;
            try
            {
                File.WriteAllLines(path, listBoxLog.Items.Cast<string>());
            }
            catch (Exception)
            {
                result = false;
            }

            if (result)
            {
                MessageBox.Show("File Output\r\n " + path);
            }
            else
            {
                MessageBox.Show("File Output Failed\r\n " + path, "NG", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
