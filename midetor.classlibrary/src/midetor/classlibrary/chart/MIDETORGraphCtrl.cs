/*
 * Draws line or bar charts with ZedGraph from a DataTable. Show_LineAny and Show_BarAny take the
 * first string column as x-axis labels and turn each int, decimal, float or double column into one
 * series. They skip the row whose @xu.Hao value equals that column's maximum, and rows labelled 总计
 * under each method's own rule. An optional style table, matched by objname, can hide a column
 * (hidden = 1) or rename its series (objjc). Both methods clear the pane, rebuild the series,
 * rescale with AxisChange and repaint, returning an empty string on success or an error text that
 * is also kept in ErrMsg.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.ComponentModel;
using System.Collections;
using MIDETORPublic;
namespace midetor.classlibrary.chart
{
    public class MIDETORGraphCtrl : ZedGraph.ZedGraphControl
    {

        /// <summary>
        /// Written by Show_BarAny or by the DataSoure setter.
        /// </summary>
        DataTable mydtsoure;
        DataTable mydtstyle;
        /// <summary>
        /// Set to "B" by Show_BarAny; Show_LineAny leaves it unchanged.
        /// </summary>
        string showtype;
        /// <summary>
        /// Dark palette, indexed by column position modulo 13, for line colours, symbols and the
        /// end of bar gradients. The constructor fills only indexes 1 to 11, so positions 0, 12,
        /// 13, 25 and so on get Color.Empty.
        /// </summary>
        Color[] barcolor=new Color[13];
        /// <summary>
        /// Light partner of barcolor at the same index, used as the start colour of each gradient.
        /// </summary>
        Color[] barscolor=new Color[13];
        /// <summary>
        /// Copied to the pane title only when a Show method gets past its checks; setting Title
        /// alone does not redraw.
        /// </summary>
        string mytitle;
        private IContainer components;
        /// <summary>
        /// 图表标题
        /// </summary>
        [Browsable(true)]
        [DefaultValue("")]
        public string Title
        {
            set
            {
                mytitle = value;
            }
            get
            {
                return mytitle;
            }
        }
        /// <summary>
        /// Message of the last failed Show call. A later successful call does not clear it.
        /// </summary>
        string dataErrmsg;
        /// <summary>
        /// 数据源
        /// </summary>
        public DataTable DataSoure
        {
            // Drawing happens only through the Show methods, which take the table as an argument,
            // so setting this property draws nothing.
            set
            {
                mydtsoure = value;
            }
            get
            {
                return mydtsoure;
            }
        }
        /// <summary>
        /// 图形错误信息
        /// </summary>
        public string ErrMsg
        {
            get
            {
                return dataErrmsg;
            }
        }
        /// <summary>
        /// 图形类型:B——柱型、L——线性
        /// </summary>
        public string ShowType
        {
            get
            {
                return showtype;
            }
        }
        string vloc_x;
        /// <summary>
        /// X轴的列名
        /// </summary>
        [Description("X-轴")]
        public string Axis_x
        {
            // Name of the label column picked by the last Show call that got past the null check,
            // or empty when that call found no string column.
            get
            {
                return vloc_x;
            }
        }
        /// <summary>
        /// 是否删除合计行
        /// </summary>
       public bool isDelSum=false;
        public MIDETORGraphCtrl()
        {
            InitializeComponent();
            barcolor[1] = Color.FromArgb(209, 0, 0);
            barcolor[2] = Color.FromArgb(0, 106, 228);
            barcolor[3] = Color.FromArgb(0, 110, 0);
            barcolor[4] = Color.FromArgb(253, 225, 0);
            barcolor[5] = Color.FromArgb(128, 0, 128);
            barcolor[6] = Color.FromArgb(220, 0, 68);
            barcolor[7] = Color.FromArgb(201, 0, 0);
            barcolor[8] = Color.FromArgb(233, 0, 0);
            barcolor[9] = Color.FromArgb(56, 102, 163);
            barcolor[10] = Color.FromArgb(200, 123, 19);
            barcolor[11] = Color.FromArgb(230, 121, 121);
            barscolor[1] = Color.FromArgb(251, 151, 156);
            barscolor[2] = Color.FromArgb(155, 233, 255);
            barscolor[3] = Color.FromArgb(191, 227, 164);
            barscolor[4] = Color.FromArgb(255, 250, 151);
            barscolor[5] = Color.FromArgb(255, 125, 255);
            barscolor[6] = Color.FromArgb(255, 162, 187);
            barscolor[7] = Color.FromArgb(255, 191, 191);
            barscolor[8] = Color.FromArgb(233, 200, 200);
            barscolor[9] = Color.FromArgb(56, 201, 213);
            barscolor[10] = Color.FromArgb(200, 223, 219);
            barscolor[11] = Color.FromArgb(230, 221, 221);
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
        /// <summary>
        /// 鼠标滑过曲线点事件处理
        /// </summary>
        string MyPointValueHandler(ZedGraph.ZedGraphControl control, ZedGraph.GraphPane pane,
                       ZedGraph.CurveItem curve, int iPt)
        {
            // Hover text while IsShowPointValues is on: the series label and the Y value to two
            // decimals. For example, Y = 12.5 on a series labelled Sales reads "Sales 12.50".
            ZedGraph.PointPair pt = curve[iPt];
            return curve.Label.Text + " " + pt.Y.ToString("f2");
        }
        /// <summary>
        /// 鼠标点击曲线点事件处理
        /// </summary>
        string MyClinkValueHandler(ZedGraph.ZedGraphControl control, ZedGraph.GraphPane pane,
                       ZedGraph.CurveItem curve, int iPt)
        {
            // Returns an empty string for any clicked point.
            ZedGraph.PointPair pt = curve[iPt];
            return "";
           
        }

        /// <summary>
        /// 鼠标滑过曲线点线事件处理
        /// </summary>
        bool myLinkEventHandler(ZedGraph.ZedGraphControl sender, ZedGraph.GraphPane pane, object source, ZedGraph.Link link, int index)
        {
            // Returns false for every link.
            return false;

        }


        /// <summary>
        /// 公用方法-做折线统计图
        /// </summary>
        public string Show_LineAny(DataTable mydts, DataTable mydtStyle)
        {

            // Unlike Show_BarAny, this method does not store the table in DataSoure or set
            // ShowType.
            if (mydts == null)
            {
                dataErrmsg = "没有指定数据源";
                return dataErrmsg;
            }
            vloc_x = "";
            // The first string column, searching left to right, becomes the label column; any
            // later string columns are neither labels nor series.
            for (int i = 0; i < mydts.Columns.Count; i++)
            {
                if (mydts.Columns[i].DataType.Equals(typeof(string)))
                {
                    vloc_x = mydts.Columns[i].ColumnName;
                    break;
                }
            }
            if (string.IsNullOrEmpty(vloc_x))
            {
                dataErrmsg = "没有文本列,至少有一列是文本列作为X轴坐标点名称";
                return dataErrmsg;
            }
            int ndx;
            int rowcount = mydts.Rows.Count;
            // A null table, one without a text column, or an empty table is refused before the
            // pane is cleared, so the previous chart stays on screen.
            if (rowcount <= 0)
            {
                dataErrmsg = "记录数目=0";
                return dataErrmsg;
            }
            ZedGraph.GraphPane pane = this.GraphPane;
            pane.CurveList.Clear();
            pane.Title.Text = mytitle;
            int tj = mydts.Columns.Count;
            Random rd = new Random();
            ZedGraph.PointPairList list;
            // One label slot per table row, indexed by row number; slots for skipped rows stay
            // null.
            string[] labels = new string[rowcount];
            double x, y, z;
            int j = 0;
            string sz, qf;
            string ckmax = "";
            bool bck = false;
            // ckmax is the column's maximum as text, and the row whose value prints the same is
            // left out of every series. For values 1, 2 and 3, the row holding 3 is dropped. An
            // all-null column gives an empty ckmax, and then every row is skipped.
            if (mydts.Columns.Contains("@xu.Hao"))
            {
                labels = new string[rowcount];
                bck = true;
                ckmax = mydts.Compute("max([@xu.Hao])", "").ToString();
            }
            // Without a style table every numeric column is plotted under its own column name.
            if (mydtStyle == null)
            {
                for (ndx = 0; ndx < tj; ndx++)
                {
                    sz = mydts.Columns[ndx].ColumnName;

                    // The label column is matched case-insensitively and @xu.Hao only exactly;
                    // neither becomes a series.
                    if (string.Compare(sz, vloc_x, true) != 0 && sz != "@xu.Hao")
                    {

                        // Only int, decimal, float and double columns become curves; long, short
                        // and other numeric types are passed over.
                        if (mydts.Columns[ndx].DataType == typeof(int) || mydts.Columns[ndx].DataType == typeof(decimal) || 
                            mydts.Columns[ndx].DataType==typeof(float) || mydts.Columns[ndx].DataType==typeof(double))
                        {
                            list = new ZedGraph.PointPairList();
                            for (int i = 0; i < rowcount; i++)
                            {
                                if (!bck || mydts.Rows[i]["@xu.Hao"].ToString() != ckmax)
                                {
                                    qf = mydts.Rows[i][vloc_x].ToString();
                                    // In this path a total row is recognised by the label column's
                                    // value.
                                    if (qf != "总计")
                                    {
                                        // x is 1-based, so the point from row i lines up with its
                                        // label on the text axis. z and a tag text are stored
                                        // with the point.
                                        x = i + 1;
                                        // The tag stored with each point is the series name, a
                                        // colon and the value, for example "Amount:12.5".
                                        y = DataCtrl.StrToDec(mydts.Rows[i][ndx]);
                                        z = i / 4.0;
                                        list.Add(x, y, z, sz + ":" + y.ToString());
                                        // Labels are filled only while the first plotted series is
                                        // built. The skip tests depend only on the row, so later
                                        // series cover the same rows.
                                        if (j == 0)
                                        {
                                            labels[i] = mydts.Rows[i][vloc_x].ToString();
                                        }
                                    }
                                }
                            }
                            // j becomes 1 here, so the labels and the text axis type are set once
                            // per call.
                            if (j == 0)
                            {
                                pane.XAxis.Scale.TextLabels = labels;
                                pane.XAxis.Type = ZedGraph.AxisType.Text;
                                j = 1;
                            }
                            // The line is drawn in blue, and the palette colour goes to the
                            // symbols. FillType.None switches off the gradient fill under the
                            // line.
                            ZedGraph.LineItem myCurve = pane.AddCurve(sz, list, Color.Blue);
                            // The colour comes from the column index ndx. A column at position 0
                            // or 12 gets Color.Empty, and positions from 13 on wrap round the
                            // palette.
                            Color[] brs = { Color.White, barcolor[ndx % barcolor.Length] };
                            myCurve.Line.Fill = new ZedGraph.Fill(brs);
                            myCurve.Line.Fill.Type = ZedGraph.FillType.None;
                            myCurve.Line.IsAntiAlias = true;
                            myCurve.Symbol.Size = 4f;
                            myCurve.Symbol.Fill = new ZedGraph.Fill(barcolor[ndx % barcolor.Length]);
                        }
                    }
                }
            }
            else
            {
                DataRow[] drStyle;
                for (ndx = 0; ndx < tj; ndx++)
                {
                    sz = mydts.Columns[ndx].ColumnName;
                    if (string.Compare(sz, vloc_x, true) != 0 && sz != "@xu.Hao")
                    {
                        // Only the first matching style row counts. A column with no style row
                        // keeps its own name and is still plotted.
                        drStyle = mydtStyle.Select("objname='" + sz + @"'");
                        if (drStyle.Length > 0)
                        {
                            // hidden = 1 skips the column; otherwise objjc becomes both the series
                            // label and the prefix of each point tag.
                            if (DataCtrl.StrToInt(drStyle[0]["hidden"]) == 1)
                                continue;
                            sz = drStyle[0]["objjc"].ToString();
                        }
                        if (mydts.Columns[ndx].DataType == typeof(int) || mydts.Columns[ndx].DataType == typeof(decimal) ||
                            mydts.Columns[ndx].DataType==typeof(float) || mydts.Columns[ndx].DataType==typeof(double))
                        {
                            list = new ZedGraph.PointPairList();
                            for (int i = 0; i < rowcount; i++)
                            {
                                if (!bck || mydts.Rows[i]["@xu.Hao"].ToString() != ckmax)
                                {
                                    qf = mydts.Rows[i][vloc_x].ToString();
                                    // This branch tests the table's first column for 总计, not the
                                    // label column vloc_x.
                                    if (String.Compare(mydts.Rows[i][0].ToString(), "总计") != 0)
                                    {
                                        x = i + 1;
                                        y = DataCtrl.StrToDec(mydts.Rows[i][ndx]);
                                        z = i / 4.0;
                                        list.Add(x, y, z, sz + ":" + y.ToString());
                                        if (j == 0)
                                        {
                                            labels[i] = mydts.Rows[i][vloc_x].ToString();
                                        }
                                    }
                                }
                            }
                            if (j == 0)
                            {
                                pane.XAxis.Scale.TextLabels = labels;
                                pane.XAxis.Type = ZedGraph.AxisType.Text;
                                j = 1;
                            }
                            Color[] brs = { (Color)barscolor[ndx % barscolor.Length], (Color)barcolor[ndx % barcolor.Length] };
                            // Here the line itself takes the palette colour and uses circle
                            // symbols.
                            ZedGraph.LineItem myCurve = pane.AddCurve(sz, list, barcolor[ndx % barcolor.Length],ZedGraph.SymbolType.Circle);
                            myCurve.Line.Fill = new ZedGraph.Fill(brs, 90F);
                            myCurve.Symbol.Size = 4f;
                            myCurve.Line.Fill.Type = ZedGraph.FillType.None;
                            myCurve.Symbol.Fill = new ZedGraph.Fill(barcolor[ndx % barcolor.Length]);
                        }
                    }
                }
            }
            // Supplies the hover text shown while IsShowPointValues is on.
            this.PointValueEvent += new ZedGraph.ZedGraphControl.PointValueHandler(this.MyPointValueHandler);


            // Scroll bars with an automatic range let the user pan over the data, with the Y2 axis
            // scrolling as well.
            this.IsShowHScrollBar = true;
            this.IsShowVScrollBar = true;
            this.IsAutoScrollRange = true;
            this.IsScrollY2 = true;
            this.IsShowPointValues = true;
            // White plot area on a light grey pane, with horizontal major grid lines and no Y-axis
            // tick marks.
            pane.Chart.Fill = new ZedGraph.Fill(Color.White, Color.White, 90);
            pane.Fill = new ZedGraph.Fill(Color.FromArgb(238, 239, 239), Color.FromArgb(238, 239, 239), 45);
            pane.YAxis.MajorGrid.IsVisible = true;

            pane.YAxis.MinorTic.IsInside = false;
            pane.YAxis.MinorTic.IsOutside = false;
            pane.YAxis.MajorTic.IsInside = false;
            pane.YAxis.MajorTic.IsOutside = false;

            // AxisChange recomputes the axis ranges from the new curves and must run before the
            // repaint, or the old scale would be drawn.
            this.AxisChange();
            //重绘图表
            this.Refresh();
            return "";
        }
        /// <summary>
        /// 公用方法-做柱型统计图
        /// </summary>
        public string Show_BarAny(DataTable mydts, DataTable mydtStyle)
        {
            // The inputs and chart type are stored before any check, so DataSoure and ShowType
            // change even when the call then fails.
            mydtsoure = mydts;
            mydtstyle = mydtStyle;
            showtype = "B";
            if (mydts == null)
            {
                dataErrmsg = "没有指定数据源";
                return dataErrmsg;
            }
            vloc_x = "";
            for (int i = 0; i < mydts.Columns.Count; i++)
            {
                if (mydts.Columns[i].DataType.Equals(typeof(string)))
                {
                    vloc_x = mydts.Columns[i].ColumnName;
                    break;
                }
            }
            if (string.IsNullOrEmpty(vloc_x))
            {
                dataErrmsg = "没有文本列,至少有一列是文本列作为X轴坐标点名称";
                return dataErrmsg;
            }
            int ndx;
            int rowcount = mydts.Rows.Count;
            if (rowcount <= 0)
            {
                dataErrmsg = "记录数目=0";
                return dataErrmsg;
            }
            ZedGraph.GraphPane pane = this.GraphPane;
            pane.CurveList.Clear();
            pane.Title.Text = mytitle;
            int tj = mydts.Columns.Count;
            Random rd = new Random();
            ZedGraph.PointPairList list;

            string[] labels;
            ArrayList ats = new ArrayList();
            double x, y, z;
            int j = 0;
            string sz, qf;
            bool isck;
            string ckmax = "";
            isck = false;
            // Same rule as the line chart: the row whose @xu.Hao text matches the column's maximum
            // is skipped.
            if (mydts.Columns.Contains("@xu.Hao"))
            {
                labels = new string[rowcount - 1];
                isck = true;
                ckmax = mydts.Compute("max([@xu.Hao])", "").ToString();
            }
            if (mydtStyle == null)
            {
                for (ndx = 0; ndx < tj; ndx++)
                {
                    sz = mydts.Columns[ndx].ColumnName;
                    if (string.Compare(sz, vloc_x, true) != 0 && sz != "@xu.Hao")
                    {
                        
                        if (mydts.Columns[ndx].DataType == typeof(int) || mydts.Columns[ndx].DataType == typeof(decimal) ||
                             mydts.Columns[ndx].DataType==typeof(float) || mydts.Columns[ndx].DataType==typeof(double))
                        {
                            list = new ZedGraph.PointPairList();
                            for (int i = 0; i < rowcount; i++)
                            {
                                if (!isck || mydts.Rows[i]["@xu.Hao"].ToString() != ckmax)
                                {
                                    qf = mydts.Rows[i][vloc_x].ToString();
                                    // When isDelSum is true the total row 总计 is left out.
                                    if (!isDelSum || qf != "总计")
                                    {
                                        // Bars are numbered by list.Count, so skipped rows leave
                                        // no gap. For rows A, B and C with B skipped, A gets x = 1
                                        // and C gets x = 2.
                                        x = list.Count + 1;
                                        y = DataCtrl.StrToDec(mydts.Rows[i][ndx]);
                                        z = i / 4.0;
                                        list.Add(x, y, z, sz + ":" + y.ToString());
                                        if (j == 0)
                                        {
                                            // Labels are gathered in the same packed order while
                                            // the first series is built, so label k sits under bar
                                            // k.
                                            ats.Add(mydts.Rows[i][vloc_x].ToString());
                                        }
                                    }
                                }
                            }
                            if (j == 0)
                            {
                                labels = (string[])ats.ToArray(typeof(string));
                                pane.XAxis.Scale.TextLabels = labels;
                                pane.XAxis.Type = ZedGraph.AxisType.Text;
                                j = 1;
                            }
                            // The blue passed to AddBar is replaced by a 90-degree gradient from
                            // the light to the dark palette colour.
                            ZedGraph.BarItem myBar = pane.AddBar(sz, list, Color.Blue);
                            
                            Color[] brs = { barscolor[ndx % barscolor.Length], barcolor[ndx % barcolor.Length] };
                            myBar.Bar.Fill = new ZedGraph.Fill(brs, 90F);
                            myBar.Bar.Fill.Type = ZedGraph.FillType.Brush;
                        }
                    }
                }
            }
            else
            {
                DataRow[] drStyle;
                for (ndx = 0; ndx < tj; ndx++)
                {
                    sz = mydts.Columns[ndx].ColumnName;
                    // The styled path also leaves out a column named 合计, besides the label and
                    // @xu.Hao columns.
                    if (string.Compare(sz, vloc_x, true) != 0 && sz != "@xu.Hao" && sz !="合计")
                    {
                        drStyle = mydtStyle.Select("objname='" + sz + @"'");
                        if (drStyle.Length > 0)
                        {
                            if (DataCtrl.StrToInt(drStyle[0]["hidden"]) == 1)
                                continue;
                            sz = drStyle[0]["objjc"].ToString();
                        }
                        if (mydts.Columns[ndx].DataType == typeof(int) || mydts.Columns[ndx].DataType == typeof(decimal) ||
                            mydts.Columns[ndx].DataType==typeof(float) || mydts.Columns[ndx].DataType==typeof(double))
                        {
                            list = new ZedGraph.PointPairList();
                            for (int i = 0; i < rowcount; i++)
                            {
                                if (!isck || mydts.Rows[i]["@xu.Hao"].ToString() != ckmax)
                                {
                                    qf = mydts.Rows[i][vloc_x].ToString();
                                    // isDelSum is read only by the bar chart; Show_LineAny drops
                                    // total rows regardless of it.
                                    if (!isDelSum || qf != "总计")
                                    {
                                        x = list.Count + 1;
                                        y = DataCtrl.StrToDec(mydts.Rows[i][ndx]);
                                        z = i / 4.0;
                                        list.Add(x, y, z, sz + ":" + y.ToString());
                                        if (j == 0)
                                        {
                                            ats.Add(mydts.Rows[i][vloc_x].ToString());
                                        }
                                    }
                                }
                            }
                            if (j == 0)
                            {
                                labels = (string[])ats.ToArray(typeof(string));
                                pane.XAxis.Scale.TextLabels = labels;
                                pane.XAxis.Type = ZedGraph.AxisType.Text;
                                j = 1;
                            }
                            ZedGraph.BarItem myBar = pane.AddBar(sz, list, Color.Blue);
                            // Columns at position 13 or later keep the fill AddBar gave them.
                            // Positions 0 and 12 still pass this test and take Color.Empty from
                            // the unfilled slots.
                            if (ndx < barscolor.Length)
                            {
                                Color[] brs = { barscolor[ndx], barcolor[ndx] };
                                myBar.Bar.Fill = new ZedGraph.Fill(brs, 90F);
                            }
                            // FillType.Brush makes ZedGraph paint the bar with the fill's brush,
                            // which is the gradient when one was set.
                            myBar.Bar.Fill.Type = ZedGraph.FillType.Brush;
                        }
                    }
                }
            }
            pane.Chart.Fill = new ZedGraph.Fill(Color.White, Color.White, 90);
            pane.Fill = new ZedGraph.Fill(Color.FromArgb(238, 239, 239), Color.FromArgb(238, 239, 239), 45);
            pane.YAxis.MajorGrid.IsVisible = true;

            pane.YAxis.MinorTic.IsInside = false;
            pane.YAxis.MinorTic.IsOutside = false;
            pane.YAxis.MajorTic.IsInside = false;
            pane.YAxis.MajorTic.IsOutside = false;
            // Bar charts turn point values on but do not attach MyPointValueHandler themselves; a
            // handler added by an earlier Show_LineAny call stays attached.
            this.IsShowPointValues = true;
            this.AxisChange();
            //重绘图表
            this.Refresh();
            return "";
        }
        /// <summary>
        /// Disposes the components container created in InitializeComponent, then runs the ZedGraph
        /// base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
