// Stand-in for DevExpress.XtraCharts: a chart control drawing its series (pie and doughnut, flat
// or with depth; bars otherwise) from each series' DataSource, with point labels and a legend,
// written from the project's call sites.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevExpress.XtraCharts
{
    public enum ViewType { Bar, Line, Pie, Pie3D, Doughnut, Doughnut3D }

    public enum ScaleType { Auto, Qualitative, Numerical, DateTime }

    public enum PointView { Undefined, Argument, Values, ArgumentAndValues, SeriesName }

    public enum NumericFormat { General, FixedPoint, Number, Currency, Percent, Scientific }

    public enum PieSeriesLabelPosition { Inside, Outside, TwoColumns, Radial }

    public class NumericOptions
    {
        public NumericOptions()
        {
            Precision = 2;
        }

        public NumericFormat Format { get; set; }
        public int Precision { get; set; }
    }

    public class PercentOptions
    {
        public int PercentageAccuracy { get; set; }
    }

    /// <summary>What a point's label shows and how its value is written.</summary>
    public class PointOptions
    {
        private readonly NumericOptions m_ValueNumericOptions = new NumericOptions();

        public PointOptions()
        {
            PointView = PointView.Values;
        }

        public PointView PointView { get; set; }
        public NumericOptions ValueNumericOptions { get { return m_ValueNumericOptions; } }
    }

    public class SimplePointOptions : PointOptions
    {
        private readonly PercentOptions m_PercentOptions = new PercentOptions();

        public PercentOptions PercentOptions { get { return m_PercentOptions; } }
    }

    public class SeriesLabelBase : ISupportInitialize
    {
        public SeriesLabelBase()
        {
            Visible = true;
        }

        public bool Visible { get; set; }
        public bool LineVisible { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SideBySideBarSeriesLabel : SeriesLabelBase { }

    public class PieSeriesLabel : SeriesLabelBase
    {
        public PieSeriesLabelPosition Position { get; set; }
    }

    /// <summary>The view and label settings a series has, shared by SeriesTemplate.</summary>
    public class SeriesBase
    {
        private ViewType m_View;
        private SeriesLabelBase m_Label = new SideBySideBarSeriesLabel();
        private PointOptions m_PointOptions = new PointOptions();
        private PointOptions m_LegendPointOptions = new PointOptions();
        internal ChartControl Chart;

        public SeriesLabelBase Label { get { return m_Label; } set { m_Label = value; } }
        public PointOptions PointOptions { get { return m_PointOptions; } }
        public PointOptions LegendPointOptions { get { return m_LegendPointOptions; } }
        public ViewType View { get { return m_View; } }

        internal bool IsPie { get { return m_View == ViewType.Pie || m_View == ViewType.Pie3D || m_View == ViewType.Doughnut || m_View == ViewType.Doughnut3D; } }

        /// <summary>Changes the view; a pie view gets pie labels and percentage point options.</summary>
        public void ChangeView(ViewType view)
        {
            bool wasPie = IsPie;
            m_View = view;
            if (IsPie && !wasPie)
            {
                PieSeriesLabel l = new PieSeriesLabel();
                l.Visible = m_Label.Visible;
                m_Label = l;
                m_PointOptions = new SimplePointOptions();
                m_LegendPointOptions = new SimplePointOptions();
            }
            else if (!IsPie && wasPie)
            {
                m_Label = new SideBySideBarSeriesLabel();
                m_PointOptions = new PointOptions();
                m_LegendPointOptions = new PointOptions();
            }
            if (Chart != null) Chart.Invalidate();
        }
    }

    public class Series : SeriesBase
    {
        private readonly string[] m_ValueDataMembers = new string[1];

        public Series() { }

        public Series(string name, ViewType view)
        {
            Name = name;
            ChangeView(view);
        }

        public string Name { get; set; }
        public object DataSource { get; set; }
        public string ArgumentDataMember { get; set; }
        public string[] ValueDataMembers { get { return m_ValueDataMembers; } }
        /// <summary>
        /// Kept but ignored: arguments are always drawn as text in row order, whereas DevExpress
        /// places Numerical and DateTime arguments on a scale by their value.
        /// </summary>
        public ScaleType ArgumentScaleType { get; set; }
        public ScaleType ValueScaleType { get; set; }

        /// <summary>(argument, value) of each row of DataSource; rows whose value is not a number are skipped.</summary>
        internal List<KeyValuePair<string, double>> GetPoints()
        {
            List<KeyValuePair<string, double>> points = new List<KeyValuePair<string, double>>();
            if (DataSource == null || string.IsNullOrEmpty(m_ValueDataMembers[0])) return points;
            IListSource source = DataSource as IListSource;
            foreach (object row in (source != null ? source.GetList() : DataSource as System.Collections.IEnumerable) ?? new object[0])
            {
                PropertyDescriptorCollection props = TypeDescriptor.GetProperties(row);
                PropertyDescriptor a = string.IsNullOrEmpty(ArgumentDataMember) ? null : props.Find(ArgumentDataMember, true);
                PropertyDescriptor v = props.Find(m_ValueDataMembers[0], true);
                double d;
                if (v != null && double.TryParse(Convert.ToString(v.GetValue(row)), out d))
                    points.Add(new KeyValuePair<string, double>(a == null ? "" : Convert.ToString(a.GetValue(row)), d));
            }
            return points;
        }
    }

    public class SeriesCollection : Collection<Series>
    {
        private readonly ChartControl m_Chart;

        internal SeriesCollection(ChartControl chart)
        {
            m_Chart = chart;
        }

        protected override void InsertItem(int index, Series item)
        {
            item.Chart = m_Chart;
            base.InsertItem(index, item);
            m_Chart.SeriesChanged();
        }

        protected override void RemoveItem(int index) { base.RemoveItem(index); m_Chart.SeriesChanged(); }
        protected override void ClearItems() { base.ClearItems(); m_Chart.SeriesChanged(); }
    }

    public class Diagram { }

    public class SimpleDiagram : Diagram { }

    public class SimpleDiagram3D : SimpleDiagram
    {
        /// <summary>
        /// Kept but ignored: the 3D pie here is stacked layers at a fixed tilt and cannot be
        /// rotated, scrolled or zoomed with the mouse, as DevExpress allows when these are true.
        /// </summary>
        public bool RuntimeRotation { get; set; }
        public bool RuntimeScrolling { get; set; }
        public bool RuntimeZooming { get; set; }
        public string RotationMatrixSerializable { get; set; }
    }

    public class XYDiagram : Diagram { }

    /// <summary>A chart of its Series; the Diagram follows the first series' view.</summary>
    public class ChartControl : Control, ISupportInitialize
    {
        private readonly SeriesCollection m_Series;
        private readonly SeriesBase m_SeriesTemplate = new SeriesBase();
        private Diagram m_Diagram;

        private static readonly Color[] Palette = {
            Color.FromArgb(79, 129, 189), Color.FromArgb(192, 80, 77), Color.FromArgb(155, 187, 89), Color.FromArgb(128, 100, 162),
            Color.FromArgb(75, 172, 198), Color.FromArgb(247, 150, 70), Color.FromArgb(44, 77, 117), Color.FromArgb(119, 44, 42) };

        public ChartControl()
        {
            m_Series = new SeriesCollection(this);
            m_SeriesTemplate.Chart = this;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            BackColor = Color.White;
        }

        public SeriesCollection Series { get { return m_Series; } }
        public SeriesBase SeriesTemplate { get { return m_SeriesTemplate; } }

        public Series[] SeriesSerializable
        {
            get { return new List<Series>(m_Series).ToArray(); }
            set { m_Series.Clear(); foreach (Series s in value) m_Series.Add(s); }
        }

        public Diagram Diagram { get { return m_Diagram; } }

        internal void SeriesChanged()
        {
            if (m_Series.Count == 0) m_Diagram = null;
            else if (m_Series[0].View == ViewType.Pie3D || m_Series[0].View == ViewType.Doughnut3D)
            { if (!(m_Diagram is SimpleDiagram3D)) m_Diagram = new SimpleDiagram3D(); }
            else if (m_Series[0].IsPie) { if (!(m_Diagram is SimpleDiagram) || m_Diagram is SimpleDiagram3D) m_Diagram = new SimpleDiagram(); }
            else if (!(m_Diagram is XYDiagram)) m_Diagram = new XYDiagram();
            Invalidate();
        }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>The label of a point as its series' PointOptions ask: argument, value or both.</summary>
        internal static string PointLabel(SeriesBase s, string argument, double value, double total)
        {
            NumericOptions n = s.PointOptions.ValueNumericOptions;
            string v = n.Format == NumericFormat.Percent && total != 0
                ? (value / total).ToString("P" + n.Precision)
                : value.ToString((n.Format == NumericFormat.FixedPoint ? "F" : n.Format == NumericFormat.Number ? "N" : "G") + (n.Format == NumericFormat.General ? "" : n.Precision.ToString()));
            switch (s.PointOptions.PointView)
            {
                case PointView.Argument: return argument;
                case PointView.ArgumentAndValues: return argument + ": " + v;
                // SeriesName and Undefined also give the value here, while DevExpress shows the
                // series name for SeriesName.
                default: return v;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            if (m_Series.Count == 0) return;
            // Only the first series is drawn; DevExpress draws every series in the collection.
            Series s = m_Series[0];
            List<KeyValuePair<string, double>> points = s.GetPoints();
            if (points.Count == 0) return;
            int legendWidth = 120;
            Rectangle area = new Rectangle(10, 10, Math.Max(10, Width - legendWidth - 30), Math.Max(10, Height - 20));
            double total = 0, max = 0;
            foreach (KeyValuePair<string, double> p in points) { total += Math.Abs(p.Value); max = Math.Max(max, p.Value); }
            using (Font font = new Font(Font.FontFamily, 8f))
            {
                if (s.IsPie) drawPie(g, s, points, total, area, font);
                else drawBars(g, s, points, max, area, font);
                // The legend always lists the first series' point arguments; LegendPointOptions
                // and the other series are not consulted, while DevExpress builds legend items
                // from them.
                for (int i = 0; i < points.Count; i++)
                {
                    Rectangle box = new Rectangle(Width - legendWidth - 10, 10 + i * 16, 10, 10);
                    using (Brush b = new SolidBrush(Palette[i % Palette.Length])) g.FillRectangle(b, box);
                    g.DrawString(points[i].Key, font, Brushes.Black, box.Right + 4, box.Top - 2);
                }
            }
        }

        private void drawPie(Graphics g, Series s, List<KeyValuePair<string, double>> points, double total, Rectangle area, Font font)
        {
            bool depth = s.View == ViewType.Pie3D || s.View == ViewType.Doughnut3D;
            int side = Math.Min(area.Width, area.Height) - (depth ? 20 : 0);
            Rectangle pie = new Rectangle(area.Left + (area.Width - side) / 2, area.Top, side, depth ? side * 2 / 3 : side);
            if (total <= 0) return;
            for (int layer = depth ? 12 : 0; layer >= 0; layer--)
            {
                float start = 0;
                Rectangle r = pie;
                r.Offset(0, layer);
                for (int i = 0; i < points.Count; i++)
                {
                    float sweep = (float)(Math.Abs(points[i].Value) / total * 360);
                    Color c = Palette[i % Palette.Length];
                    using (Brush b = new SolidBrush(layer > 0 ? ControlPaint.Dark(c) : c)) g.FillPie(b, r, start, sweep);
                    if (layer == 0) g.DrawPie(Pens.White, r, start, sweep);
                    if (layer == 0 && s.Label.Visible)
                    {
                        double mid = (start + sweep / 2) * Math.PI / 180;
                        PieSeriesLabel pl = s.Label as PieSeriesLabel;
                        // TwoColumns and Radial are placed like Outside, at 0.62 of the pie's size
                        // from its centre, and LineVisible is ignored, so no connector lines are
                        // drawn as DevExpress does for outside labels.
                        float k = pl != null && pl.Position != PieSeriesLabelPosition.Inside ? 0.62f : 0.32f;
                        string text = PointLabel(s, points[i].Key, points[i].Value, total);
                        SizeF size = g.MeasureString(text, font);
                        float x = r.Left + r.Width / 2f + (float)Math.Cos(mid) * r.Width * k - size.Width / 2;
                        float y = r.Top + r.Height / 2f + (float)Math.Sin(mid) * r.Height * k - size.Height / 2;
                        g.DrawString(text, font, Brushes.Black, x, y);
                    }
                    start += sweep;
                }
            }
            if (s.View == ViewType.Doughnut || s.View == ViewType.Doughnut3D)
            {
                Rectangle hole = pie;
                hole.Inflate(-pie.Width / 4, -pie.Height / 4);
                using (Brush b = new SolidBrush(BackColor)) g.FillEllipse(b, hole);
            }
        }

        private void drawBars(Graphics g, Series s, List<KeyValuePair<string, double>> points, double max, Rectangle area, Font font)
        {
            if (max <= 0) return;
            int w = area.Width / points.Count;
            for (int i = 0; i < points.Count; i++)
            {
                int h = (int)(points[i].Value / max * (area.Height - 30));
                Rectangle bar = new Rectangle(area.Left + i * w + w / 6, area.Bottom - 15 - h, w * 2 / 3, h);
                using (Brush b = new SolidBrush(Palette[i % Palette.Length])) g.FillRectangle(b, bar);
                if (s.Label.Visible) g.DrawString(PointLabel(s, points[i].Key, points[i].Value, 0), font, Brushes.Black, bar.Left, bar.Top - 14);
                g.DrawString(points[i].Key, font, Brushes.Black, bar.Left, area.Bottom - 13);
            }
        }
    }
}
