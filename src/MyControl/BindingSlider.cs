using System;
using System.Windows.Forms;

namespace LoggerReferenceTool.MyControl
{
    public partial class BindingSlider : UserControl
    {
        /// <summary>
        /// The track bar works in whole units, one tick per value; these defaults match the
        /// designer's 0..100 ticks.
        /// </summary>
        int _min = 0, _max = 100, _val = 0, _interval = 1;

        public BindingSlider()
        {
            InitializeComponent();
        }

        public TrackBar MyTrackBar
        {
            get { return trackBar; }
        }

        public NumericUpDown MyNumericUpDown
        {
            get { return numeric; }
        }

        public int Min
        {
            get { return _min; }
            set { _min = value; SetControl_Min(); }
        }

        public int Max
        {
            get { return _max; }
            set { _max = value; SetControl_Max(); }
        }

        public int Val
        {
            get { return _val; }
            // Clamped to Min..Max so SetControl_Val never puts a tick or number outside the
            // controls' ranges.
            set { _val = (value < Min) ? Min : (value > Max) ? Max : value; SetControl_Val(); }
        }

        public int Interval
        {
            get { return _interval; }
            set { _interval = value; SetControl_Interval(); }
        }

        // コントロール操作（個別）
        private void SetControl_Min()
        {
            labelMin.Text = Min.ToString();
            trackBar.Minimum = Min;
            numeric.Minimum = Min;
        }

        private void SetControl_Max()
        {
            labelMax.Text = Max.ToString();
            trackBar.Maximum = Max;
            numeric.Maximum = Max;
        }

        private void SetControl_Val()
        {
            trackBar.Value = Val;
            numeric.Value = Val;
        }

        private void SetControl_Interval()
        {
            trackBar.SmallChange = Interval;
            // One page is five small steps: an Interval of 1 gives 1 and 5 ticks.
            trackBar.LargeChange = Interval * 5;
            numeric.Increment = Interval;
        }

        // イベントハンドラ
        private void BindingSlider_Load(object sender, EventArgs e)
        {
            // The constructor does not run the setters, so this pushes the field values into the
            // child controls.
            SetControl_Min();
            SetControl_Max();
            SetControl_Val();
            SetControl_Interval();
        }

        // メソッド
        public void SetParam(int min, int max)
        {
            Min = min;
            Max = max;
        }

        public void SetParam(int val)
        {
            Val = val;
        }

        public void SetUnit(string unit)
        {
            labelUnit.Text = unit;
        }

        // イベントハンドラ
        private void trackBar_Scroll(object sender, EventArgs e)
        {
            numeric.Value = trackBar.Value;
            Val = trackBar.Value;
        }

        private void numeric_ValueChanged(object sender, EventArgs e)
        {
            // Numericup Downの入力値をTrackBar値に調整する
            //  Numericup Downには入力値を変更しても、そのまま表示を継続するためTrackBar値に合わせる
            // Rounds to the nearest multiple of Interval, with halves going away from zero; a typed
            // fraction is rounded too. With 10, 1234 gives 1230 and 1235 gives 1240.
            decimal decVal = Math.Round(numeric.Value / Interval, MidpointRounding.AwayFromZero) * Interval;
            if (numeric.Value != decVal)
            {
                // This raises the event again; the next pass finds the value on the grid and
                // stops.
                numeric.Value = decVal;
            }

            // TrackBar値を更新
            trackBar.Value = (int)numeric.Value;
            Val = (int)numeric.Value;
        }
    }
}
