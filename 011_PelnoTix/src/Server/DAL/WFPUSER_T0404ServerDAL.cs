using System.Collections.Generic;
using System.Data;
using TALVENO.Server.DAL;

namespace PelnoTix.Server.DAL
{
    /// <summary>
    /// 包装台 (packing station) calls on the server: order weight, order look-up, packers, error log;
    /// and the POS order upload.
    /// </summary>
    public class WFPUSER_T0404ServerDAL : DataConnectionServerDAL
    {
        /// <summary>Records an order's weight and packer; a packaging material used is booked with it.</summary>
        public DataSet UpdateOrdereWeightInfo(string OrderNo, string weight, string WeightMembers, string MembersPackage, string strBarcode, string strProductID, string strProductName, string strPurchasePrice, string strSalesPrice, string isAddPackagings)
        {
            parm.Add("OrderNo", OrderNo);
            parm.Add("Weight", weight);
            parm.Add("WeightMembers", WeightMembers);
            parm.Add("MembersPackage", MembersPackage);
            parm.Add("Barcode", strBarcode);
            parm.Add("ProductID", strProductID);
            parm.Add("ProductName", strProductName);
            parm.Add("PurchasePrice", strPurchasePrice);
            parm.Add("SalesPrice", strSalesPrice);
            parm.Add("IsAddPackagings", isAddPackagings);
            return WTSelectDataSet("WT_USR_T1008_20");
        }

        public DataSet UpdateOrdereWeightInfo(Dictionary<string, string> _param, string _objName)
        {
            foreach (KeyValuePair<string, string> p in _param)
                parm[p.Key] = p.Value;
            return WTSelectDataSet(_objName);
        }

        /// <summary>An order by order or waybill number (UpOrderNo: the one weighed before; isSelectSame 1 allows the same again).</summary>
        public DataSet GetParticularOrderInfo(string OrderNo, string UpOrderNo, int isSelectSame)
        {
            parm.Add("OrderNo", OrderNo);
            parm.Add("UpOrderNo", UpOrderNo);
            parm.Add("IsSelectSame", isSelectSame.ToString());
            return WTSelectDataSet("WT_USR_T1008_22");
        }

        /// <summary>Whether UserName is a packer of the account (UserNameInfo: 称重员 or 包装员).</summary>
        public DataSet SelectUserNameLegal(string UserName, string UserNameInfo)
        {
            parm.Add("UserName", UserName);
            parm.Add("UserNameInfo", UserNameInfo);
            return WTSelectDataSet("WT_USR_T1008_04");
        }

        public DataSet SelectUserNameRanking(string UserName)
        {
            parm.Add("UserName", UserName);
            return WTSelectDataSet("WT_USR_T1008_06");
        }

        public DataSet AddErrLog(string UserName, string ErrStr, string OrderNum)
        {
            parm.Add("UserName", UserName);
            parm.Add("ErrStr", ErrStr);
            parm.Add("OrderNum", OrderNum);
            return WTSelectDataSet("WT_USR_T1008_08");
        }

        /// <summary>收银: uploads a paid order (its header, lines and payment tables).</summary>
        public DataSet PosUSR_T0906_13(DataSet order)
        {
            updata = order;
            return WTSelectDataSet("WT_USR_T0906_13");
        }
    }
}
