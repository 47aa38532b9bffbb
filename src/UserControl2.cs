/*
 * Presents three BLE advertising settings as sliders. Values are loaded from an INI section and
 * clamped and rounded onto each slider's range and step. On Download the three slider values are
 * packed into a BLE_PARAMETERS struct and raised through DownloadEvent. The host pushes device
 * values back through UpdateSetting and enables or disables the whole control through
 * UpdateConnectStatus, so the panel starts disabled. The numeric boxes inside the sliders are kept
 * from being left blank when Enter is pressed or focus leaves.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LoggerReferenceTool.IniFile;


namespace LoggerReferenceTool
{
    public partial class UserControl2 : UserControl
    {
        /// <summary>
        /// Hands the packed slider values to DownloadEvent subscribers as a single BLE_PARAMETERS
        /// value.
        /// </summary>
        public class DownloadEventArgs : EventArgs
        {
            LoggerReferenceTool.SerialControl.BLE_PARAMETERS _param;

            public DownloadEventArgs(LoggerReferenceTool.SerialControl.BLE_PARAMETERS param)
            {
                _param = param;
            }

            public LoggerReferenceTool.SerialControl.BLE_PARAMETERS Param
            {
                get { return _param; }
            }
        }

        public delegate void DownloadEventHandler(object sender, DownloadEventArgs args);

        public event DownloadEventHandler DownloadEvent;

        public UserControl2()
        {
            InitializeComponent();
            // All three numeric boxes share the same KeyDown and Leave handlers, which find the
            // box that fired through sender.
            bindingSliderFast.MyNumericUpDown.KeyDown += numericXXXXX_KeyDown;
            bindingSliderFast.MyNumericUpDown.Leave += numericXXXXX_Leave;

            bindingSliderSlow.MyNumericUpDown.KeyDown += numericXXXXX_KeyDown;
            bindingSliderSlow.MyNumericUpDown.Leave += numericXXXXX_Leave;

            bindingSliderChgTime.MyNumericUpDown.KeyDown += numericXXXXX_KeyDown;
            bindingSliderChgTime.MyNumericUpDown.Leave += numericXXXXX_Leave;
            // This runs after InitializeComponent because it needs labelConnectStatus to exist.
            UpdateConnectStatus(false);
        }

        private void Initialize_BLEModuleSetting()
        {
            // ReadKeyValue runs first so the three int fields hold the values just read from the
            // INI file.
            IniFileCtrl.clsBLEModuleSetting.ReadKeyValue();
            int IntervalFast = IniFileCtrl.clsBLEModuleSetting.intAdvertiseIntervalFast;
            // Out-of-range values are clamped to Min or Max. In-range values are rounded half up
            // to a multiple of Interval. With Interval 1, a saved 150 becomes 150.5, and 150.5
            // minus 0.5 gives 150 again.
            if (IntervalFast > bindingSliderFast.Max)
            {
                IntervalFast = bindingSliderFast.Max;
            }
            else if (IntervalFast < bindingSliderFast.Min)
            {
                IntervalFast = bindingSliderFast.Min;
            }
            else
            {
                // The decimal cast keeps the half step. Integer division would turn an Interval of
                // 1 into 0 and drop the rounding.
                decimal temp = IntervalFast + ((decimal)bindingSliderFast.Interval / 2);
                IntervalFast = (int)(temp - (temp % bindingSliderFast.Interval));
            }
            int IntervalSlow = IniFileCtrl.clsBLEModuleSetting.intAdvertiseIntervalSlow;
            if (IntervalSlow > bindingSliderSlow.Max)
            {
                IntervalSlow = bindingSliderSlow.Max;
            }
            else if (IntervalSlow < bindingSliderSlow.Min)
            {
                IntervalSlow = bindingSliderSlow.Min;
            }
            else
            {
                decimal temp = IntervalSlow + ((decimal)bindingSliderSlow.Interval / 2);
                IntervalSlow = (int)(temp - (temp % bindingSliderSlow.Interval));
            }
            int Duration = IniFileCtrl.clsBLEModuleSetting.intDurationForSwitchingTheMode;
            if (Duration > bindingSliderChgTime.Max)
            {
                Duration = bindingSliderChgTime.Max;
            }
            else if (Duration < bindingSliderChgTime.Min)
            {
                Duration = bindingSliderChgTime.Min;
            }
            else
            {
                // With the designer's Interval of 10, a saved 1234 becomes 1230 and 1235 becomes
                // 1240. A value close to Max can round up to it, for example 17995 becomes 18000.
                decimal temp = Duration + ((decimal)bindingSliderChgTime.Interval / 2);
                Duration = (int)(temp - (temp % bindingSliderChgTime.Interval));
            }

            bindingSliderFast.SetParam(IntervalFast);
            bindingSliderSlow.SetParam(IntervalSlow);
            bindingSliderChgTime.SetParam(Duration);
        }
        private void UserControl2_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each cast to ushort fits, because the largest slider Max is 18000.
        /// </summary>
        private void buttonDL_Click(object sender, EventArgs e)
        {
            LoggerReferenceTool.SerialControl.BLE_PARAMETERS param;
            param.FastInterval = (ushort)bindingSliderFast.Val;
            param.SlowInterval = (ushort)bindingSliderSlow.Val;
            param.Fast2Slow = (ushort)bindingSliderChgTime.Val;

            DownloadEvent(this, new DownloadEventArgs(param));
        }

        public void UpdateSetting(LoggerReferenceTool.SerialControl.BLE_PARAMETERS param)
        {
            // If any SetParam call throws, all three sliders are reloaded from the INI file
            // instead. This also overwrites sliders that were already set from param.
            try
            {
                bindingSliderFast.SetParam(param.FastInterval);
                bindingSliderSlow.SetParam(param.SlowInterval);
                bindingSliderChgTime.SetParam(param.Fast2Slow);
            }
            catch (Exception)
            {
                Initialize_BLEModuleSetting();
            }
        }

        public void UpdateConnectStatus(bool isConnect)
        {
            labelConnectStatus.Text = isConnect ? @"Connect" : @"Disconnect";
            // Disabling the UserControl also disables its children, including the Download and
            // Initialize buttons.
            this.Enabled = isConnect;
        }
        private void buttonInit_Click(object sender, EventArgs e)
        {
            Initialize_BLEModuleSetting();
        }
        /// <summary>
        /// A NumericUpDown whose text was cleared still holds its last Value, and writing that
        /// Value back restores the displayed number.
        /// </summary>
        private void numericNotEmpty(object sender)
        {
            NumericUpDown nud = (NumericUpDown)sender;
            if (nud.Text.Length == 0)
            {
                nud.Text = nud.Value.ToString();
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
    }
}
