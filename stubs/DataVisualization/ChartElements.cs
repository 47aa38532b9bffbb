// Stand-in for the framework's System.Windows.Forms.DataVisualization chart assembly, whose Mono
// build is an empty shell. Only what UserControl3 uses; values are kept as set.
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum ChartDashStyle { NotSet, Dash, Solid }

    public enum SeriesChartType { Line, FastLine }

    public enum ChartValueType { Auto, String }

    public enum LegendStyle { Column }

    public enum AntiAliasingStyles { None, All }

    /// <summary>Position and size in percent of the enclosing element; ignored while Auto.</summary>
    public class ElementPosition
    {
        public bool Auto { get; set; } = true;
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }

    public class ChartArea
    {
        public ChartArea()
        {
            AxisX = new Axis(this);
            AxisY = new Axis(this);
        }

        public string Name { get; set; } = "";
        public ElementPosition Position { get; } = new ElementPosition();
        public ElementPosition InnerPlotPosition { get; } = new ElementPosition();
        public Axis AxisX { get; }
        public Axis AxisY { get; }

        /// <summary>The chart this area was added to, for repainting.</summary>
        internal Chart Chart { get; set; }
    }

    public class Axis
    {
        private double minimum = double.NaN;
        private double maximum = double.NaN;

        internal Axis(ChartArea area)
        {
            Area = area;
            ScaleView = new AxisScaleView(this);
        }

        internal ChartArea Area { get; }

        /// <summary>NaN (the default) means: from the data.</summary>
        public double Minimum
        {
            get { return minimum; }
            set { minimum = value; Changed(); }
        }

        /// <summary>NaN (the default) means: from the data.</summary>
        public double Maximum
        {
            get { return maximum; }
            set { maximum = value; Changed(); }
        }

        public double Interval { get; set; }
        public double IntervalOffset { get; set; }
        public bool IsMarginVisible { get; set; }
        public bool IsLabelAutoFit { get; set; }
        public string Title { get; set; } = "";
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public Grid MajorGrid { get; } = new Grid();
        public Grid MinorGrid { get; } = new Grid();
        public TickMark MajorTickMark { get; } = new TickMark();
        public TickMark MinorTickMark { get; } = new TickMark();
        public AxisScaleView ScaleView { get; }

        internal void Changed()
        {
            Area.Chart?.Invalidate();
        }
    }

    public class AxisScaleView
    {
        private readonly Axis axis;

        internal AxisScaleView(Axis axis)
        {
            this.axis = axis;
        }

        internal bool IsZoomed { get; private set; }
        internal double ViewStart { get; private set; }
        internal double ViewEnd { get; private set; }

        /// <summary>Shows only viewStart..viewEnd of the axis (within its range).</summary>
        public void Zoom(double viewStart, double viewEnd)
        {
            ViewStart = Math.Min(viewStart, viewEnd);
            ViewEnd = Math.Max(viewStart, viewEnd);
            IsZoomed = true;
            axis.Changed();
        }
    }

    public class LabelStyle
    {
        public int Angle { get; set; }
    }

    public class Grid
    {
        public bool Enabled { get; set; }
        public double Interval { get; set; }
        public ChartDashStyle LineDashStyle { get; set; }
    }

    public class TickMark : Grid
    {
    }

    public class Legend
    {
        public string Name { get; set; } = "";
        public ElementPosition Position { get; } = new ElementPosition();
        public LegendStyle LegendStyle { get; set; }
        public Color BackColor { get; set; }
        public int BorderWidth { get; set; }
        public bool IsTextAutoFit { get; set; }
        public int AutoFitMinFontSize { get; set; }
        public int ItemColumnSpacing { get; set; }
        public float MaximumAutoSize { get; set; }
        public Font TitleFont { get; set; }
    }

    public class Title
    {
        public string Name { get; set; } = "";
        public string Text { get; set; } = "";
        public Font Font { get; set; }
    }

    /// <summary>The line look shared by a series and its EmptyPointStyle.</summary>
    public class DataPointCustomProperties
    {
        public Color Color { get; set; }
        public int BorderWidth { get; set; } = 1;
        public ChartDashStyle BorderDashStyle { get; set; } = ChartDashStyle.Solid;
        public string CustomProperties { get; set; } = "";
    }

    public class Series : DataPointCustomProperties
    {
        public Series()
        {
            Points = new ChartElementCollection<DataPoint>(null, () => Chart?.Invalidate());
        }

        public string Name { get; set; } = "";
        /// <summary>Name of the chart area drawn on; empty means the first one.</summary>
        public string ChartArea { get; set; } = "";
        public string Legend { get; set; } = "";
        public SeriesChartType ChartType { get; set; }
        public ChartValueType XValueType { get; set; }
        public Font Font { get; set; }
        public bool IsVisibleInLegend { get; set; }
        public DataPointCustomProperties EmptyPointStyle { get; } = new DataPointCustomProperties();
        public ChartElementCollection<DataPoint> Points { get; }

        /// <summary>The chart this series was added to, for repainting.</summary>
        internal Chart Chart { get; set; }
    }

    public class DataPoint
    {
        internal double XValue { get; private set; }
        internal double[] YValues { get; private set; } = new double[0];

        /// <summary>An empty point keeps its place on the X axis but is not drawn.</summary>
        public bool IsEmpty { get; set; }

        /// <summary>
        /// A DateTime X becomes its OLE Automation date, a number itself, anything else (text) 0;
        /// a series whose X values are all 0 is drawn by point index.
        /// </summary>
        public void SetValueXY(object xValue, params object[] yValue)
        {
            if (xValue is DateTime)
                XValue = ((DateTime)xValue).ToOADate();
            else if (xValue is string || xValue == null)
                XValue = 0;
            else
                XValue = Convert.ToDouble(xValue);

            YValues = new double[yValue.Length];
            for (int i = 0; i < yValue.Length; i++)
                YValues[i] = Convert.ToDouble(yValue[i]);
        }
    }

    /// <summary>A list that tells its owner when it changes (so the chart repaints).</summary>
    public class ChartElementCollection<T> : Collection<T>
    {
        private readonly Action<T> added;
        private readonly Action changed;

        internal ChartElementCollection(Action<T> added, Action changed)
        {
            this.added = added;
            this.changed = changed;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            added?.Invoke(item);
            changed();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            added?.Invoke(item);
            changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            changed();
        }
    }

    public class SeriesCollection : ChartElementCollection<Series>
    {
        internal SeriesCollection(Action<Series> added, Action changed) : base(added, changed)
        {
        }

        public Series this[string name]
        {
            get
            {
                foreach (Series series in this)
                    if (series.Name == name)
                        return series;
                throw new ArgumentException("No series named '" + name + "'.", nameof(name));
            }
        }
    }
}
