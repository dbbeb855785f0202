/*
 * Displays a 3D pie chart inside a WebBrowser control. Each refresh rewrites a chart XML file
 * under the UserData folder beside the application's parent directory, then navigates to a fixed
 * HTML page in that same folder. The file starts as a bare "chart" root with display attributes
 * taken from the DataTag table or from defaults, and one "set" element is added per data row.
 * Assigning DataSource or calling ShowCharts(table) rewrites the file. ShowCharts() navigates only
 * after a non-null data table has been stored, so data must be supplied first.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml;

namespace midetor.classlibrary.flash
{
    /// <summary>
    /// 饼图类
    /// </summary>
    public class MIDETORPie3d:System.Windows.Forms.WebBrowser
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Built from the parent of the startup folder, so an app started from X\bin writes
        /// X\UserData\chart\Pie 3D Chart\Pie3D.xml; every CreateXml call overwrites this file.
        /// </summary>
        private string xmlfile = Directory.GetParent(Application.StartupPath) +
            @"\UserData\chart\Pie 3D Chart\Pie3D.xml"; //配置文件路径，用于请求数据及配置参数
        private string htmlfile = "file://" + Directory.GetParent(Application.StartupPath) +
            @"\UserData\chart\Pie 3D Chart\Pie3D.html"; //html路径,用于载入

        /// <summary>
        /// Both columns must exist in the data table; if either is missing, CreateXml(DataTable)
        /// returns without touching the file.
        /// </summary>
        private string col_locy = "objname";//包含标签的列名
        private string col_value = "value";//包含数值的列名

        /// <summary>
        /// 构造函数
        /// </summary>
        public MIDETORPie3d()
            : base()
        {
            InitializeComponent();       
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
        #region 设置或者获取参数表名
        private DataTable mydttag;
        /// <summary>
        /// Only the first row of this table is ever read for chart attributes.
        /// </summary>
        public DataTable DataTag
        {
            get { return mydttag; }
            set { mydttag = value; }
        }
        #endregion

        #region 设置或者获取数据
        private DataTable mydtsou;
        /// <summary>
        /// 设置和获取数据绑定接口
        /// </summary>
        public DataTable DataSource
        {
            get
            {
                return mydtsou;
            }
            set
            {
                // A null or empty table still produces an attributes-only chart. The field below
                // is stored after the XML is written, whichever branch runs.
                if (value != null && value.Rows.Count > 0)
                {
                    CreateXml(value); //将数据创建为XML,但标题部分在mydttag中
                }
                else 
                {
                    CreateXml();
                }
                mydtsou = value;
            }
        }
        #endregion

        private string getAttribute(string atname, string defvalue)
        {
            // Falls back to the default when there is no table, no such column or no rows; a
            // DBNull cell yields its ToString result rather than the default.
            if (mydttag != null && mydttag.Columns.Contains(atname) && mydttag.Rows.Count > 0)
            {
                return mydttag.Rows[0][atname].ToString();
            }
            else
            {
                return defvalue;
            }
        }
        #region 创建XML用于装载数据
        /// <summary>
        /// 这个创建XML是为了在装载时就没有数据进行生成假装饰图形
        /// </summary>
        private void CreateXml()
        {
            XmlDocument myxmldoc = new XmlDocument();
            myxmldoc.XmlResolver = null;

            // Creates or overwrites the file with a declaration and a "chart" root;
            // WriteEndDocument closes the still-open root element.
            XmlTextWriter mytw = new XmlTextWriter(xmlfile, System.Text.Encoding.UTF8);
            mytw.WriteStartDocument();
            mytw.WriteStartElement("chart");
            mytw.WriteEndDocument();
            mytw.Close();

            // Reloads the file so the attributes can be set through the DOM before saving.
            myxmldoc.Load(xmlfile);
            XmlNode nodebg = myxmldoc.SelectSingleNode("chart");


            ((System.Xml.XmlElement)nodebg).SetAttribute("palette", flashfun.getAttribute("palette", "4", mydttag));
            ((System.Xml.XmlElement)nodebg).SetAttribute("decimals", flashfun.getAttribute("decimals", "0", mydttag));
            ((System.Xml.XmlElement)nodebg).SetAttribute("enableSmartLabels", flashfun.getAttribute("enableSmartLabels", "1", mydttag));
            ((System.Xml.XmlElement)nodebg).SetAttribute("enableRotation", flashfun.getAttribute("enableRotation", "0", mydttag));
            ((System.Xml.XmlElement)nodebg).SetAttribute("formatNumberScale", flashfun.getAttribute("formatNumberScale", "0", mydttag));
            ((System.Xml.XmlElement)nodebg).SetAttribute("formatNumber", flashfun.getAttribute("formatNumber", "0", mydttag));
            ((System.Xml.XmlElement)nodebg).SetAttribute("bgColor", flashfun.getAttribute("bgColor", "99CCFF,FFFFFF", mydttag)); //背景样色
            ((System.Xml.XmlElement)nodebg).SetAttribute("bgAlpha", flashfun.getAttribute("bgAlpha", "40,100", mydttag));  //背景色透明度
            ((System.Xml.XmlElement)nodebg).SetAttribute("bgRatio", flashfun.getAttribute("bgRatio", "0,100", mydttag));  //背景过渡色比率
            ((System.Xml.XmlElement)nodebg).SetAttribute("bgAngle", flashfun.getAttribute("bgAngle", "360", mydttag));   //背景过渡色角度
            ((System.Xml.XmlElement)nodebg).SetAttribute("showBorder", flashfun.getAttribute("showBorder", "1", mydttag));
            ((System.Xml.XmlElement)nodebg).SetAttribute("startingAngle", flashfun.getAttribute("startingAngle", "70", mydttag));
            ((System.Xml.XmlElement)nodebg).SetAttribute("caption", flashfun.getAttribute("caption", "", mydttag));

            // Saves the attributes-only document, which is also what an empty data table leaves
            // behind.
            myxmldoc.Save(xmlfile);
        }
        private void CreateXml(DataTable mydt1)
        {
            if (mydt1 != null && mydt1.Rows.Count > 0)
            {
                if (!mydt1.Columns.Contains(col_locy))  //如果不包含标签列时
                {
                    return;
                }
                if (!mydt1.Columns.Contains(col_value))  //如果不包含数值列时
                {
                    return;
                }
                CreateXml();            //生成假片

                XmlDocument myxmldoc = new XmlDocument();
                myxmldoc.XmlResolver = null;
                FileInfo filename = new FileInfo(xmlfile);
                if (filename.Exists)
                {
                    myxmldoc.Load(xmlfile);
                    XmlNode nodebg = myxmldoc.SelectSingleNode("chart");

                    CreateXml();            //生成假片
                    #region 创建XML
                    //创建逐行，并绑定数据
                    for (int i = 0; i < mydt1.Rows.Count; i++)
                    {
                        // Commas become dots, so a label "A,B" becomes "A.B" and a value "1,5"
                        // becomes "1.5".
                        string locy = mydt1.Rows[i][col_locy].ToString().Replace(",",".");
                        // Skips blank labels and any label equal to 合计 once spaces are removed, so
                        // a total row written as "合 计" is not drawn as a slice.
                        if (!string.IsNullOrEmpty(locy) && locy.Trim().Replace(" ", "") != "合计")
                        {
                            string xvalue = mydt1.Rows[i][col_value].ToString().Replace(",", ".");


                            XmlElement xmset = myxmldoc.CreateElement("set");

                            xmset.SetAttribute("label", locy);
                            xmset.SetAttribute("value", xvalue);
                            // Adds the slice under the chart root of the document loaded above.
                            nodebg.AppendChild(xmset); //在父结点后插入
                        }
                    }
                    #endregion       //end 循环
                    // Overwrites the file with the loaded attributes plus every accepted row.
                    myxmldoc.Save(xmlfile);
                }
            }
            else if (mydt1 != null)
            {
                CreateXml();            //生成假片
            }
        } 
        #endregion

        #region ShowCharts 用于创建Chart
        /// <summary>
        /// 创建饼图，重载
        /// </summary>
        /// <param name="mydtxml">数据源</param>
        /// <param name="mydtTag">图表加载的默认参数</param>
        public string ShowCharts(DataTable mydtxml, DataTable mydtTag)
        {
            // Both fields are set before CreateXml runs, so the chart attributes come from the new
            // tag table.
            mydtsou = mydtxml;
            mydttag = mydtTag;

            CreateXml(mydtxml);
            return ShowCharts();
        }
        public string ShowCharts(DataTable mydtxml)
        {
            // Keeps whatever DataTag was set earlier.
            mydtsou = mydtxml;

            CreateXml(mydtxml);
            return ShowCharts();
        }
        /// <summary>
        /// 创建饼图
        /// </summary>
        public string ShowCharts()
        {
            // The message string signals that no data was stored; an empty string means navigation
            // was started.
            if (mydtsou == null)
            {
                return "没有获取到数据,请给属性DataSource赋值";
            }
            // Assigning Url makes the browser navigate to the page, which shows the chart.
            Url = new Uri(htmlfile);   //载入html文件
            return "";
        }
        #endregion end  ShowCharts

        #region 组件设计器生成的代码
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only on explicit disposal; the base class then
            // releases the browser itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion end

    }
}
