/*
 * Print is the single path: the button passes the trimmed order number, and the returned text is
 * either "" (shown as 已打印) or the reason, shown in a message box. It checks the local template
 * first, then the server reply's shape, and only then renames the tables and sends the report to
 * the printer.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using midetor.classlibrary;

namespace PelnoTix
{
    /// <summary>
    /// 补打小票: fetches a paid order's receipt data from the server (WT_USR_T0906_24 by 订单编码) and
    /// prints it again with the local template 打印模板/pos.repx to the printer the POS parameters chose.
    /// </summary>
    public class PrintOrder : Form
    {
        public readonly TextBox txtOrderNo = new TextBox();
        public readonly Button btnPrint = new Button();

        public PrintOrder()
        {
            Text = "补打小票";
            Width = 360;
            Height = 120;
            Label label = new Label();
            label.Text = "订单编号";
            label.SetBounds(12, 18, 70, 20);
            txtOrderNo.SetBounds(84, 15, 250, 21);
            btnPrint.Text = "打印";
            btnPrint.SetBounds(259, 45, 75, 25);
            btnPrint.Click += delegate { string err = Print(txtOrderNo.Text.Trim()); MessageBox.Show(err == "" ? "已打印" : err, "提示"); };
            AcceptButton = btnPrint;
            Controls.AddRange(new Control[] { label, txtOrderNo, btnPrint });
        }

        /// <summary>Prints the order's receipt; returns "" or why it was not printed.</summary>
        public string Print(string orderNo)
        {
            string template = Path.Combine(Application.StartupPath, Path.Combine("打印模板", "pos.repx"));
            // The template is checked before the server call, so nothing is fetched when it could
            // not be printed.
            if (!File.Exists(template))
                return "本地小票模版不存，请下载模版";
            string err = "";
            // Single quotes are stripped because the number sits inside a quoted value of the
            // parameter string.
            DataSet ds = midetor.Server.WFPWS_DataSource.MIDETOR_SYS_ExeWTSelectSQL("WT_USR_T0906_24", 1, "[##]'订单编码','" + orderNo.Replace("'", "") + "'", MIDETORConfig.Login_Usr, out err);
            // The reply must hold exactly three tables; an empty third table means no such order.
            if (ds == null || ds.Tables.Count != 3)
                return "没有此订单" + err;
            if (ds.Tables[2].Rows.Count == 0)
                return "没有此订单";
            // Dropping the first table shifts the other two to index 0 and 1, which get the names
            // the template binds to.
            ds.Tables.RemoveAt(0);
            ds.Tables[0].TableName = "订单明细信息";
            ds.Tables[1].TableName = "订单信息";
            XtraReport report = new XtraReport();
            report.LoadLayout(template);
            report.DataMember = ds.Tables[0].TableName;
            report.DataSource = ds;
            report.PrinterName = PelnoTix.View.PosParameterSetting.GetPosPrinter();
            report.Print();
            return "";
        }
    }
}
