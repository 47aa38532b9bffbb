/*
 * Keeps a track bar and a numeric box showing one decimal value. The track bar holds only
 * integers, so every value is placed on it doubled: 12.5 sits at tick 25, and half a unit is the
 * finest step it can show. Setting Min, Max, Val or Interval updates both controls, and moving
 * either control writes back through Val, which clamps to Min..Max.
 */
using System;
using System.Windows.Forms;

namespace LoggerReferenceTool.MyControl
{
    public partial class BindingSliderDecimal : UserControl
    {
        /// <summary>
        /// Defaults match the designer's -10.0 to 60.0 range; the Load handler pushes all four into
        /// the controls.
        /// </summary>
        decimal _min = -10.0M, _max = 60.0M, _val = 0.0M, _interval = 0.5M;

        public BindingSliderDecimal()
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

        public decimal Min
        {
            get { return _min; }
            set { _min = value; SetControl_Min(); }
        }

        public decimal Max
        {
            get { return _max; }
            set { _max = value; SetControl_Max(); }
        }

        public decimal Val
        {
            get { return _val; }
            set { _val = (value < Min) ? Min : (value > Max) ? Max : value; SetControl_Val(); }
        }

        public decimal Interval
        {
            get { return _interval; }
            // Kept at 0.5 or more because one track bar tick is 0.5. With 0.5, SmallChange is 1
            // tick and LargeChange is 5.
            set { _interval = (value < 0.5M) ? 0.5M : value; SetControl_Interval(); }
        }

        // コントロール操作（個別）
        private void SetControl_Min()
        {
            labelMin.Text = Min.ToString();
            trackBar.Minimum = (int)(Min * 2);
            numeric.Minimum = Min;
        }

        private void SetControl_Max()
        {
            labelMax.Text = Max.ToString();
            trackBar.Maximum = (int)(Max * 2);
            numeric.Maximum = Max;
        }

        private void SetControl_Val()
        {
            trackBar.Value = (int)(Val * 2);
            numeric.Value = Val;
        }

        private void SetControl_Interval()
        {
            trackBar.SmallChange = (int)(Interval * 2);
            trackBar.LargeChange = (int)(Interval * 2 * 5);
            numeric.Increment = Interval;
        }

        // イベントハンドラ
        private void BindingSliderDecimal_Load(object sender, EventArgs e)
        {
            SetParam(Min, Max, Val, Interval);
        }

        // メソッド
        public void SetParam(decimal min, decimal max, decimal val, decimal interval)
        {
            // Min and Max are set before Val so the clamp in Val uses the new range.
            Min = min;
            Max = max;
            Val = val;
            Interval = interval;
        }

        public void SetParam(decimal min, decimal max)
        {
            Min = min;
            Max = max;
        }

        public void SetParam(decimal val)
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
            numeric.Value = (decimal)(trackBar.Value) / 2;
            Val = (decimal)(trackBar.Value) / 2;
        }

        private void numeric_ValueChanged(object sender, EventArgs e)
        {
            // Numericup Downの入力値をTrackBar値に調整する
            //  Numericup Downには入力値を変更しても、そのまま表示を継続するためTrackBar値に合わせる
            if (0.0M <= numeric.Value)
            {
                // Rounds half away from zero to a multiple of Interval. With 0.5, 2.3 + 0.25 =
                // 2.55, and subtracting 2.55 % 0.5 = 0.05 gives 2.5; -2.3 gives -2.5 the same way.
                // Setting numeric.Value raises this handler again, which then finds the value
                // already aligned.
                decimal decVal = numeric.Value + (Interval / 2);
                decVal -= decVal % Interval;
                if (numeric.Value != decVal)
                {
                    numeric.Value = decVal;
                }
            }
            else
            {
                decimal decVal = numeric.Value - (Interval / 2);
                decVal -= decVal % Interval;
                if (numeric.Value != decVal)
                {
                    numeric.Value = decVal;
                }
            }

            // TrackBar値を更新
            trackBar.Value = (int)(numeric.Value * 2);
            Val = numeric.Value;
        }
    }
}
