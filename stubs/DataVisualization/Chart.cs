// Stand-in for the framework's System.Windows.Forms.DataVisualization chart assembly, whose Mono
// build is an empty shell. The chart draws each series as a plain line and nothing else.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Paints, for each chart area in turn, the series assigned to it: the area's percent positions
    /// give a plot rectangle, and a series belongs to an area when its ChartArea names that area,
    /// or when it names none and the area is the first. The X range is taken over all of a series'
    /// points and the Y range over its non-empty ones, then axis limits and any zoom override them,
    /// and the lines are drawn clipped to the plot. The collections call Invalidate when changed,
    /// so edits repaint. Legends and Titles are stored but never read while painting, unlike the
    /// real chart, which draws them.
    /// </summary>
    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            ChartAreas = new ChartElementCollection<ChartArea>(a => a.Chart = this, Invalidate);
            Series = new SeriesCollection(s => s.Chart = this, Invalidate);
            Legends = new Collection<Legend>();
            Titles = new Collection<Title>();
        }

        public ChartElementCollection<ChartArea> ChartAreas { get; }
        public SeriesCollection Series { get; }
        public Collection<Legend> Legends { get; }
        public Collection<Title> Titles { get; }
        public AntiAliasingStyles AntiAliasing { get; set; } = AntiAliasingStyles.All;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = AntiAliasing == AntiAliasingStyles.None
                ? SmoothingMode.None : SmoothingMode.AntiAlias;
            for (int i = 0; i < ChartAreas.Count; i++)
                PaintArea(e.Graphics, ChartAreas[i], i == 0);
        }

        private void PaintArea(Graphics g, ChartArea area, bool isFirst)
        {
            RectangleF plot = Place(area.InnerPlotPosition, Place(area.Position, ClientRectangle));
            if (plot.Width <= 0 || plot.Height <= 0)
                return;

            var lines = new List<Series>();
            foreach (Series series in Series)
                if (series.ChartArea == area.Name || (isFirst && string.IsNullOrEmpty(series.ChartArea)))
                    lines.Add(series);

            // Data ranges: X over all points (empty ones keep their place), Y over drawn ones.
            double xMin = double.MaxValue, xMax = double.MinValue, yMin = double.MaxValue, yMax = double.MinValue;
            foreach (Series series in lines)
            {
                bool indexed = IsIndexed(series);
                for (int i = 0; i < series.Points.Count; i++)
                {
                    DataPoint point = series.Points[i];
                    double x = indexed ? i + 1 : point.XValue;
                    xMin = Math.Min(xMin, x);
                    xMax = Math.Max(xMax, x);
                    if (!point.IsEmpty && point.YValues.Length > 0)
                    {
                        yMin = Math.Min(yMin, point.YValues[0]);
                        yMax = Math.Max(yMax, point.YValues[0]);
                    }
                }
            }

            double x0, x1, y0, y1;
            ViewRange(area.AxisX, xMin, xMax, out x0, out x1);
            ViewRange(area.AxisY, yMin, yMax, out y0, out y1);

            GraphicsState state = g.Save();
            g.SetClip(plot);
            foreach (Series series in lines)
            {
                bool indexed = IsIndexed(series);
                var points = new List<PointF>();
                for (int i = 0; i < series.Points.Count; i++)
                {
                    DataPoint point = series.Points[i];
                    if (point.IsEmpty || point.YValues.Length == 0 || double.IsNaN(point.YValues[0]))
                        continue;
                    double x = indexed ? i + 1 : point.XValue;
                    points.Add(new PointF(
                        plot.Left + Scale(x, x0, x1, plot.Width),
                        plot.Bottom - Scale(point.YValues[0], y0, y1, plot.Height)));
                }
                if (points.Count < 2)
                    continue;

                using (var pen = new Pen(series.Color.IsEmpty ? ForeColor : series.Color, Math.Max(1, series.BorderWidth)))
                {
                    if (series.BorderDashStyle == ChartDashStyle.Dash)
                        pen.DashStyle = DashStyle.Dash;
                    g.DrawLines(pen, points.ToArray());
                }
            }
            g.Restore(state);
        }

        /// <summary>Text or zero X values are drawn by point number (1, 2, ...).</summary>
        private static bool IsIndexed(Series series)
        {
            if (series.XValueType == ChartValueType.String)
                return true;
            foreach (DataPoint point in series.Points)
                if (point.XValue != 0)
                    return false;
            return true;
        }

        /// <summary>
        /// The axis Minimum/Maximum where set, else the data's; narrowed to the zoomed view when
        /// ScaleView.Zoom was called and the two overlap.
        /// </summary>
        private static void ViewRange(Axis axis, double dataMin, double dataMax, out double min, out double max)
        {
            min = double.IsNaN(axis.Minimum) ? dataMin : axis.Minimum;
            max = double.IsNaN(axis.Maximum) ? dataMax : axis.Maximum;
            if (min > max)
            {
                min = 0;
                max = 1;
            }
            if (axis.ScaleView.IsZoomed)
            {
                double start = Math.Max(min, axis.ScaleView.ViewStart);
                double end = Math.Min(max, axis.ScaleView.ViewEnd);
                if (start < end)
                {
                    min = start;
                    max = end;
                }
            }
            if (min == max)
            {
                min -= 1;
                max += 1;
            }
        }

        private static float Scale(double value, double min, double max, float length)
        {
            double offset = (value - min) / (max - min) * length;
            return (float)Math.Max(-10 * length, Math.Min(11 * length, offset));
        }

        /// <summary>A position given in percent of the outer rectangle; the whole of it while Auto.</summary>
        private static RectangleF Place(ElementPosition position, RectangleF outer)
        {
            if (position.Auto)
                return outer;
            return new RectangleF(
                outer.Left + outer.Width * position.X / 100F,
                outer.Top + outer.Height * position.Y / 100F,
                outer.Width * position.Width / 100F,
                outer.Height * position.Height / 100F);
        }
    }
}
