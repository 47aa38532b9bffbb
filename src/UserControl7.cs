/*
 * Edits four humidity limits on 0-100 % sliders: higher and lower emergency limits and higher and
 * lower warning limits. It also takes, for each warning limit, a total-time-over amount with a
 * sec/min/hour/day unit. Trackbar and numeric events on each slider run a range check that pulls
 * the changed slider back into the order LHEL ≤ LHWL < HHWL ≤ HHEL. Values come from the
 * general-setting ini values through Initialize_ReadGeneralSetting, or from a LOGGER_PARAMETERS
 * through UpdateSetting. UpdateSetting falls back to the ini values when any step throws. Both
 * loaders detach the range checks while writing the sliders, and the getters hand times out in
 * seconds.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using LoggerReferenceTool.IniFile;
using LoggerReferenceTool.SerialControl;
using LoggerReferenceTool.MyControl;

namespace LoggerReferenceTool
{
    public partial class UserControl7 : UserControl
    {
        /// <summary>
        /// Humidity range in percent given to every slider through SetParam in the constructor.
        /// </summary>
        private static readonly int MIN_HUMDY = 0;
        private static readonly int MAX_HUMDY = 100;

        /// <summary>
        /// Seconds per unit, in the same order as the combo items sec, min, hour, day. A time in
        /// seconds is amount × SecParUnit[SelectedIndex].
        /// </summary>
        int[] SecParUnit = { 1, 60, 3600, 24 * 3600 };

        public UserControl7()
        {
            InitializeComponent();

            // Trackbar and numeric box of a slider both feed the same range check, so either input
            // path keeps the limits ordered. KeyDown and Leave share one handler across all four
            // sliders.
            bindingSliderLHumdyEL.MyTrackBar.Scroll += new EventHandler(bindingSliderLHumdyEL_trackBar_Scroll);
            bindingSliderLHumdyEL.MyNumericUpDown.ValueChanged += new EventHandler(bindingSliderLHumdyEL_numeric_ValueChanged);
            bindingSliderLHumdyEL.MyNumericUpDown.KeyDown += new KeyEventHandler(numericXXXXX_KeyDown);
            bindingSliderLHumdyEL.MyNumericUpDown.Leave += new EventHandler(numericXXXXX_Leave);

            bindingSliderHHumdyEL.MyTrackBar.Scroll += new EventHandler(bindingSliderHHumdyEL_trackBar_Scroll);
            bindingSliderHHumdyEL.MyNumericUpDown.ValueChanged += new EventHandler(bindingSliderHHumdyEL_numeric_ValueChanged);
            bindingSliderHHumdyEL.MyNumericUpDown.KeyDown += new KeyEventHandler(numericXXXXX_KeyDown);
            bindingSliderHHumdyEL.MyNumericUpDown.Leave += new EventHandler(numericXXXXX_Leave);

            bindingSliderLHumdyWL.MyTrackBar.Scroll += new EventHandler(bindingSliderLHumdyWL_trackBar_Scroll);
            bindingSliderLHumdyWL.MyNumericUpDown.ValueChanged += new EventHandler(bindingSliderLHumdyWL_numeric_ValueChanged);
            bindingSliderLHumdyWL.MyNumericUpDown.KeyDown += new KeyEventHandler(numericXXXXX_KeyDown);
            bindingSliderLHumdyWL.MyNumericUpDown.Leave += new EventHandler(numericXXXXX_Leave);

            bindingSliderHHumdyWL.MyTrackBar.Scroll += new EventHandler(bindingSliderHHumdyWL_trackBar_Scroll);
            bindingSliderHHumdyWL.MyNumericUpDown.ValueChanged += new EventHandler(bindingSliderHHumdyWL_numeric_ValueChanged);
            bindingSliderHHumdyWL.MyNumericUpDown.KeyDown += new KeyEventHandler(numericXXXXX_KeyDown);
            bindingSliderHHumdyWL.MyNumericUpDown.Leave += new EventHandler(numericXXXXX_Leave);

            bindingSliderHHumdyEL.SetParam(MIN_HUMDY, MAX_HUMDY);
            bindingSliderLHumdyEL.SetParam(MIN_HUMDY, MAX_HUMDY);
            bindingSliderHHumdyWL.SetParam(MIN_HUMDY, MAX_HUMDY);
            bindingSliderLHumdyWL.SetParam(MIN_HUMDY, MAX_HUMDY);

            bindingSliderHHumdyEL.SetUnit("%");
            bindingSliderLHumdyEL.SetUnit("%");
            bindingSliderHHumdyWL.SetUnit("%");
            bindingSliderLHumdyWL.SetUnit("%");

            // The whole control starts disabled until UpdateConnectStatus(true) is called.
            UpdateConnectStatus(false);
        }

        public int GetLHumdyEL()
        {
            return bindingSliderLHumdyEL.Val;
        }

        public int GetHHumdyEL()
        {
            return bindingSliderHHumdyEL.Val;
        }

        public int GetLHumdyWL()
        {
            return bindingSliderLHumdyWL.Val;
        }

        public int GetHHumdyWL()
        {
            return bindingSliderHHumdyWL.Val;
        }

        public int GetLHumdyWLTime()
        {
            // Example: 5 with "hour" selected gives 5 × 3600 = 18000. SelectedIndex must be 0-3;
            // with nothing selected (-1), the array index throws IndexOutOfRangeException.
            return (int)numericLHumdyWL.Value * SecParUnit[comboLHumdyWL.SelectedIndex];
        }

        public int GetHHumdyWLTime()
        {
            return (int)numericHHumdyWL.Value * SecParUnit[comboHHumdyWL.SelectedIndex];
        }

        private void UserControl7_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Removes only the Scroll and ValueChanged range-check handlers; KeyDown and Leave stay
        /// attached. This keeps events raised while sliders are set in code from clamping a slider
        /// against neighbours that still hold old values.
        /// </summary>
        private void ClrHumdyEventHandler()
        {
            bindingSliderLHumdyEL.MyTrackBar.Scroll -= new EventHandler(bindingSliderLHumdyEL_trackBar_Scroll);
            bindingSliderLHumdyEL.MyNumericUpDown.ValueChanged -= new EventHandler(bindingSliderLHumdyEL_numeric_ValueChanged);

            bindingSliderHHumdyEL.MyTrackBar.Scroll -= new EventHandler(bindingSliderHHumdyEL_trackBar_Scroll);
            bindingSliderHHumdyEL.MyNumericUpDown.ValueChanged -= new EventHandler(bindingSliderHHumdyEL_numeric_ValueChanged);

            bindingSliderLHumdyWL.MyTrackBar.Scroll -= new EventHandler(bindingSliderLHumdyWL_trackBar_Scroll);
            bindingSliderLHumdyWL.MyNumericUpDown.ValueChanged -= new EventHandler(bindingSliderLHumdyWL_numeric_ValueChanged);

            bindingSliderHHumdyWL.MyTrackBar.Scroll -= new EventHandler(bindingSliderHHumdyWL_trackBar_Scroll);
            bindingSliderHHumdyWL.MyNumericUpDown.ValueChanged -= new EventHandler(bindingSliderHHumdyWL_numeric_ValueChanged);
        }

        /// <summary>
        /// Re-adds the handlers that ClrHumdyEventHandler removed. Calling it without that prior
        /// removal would attach each handler a second time, and each check would then run twice per
        /// event.
        /// </summary>
        private void SetHumdyEventHandler()
        {
            bindingSliderLHumdyEL.MyTrackBar.Scroll += new EventHandler(bindingSliderLHumdyEL_trackBar_Scroll);
            bindingSliderLHumdyEL.MyNumericUpDown.ValueChanged += new EventHandler(bindingSliderLHumdyEL_numeric_ValueChanged);

            bindingSliderHHumdyEL.MyTrackBar.Scroll += new EventHandler(bindingSliderHHumdyEL_trackBar_Scroll);
            bindingSliderHHumdyEL.MyNumericUpDown.ValueChanged += new EventHandler(bindingSliderHHumdyEL_numeric_ValueChanged);

            bindingSliderLHumdyWL.MyTrackBar.Scroll += new EventHandler(bindingSliderLHumdyWL_trackBar_Scroll);
            bindingSliderLHumdyWL.MyNumericUpDown.ValueChanged += new EventHandler(bindingSliderLHumdyWL_numeric_ValueChanged);

            bindingSliderHHumdyWL.MyTrackBar.Scroll += new EventHandler(bindingSliderHHumdyWL_trackBar_Scroll);
            bindingSliderHHumdyWL.MyNumericUpDown.ValueChanged += new EventHandler(bindingSliderHHumdyWL_numeric_ValueChanged);
        }

        /// <summary>
        /// Keeps the lower emergency limit at or below the lower warning limit by snapping it to
        /// that limit.
        /// </summary>
        private void LHumdyEL_RangeCheck()
        {
            if (bindingSliderLHumdyEL.Val > bindingSliderLHumdyWL.Val)
            {
                bindingSliderLHumdyEL.SetParam(bindingSliderLHumdyWL.Val);
            }
        }
        /// <summary>
        /// Keeps the higher emergency limit at or above the higher warning limit by snapping it to
        /// that limit.
        /// </summary>
        private void HHumdyEL_RangeCheck()
        {
            if (bindingSliderHHumdyEL.Val < bindingSliderHHumdyWL.Val)
            {
                bindingSliderHHumdyEL.SetParam(bindingSliderHHumdyWL.Val);
            }
        }

        /// <summary>
        /// The lower warning limit must stay one Interval below the higher warning limit and not
        /// under the lower emergency limit. The first test wins when both fail. Example: HHWL 60,
        /// Interval 1, LHWL moved to 65 becomes 59.
        /// </summary>
        private void LHumdyWL_RangeCheck()
        {
            if (bindingSliderLHumdyWL.Val >= bindingSliderHHumdyWL.Val)
            {
                bindingSliderLHumdyWL.SetParam(bindingSliderHHumdyWL.Val - bindingSliderHHumdyWL.Interval);
            }
            else if (bindingSliderLHumdyWL.Val < bindingSliderLHumdyEL.Val)
            {
                bindingSliderLHumdyWL.SetParam(bindingSliderLHumdyEL.Val);
            }
        }

        /// <summary>
        /// The higher warning limit must stay one Interval above the lower warning limit and not
        /// over the higher emergency limit. Example: LHWL 40, Interval 1, HHWL moved to 35 becomes
        /// 41.
        /// </summary>
        private void HHumdyWL_RangeCheck()
        {
            if (bindingSliderHHumdyWL.Val <= bindingSliderLHumdyWL.Val)
            {
                bindingSliderHHumdyWL.SetParam(bindingSliderLHumdyWL.Val + bindingSliderLHumdyWL.Interval);
            }
            else if (bindingSliderHHumdyWL.Val > bindingSliderHHumdyEL.Val)
            {
                bindingSliderHHumdyWL.SetParam(bindingSliderHHumdyEL.Val);
            }
        }

        /// <summary>
        /// Each Scroll and ValueChanged handler only forwards to the range check of its own slider.
        /// </summary>
        private void bindingSliderLHumdyEL_trackBar_Scroll(object sender, EventArgs e)
        {
            LHumdyEL_RangeCheck();
        }

        private void bindingSliderHHumdyEL_trackBar_Scroll(object sender, EventArgs e)
        {
            HHumdyEL_RangeCheck();
        }

        private void bindingSliderLHumdyWL_trackBar_Scroll(object sender, EventArgs e)
        {
            LHumdyWL_RangeCheck();
        }

        private void bindingSliderHHumdyWL_trackBar_Scroll(object sender, EventArgs e)
        {
            HHumdyWL_RangeCheck();
        }

        private void bindingSliderLHumdyEL_numeric_ValueChanged(object sender, EventArgs e)
        {
            LHumdyEL_RangeCheck();
        }

        private void bindingSliderHHumdyEL_numeric_ValueChanged(object sender, EventArgs e)
        {
            HHumdyEL_RangeCheck();
        }

        private void bindingSliderLHumdyWL_numeric_ValueChanged(object sender, EventArgs e)
        {
            LHumdyWL_RangeCheck();
        }

        private void bindingSliderHHumdyWL_numeric_ValueChanged(object sender, EventArgs e)
        {
            HHumdyWL_RangeCheck();
        }

        /// <summary>
        /// When the user has cleared the box, Text is empty while Value still holds the last
        /// number. Writing Value back into Text keeps the box from staying blank after Enter or
        /// after focus leaves.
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

        private int GetHumdyVal(int value, int interval)
        {
            return value;
        }

        /// <summary>
        /// Reads the ini values and clamps each one into its control's range, then into an order
        /// worked out in sequence: LHEL &lt; HHEL, LHEL &lt; HHWL ≤ HHEL, LHEL ≤ LHWL &lt; HHWL.
        /// Only after that are the values applied to the controls.
        /// </summary>
        public void Initialize_ReadGeneralSetting()
        {
            IniFileCtrl.clsGeneralSetting.ReadKeyValue();

            int hHEL = GetHumdyVal(IniFileCtrl.clsGeneralSetting.intHHEL, bindingSliderHHumdyEL.Interval);
            // The higher emergency limit may equal Max but must sit at least one Interval above
            // Min; for example, 0 becomes 1.
            if (hHEL > bindingSliderHHumdyEL.Max)
            {
                hHEL = bindingSliderHHumdyEL.Max;
            }
            else if (hHEL <= bindingSliderHHumdyEL.Min)
            {
                hHEL = bindingSliderHHumdyEL.Min + bindingSliderHHumdyEL.Interval;
            }

            int lHEL = GetHumdyVal(IniFileCtrl.clsGeneralSetting.intLHEL, bindingSliderLHumdyEL.Interval);
            // The lower emergency limit may equal Min but must sit at least one Interval below
            // Max; for example, 100 becomes 99.
            if (lHEL >= bindingSliderLHumdyEL.Max)
            {
                lHEL = bindingSliderLHumdyEL.Max - bindingSliderLHumdyEL.Interval;
            }
            else if (lHEL < bindingSliderLHumdyEL.Min)
            {
                lHEL = bindingSliderLHumdyEL.Min;
            }

            // Here the emergency limits are ordered against each other. Example: HHEL 40 and LHEL
            // 50 from the ini give LHEL 39.
            if (lHEL >= hHEL)
            {
                lHEL = hHEL - bindingSliderLHumdyEL.Interval;
            }

            int hHWL = GetHumdyVal(IniFileCtrl.clsGeneralSetting.intHHWL, bindingSliderHHumdyWL.Interval);
            if (hHWL > bindingSliderHHumdyWL.Max)
            {
                hHWL = bindingSliderHHumdyWL.Max;
            }
            else if (hHWL <= bindingSliderHHumdyWL.Min)
            {
                hHWL = bindingSliderHHumdyWL.Min + bindingSliderHHumdyWL.Interval;
            }
            // The cap at hHEL cannot drop to or below lHEL, because lHEL < hHEL was settled above.
            if (hHWL > hHEL)
            {
                hHWL = hHEL;
            }
            else if (hHWL <= lHEL)
            {
                hHWL = lHEL + bindingSliderHHumdyWL.Interval;
            }

            int lHWL = GetHumdyVal(IniFileCtrl.clsGeneralSetting.intLHWL, bindingSliderLHumdyWL.Interval);
            if (lHWL >= bindingSliderLHumdyWL.Max)
            {
                lHWL = bindingSliderLHumdyWL.Max - bindingSliderLHumdyWL.Interval;
            }
            else if (lHWL < bindingSliderLHumdyWL.Min)
            {
                lHWL = bindingSliderLHumdyWL.Min;
            }
            // Example: lHEL 20, hHWL 70 and ini LHWL 10 give LHWL 20; ini LHWL 80 gives 69.
            if (lHWL >= hHWL)
            {
                lHWL = hHWL - bindingSliderLHumdyWL.Interval;
            }
            else if (lHWL < lHEL)
            {
                lHWL = lHEL;
            }

            // Clamped to the box's Minimum and Maximum because NumericUpDown.Value throws
            // ArgumentOutOfRangeException outside them.
            decimal numHHWL = IniFileCtrl.clsGeneralSetting.decTotalTimeOverHHWL;
            if (numHHWL > numericHHumdyWL.Maximum)
            {
                numHHWL = numericHHumdyWL.Maximum;
            }
            else if (numHHWL < numericHHumdyWL.Minimum)
            {
                numHHWL = numericHHumdyWL.Minimum;
            }
            // FindString returns the first item that starts with the stored text. No match gives
            // -1, which falls back to index 0 (seconds).
            int findHHWL = comboHHumdyWL.FindString(IniFileCtrl.clsGeneralSetting.strTotalTimeOverHHWL_Select);
            if (findHHWL < 0)
            {
                findHHWL = 0;
            }

            decimal numLHWL = IniFileCtrl.clsGeneralSetting.decTotalTimeOverLHWL;
            if (numLHWL > numericLHumdyWL.Maximum)
            {
                numLHWL = numericLHumdyWL.Maximum;
            }
            else if (numLHWL < numericLHumdyWL.Minimum)
            {
                numLHWL = numericLHumdyWL.Minimum;
            }
            int findLHWL = comboLHumdyWL.FindString(IniFileCtrl.clsGeneralSetting.strTotalTimeOverLHWL_Select);
            if (findLHWL < 0)
            {
                findLHWL = 0;
            }

            // All four values are already consistent before any slider is touched, so the range
            // checks are detached only while the sliders are written. The time boxes are set
            // afterwards because no range-check handler watches them.
            ClrHumdyEventHandler();
            bindingSliderHHumdyEL.SetParam(hHEL);
            bindingSliderLHumdyEL.SetParam(lHEL);
            bindingSliderHHumdyWL.SetParam(hHWL);
            bindingSliderLHumdyWL.SetParam(lHWL);
            SetHumdyEventHandler();

            numericHHumdyWL.Value = numHHWL;
            comboHHumdyWL.SelectedIndex = findHHWL;
            numericLHumdyWL.Value = numLHWL;
            comboLHumdyWL.SelectedIndex = findLHWL;
        }

        public void UpdateConnectStatus(bool isConnect)
        {
            // Disabling a WinForms control also makes every child control unusable.
            this.Enabled = isConnect;
        }

        /// <summary>
        /// Shows limits taken from a logger, passing the slider values through as given. If any
        /// step throws, SetHumdyEventHandler below is skipped. Initialize_ReadGeneralSetting then
        /// detaches and re-attaches the handlers itself, so they end up attached once.
        /// </summary>
        public void UpdateSetting(LOGGER_PARAMETERS param)
        {
            try
            {
                ClrHumdyEventHandler();

                bindingSliderHHumdyEL.SetParam(param.HHumdyEL);
                bindingSliderLHumdyEL.SetParam(param.LHumdyEL);
                bindingSliderHHumdyWL.SetParam(param.HHumdyWL);
                // Scans from day down to sec and keeps the largest unit that divides the time
                // exactly. 1 divides everything, so a unit is always chosen. Example: 7200 gives 2
                // hour and 90 gives 90 sec. A time of 0 matches day with amount 0, which is below
                // Minimum 1, so the catch path runs.
                for (int i = SecParUnit.Length - 1; i >= 0; i--)
                {
                    if ((param.HHumdyWLTime % SecParUnit[i]) == 0)
                    {
                        numericHHumdyWL.Value = (param.HHumdyWLTime / SecParUnit[i]);
                        comboHHumdyWL.SelectedIndex = i;
                        break;
                    }
                }
                bindingSliderLHumdyWL.SetParam(param.LHumdyWL);
                // Same unit choice for the lower warning time. It runs after the LHWL slider is
                // set, still with the range checks detached.
                for (int i = SecParUnit.Length - 1; i >= 0; i--)
                {
                    if ((param.LHumdyWLTime % SecParUnit[i]) == 0)
                    {
                        numericLHumdyWL.Value = (param.LHumdyWLTime / SecParUnit[i]);
                        comboLHumdyWL.SelectedIndex = i;
                        break;
                    }
                }

                SetHumdyEventHandler();
            }
            catch (Exception)
            {
                Initialize_ReadGeneralSetting();
            }
        }
    }
}
