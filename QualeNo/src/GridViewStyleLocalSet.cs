/*
 * Saves and restores DevExpress grid column layouts in one XML file kept in the same directory as
 * the configuration file. Each module gets its own table named "GRW" plus the module name, with
 * one row per column holding field name, visibility, width and visible order. Saving reads the
 * whole file, replaces only that module's table and writes the file again, so other modules'
 * layouts are kept. Loading finds the module's table and applies each row to the grid column with
 * the same field name.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Text;
namespace QualeNo
{
    class GridViewStyleLocalSet
    {
        //指定本地文件名称
        private static string strXmlFile = Directory.GetParent(Config.GetConfigPathByConfig()) + "\\GridViewColumnStyleConfig.xml";
        /// <summary>
        /// 将gridview的列按类型保存到XML文件
        /// </summary>
        /// <param name="strModName">类型名称</param>
        /// <param name="gccColumn">GridView的列</param>
        public static void AddorUpdateColumnToLocal(string strModName, DevExpress.XtraGrid.Columns.GridColumnCollection gccColumn)
        {
            DataSet dsLocalGridView = new DataSet();
            //生成一个数据集 用来保存读取、更新的对象
            //从本地XML中读取GridView信息写入数据表
            if (File.Exists(strXmlFile))
            {
                try
                {
                    dsLocalGridView.ReadXml(strXmlFile);
                }
                catch (Exception Err)
                {
                    // After this message the method still continues, so the file is written again
                    // from whatever the dataset holds at this point.
                    MessageBox.Show("读取xml文件:" + strXmlFile + "发生错误:" + Err.Message.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
    
            }
            // Visibility is stored as the text "True" or "False". Width and order are typed Int32
            // here, but after a round trip through the file ReadXml infers them as strings, which
            // is why loading parses them.
            DataTable dtGridViewColWidom = new DataTable();
            dtGridViewColWidom.Columns.Add(new DataColumn("列名", System.Type.GetType("System.String")));
            dtGridViewColWidom.Columns.Add(new DataColumn("是否显示", System.Type.GetType("System.String")));
            dtGridViewColWidom.Columns.Add(new DataColumn("显示宽度", System.Type.GetType("System.Int32")));
            dtGridViewColWidom.Columns.Add(new DataColumn("显示序号", System.Type.GetType("System.Int32")));

            dtGridViewColWidom.TableName = "GRW" + strModName;
            DataRow dr;
            for (int i = 0; i < gccColumn.Count; i++)
            {
                dr = dtGridViewColWidom.NewRow();
                dr["列名"] = gccColumn[i].FieldName;
                dr["是否显示"] = gccColumn[i].Visible ? "True" : "False";
                dr["显示宽度"] = gccColumn[i].Width;
                dr["显示序号"] = gccColumn[i].VisibleIndex;
                dtGridViewColWidom.Rows.Add(dr);

            }
            // Only the first table with this name is removed; the break stops the loop right after
            // RemoveAt, before any shifted index is read.
            for (int i = 0; i < dsLocalGridView.Tables.Count; i++)
            {
                if (dsLocalGridView.Tables[i].TableName == ("GRW" + strModName))
                {
                    dsLocalGridView.Tables.RemoveAt(i);
                    break;
                }
            }
            // The new table is added last, so a module that is saved again moves to the end of the
            // written file.
            dsLocalGridView.Tables.Add(dtGridViewColWidom);
            if (File.Exists(strXmlFile))
            {
                File.Delete(strXmlFile);
            }
            // WriteXml uses DataSetName as the name of the root element in the written file.
            dsLocalGridView.DataSetName = "GridViewColumn样式设置";
            try
            {
                XmlTextWriter xtw = new XmlTextWriter(strXmlFile, Encoding.GetEncoding("utf-8"));
                // The declaration is written by hand so that the file begins with it, ahead of the
                // dataset content.
                xtw.WriteRaw("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                dsLocalGridView.WriteXml(xtw);
                xtw.Close();
            }
            catch (Exception Err)
            {
                MessageBox.Show("将GridView表格样式写入本地XML文件时发生错误!请联系软件服务商!错误原因:" + Err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }



        }
        /// <summary>
        /// 从本地XML读取列样式并应用到GridView
        /// </summary>
        /// <param name="strModName"></param>
        public static void SelectColumnFromLocal(string strModName, ref DevExpress.XtraGrid.Views.Grid.GridView GrdwList)
        {
            DataSet dsLocalGridView = new DataSet();
            //生成一个数据集 用来保存读取、更新的对象
            //从本地XML中读取GridView信息写入数据表
            if (File.Exists(strXmlFile))
            {
                try
                {
                    dsLocalGridView.ReadXml(strXmlFile);
                }
                catch (Exception Err)
                {
                    MessageBox.Show("读取xml文件:" + strXmlFile + "发生错误:" + Err.Message.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            string strColumnName = "";
            string strVisiable = "";
            int intWidth = 0;
            int intVisdleIndex = 0;
            //1、获取XML数据集中的所有表
            for (int i = 0; i < dsLocalGridView.Tables.Count; i++)
            {
                //2、根据命名格式找到指定表
                if (dsLocalGridView.Tables[i].TableName == "GRW" + strModName)
                {
                    //3、取指定表中的信息
                    DataTable dtTemp = dsLocalGridView.Tables[i].Copy();
                    
                    //4、对GridView表格中的各项属性重新进行设定
                    for (int j = 0; j < dtTemp.Rows.Count; j++)
                    {
                        strColumnName = dtTemp.Rows[j]["列名"].ToString().Trim();
                        strVisiable = dtTemp.Rows[j]["是否显示"].ToString().Trim();
                        // Both values go through ToString and int.Parse, so they work whether the
                        // column is typed Int32 or read back as text. A value that is not a whole
                        // number makes int.Parse throw here, outside any try.
                        intWidth = int.Parse(dtTemp.Rows[j]["显示宽度"].ToString());
                        intVisdleIndex = int.Parse(dtTemp.Rows[j]["显示序号"].ToString());
                        //设置Gridview列标题的属性
                        DevExpress.XtraGrid.Columns.GridColumn gridcolumn = GrdwList.Columns.ColumnByFieldName(strColumnName);

                        // Rows whose field name has no column in this grid are skipped, and grid
                        // columns with no row keep their current settings.
                        if (gridcolumn != null)
                        {
                            // Only the exact text "True" shows the column; any other stored value
                            // hides it.
                            GrdwList.Columns[strColumnName].Visible = strVisiable == "True" ? true : false;
                            GrdwList.Columns[strColumnName].Width = intWidth;
                            GrdwList.Columns[strColumnName].VisibleIndex = intVisdleIndex;
                        }

                    }
                    return;
                }


            }
        }
    }
}
