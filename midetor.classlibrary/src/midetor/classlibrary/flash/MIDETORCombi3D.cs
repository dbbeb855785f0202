/*
 * A WebBrowser control that turns a DataTable of locx, locy and value rows into an XML chart file
 * and then navigates to a fixed HTML page in the same folder. Data reaches CreateXml through the
 * DataSource setter or a ShowCharts overload. ShowCharts() then sets Url, unless no data table has
 * been stored. The DataTag table is handed to flashfun.CreateXml on every path. Because the
 * DataSource setter writes the file at once, DataTag has to be set first for its current value to
 * be used.
 */
using System;
using System.Text;
using System.Data;
using System.IO;

namespace midetor.classlibrary.flash
{
    public class MIDETORCombi3D : System.Windows.Forms.WebBrowser
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The path is one folder above the startup folder, and every instance of this class writes
        /// to this same file.
        /// </summary>
        private string xmlfile = Directory.GetParent(System.Windows.Forms.Application.StartupPath) +
            @"\UserData\chart\3D Single Y Combination\Combi3D.xml";
        private string htmlfile = "file://" + Directory.GetParent(System.Windows.Forms.Application.StartupPath) +
            @"\UserData\chart\3D Single Y Combination\Combi3D.html";

        private DataTable mydttag = null;
        private DataTable mydtsou = null;

        public MIDETORCombi3D()
        {
            InitializeComponent();
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        public DataTable DataTag
        {
            get
            {
                return mydttag;
            }
            set
            {
                mydttag = value;
            }
        }

        /// <summary>
        /// Takes the value from the first row of the tag table only. It falls back to defvalue when
        /// the table is null, has no rows, or lacks the column.
        /// </summary>
        private string getAttribute(string atname, string defvalue)
        {
            if (mydttag != null &&
                    mydttag.Columns.Contains(atname) && mydttag.Rows.Count > 0)
            {
                return mydttag.Rows[0][atname].ToString();
            }
            else
            {
                return defvalue;
            }
        }

        /// <summary>
        /// Column names that CreateXml requires in the data table; if any one is missing, it falls
        /// back to flashfun.CreateXml.
        /// </summary>
        string col_locx = "locx";
        string col_locy = "locy";
        string col_value = "value";

        public DataTable DataSource
        {
            get
            {
                return mydtsou;
            }
            set
            {
                // A null or empty table still rewrites the file through flashfun.CreateXml. The
                // table is stored only after the file is written, so ShowCharts() afterward uses
                // the matching data.
                if (value != null && value.Rows.Count > 0)
                {
                    CreateXml(value);
                }
                else
                {
                    flashfun.CreateXml(xmlfile, mydttag);
                }
                mydtsou = value;
            }
        }

        /// <summary>
        /// Rebuilds the file from scratch on each call. If locx, locy or value is missing it falls
        /// back to flashfun.CreateXml. With zero rows only the settings are written.
        /// </summary>
        private void CreateXml(DataTable mydt1)
        {
            if (mydt1 != null && mydt1.Rows.Count > 0)
            {
                if (!mydt1.Columns.Contains(col_locy))
                {
                    flashfun.CreateXml(xmlfile, mydttag);
                    return;
                }
                if (!mydt1.Columns.Contains(col_locx))
                {
                    flashfun.CreateXml(xmlfile, mydttag);
                    return;
                }
                if (!mydt1.Columns.Contains(col_value))
                {
                    flashfun.CreateXml(xmlfile, mydttag);
                    return;
                }
                // The default view supplies the distinct-value tables below, so any RowFilter or
                // Sort already set on it affects the category and series lists.
                DataView mydv = mydt1.DefaultView;

                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                System.IO.FileInfo fi = new System.IO.FileInfo(xmlfile);
                // Writes a skeleton made of a declaration and an empty chart root.
                // WriteEndDocument closes the open element, and the write replaces any existing
                // file.
                if (fi.Directory.Exists == true)
                {
                    System.Xml.XmlTextWriter writer =
                        new System.Xml.XmlTextWriter(xmlfile, System.Text.Encoding.UTF8);
                    writer.WriteStartDocument();
                    writer.WriteStartElement("chart");
                    writer.WriteEndDocument();
                    writer.Close();
                }
                if (fi.Exists == true)
                {
                    // The root is passed to flashfun.CreateXml with the tag table before anything
                    // else is appended, so whatever that call adds comes ahead of categories,
                    // datasets and styles.
                    doc.Load(xmlfile);
                    System.Xml.XmlNode node = doc.SelectSingleNode("chart");
                    flashfun.CreateXml(mydttag, ref node);

                    System.Xml.XmlElement el_categories;
                    el_categories = doc.CreateElement("categories");

                    // One category for each distinct locy, in first-seen order. For example, rows
                    // (A,Jan,5), (A,Feb,3) and (B,Jan,2) give the categories Jan and Feb.
                    DataTable mydttmp = mydv.ToTable(true, new string[] { col_locy });
                    System.Xml.XmlElement el_category;
                    foreach (DataRow myrow in mydttmp.Rows)
                    {
                        el_category = doc.CreateElement("category");
                        el_category.SetAttribute("label", myrow[col_locy].ToString());
                        el_categories.AppendChild(el_category);
                    }
                    node.AppendChild(el_categories);

                    System.Xml.XmlElement el_dataset;

                    // One dataset for each distinct locx. With the example rows these are A and B.
                    DataTable mydttmp1 = mydv.ToTable(true, new string[] { col_locx});

                    foreach (DataRow mydr in mydttmp1.Rows)
                    {
                        string titile = mydr[col_locx].ToString();
                        // Series whose name, once spaces are removed, contains 合计 are skipped
                        // entirely, so they produce no dataset.
                        if (titile.Trim().Replace(" ","").Contains("合计"))
                        {
                            continue;
                        }
                        el_dataset = doc.CreateElement("dataset"); //建立元素标记
                        el_dataset.SetAttribute("seriesName", mydr[col_locx].ToString()); //建立属性
                        el_dataset.SetAttribute("showValues", "1"); 

                        if (mydt1.Columns.Contains("renderAs"))
                        {
                            // Takes renderAs from the first row with this locx. Single quotes are
                            // doubled for the filter syntax, so O'Neil becomes 'O''Neil'.
                            el_dataset.SetAttribute("renderAs", mydt1.Select(col_locx + "='" + mydr[col_locx].ToString().Replace("\'", "\'\'") + "'")[0]["renderAs"].ToString());
                        }
                        else
                        {
                            el_dataset.SetAttribute("renderAs", "Area"); //建立属性
                        }

                        foreach (DataRow myrow in mydttmp.Rows)
                        {
                            string name = myrow[col_locy].ToString();
                            // Looks up the row for this category and series, with quotes escaped
                            // the same way, so the datasets follow the category order. In the
                            // example, A gives 5 and 3, while B gives 2 and then 0.
                            DataRow[] myrows = mydt1.Select(col_locy + "='" + name.Replace("\'", "\'\'") + "' and " + col_locx + "='" + titile.Replace("\'", "\'\'") + "'");
                            System.Xml.XmlElement el_setvalue = doc.CreateElement("set");
                            // A category with no row for this series still gets a set element with
                            // value 0, so every dataset has one entry for each category.
                            if (myrows.Length == 0)
                            {
                                el_setvalue.SetAttribute(col_value, "0");
                                el_dataset.AppendChild(el_setvalue);
                            }
                            else
                            {
                                // Only the first match is used. Commas become dots, so "1,5" is
                                // written as 1.5.
                                string value = myrows[0][col_value].ToString().Replace(",", ".");
                                el_setvalue.SetAttribute(col_value, value); //建立属性
                                el_dataset.AppendChild(el_setvalue);
                            }
                        }
                        node.AppendChild(el_dataset);
                    }

                    // Adds a fixed style section: an animation named bgAnim on _xScale, starting
                    // at 0 with duration 1, applied to BACKGROUND.
                    System.Xml.XmlElement el_styles, myele_definition, myele_style, myele_application, myele_apply;
                    el_styles = doc.CreateElement("styles");
                    myele_definition = doc.CreateElement("definition");

                    myele_style = doc.CreateElement("style");
                    myele_style.SetAttribute("name", "bgAnim");
                    myele_style.SetAttribute("type", "animation");
                    myele_style.SetAttribute("param", "_xScale");
                    myele_style.SetAttribute("start", "0");
                    myele_style.SetAttribute("duration", "1");
                    myele_definition.AppendChild(myele_style);

                    myele_application = doc.CreateElement("application");

                    myele_apply = doc.CreateElement("apply");
                    myele_apply.SetAttribute("toObject", "BACKGROUND");
                    myele_apply.SetAttribute("styles", "bgAnim");
                    myele_application.AppendChild(myele_apply);

                    el_styles.AppendChild(myele_definition);
                    el_styles.AppendChild(myele_application);
                    node.AppendChild(el_styles);
                    doc.Save(xmlfile);
                }
            }
            else if (mydt1 != null)
            {
                flashfun.CreateXml(xmlfile, mydttag);
            }
        }

        /// <summary>
        /// Replaces both the data and the tag table, then rebuilds the file and navigates.
        /// </summary>
        public string ShowCharts(DataTable mydtxml, DataTable mydtTag)
        {
            mydtsou = mydtxml;
            mydttag = mydtTag;
            CreateXml(mydtxml);
            return ShowCharts();
        }

        /// <summary>
        /// Keeps whatever tag table is already set and replaces only the data.
        /// </summary>
        public string ShowCharts(DataTable mydtxml)
        {
            mydtsou = mydtxml;
            CreateXml(mydtxml);
            return ShowCharts();
        }

        /// <summary>
        /// With no data table set, returns a message and does not navigate. Otherwise navigates and
        /// returns "". An empty table still navigates, to a chart of the settings only.
        /// </summary>
        public string ShowCharts()
        {
            if (mydtsou == null)
            {
                return("没有获取到数据,请给属性DataSource赋值");
            }

            Url = new System.Uri(htmlfile);

            return("");
        }

        /// <summary>
        /// Releases the container only when disposing is true, and always calls the base Dispose
        /// afterward.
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
            components = new System.ComponentModel.Container();
        }
    }
}
