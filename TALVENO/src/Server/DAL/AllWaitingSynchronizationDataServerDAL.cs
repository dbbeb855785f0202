using System.Data;

namespace TALVENO.Server.DAL
{
    /// <summary>
    /// 要同步本地服务数据的DAL层
    /// </summary>
    class AllWaitingSynchronizationDataServerDAL:DataConnectionServerDAL
    {
        //等待同步获得服务器的数据

        /// <summary>
        /// 获取存货分类表内的业务编号是18的信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetUSR_T0904_02(DataSet myst1)
        {
            //该保存数据的名称
            updata = myst1;

            // Each Get method stores the caller's dataset in the inherited updata field, then runs
            // WTSelectDataSet with a fixed object name. The business-number filter (18 here, 16 in
            // the next method) is not applied in this class. Only the object name tells the two
            // apart.
            return WTSelectDataSet("WT_USR_T0904_02");
        }



        /// <summary>
        /// 获取存货分类表内的业务编号是16的信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetUSR_T0904_02_1(DataSet myst1)
        {
            //该保存数据的名称
            updata = myst1;

            return WTSelectDataSet("WT_USR_T0904_02_1");
        }
        /// <summary>
        /// 获取发货人检查列表
        /// </summary>
        /// <returns></returns>
        public DataSet GetUSR_T0904_02_2(DataSet myst1)
        {
            //该保存数据的名称
            updata = myst1;

            return WTSelectDataSet("WT_USR_T0904_02_2");
        }
        /// <summary>
        /// 获取物流单表
        /// </summary>
        /// <returns></returns>
        public DataSet GetUSR_T0904_02_3(DataSet myst1)
        {
            //该保存数据的名称
            updata = myst1;

            return WTSelectDataSet("WT_USR_T0904_02_3");
        }
        /// <summary>
        /// 获取交易记录表
        /// </summary>
        /// <returns></returns>
        public DataSet GetUSR_T0904_02_4(DataSet myst1)
        {
            //该保存数据的名称
            updata = myst1;

            return WTSelectDataSet("WT_USR_T0904_02_4");
        }
        /// <summary>
        /// 获取实盘称重计算总行数
        /// </summary>
        /// <returns></returns>
        public DataSet GetUSR_T0904_02_5(DataSet myst1)
        {
            //该保存数据的名称
            updata = myst1;

            return WTSelectDataSet("WT_USR_T0904_02_5");
        }

        /// <summary>
        /// 获取打印表
        /// </summary>
        /// <returns></returns>
        public DataSet GetUSR_T0904_04(DataSet myst1)
        {
            //该保存数据的名称
            updata = myst1;

            return WTSelectDataSet("WT_USR_T0904_04");
        }

        /// <summary>
        /// 获取操作日志
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_06(DataSet myst1)
        {
            //该保存数据的名称

            updata = myst1;
            return WTSelectDataSet("WT_USR_T0904_06");
        }
        /// <summary>
        /// 获取操作日志条数
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_06_1(DataSet myst1)
        {
            //该保存数据的名称

            updata = myst1;
            return WTSelectDataSet("WT_USR_T0904_06_1");
        }


        /// <summary>
        /// 获取实盘称重表
        /// </summary>
        /// <param name="objname">对应实际调用存储的服务器名称</param>
        /// <returns></returns>
        public DataSet GetDataSourceByObjname(string objname,DataSet myst1)
        {
            // The object name comes straight from the caller with no check, so an empty or unknown
            // name is passed on as is. The new DataSet is replaced by the call's result.
            this.updata = myst1;
            DataSet ds = new DataSet();

            ds= WTSelectDataSet(objname);
            return ds;
        }

        /// <summary>
        /// 查询同步等待区实盘称重表的总条数
        /// </summary>
        /// <param name="maxrowver"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_08_1(string maxrowver)
        {
            // This count query leaves updata untouched, so it still holds whatever dataset an
            // earlier call on this instance assigned. maxrowver is sent as text, unparsed.
            parm.Add("maxrowver", maxrowver);

            return WTSelectDataSet("WT_USR_T0904_08_1");
        }

        /// <summary>
        /// 获取采购入库表头
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_08_2(DataSet myst1)
        {
            //该保存数据的名称
            this.updata = myst1;

            return WTSelectDataSet("WT_USR_T0904_08_2");
        }

        /// <summary>
        /// 获取委托表
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_08_52(DataSet myst1)
        {
            //该保存数据的名称
            this.updata = myst1;

            // The method name says 08_52, but the object run is WT_USR_T0904_52. The string
            // decides what is fetched.
            return WTSelectDataSet("WT_USR_T0904_52");
        }
        /// <summary>
        /// 获取委托表 下载时间为20130623前的
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_08_54(DataSet myst1)
        {
            //该保存数据的名称
            this.updata = myst1;

            // Likewise named 08_54 but runs WT_USR_T0904_54. The download-date cutoff in the
            // summary is not passed from here.
            return WTSelectDataSet("WT_USR_T0904_54");
        }
        /// <summary>
        /// 获取实盘称重明细表
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_08_3(DataSet myst1)
        {
            //该保存数据的名称
            this.updata = myst1;

            return WTSelectDataSet("WT_USR_T0904_08_3");
        }

        /// <summary>
        /// 同步本地实盘称重数据
        /// </summary>
        /// <param name="myst1"></param>
        /// <param name="page"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_08(DataSet myst1, int page, int num)
        {
            //该保存数据的名称
            parm.Add("oPageSize", num.ToString());
            // Page and size go out as strings with no range check, so zero or negative values are
            // sent unchanged. For example, page 3 with num 500 sends oPageSize "500" and
            // oCurrentPage "3". Nothing in this class clears parm between calls.
            parm.Add("oCurrentPage", page.ToString());
            this.updata = myst1;

            return WTSelectDataSet("WT_USR_T0904_08");
        }

        /// <summary>
        /// 下载人员表
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_10(DataSet myst1)
        {
            //该保存数据的名称
            this.updata = myst1;

            return WTSelectDataSet("WT_USR_T0904_10");
        }
        /// <summary>
        /// 下载分销商物流公司对应列表
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_56(DataSet myst1)
        {
            //该保存数据的名称
            this.updata = myst1;

            return WTSelectDataSet("WT_USR_T0904_56");
        }




        /// <summary>
        /// 下载仓库
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_12(DataSet myst1)
        {
            //该保存数据的名称
            this.updata = myst1;

            return WTSelectDataSet("WT_USR_T0904_12");
        }
        /// <summary>
        /// 下载仓库档案
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_14(DataSet myst1)
        {
            //该保存数据的名称
            this.updata = myst1;

            return WTSelectDataSet("WT_USR_T0904_14");
        }


        /// <summary>
        /// 下载库位档案
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_16(DataSet myst1)
        {
            //该保存数据的名称
            this.updata = myst1;

            return WTSelectDataSet("WT_USR_T0904_16");
        }


        /// <summary>
        /// 下载区域
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_18(DataSet myst1)
        {
            //该保存数据的名称
            this.updata = myst1;

            return WTSelectDataSet("WT_USR_T0904_18");
        }


        /// <summary>
        /// 下载操作组与职责表
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_20(DataSet myst1)
        {
            //该保存数据的名称
            this.updata = myst1;

            return WTSelectDataSet("WT_USR_T0904_20");
        }



        /// <summary>
        /// 下载人员与职责关系表
        /// </summary>
        /// <returns></returns>
        public DataSet GetUSR_T0904_22()
        {

            // There is no dataset parameter, so updata keeps the value left by the previous call
            // on this instance.
            return WTSelectDataSet("WT_USR_T0904_22");
        }
        /// <summary>
        /// 下载操作地域与操作员的关系数据
        /// </summary>
        /// <returns></returns>
        public DataSet GetUSR_T0904_24()
        {

            // As above, updata is not reassigned before this call.
            return WTSelectDataSet("WT_USR_T0904_24");
        }

        /// <summary>
        /// 下载存货分类表
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_26(DataSet myst1)
        {
            //该保存数据的名称
            this.updata = myst1;

            return WTSelectDataSet("WT_USR_T0904_26");
        }

        /// <summary>
        /// 下载存货档案表参数1--16对应存货
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_28(DataSet myst1)
        {
            //该保存数据的名称
            this.updata = myst1;

            return WTSelectDataSet("WT_USR_T0904_28");
        }


        /// <summary>
        /// 下载条码档案表
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_30(DataSet myst1)
        {
            //该保存数据的名称
            this.updata = myst1;

            return WTSelectDataSet("WT_USR_T0904_30");
        }
        /// <summary>
        /// 下载产品代码表
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_32(DataSet myst1)
        {
            //该保存数据的名称
            this.updata = myst1;

            return WTSelectDataSet("WT_USR_T0904_32");
        }

        /// <summary>
        /// 下载物流公司档案表
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_34(DataSet myst1)
        {
            //该保存数据的名称
            this.updata = myst1;

            return WTSelectDataSet("WT_USR_T0904_34");
        }

        /// <summary>
        /// 下载称重类型表
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_36(DataSet myst1)
        {
            //该保存数据的名称
            this.updata = myst1;

            return WTSelectDataSet("WT_USR_T0904_36");
        }

        /// <summary>
        /// 下载发货类型表
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_38(DataSet myst1)
        {
            //该保存数据的名称
            this.updata = myst1;

            return WTSelectDataSet("WT_USR_T0904_38");
        }
        
        /// <summary>
        /// 查询五个客户基本表数据条数--退货入库单
        /// </summary>
        /// <param name="maxrowver"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_40_1(string maxrowver)
        {
            // This is the count query for returned-goods inbound orders paged by GetUSR_T0904_40.
            // It adds maxrowver to parm and does not touch updata.
            parm.Add("maxrowver", maxrowver);

            return WTSelectDataSet("WT_USR_T0904_40_1");
        }

        /// <summary>
        /// 下载退货入库单数据
        /// </summary>
        /// <returns></returns>
        public DataSet GetUSR_T0904_40(DataSet myst1, int page, int num)
        {
            //该保存数据的名称
            parm.Add("oPageSize", num.ToString());
            // Paging works as in GetUSR_T0904_08: size and page are sent as unchecked strings,
            // then updata is set before the query.
            parm.Add("oCurrentPage", page.ToString());
            updata = myst1;
            return WTSelectDataSet("WT_USR_T0904_40");
        }




        /// <summary>
        /// 查询五个客户基本表数据条数--分销商档案
        /// </summary>
        /// <param name="maxrowver"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_09_1(string maxrowver)
        {
            // This is the count query for the distributor archive. maxrowver goes into parm and
            // updata is left as is.
            parm.Add("maxrowver", maxrowver);

            return WTSelectDataSet("WT_USR_T0904_09_1");
        }

        /// <summary>
        /// 下载分销商档案数据
        /// </summary>
        /// <returns></returns>
        public DataSet GetUSR_T0904_09(DataSet myst1, int page, int num)
        {
            //该保存数据的名称
            parm.Add("oPageSize", num.ToString());
            // Paging works as in GetUSR_T0904_08, and page and num are not validated.
            parm.Add("oCurrentPage", page.ToString());
            updata = myst1;
            return WTSelectDataSet("WT_USR_T0904_09");
        }
        /// <summary>
        /// 下载前一天的补订单数据
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_42(DataSet myst1)
        {
            //该保存数据的名称
            this.updata = myst1;

            // No date argument is passed, so the previous-day window is not set from here.
            return WTSelectDataSet("WT_USR_T0904_42");
        }

        /// <summary>
        /// 下载待维修数据
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_44(DataSet myst1)
        {
            //该保存数据的名称
            this.updata = myst1;

            return WTSelectDataSet("WT_USR_T0904_44");
        }

        /// <summary>
        /// 下载待调配数据
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_46(DataSet myst1)
        {
            //该保存数据的名称
            this.updata = myst1;

            return WTSelectDataSet("WT_USR_T0904_46");
        }

        /// <summary>
        /// 下载无法实盘订单的待处理数据
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_48(DataSet myst1)
        {
            //该保存数据的名称
            this.updata = myst1;

            return WTSelectDataSet("WT_USR_T0904_48");
        }

        /// <summary>
        /// 下载待调配数据
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_50(DataSet myst1)
        {
            //该保存数据的名称
            this.updata = myst1;

            // The summary matches GetUSR_T0904_46, yet this runs a different object,
            // WT_USR_T0904_50.
            return WTSelectDataSet("WT_USR_T0904_50");
        }

        /// <summary>
        /// 下载订单表一次四个月的数据
        /// </summary>
        /// <param name="myst1"></param>
        /// <returns></returns>
        public DataSet GetUSR_T0904_58(DataSet myst1)
        {
            //该保存数据的名称
            this.updata = myst1;

            // The four-month range is not passed from here, since no date parameter is added.
            return WTSelectDataSet("WT_USR_T0904_58");
        }
    }
}
