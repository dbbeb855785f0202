/*
 * Extends the chart control with a pie view built from a DataTable, plus a context menu that
 * switches view type, label content and label position at run time. ShowPie picks the first string
 * column as the argument and the first numeric column as the value, replaces all series with one
 * 3D pie series, and enables rotation, scrolling and zooming on a 3D diagram. Each of the three
 * menu handlers serves one submenu, picks its option by the clicked item's Name and applies it to
 * every series. Their effect therefore depends on whichever series ShowPie or a caller has added.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraCharts;

namespace midetor.classlibrary.chart
{
    /// <summary>
    /// 找chartcontrol,可以直接用，只是直接用，右键菜单不经修改，可以修改本类看看实现方式。
    /// </summary>
    public partial class MIDETORChartControl : ChartControl
    {
        /// <summary>
        /// Name of the argument column found by the latest ShowPie call; it also becomes the series
        /// name.
        /// </summary>
        private string vloc_x = "";
        /// <summary>
        /// Set only when no text column is found; later successful calls leave the previous message
        /// in place.
        /// </summary>
        private string dataErrmsg;
        public object MIDETORWorkTable;

        public MIDETORChartControl()
        {
            InitializeComponent();
        }

        public string ErrMsg
        {
            get { return dataErrmsg; }
        }
                    
        //重画
        protected override void OnPaint(PaintEventArgs pe)
        {

            base.OnPaint(pe);

        }

        #region 饼图
        /// <summary>
        /// Returns an empty string on success and a message otherwise. A null table, or one without
        /// columns, clears the series first. A missing text column returns the stored error message
        /// without touching existing series.
        /// </summary>
        public string ShowPie(DataTable mydata)
        {
            if (mydata == null)
            {
                this.Series.Clear();
                return "no data";
            }
            if (mydata.Columns.Count == 0)
            {
                this.Series.Clear();
                return "no columns";
            }
            vloc_x = "";
            for (int i = 0; i < mydata.Columns.Count; i++)
            {
                if (mydata.Columns[i].DataType.Equals(typeof(string)))
                {
                    vloc_x = mydata.Columns[i].ColumnName;
                    break;
                }
            }
            if (string.IsNullOrEmpty(vloc_x))
            {
                dataErrmsg = "没有文本列,至少有一列是文本列作为X轴坐标点名称";
                return dataErrmsg;
            }
            string vloc_name, vloc_value = "";
            // Only int, decimal, float and double columns count as values. If none is found, no
            // series is built, existing series stay, and the method still returns an empty string.
            for (int i = 0; i < mydata.Columns.Count; i++)
            {
                vloc_name = mydata.Columns[i].ColumnName;
                if (mydata.Columns[i].DataType == typeof(int) ||
                    mydata.Columns[i].DataType == typeof(decimal) ||
                    mydata.Columns[i].DataType == typeof(float) ||
                    mydata.Columns[i].DataType == typeof(double))
                {
                    vloc_value = vloc_name;
                    break;
                }
            }
            if (!string.IsNullOrEmpty(vloc_value))
            {
                // The new series replaces all existing series only once a value column has been
                // found.
                Series s1 = new Series(vloc_x, ViewType.Pie3D);
                s1.DataSource = mydata;
                s1.ArgumentScaleType = ScaleType.Qualitative;//坐标名称出现字符串时必须用离散居散型
                s1.ArgumentDataMember = vloc_x;
                s1.ValueScaleType = ScaleType.Numerical;
                s1.ValueDataMembers[0] = vloc_value;

                // Labels are placed inside the slices and show the argument plus the value as a
                // percentage, with percentage accuracy 4 in both labels and legend. The casts skip
                // these settings when the label or options are of another class.
                PieSeriesLabel label = s1.Label as PieSeriesLabel;
                if (label != null)
                    label.Position = PieSeriesLabelPosition.Inside;
                SimplePointOptions options = s1.PointOptions as SimplePointOptions;
                if (options != null)
                {
                    options.PointView = DevExpress.XtraCharts.PointView.ArgumentAndValues;
                    options.PercentOptions.PercentageAccuracy = 4;
                    options.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Percent;
                }
                SimplePointOptions legendOptions = s1.LegendPointOptions as SimplePointOptions;
                if (legendOptions != null)
                    legendOptions.PercentOptions.PercentageAccuracy = 4;

                this.Series.Clear();
                this.Series.Add(s1);
            }

            // This cast succeeds only when the current diagram is a 3D simple diagram, as with the
            // Pie3D series added above. It then sets a fixed rotation matrix and turns on
            // interactive rotation, scrolling and zooming.
            SimpleDiagram3D diag3D = this.Diagram as SimpleDiagram3D;
            if (diag3D != null)
            {
                diag3D.RuntimeRotation = true;
                diag3D.RuntimeScrolling = true;
                diag3D.RuntimeZooming = true;
                diag3D.RotationMatrixSerializable = "0.881935687042405;0.467969778952028;0.0565130950190976;0;-0.471365783314776;0.876058971545488;0.101661087416538;0;-0.00193448729494313;-0.116296880277402;0.993212612382996;0;0;0;0;1";

            }
            return "";
        }
        #endregion

        #region 工具栏
        /// <summary>
        /// Shared by the four display-mode items: tsmenuxs2 gives Pie3D, tsmenuxs3 Doughnut,
        /// tsmenuxs4 Doughnut3D, and any other name, i.e. tsmenuxs1, plain Pie. The template
        /// changes too, so series generated from it use the same view.
        /// </summary>
        private void tsmenuxs1_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem mi = (ToolStripMenuItem)sender;
            ViewType vt;
            switch (mi.Name)
            {
                case "tsmenuxs2":
                    vt = ViewType.Pie3D;
                    break;
                case "tsmenuxs3":
                    vt = ViewType.Doughnut;
                    break;
                case "tsmenuxs4":
                    vt = ViewType.Doughnut3D;
                    break;
                default:
                    vt = ViewType.Pie;
                    break;
            }
            //统一更改所有series的显示形态
            this.SeriesTemplate.ChangeView(vt);
            for (int i = 0; i < this.Series.Count; i++)
            {
                this.Series[i].ChangeView(vt);
            }
            // Changing the view can change the diagram, so the 3D settings are reapplied whenever
            // the resulting diagram is 3D; a 2D view skips this.
            SimpleDiagram3D diag3D = this.Diagram as SimpleDiagram3D;
            if (diag3D != null)
            {
                diag3D.RuntimeRotation = true;
                diag3D.RuntimeScrolling = true;
                diag3D.RuntimeZooming = true;
                diag3D.RotationMatrixSerializable = "0.881935687042405;0.467969778952028;0.0565130950190976;0;-0.471365783314776;0.876058971545488;0.101661087416538;0;-0.00193448729494313;-0.116296880277402;0.993212612382996;0;0;0;0;1";
            }
        }

        /// <summary>
        /// Shared by the label items: tsmenubq2 shows the argument only, tsmenubq3 shows values as
        /// fixed-point with 1 decimal, and tsmenubq4 hides labels. tsmenubq1, the default, shows
        /// argument and values as a percent with 1 decimal.
        /// </summary>
        private void tsmenubq1_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem mi = (ToolStripMenuItem)sender;
            for (int i = 0; i < this.Series.Count; i++)
            {
                switch (mi.Name)
                {
                    case "tsmenubq2":
                        this.Series[i].Label.Visible = true;
                        this.Series[i].PointOptions.PointView = PointView.Argument;
                        break;
                    case "tsmenubq3":
                        this.Series[i].Label.Visible = true;
                        SetNumericOptions(this.Series[i], NumericFormat.FixedPoint, 1);
                        this.Series[i].PointOptions.PointView = PointView.Values;
                        break;
                    case "tsmenubq4":
                        this.Series[i].Label.Visible = false;
                        break;
                    default:
                        this.Series[i].Label.Visible = true;
                        SetNumericOptions(this.Series[i], NumericFormat.Percent, 1);
                        this.Series[i].PointOptions.PointView = PointView.ArgumentAndValues;
                        break;
                }


            }
        }

        /// <summary>
        /// Sets format and precision together on the series' point options, which drive the label's
        /// value text.
        /// </summary>
        protected void SetNumericOptions(Series series, NumericFormat format, int precision)
        {
            series.PointOptions.ValueNumericOptions.Format = format;
            series.PointOptions.ValueNumericOptions.Precision = precision;
        }

        /// <summary>
        /// Shared by the label-position items: tsmenubqwz2 gives Outside, tsmenubqwz3 TwoColumns,
        /// tsmenubqwz4 Radial, and anything else Inside. Each series' label is used as a pie label.
        /// </summary>
        private void tsmenubqwz1_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem mi = (ToolStripMenuItem)sender;
            for (int i = 0; i < this.Series.Count; i++)
            {
                PieSeriesLabel label = this.Series[i].Label as PieSeriesLabel;

                switch (mi.Name)
                {
                    case "tsmenubqwz2":
                        label.Position = PieSeriesLabelPosition.Outside;
                        break;
                    case "tsmenubqwz3":
                        label.Position = PieSeriesLabelPosition.TwoColumns;
                        break;
                    case "tsmenubqwz4":
                        label.Position = PieSeriesLabelPosition.Radial;
                        break;
                    default:
                        label.Position = PieSeriesLabelPosition.Inside;
                        break;
                }
            }
        }

        #endregion

    }
}
