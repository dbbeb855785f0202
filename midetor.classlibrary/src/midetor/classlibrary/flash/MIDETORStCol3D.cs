/*
 * Builds a chart data XML file from a DataTable and points this WebBrowser at a fixed local HTML
 * page. Assigning DataSource or calling a ShowCharts overload with a table rewrites the file at
 * xmlfile first, and ShowCharts() then navigates to htmlfile only if a source table is held.
 * Distinct values of the col_locy column become category labels, and distinct values of the
 * col_locx column become datasets with one value per category. A null table, an empty table or a
 * table missing one of the three named columns gives a file holding only chart-level attributes.
 * Categories whose text contains 合计 are left out everywhere.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Xml;

namespace midetor.classlibrary.flash
{
    /// <summary>
    /// 堆叠柱状图
    /// </summary>
    public class MIDETORStCol3D : System.Windows.Forms.WebBrowser
    {
        #region 构造

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Last table passed through DataSource or ShowCharts; ShowCharts() treats null here as
        /// having no data.
        /// </summary>
        private DataTable mydtsou;

        /// <summary>
        /// Settings table used when chart attributes are written; assigning DataTag alone does not
        /// rewrite the XML file.
        /// </summary>
        private DataTable mydttag;

        /// <summary>
        /// Releases the component container only on an explicit dispose, then lets WebBrowser
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {

            this.components = new System.ComponentModel.Container();

        }
        /// <summary>
        ///堆叠柱状图
        /// </summary>
        public MIDETORStCol3D()
        {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
        #endregion 构造

        /// <summary>
        /// 2013-05-20,根据文档更改
        /// </summary>
       private string xmlfile =
            Directory.GetParent(Application.StartupPath) + @"\UserData\chart\Stacked Column 3D Chart\StCol3D.xml";
        /// <summary>
        /// 2013-05-20,根据文档更改
        /// </summary>
       private string htmlfile =
            @"file://" + Directory.GetParent(Application.StartupPath) + @"\UserData\chart\Stacked Column 3D Chart\StCol3D.html";

       /// <summary>
       /// Holds the column name read for dataset series names (its value is "locy").
       /// </summary>
       private string col_locx = "locy";

       /// <summary>
       /// Holds the column name read for category labels (its value is "locx").
       /// </summary>
       private string col_locy = "locx";

       /// <summary>
       /// Names both the source column read for each value and the attribute written on each set
       /// element.
       /// </summary>
       private string col_value = "value";
       #region 属性
        /// <summary>
        /// 标记表
        /// </summary>
        public System.Data.DataTable DataTag
        {
            get { return mydttag; }
            set { mydttag = value; }
        }
        public System.Data.DataTable DataSource
        {
            get
            { return mydtsou; }
            set
            {
                // The XML is written before the table is stored, so if writing throws, the
                // previous table stays in place.
                if (value != null && value.Rows.Count > 0)
                {
                    CreateXml(value);
                }
                else
                {
                    CreateXml();
                }
                mydtsou = value;
            }
        }
        #endregion 属性


        #region 方法
        /// <summary>
        /// 2013-05-20,根据文档更改
        /// </summary>
        private void CreateXml()
        {
            // Overwrites xmlfile with a bare chart root, then reloads it so attributes can be
            // added through the DOM; any earlier datasets in the file are discarded.
            XmlDocument mydoc = new XmlDocument();
            System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(xmlfile, System.Text.Encoding.UTF8);
            writer.WriteStartDocument();
            writer.WriteStartElement("chart");
            writer.WriteEndDocument();
            writer.Close();
            //加载文档
            mydoc.Load(xmlfile);
            //查找节点
            XmlNode xl = mydoc.SelectSingleNode("chart");
            //下面这些属性其实是可以通过 mydttag 来指定的,从 2013-05-20 开始,借用flash的柱状图第一层的这些属性
            //调色板
            ((XmlElement)xl).SetAttribute("palette", flashfun.getAttribute("palette", "1", mydttag));
            //图表标题
            ((XmlElement)xl).SetAttribute("caption", flashfun.getAttribute("caption", "", mydttag));
            //显示列名
            ((XmlElement)xl).SetAttribute("shownames", flashfun.getAttribute("shownames", "1", mydttag));
            //显示列值
            ((XmlElement)xl).SetAttribute("showvalues", flashfun.getAttribute("showvalues", "0", mydttag));
            //在数据值前加的文本
            ((XmlElement)xl).SetAttribute("numberPrefix", flashfun.getAttribute("numberPrefix", "", mydttag));
            //在数据值后加的文本
            ((XmlElement)xl).SetAttribute("numberSuffix", flashfun.getAttribute("numberSuffix", "", mydttag));
            //显示总和
            ((XmlElement)xl).SetAttribute("showSum", flashfun.getAttribute("showSum", "1", mydttag));
            //数值小数点后位数
            ((XmlElement)xl).SetAttribute("decimals", flashfun.getAttribute("decimals", "0", mydttag));
            //柱状图是否重叠
            ((XmlElement)xl).SetAttribute("overlapBars", flashfun.getAttribute("overlapBars", "0", mydttag));
            //显示柱状阴影
            ((XmlElement)xl).SetAttribute("showShadow", flashfun.getAttribute("showShadow", "1", mydttag));
            ((XmlElement)xl).SetAttribute("formatNumberScale", flashfun.getAttribute("formatNumberScale", "0", mydttag));
            ((XmlElement)xl).SetAttribute("formatNumber", flashfun.getAttribute("formatNumber", "0", mydttag));
            mydoc.CreateElement("categories");
            // The attributes set above exist only in memory until this save over the same path.
            mydoc.Save(xmlfile);
        }
        /// <summary>
        /// 创建一个含数据的xml文件
        /// </summary>
        /// <param name="mydt1"></param>
        private void CreateXml(DataTable mydt1)
        {
            #region
            // The setter has already made this check, but ShowCharts calls in here directly. An
            // empty table that comes through ShowCharts writes a chart that holds only the
            // settings.
            if (mydt1 != null && mydt1.Rows.Count > 0)  //如果数据表存在
            {
                // A missing column falls back to the settings-only chart instead of reaching the
                // Select filter and row indexers below.
                if (!mydt1.Columns.Contains(col_locy))
                {
                    CreateXml(); return;
                }
                if (!mydt1.Columns.Contains(col_locx))
                {
                    CreateXml(); return;
                }
                if (!mydt1.Columns.Contains(col_value))
                {
                    CreateXml(); return;
                }

                // DefaultView applies any sort or row filter set on the table, so category and
                // series order follow that view, while the Select lookups below search the whole
                // table.
                DataView dview = mydt1.DefaultView;
                XmlDocument mydoc = new XmlDocument();
                FileInfo f = new FileInfo(xmlfile);
                //对那层目录进行判断
                if (f.Directory.Exists)
                {
                    // The root is rewritten only when the target folder exists; if it does not,
                    // f.Exists below is false and nothing is saved.
                    System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(xmlfile, System.Text.Encoding.UTF8);
                    writer.WriteStartDocument();
                    writer.WriteStartElement("chart");
                    writer.WriteEndDocument();
                    writer.Close();
                }
                if (f.Exists)
                {
                    mydoc.Load(xmlfile);
                    //查找节点
                    XmlNode xl = mydoc.SelectSingleNode("chart");


                    // Chart-level setup is handed to flashfun with the tag table and the root
                    // node, instead of the explicit attribute list used by the settings-only
                    // overload.
                    flashfun.CreateXml(mydttag, ref xl);
                    XmlElement mycategories = mydoc.CreateElement("categories");
                    //create categories
                    DataTable mydtgroup = dview.ToTable(true, col_locy);
                    #region 构建主的
                    // ToTable(true, ...) keeps one row per distinct category in first-seen order;
                    // the same table drives the set loop below, so every dataset lists its values
                    // in the same order as the category labels.
                    foreach (DataRow mydrlocy in mydtgroup.Rows)
                    {
                        //跳过合计行
                        string strlocy = mydrlocy[col_locy].ToString();
                        // Spaces are stripped before the test, so a label such as "合 计" is skipped
                        // as well.
                        if (!strlocy.Trim().Replace(" ", "").Contains("合计"))
                        {
                            XmlElement mychild = mydoc.CreateElement("category");
                            mychild.SetAttribute("label", mydrlocy[col_locy].ToString());
                            mycategories.AppendChild(mychild);
                        }
                    }
                    #endregion 构建主分支
                    // One row per distinct series value, again in first-seen order of the view.
                    DataTable mydt = dview.ToTable(true, col_locx);    //得到X轴的数据
                    #region set nodes
                    foreach (DataRow mydr in mydt.Rows)
                    {
                        //skip empty rows (this may happen if there are empty rows in the DB)
                        string seriesName = mydr[col_locx].ToString();

                        // A DBNull cell becomes an empty string through ToString, so rows with no
                        // series name produce no dataset.
                        if (!string.IsNullOrEmpty(seriesName))
                        {
                            XmlElement mydataset = mydoc.CreateElement("dataset");
                            mydataset.SetAttribute("seriesName", mydr[col_locx].ToString());
                            mydataset.SetAttribute("showValues", "");
                            #region
                            foreach (DataRow mydrtmp in mydtgroup.Rows)
                            {
                                //跳过合计行
                                string category = mydrtmp[col_locy].ToString();
                                if (!category.Trim().Replace(" ", "").Contains("合计"))
                                {
                                    // Single quotes are doubled for the filter syntax, so a
                                    // category O'Neil is matched as 'O''Neil'; the filter requires
                                    // both category and series to match.
                                    DataRow[] drs = mydt1.Select(col_locy + "='" + category.Replace("'", "''") + "' and " + col_locx + "='" + seriesName.Replace("'", "''") + "'");
                                    XmlElement mynode = mydoc.CreateElement("set");
                                    // A category with no row for this series still gets a set of
                                    // 0, keeping the dataset aligned with the category list.
                                    if (drs.Length == 0)
                                    {
                                        mynode.SetAttribute(col_value, "0");
                                        mydataset.AppendChild(mynode);
                                    }
                                    else
                                    {
                                        // Only the first matching row is used; commas become dots,
                                        // so "12,5" is written as "12.5".
                                        string mystr = drs[0][col_value].ToString().Replace(",", ".");
                                        mynode.SetAttribute(col_value, mystr);
                                        mydataset.AppendChild(mynode);
                                    }
                                }
                            }
                            #endregion
                            // Datasets are appended to the root first; the categories element is
                            // added only after every series is built.
                            xl.AppendChild(mydataset);
                        }
                    }
                    #endregion
                    //add the categories node to the chart element
                    xl.AppendChild(mycategories);
                    mydoc.Save(xmlfile);
                }
            }
            else if (mydt1 != null)
            {
                // An empty table gives the settings-only chart; a null table writes nothing and
                // leaves any existing file as it is.
                CreateXml();
            }
            #endregion
        }

        /// <summary>
        /// The tag table is stored before the XML is built so the new settings are used; the
        /// DataSource setter is bypassed, so a null table writes no file here.
        /// </summary>
        public string ShowCharts(System.Data.DataTable mydtxml, System.Data.DataTable mydtTag)
        {
            mydtsou = mydtxml;
            mydttag = mydtTag;
            CreateXml(mydtxml);
            return ShowCharts();
        }

        /// <summary>
        /// Keeps the current DataTag and rebuilds the XML with it.
        /// </summary>
        public string ShowCharts(System.Data.DataTable mydtxml)
        {
            mydtsou = mydtxml;
            CreateXml(mydtxml);
            return ShowCharts();
        }
        /// <summary>
        /// 显示图表
        /// </summary>
        public string ShowCharts()
        {
            // Returns a non-empty message instead of navigating; an empty string means navigation
            // was started.
            if (mydtsou == null)
            {
                return "没有获取到数据,请给属性DataSource赋值";
            }
            // This overload does not rewrite the XML, so the page shows whatever the last
            // DataSource assignment or ShowCharts call wrote.
            this.Url = new Uri(htmlfile);
            return "";
        }
        #endregion 方法

    }

}
