using System.Collections.Generic;
using System.Data;
using PelnoTix.Server.DAL;



namespace PelnoTix.Server.BLL
{
    /// <summary>
    /// [Service端]----表WFPUSER_T0404的业务逻辑层
    /// </summary>
    public class WFPUSER_T0404ServerBLL : TALVENO.Server.BLL.WFPUSER_T0404ServerBLL
    {
        /// <summary>
        /// Holds the error text of the most recent data-layer call on this instance. Every public
        /// method overwrites it, so read it right after the call it belongs to.
        /// </summary>
        private string err = "";
        public string Err
        {
            get { return err; }
            // Assigns only when the value differs. The result is the same as a plain assignment.
            set { if (err != value)err = value; }
        }

        /// <summary>
        /// Holds the result of the most recent call on this instance. Every method except the
        /// dictionary overload of UpdateOrderWeightInfo replaces it.
        /// </summary>
        private DataSet mySQl2 = new DataSet();

        /// <summary>
        /// 提交订单称重信息
        /// </summary>
        /// <param name="OrderNo"></param>
        /// <param name="weight"></param>
        /// <param name="WeightMembers"></param>
        /// <param name="MembersPackage"></param>
        /// <param name="strBarcode"></param>
        /// <param name="strProductID"></param>
        /// <param name="strProductName"></param>
        /// <param name="strPurchasePrice"></param>
        /// <param name="strSalesPrice"></param>
        /// <param name="isAddPackagings"></param>
        /// <returns></returns>
        public DataSet UpdateOrderWeightInfo(string OrderNo, string weight, string WeightMembers, string MembersPackage, string strBarcode, string strProductID, string strProductName, string strPurchasePrice, string strSalesPrice, string isAddPackagings)
        {
            // Each call creates a new data-layer object, so the err copied afterwards reflects
            // only this call.
            WFPUSER_T0404ServerDAL mydal = new WFPUSER_T0404ServerDAL();
            mySQl2 = mydal.UpdateOrdereWeightInfo(OrderNo, weight, WeightMembers, MembersPackage, strBarcode, strProductID, strProductName, strPurchasePrice, strSalesPrice, isAddPackagings);
            // Copy the error before returning, so callers can inspect Err alongside the returned
            // DataSet.
            err = mydal.err;
            return mySQl2;
        }



        /// <summary>
        /// 提交订单称重信息(更新重量,平均重量偏差，重量区间)
        /// </summary>
        /// <param name="_param">
        ///         OrderNo
        ///         WEIGHT
        ///         AVERAGEWEIGHTOFFSET
        ///         WEIGHTRANGE
        /// </param>
        /// <param name="_objName">更新失败的对象</param>
        /// <returns>
        ///     成功DataTable.row[0] = '1'，
        ///         系统通知		SYSINFO
        ///         禽出肉率		POULTRYMEATRATE
        ///         格均规格        AVERAGESPECIFICATIONS
        ///         格均集放盒人数  QUNUMBEROFPEOPLE
        ///         格均盒规        IDENTITYOFBOX
        ///     失败DataTable.row[0] = '0'，
        ///         错误原因		err_Exception
        ///     提示后出数据库操作(数据库链接、表单查询、唯一约束性检查)与当前逻辑操作
        /// </returns>
        public DataSet UpdateOrderWeightInfo(Dictionary<string, string> _param, string _objName)
        {
            WFPUSER_T0404ServerDAL mydal = new WFPUSER_T0404ServerDAL();

            // This overload keeps its result in a local variable and leaves the shared mySQl2
            // untouched. The empty DataSet is replaced on the next line.
            DataSet mySQl3 = new DataSet();

            mySQl3 = mydal.UpdateOrdereWeightInfo(_param, _objName);

            err = mydal.err;
            return mySQl3;
        }


        /// <summary>
        /// 根据订单查询称重订单信息
        /// </summary>
        /// <param name="OrderNo"></param>
        /// <param name="UpOrderNo"></param>
        /// <param name="isSelectSame"></param>
        /// <returns></returns>
        public DataSet GetOrderInforMation(string OrderNo, string UpOrderNo, int isSelectSame)
        {
            WFPUSER_T0404ServerDAL dal = new WFPUSER_T0404ServerDAL();
            // The arguments, including the isSelectSame flag, are passed to the data layer
            // unchanged.
            mySQl2 = dal.GetParticularOrderInfo(OrderNo, UpOrderNo, isSelectSame);
            Err = dal.err;
            return mySQl2;
        }


        /// <summary>
        /// 管理员界面验证用户可用性
        /// </summary>
        /// <param name="UserName">用户名</param>
        /// <param name="UserNameInfo">管理员信息</param>
        /// <returns></returns>
        public DataSet SelectUserNameLegal(string UserName, string UserNameInfo)
        {
            WFPUSER_T0404ServerDAL dal = new WFPUSER_T0404ServerDAL();
            // UserNameInfo goes to the data layer as given, and any validation result comes back
            // in the DataSet.
            mySQl2 = dal.SelectUserNameLegal(UserName, UserNameInfo);
            Err = dal.err;
            return mySQl2;
        }

        /// <summary>
        /// 筛选用户
        /// </summary>
        /// <param name="UserName"></param>
        /// <returns></returns>
        public DataSet SelectUserNameRanking(string UserName)
        {
            WFPUSER_T0404ServerDAL dal = new WFPUSER_T0404ServerDAL();
            mySQl2 = dal.SelectUserNameRanking(UserName);
            Err = dal.err;
            return mySQl2;
        }

        /// <summary>
        /// 客户端出错时，把错误信息发送到服务器，保存在数据库里
        /// </summary>
        /// <param name="UserName">出错的拣货员姓名</param>
        /// <param name="ErrStr">出错的信息</param>
        /// <param name="OrderNum">出错时正在称重的订单号</param>
        /// <returns>固定返回false，错误信息见Err</returns>
        public bool AddErrLog(string UserName, string ErrStr, string OrderNum)
        {
            bool res = false;
            WFPUSER_T0404ServerDAL dal = new WFPUSER_T0404ServerDAL();
            // The DataSet returned here is stored but not passed on, so the caller learns the
            // outcome only through Err.
            mySQl2 = dal.AddErrLog(UserName, ErrStr,OrderNum);
            Err = dal.err;
            return res;
        }

        /// <summary>收银: uploads a paid order (WFPUSER_T0404, WFPUSER_T0408, its payment) to the server.</summary>
        public DataSet GetPosUSR_T0906_13(DataSet order)
        {
            WFPUSER_T0404ServerDAL dal = new WFPUSER_T0404ServerDAL();
            DataSet ds = dal.PosUSR_T0906_13(order);
            Err = dal.err;
            return ds;
        }
    }
}
