/*
 * Passes lookup requests on to a server data-access object and returns the DataSet it produces.
 * Every public method follows one sequence: create a new DAL instance, call the DAL method of the
 * same name with the arguments as given, copy that instance's err into Err, store the result in
 * the shared myst2 field and return it. Err and myst2 therefore describe only the most recent call
 * that returned. GetUSR_T0904_58 alone does extra work first: it packs three input tables into one
 * DataSet.
 */
using System.Data.SqlClient;
using System.Data;

namespace TALVENO.Server.BLL
{
    /// <summary>
    /// t_07d0020_01(WFPUSER_DAMREL)
    /// </summary>
    public class AllWaitingSynchronizationDataServerBLL
    {
        /// <summary>
        /// 异常消息
        /// </summary>
        private string err = "";
        public string Err
        {
            // Each wrapper writes this from the DAL's err. Equal text returns early and other text
            // replaces the old value, so an earlier message is lost once a later call reports
            // something different.
            set
            {
                //把错误信息向上传递
                if (this.err == value)
                    return;
                this.err = value;
            }
            get
            {
                return err;
            }
        }
        /// <summary>
        /// 供应商模糊查询
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        private DataSet myst2 = new DataSet();
        /// <summary>
        /// myst1 goes to the DAL as the same reference, with no copy or null check at this layer.
        /// </summary>
        public DataSet GetUSR_T0904_02(DataSet myst1)
        {
            // A new DAL instance for each call keeps this call's err apart from any other call's.
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_02(myst1);
            // This line must come after the DAL call on the same instance, because the err it
            // reads is what that query reported.
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            // A later call replaces myst2, but the DataSet returned here stays valid for any
            // caller that kept it.
            return myst2;
        }
        /// <summary>
        /// 经办人模糊查询
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_02_1(DataSet myst1)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_02_1(myst1);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }
        /// <summary>
        /// 验货人模糊查询
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_02_2(DataSet myst1)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_02_2(myst1);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }
        /// <summary>
        /// 收货人模糊查询
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_02_3(DataSet myst1)
        {
            // Nothing is caught here. If the DAL call throws, the assignments to myst2 and Err
            // never run, so both keep the previous call's values.
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_02_3(myst1);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }
        /// <summary>
        /// 采购员模糊查询
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_02_4(DataSet myst1)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            // A null result from the DAL is stored in myst2 and returned as is.
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_02_4(myst1);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }
        /// <summary>
        /// 采购部门模糊查询
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_02_5(DataSet myst1)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_02_5(myst1);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }
        /// <summary>
        /// 采购类型模糊查询
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_04(DataSet myst1)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_04(myst1);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }
        /// <summary>
        /// 制单人模糊查询
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_06(DataSet myst1)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_06(myst1);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }

        /// <summary>
        /// 审核人模糊查询
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_06_1(DataSet myst1)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_06_1(myst1);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }
        /// <summary>
        /// 对象名模糊查询
        /// </summary>
        /// <param name="objname"></param>
        /// <returns></returns>
        public DataSet GetDataSourceByObjname(string objname, DataSet myst1)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            // objname and myst1 are forwarded in that order, and neither is checked here.
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetDataSourceByObjname(objname, myst1);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }
        /// <summary>
        /// 供应商下拉列表（供应商）
        /// </summary>
        /// <returns></returns>
        public DataSet GetUSR_T0904_08(DataSet myst1, int page, int num)
        {
            // page and num are forwarded without a range check, so zero or negative values reach
            // the DAL as given.
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_08(myst1, page, num);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }

        /// <summary>
        /// Takes only the maxrowver string instead of a DataSet. It is forwarded untouched, so null
        /// or empty text reaches the DAL.
        /// </summary>
        public DataSet GetUSR_T0904_08_1(string maxrowver)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_08_1(maxrowver);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }
        /// <summary>
        /// 供应商下拉列表（经办人）
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_08_2(DataSet myst1)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_08_2(myst1);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }

        public DataSet GetUSR_T0904_08_52(DataSet myst1)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_08_52(myst1);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }

        public DataSet GetUSR_T0904_08_54(DataSet myst1)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_08_54(myst1);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }

        /// <summary>
        /// 供应商下拉列表（制单人管理）
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_08_3(DataSet myst1)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_08_3(myst1);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }

        public DataSet GetUSR_T0904_10(DataSet myst1)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_10(myst1);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }

        public DataSet GetUSR_T0904_56(DataSet myst1)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_56(myst1);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }

        /// <summary>
        /// 仓库下拉列表（仓库）
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_12(DataSet myst1)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            // myst2 is shared by every wrapper, so this call replaces whichever lookup ran last,
            // not only an earlier call of this method.
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_12(myst1);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }
        /// <summary>
        /// 仓库下拉列表（采购员）
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_14(DataSet myst1)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_14(myst1);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }
        /// <summary>
        /// 仓库下拉列表（制单人管理）
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_16(DataSet myst1)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_16(myst1);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }
        /// <summary>
        /// 仓库下拉列表（经办人）
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_18(DataSet myst1)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_18(myst1);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }
        /// <summary>
        /// 仓库下拉列表（验货人）
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_20(DataSet myst1)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_20(myst1);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }
        /// <summary>
        /// This method takes no input, so its result depends only on the DAL. Err is still
        /// refreshed from this call.
        /// </summary>
        public DataSet GetUSR_T0904_22()
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_22();
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }

        public DataSet GetUSR_T0904_24()
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_24();
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }

        public DataSet GetUSR_T0904_26(DataSet myst1)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_26(myst1);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }

        public DataSet GetUSR_T0904_28(DataSet myst1)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_28(myst1);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }

        public DataSet GetUSR_T0904_30(DataSet myst1)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_30(myst1);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }

        public DataSet GetUSR_T0904_32(DataSet myst1)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_32(myst1);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }

        public DataSet GetUSR_T0904_34(DataSet myst1)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_34(myst1);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }

        public DataSet GetUSR_T0904_36(DataSet myst1)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_36(myst1);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }

        public DataSet GetUSR_T0904_38(DataSet myst1)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_38(myst1);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }

        /// <summary>
        /// 仓库下拉列表（收货人）
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_40(DataSet myst1, int page, int num)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            // page comes before num. Both are int, so swapping them at a call site still compiles.
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_40(myst1, page,num);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }

        /// <summary>
        /// Pairs with GetUSR_T0904_40 in the same way GetUSR_T0904_08_1 pairs with GetUSR_T0904_08:
        /// a paged DataSet call, plus a call that takes maxrowver.
        /// </summary>
        public DataSet GetUSR_T0904_40_1(string maxrowver)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_40_1(maxrowver);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }

        /// <summary>
        /// 采购类型下拉列表（采购员）
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_09(DataSet myst1, int page, int num)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            // Arguments keep the same order as in the signature: myst1, then page, then num.
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_09(myst1,page,num);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }
        public DataSet GetUSR_T0904_09_1(string maxrowver)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_09_1(maxrowver);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }

        /// <summary>
        /// 采购类型下拉列表（制单人管理）
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_42(DataSet myst1)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_42(myst1);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }

        public DataSet GetUSR_T0904_44(DataSet myst1)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_44(myst1);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }

        public DataSet GetUSR_T0904_46(DataSet myst1)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_46(myst1);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }

        public DataSet GetUSR_T0904_48(DataSet myst1)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_48(myst1);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }

        public DataSet GetUSR_T0904_50(DataSet myst1)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_50(myst1);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }


        /// <summary>
        /// 产品列表模糊查询
        /// </summary>
        /// <param name="myst1"></param>
        /// <param name="myst11"></param>
        /// <param name="myst111"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_58(DataSet myst1, DataSet myst11, DataSet myst111)
        {
            TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL DalAllWaitingSynchronizationDataServerDAL = new TALVENO.Server.DAL.AllWaitingSynchronizationDataServerDAL();
            // The three inputs are combined into one new DataSet, so the DAL receives them as a
            // single argument.
            DataSet productSet = new DataSet();
            // Copy takes both schema and rows, and it leaves myst1 untouched. A DataTable can
            // belong to only one DataSet, so adding myst1.Tables[0] itself would throw
            // ArgumentException. Each input must be non-null and hold at least one table, or this
            // line or the similar ones below throw. Tables after the first are ignored.
            productSet.Tables.Add(myst1.Tables[0].Copy());
            // Each copy keeps its source table name, and one DataSet cannot hold two tables with
            // the same name. Renaming right after each Add frees that name, so a second input
            // table with the same default name can still be added. An input table already named
            // 产品信息 in myst11 or myst111, or 产品明细 in myst111, would still make the next Add throw
            // DuplicateNameException.
            productSet.Tables[0].TableName = "产品信息";
            productSet.Tables.Add(myst11.Tables[0].Copy());
            productSet.Tables[1].TableName = "产品明细";
            productSet.Tables.Add(myst111.Tables[0].Copy());
            productSet.Tables[2].TableName = "产品库存";
            // The DAL receives only productSet, with the tables at positions 0, 1 and 2 under
            // these fixed names.
            myst2 = DalAllWaitingSynchronizationDataServerDAL.GetUSR_T0904_58(productSet);
            Err = DalAllWaitingSynchronizationDataServerDAL.err;
            return myst2;
        }
    }
}
