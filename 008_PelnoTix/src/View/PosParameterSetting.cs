/*
 * Edits POS settings that are kept both on the server and in local XML files. On load it fills the
 * printer list from the local printers, then reads parameter rows from the server to set the check
 * boxes. OK sends the three flags to the server as one delimited string, then writes the print
 * flag and printer name to ../UserData/pos参数设置.xml. GetPosPrinter reads that name back for other
 * code. Picking a printer also writes it straight away to printer.xml and OperatePos.printName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using midetor.classlibrary;
using midetor.Server;
using lorreRex.Helper;
using System.Xml;

namespace PelnoTix.View
{
    public class PosParameterSetting : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// CB_Hh and CB_Gj are hidden at design time, but their values are still loaded from the
        /// server and sent back on OK.
        /// </summary>
        private System.Windows.Forms.CheckBox CB_Hh;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.CheckBox CB_Dy;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox CB_Gj;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox dlSetPrinter;
        private System.Windows.Forms.Label label4;

        public PosParameterSetting()
        {
            InitializeComponent();
        }
        private void ParameterSet_Load(object sender, EventArgs e)
        {
            DataSet ds = new DataSet();
            //加载打印机
            BindPrinterDatasource();
            string Message = "";
            ds = WFPWS_DataSource.WTSelectDataSet("WT_USR_T0906_22", "", out Message);
            // Values come only from the second result table, and the first is ignored; with fewer
            // than two tables every box keeps its unchecked default.
            if (ds == null || ds.Tables.Count < 2)
            {
                
            }
            else
            {
                foreach (System.Data.DataRow dr in ds.Tables[1].Rows)
                {
                    // Rows whose 参数 matches none of the three cases are skipped.
                    string tempG = dr["参数"].ToString();

                    switch (tempG)
                    {
                        case "混合支付是否输入用户密码":
                            // A 参数值 of "1" checks the box, any other number clears it, and text
                            // that is not a number throws FormatException from Convert.ToInt16.
                            CB_Hh.Checked = Convert.ToInt16(dr["参数值"].ToString()) == 1 ? true : false;
                            break;
                        case "pos是否打印":
                            CB_Dy.Checked = Convert.ToInt16(dr["参数值"].ToString()) == 1 ? true : false;
                            break;
                        case "改价小于原价":
                            CB_Gj.Checked = Convert.ToInt16(dr["参数值"].ToString()) == 1 ? true : false;
                            break;
                    }
                }
            }
        }


        private void button1_Click(object sender, EventArgs e)
        {
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();

            string Message = "";
            ds = midetor.Server.WFPWS_DataSource.MIDETOR_SYS_ExeWTSelectSQL("WT_USR_T0906_23", 1, this.UpdateCh(), MIDETORConfig.Login_Usr, out Message);
            // A message appears only when exactly two tables return; the 提示 field of the first row
            // in the second table decides which message.
            if (ds != null && ds.Tables.Count == 2)
            {
                if (ds.Tables[1].Rows[0]["提示"].ToString() == "1")
                {
                    MessageBox.Show("更新成功！", "提示");
                }
                else
                {
                    MessageBox.Show("网络异常，请重新操作！", "提示");
                }
            }
            // The local file is written whatever the server answered, even when no message was
            // shown.
            SaveLocalConfig();
            
        }
        /// <summary>
        /// 保存本地配置
        /// </summary>
        private void SaveLocalConfig()
        {
            // Only the print flag and printer name go into the local file; the two hidden flags
            // are kept only on the server.
            DataTable dtParamSet = new DataTable();
            dtParamSet.Columns.Add("参数",typeof(string));
            dtParamSet.Columns.Add("参数值", typeof(string));
            DataRow dr = dtParamSet.NewRow();
            dr["参数"] = "pos是否打印";
            dr["参数值"] = CB_Dy.Checked ? "1" : "0";
            dtParamSet.Rows.Add(dr);
            DataRow dr1 = dtParamSet.NewRow();
            dr1["参数"] = "打印机名字";
            dr1["参数值"] = dlSetPrinter.Text;
            dtParamSet.Rows.Add(dr1);

            string XmlPath = @"../UserData/pos参数设置.xml";
            // WriteXml needs a table name and throws without one; the name also becomes the XML
            // element that GetPosPrinter reads back as its single table.
            dtParamSet.TableName = "pos参数设置";
            dtParamSet.WriteXml(XmlPath);
        }
        /// <summary>
        /// 参数字符串生成
        /// </summary>
        /// <returns></returns>
        private string UpdateCh()
        {
            string Hh = "0";
            string Dy = "0";
            string Gj = "0";
            if (CB_Hh.Checked)
            {
                Hh = "1";
            }
            if (CB_Dy.Checked)
            {
                Dy = "1";
            }
            if (CB_Gj.Checked)
            {
                Gj = "1";
            }

            string Name = "";
            // Order here is mixed, hybrid, price, print, which differs from the check-box order;
            // with only CB_Dy checked the result is
            // [##]'混合支付是否输入用户密码','0'[##]'改价小于原价','0'[##]'pos是否打印','1'.
            Name = "[##]'混合支付是否输入用户密码','" + Hh.ToString() + "'[##]'改价小于原价','" + Gj.ToString() + "'[##]'pos是否打印','" + Dy.ToString() + "'";
            return Name;
        }


        private void button2_Click(object sender, EventArgs e)
        {
            // Clearing the boxes before Close writes nothing, so neither the server nor the local
            // files change.
            this.CB_Hh.Checked = false;
            this.CB_Dy.Checked = false;
            this.CB_Gj.Checked = false;
            Close();
        }

        /// <summary>
        /// 变量初始化
        /// </summary>
        public void Control_temp()
        {
            DataSet p_DataSet = new DataSet();
            try
            {
                if (p_DataSet == null || p_DataSet.Tables.Count < 2)
                {
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("WT_USR_A0636_19" + ex.ToString());
            }
        }
        /// <summary>
        ///绑定打印机进入comboBox数据源
        ///1.绑定数据源
        ///2.打印机名字从xmlPath/printer.xml(如果本地有就显示上次设置的打印机，否则显示默认打印机)
        /// </summary>
        private void BindPrinterDatasource()
        {
            List<string> list = OperatePos.GetLocalPrinters();
            string PrinterName = OperatePos.printName;
            // The saved name is preselected only when it is non-empty and exactly matches an
            // installed printer; otherwise the list keeps whatever entry binding selects.
            if (PrinterName != "" && list.Contains(PrinterName))
            {
                dlSetPrinter.DataSource = list;//绑定数据源
                dlSetPrinter.Text = PrinterName;
            }
            else
            {
                dlSetPrinter.DataSource = list;//绑定数据源
            }
        }
        private void dlSetPrinter_SelectedIndexChanged(object sender, EventArgs e)
        {
            //生成文件夹和xml文件
            OperatePos.CreateXmlFile();
            //保存打印机名字
            XmlDocument xmlDocument = new XmlDocument();
            // A null resolver stops the loader from fetching external DTDs or entities.
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(@"../UserData/report/printer.xml");
            XmlNode root = xmlDocument.DocumentElement;
            // The first child of the root takes the time stamp and the last takes the printer
            // name; if the root has one child, both writes hit the same node and it ends up
            // holding the name.
            XmlNode dateNode = root.FirstChild;
            dateNode.InnerText = DateTime.Now.ToString();
            XmlNode printerNode = root.LastChild;
            printerNode.InnerText = dlSetPrinter.Text;
            // AppendChild on nodes already in the tree moves them, leaving the date node then the
            // printer node at the end.
            root.AppendChild(dateNode);
            root.AppendChild(printerNode);
            // Updating the static name keeps BindPrinterDatasource in step with the file during
            // the same run.
            OperatePos.printName = dlSetPrinter.Text;
            xmlDocument.Save(@"../UserData/report/printer.xml");
        }

        /// <summary>The receipt printer chosen here (打印机名字 of ../UserData/pos参数设置.xml), else the default printer.</summary>
        public static string GetPosPrinter()
        {
            if (System.IO.File.Exists("../UserData/pos参数设置.xml"))
            {
                DataSet ds = new DataSet();
                ds.ReadXml("../UserData/pos参数设置.xml");
                // The file must hold exactly one table with a 参数 column; the first non-empty 打印机名字
                // value wins, and empty values fall through to the default printer.
                if (ds.Tables.Count == 1 && ds.Tables[0].Columns.Contains("参数"))
                    foreach (DataRow dr in ds.Tables[0].Select("参数='打印机名字'"))
                        if (dr["参数值"].ToString() != "") return dr["参数值"].ToString();
            }
            return OperatePos.GetDefaultPrinter();
        }

        private void dlSetPrinter_Click(object sender, EventArgs e)
        {
            // An empty item list means GetLocalPrinters found no printers, so the user is told to
            // add one.
            if (dlSetPrinter.Items.Count == 0)
            {
                MessageBox.Show("你的机器没有安装打印机！\n，请在本地添加打印机");
            }
        }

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
            this.CB_Hh = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.CB_Dy = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.CB_Gj = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dlSetPrinter = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // CB_Hh
            // 
            this.CB_Hh.AutoSize = true;
            this.CB_Hh.Location = new System.Drawing.Point(32, 248);
            this.CB_Hh.Name = "CB_Hh";
            this.CB_Hh.Size = new System.Drawing.Size(168, 16);
            this.CB_Hh.TabIndex = 1;
            this.CB_Hh.Text = "混合支付是否输入用户密码";
            this.CB_Hh.UseVisualStyleBackColor = true;
            this.CB_Hh.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(223, 249);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(299, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "注:默认需要输入,勾选后,混合支付不能使用预付款付款";
            this.label1.Visible = false;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(32, 170);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 3;
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(125, 170);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 4;
            this.button2.Text = "取消";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // CB_Dy
            // 
            this.CB_Dy.AutoSize = true;
            this.CB_Dy.Location = new System.Drawing.Point(32, 33);
            this.CB_Dy.Name = "CB_Dy";
            this.CB_Dy.Size = new System.Drawing.Size(114, 16);
            this.CB_Dy.TabIndex = 5;
            this.CB_Dy.Text = "Pos收款是否打印";
            this.CB_Dy.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(223, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(149, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "注:勾选后,付款将打印小票";
            // 
            // CB_Gj
            // 
            this.CB_Gj.AutoSize = true;
            this.CB_Gj.Location = new System.Drawing.Point(32, 288);
            this.CB_Gj.Name = "CB_Gj";
            this.CB_Gj.Size = new System.Drawing.Size(144, 16);
            this.CB_Gj.TabIndex = 7;
            this.CB_Gj.Text = "改价是否可以小于原价";
            this.CB_Gj.UseVisualStyleBackColor = true;
            this.CB_Gj.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(223, 289);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(203, 12);
            this.label3.TabIndex = 8;
            this.label3.Text = "注:勾选后改价可以小于原价,最小为0";
            this.label3.Visible = false;
            // 
            // dlSetPrinter
            // 
            this.dlSetPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dlSetPrinter.FormattingEnabled = true;
            this.dlSetPrinter.Location = new System.Drawing.Point(32, 82);
            this.dlSetPrinter.Name = "dlSetPrinter";
            this.dlSetPrinter.Size = new System.Drawing.Size(168, 20);
            this.dlSetPrinter.TabIndex = 9;
            this.dlSetPrinter.SelectedIndexChanged += new System.EventHandler(this.dlSetPrinter_SelectedIndexChanged);
            this.dlSetPrinter.Click += new System.EventHandler(this.dlSetPrinter_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(223, 90);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(155, 12);
            this.label4.TabIndex = 10;
            this.label4.Text = " 注：设置打印小票的打印机";
            // 
            // PosParameterSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(557, 414);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dlSetPrinter);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.CB_Gj);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.CB_Dy);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.CB_Hh);
            this.Name = "PosParameterSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "参数设置";
            this.Load += new System.EventHandler(this.ParameterSet_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
