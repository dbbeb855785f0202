/*
 * Business layer for order queries: it turns filter values or query-row controls into text for the
 * DAL, and copies each DAL error string into Err. Each call creates a fresh DAL object.
 */
namespace QualeNo.Server.BLL
{
    using QualeNo.UserControls;
    using QualeNo.Server.DAL;
    using TALVENO.Server.DAL;
    using System;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;

    public class PrintQueryServerBLL
    {
        /// <summary>
        /// The setter assigns only when the value differs, which has the same effect as a plain
        /// assignment.
        /// </summary>
        public string Err
        {
            get
            {
                return err;
            }
            set
            {
                if (err != value)
                {
                    err = value;
                }
            }
        }

        /// <summary>
        /// Every argument becomes a "[##]'label','value'" pair, in a fixed order. Validation
        /// messages are appended after a ★, so the text after the first ★ is the error part.
        /// </summary>
        public string CalculateQueryParm(string datetimetype, string StartDate, string StartHour, string StartMinute, string StartSecond, string EndDate, string EndHour, string EndMinute, string EndSecond, string ShowNum, string Warehouse, string Processingstatus, string Printed, string PaymentStatus, string Shippingstatus, string OrderType, string StoreName, string Orderchannels, string ExpressName, string IsCashOnDelivery, string Condition1, string Predicate1, string Keyword1, string ComparisonOperators, string Condition2, string Predicate2, string Keyword2, string IsPending, string ErrorMeg, string Program)
        {
            string errstr = "";
            string queryKey = "";
            // Arguments that are trimmed throw on null. Untrimmed ones such as StartDate join as
            // empty text.
            queryKey = queryKey + "[##]'日期类型','" + datetimetype.Trim() + "'";
            queryKey = queryKey + "[##]'开始日期','" + StartDate + "'";
            queryKey = queryKey + "[##]'开始时','" + StartHour + "'";
            queryKey = queryKey + "[##]'开始分','" + StartMinute + "'";
            queryKey = queryKey + "[##]'开始秒','" + StartSecond + "'";
            queryKey = queryKey + "[##]'结束日期','" + EndDate + "'";
            queryKey = queryKey + "[##]'结束时','" + EndHour + "'";
            queryKey = queryKey + "[##]'结束分','" + EndMinute + "'";
            queryKey = queryKey + "[##]'结束秒','" + EndSecond + "'";
            queryKey = queryKey + "[##]'显示条数','" + ShowNum.Trim() + "'";
            // "全部" is stripped, so choosing it sends an empty value for that filter.
            queryKey = queryKey + "[##]'仓库','" + Warehouse.Trim().Replace("全部", "") + "'";
            queryKey = queryKey + "[##]'处理状态','" + Processingstatus.Trim().Replace("全部", "") + "'";
            queryKey = queryKey + "[##]'已打印','" + Printed + "'";
            queryKey = queryKey + "[##]'付款状态','" + PaymentStatus.Trim() + "'";
            queryKey = queryKey + "[##]'发货状态','" + Shippingstatus.Trim() + "'";
            queryKey = queryKey + "[##]'订单类型','" + OrderType.Trim().Replace("全部", "") + "'";
            queryKey = queryKey + "[##]'店铺名称','" + StoreName.Trim() + "'";
            queryKey = queryKey + "[##]'订单渠道','" + Orderchannels.Trim().Replace("全部", "") + "'";
            queryKey = queryKey + "[##]'快递','" + ExpressName.Trim().Replace("全部", "") + "'";
            queryKey = queryKey + "[##]'是否货到付款','" + IsCashOnDelivery + "'";
            queryKey = queryKey + "[##]'条件1','" + Condition1.Trim() + "'";
            queryKey = queryKey + "[##]'谓词1','" + Predicate1.Trim() + "'";
            queryKey = queryKey + "[##]'关键字1','" + Keyword1.Trim() + "'";
            queryKey = queryKey + "[##]'异或状态','" + ComparisonOperators.Trim() + "'";
            queryKey = queryKey + "[##]'条件2','" + Condition2.Trim() + "'";
            queryKey = queryKey + "[##]'谓词2','" + Predicate2.Trim() + "'";
            queryKey = queryKey + "[##]'关键字2','" + Keyword2.Trim() + "'";
            queryKey = queryKey + "[##]'是否挂起','" + IsPending + "'";
            // This pair is always "全部", whatever ErrorMeg holds.
            queryKey = queryKey + "[##]'异常状态','全部'";
            queryKey = queryKey + "[##]'查询方案','" + Program + "'";

            // Numeric conditions need a keyword made only of ASCII digits. Empty keywords pass.
            if (Condition1.Trim().Contains("单品数量") || Condition1.Trim().Contains("单品条数") || Condition1.Trim().Contains("产品条数") || Condition1.Trim().Contains("产品总件数"))
            {
                if (!Keyword1.Trim().Equals(""))
                {
                    char[] cc = Keyword1.Trim().ToCharArray();
                    foreach (char c in cc)
                    {
                        // 48..57 are '0'..'9'. "12a" fails at 'a', and "-5" fails at '-'. The
                        // break limits output to one message per condition.
                        if (c < 48 || c > 57)
                        {
                            queryKey = queryKey + "★" + "关键字" + " [" + Condition1.Trim() + "] " + "必须填写数字。";
                            break;
                        }
                    }
                }
            }

            if (Condition2.Trim().Contains("单品数量") || Condition2.Trim().Contains("单品条数") || Condition2.Trim().Contains("产品条数") || Condition2.Trim().Contains("产品总件数"))
            {
                if (!Keyword2.Trim().Trim().Equals(""))
                {
                    char[] cc = Keyword2.Trim().ToCharArray();
                    foreach (char c in cc)
                    {
                        if (c < 48 || c > 57)
                        {
                            // The first message opens with ★. A second one is joined with a line
                            // break instead.
                            if (queryKey.Contains("★"))
                                queryKey = queryKey + "\r\n" + "关键字" + " [" + Condition2.Trim() + "] " + "必须填写数字。";
                            else
                                queryKey = queryKey + "★" + "关键字" + " [" + Condition2.Trim() + "] " + "必须填写数字。";

                            break;
                        }
                    }
                }
            }

            return queryKey;
        }

        /// <summary>
        /// Builds one T-SQL batch with a stored-procedure call per query row, runs it through the
        /// DAL, and joins the returned clause pieces into "and (...)". key collects the raw row
        /// values.
        /// </summary>
        public string CreateQueryValue(FlowLayoutPanel flp, ref string key)
        {
            string baseString = "";
            string strerror = "";

            StringBuilder sb = new StringBuilder();
            // One shared output variable is reused by every exec in the batch.
            sb.AppendLine("declare @returnValue varchar(max)");

            foreach (Control temp_Control in flp.Controls)
            {
                // The match is on the exact runtime type name, so a subclass with another name is
                // skipped.
                if (temp_Control.GetType().Name == "QueryUserControl")
                {
                    QueryUserControl temp_Query = (QueryUserControl)temp_Control;
                    sb.AppendLine("exec edberp..sp_T订单_通用查询 '" + EscapeSql(temp_Query.GetcboCondition()) + "','" + EscapeSql(temp_Query.GetcboHandle()) + "','订单处理','" + EscapeSql(temp_Query.GetText()) + "',@returnValue out");
                    sb.AppendLine("select @returnValue");
                    // The connective is translated ("而且" becomes and, "或者" becomes or) and
                    // returned as its own result set.
                    sb.AppendLine(" select '" + EscapeSql(temp_Query.GetcboUnion().Replace("而且", "and").Replace("或者", "or")) + "' ");

                    // The values are appended unescaped, in the format
                    // "condition,handle,text,union;".
                    key += temp_Query.GetcboCondition() + "," + temp_Query.GetcboHandle() + "," + temp_Query.GetText() + "," + temp_Query.GetcboUnion() + ";";
                }
            }

            PrintQueryServerDAL ExpressCodeBLL = new PrintQueryServerDAL();
            DataSet ExpressCodeTable = ExpressCodeBLL.CreateQueryValue(WorkTableName2, sb.ToString());

            if (ExpressCodeTable != null && ExpressCodeTable.Tables.Count > 1)
            {
                // The first and last result tables are skipped. From each other non-empty table
                // only the first cell is kept, followed by a space.
                for (int i = 1; i < ExpressCodeTable.Tables.Count - 1; i++)
                {
                    if (ExpressCodeTable.Tables[i].Columns.Count > 0 && ExpressCodeTable.Tables[i].Rows.Count > 0)
                    {
                        baseString += ExpressCodeTable.Tables[i].Rows[0][0].ToString() + " ";
                    }
                }
            }
            // This overwrites any earlier error with the DAL's.
            err = ExpressCodeBLL.err;

            // Single quotes become ☆. With no controls, a null result or too few tables, the
            // result is "and ()".
            return "and (" + baseString.Replace("'", "☆") + ")";
        }

        public DataSet SelectMenuList()
        {
            PrintQueryServerDAL printQueryDAL = new PrintQueryServerDAL();
            DataSet bds = printQueryDAL.SelectMenuList(WorkTableName);
            err = printQueryDAL.err;
            return bds;
        }

        public DataSet SelectQuery()
        {
            PrintQueryServerDAL printQueryDAL = new PrintQueryServerDAL();
            DataSet bds = printQueryDAL.SelectQuery(WorkTableName1);
            err = printQueryDAL.err;
            return bds;
        }

        private static string EscapeSql(string value)
        {
            // Doubling single quotes keeps each value inside its SQL string literal. Null passes
            // through.
            return value == null ? null : value.Replace("'", "''");
        }

        private string WorkTableName = "WT_USR_T0934_02";
        private string WorkTableName1 = "WT_USR_T0934_56";
        private string WorkTableName2 = "WT_USR_T0934_57";
        private string err = "";
    }
}
