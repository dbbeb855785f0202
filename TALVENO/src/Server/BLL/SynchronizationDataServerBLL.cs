/*
 * Pulls server tables into the local database, one table family for each option chosen in
 * Synchronizationdata. execution first makes sure the SQLite data assembly is installed. It then
 * runs each selected section: it asks the local side (OLD) for the table's newest rowver, passes
 * that to the matching AllWaitingSynchronizationDataServerBLL getter, and hands the reply to
 * OLD.SetTable and OLD.SynchronousData. Progress text reaches the caller through PostString,
 * stamped with the running time from time(). A server config read sets the static IsKey and IsKhqx
 * flags; IsKey gates the customer sections and is passed to the final optimisation step, while any
 * exception in the sections deletes the local order database file.
 */
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Data;
using midetor.Server;
using System.ComponentModel;
using System.Diagnostics;
using TALVENO.Helper;
using TALVENO.Localhost;
using TALVENO.Localhost.BLL;
using TALVENO.Localhost.DAL;
namespace TALVENO.Server.BLL
{
    /// <summary>
    /// Runs as an AsynchronousServerBLL job: execution does the work and reports through
    /// PostString, and execover does nothing. The caller fills Synchronizationdata before calling
    /// execution. The static flags this class sets outlive the instance and are shared with
    /// UpdateClientInfo.
    /// </summary>
    public class SynchronizationDataServerBLL : AsynchronousServerBLL
    {
        /// <summary>
        /// Holds the local max rowver string for the paged section that ran most recently. Each
        /// paged section overwrites it. It goes only to that section's count call; the page calls
        /// get the DataSet form of the same lookup instead.
        /// </summary>
        public string maxrowver = "";
        /// <summary>
        /// Outcome of the run, empty on success. Each failing section assigns its own message
        /// rather than appending, so only the latest failure survives. A non-empty value at the end
        /// skips the optimisation step, and an exception replaces the value with the exception
        /// message.
        /// </summary>
        public string err = "";
        /// <summary>
        /// Sections to run. Every section tests Contains on this list, so 全部 (or its alias
        /// OrderPeople) runs all of them. An empty list runs no section, but the config read and
        /// the optimisation step still happen.
        /// </summary>
        public List<SynchronizationData> Synchronizationdata = new List<SynchronizationData>();
        /// <summary>
        /// Last progress args built by PostString; the field keeps them only between building and
        /// posting.
        /// </summary>
        private System.ComponentModel.ProgressChangedEventArgs progress = null;
        /// <summary>
        /// Static, so it is shared by every instance and by UpdateClientInfo. It is set from the
        /// second table of the config reply, and it keeps its earlier value whenever that table or
        /// its first row is missing.
        /// </summary>
        private static bool IsKey = false;
        /// <summary>
        /// Read-only view of IsKey. It is what OptimizationDb receives at the end of a successful
        /// run.
        /// </summary>
        public static bool IsKeyWordDisplay
        {
            get
            {
                return IsKey;
            }
        }
        /// <summary>
        ///  同步服务器数据到本地库
        /// </summary>
        /// <param name="asyncOp"></param>
        public override void execution( AsyncOperation asyncOp )
        {
            // Builds a one-row DataSet whose single 'rowver' column holds "0". Sections that do
            // not look up a local max rowver (operator warehouses, logistics companies, express
            // user rights, shop user rights) send this fixed table, so their request is the same
            // on every run, whatever is already stored locally.
            DataSet Synchronize = new DataSet();
            DataTable Synchronizeta = new DataTable();
            DataColumn tempID = new DataColumn();
            tempID.ColumnName = "rowver";
            Synchronizeta.Columns.Add(tempID);
            DataRow Synchronizeter = Synchronizeta.NewRow();
            Synchronizeter[0] = "0";
            Synchronizeta.Rows.Add(Synchronizeter);
            Synchronize.Tables.Add(Synchronizeta);
            PrerequisitesHelper PrerequisitesHe = new PrerequisitesHelper();
            // System folder path with "/" appended. It is the download target for both files and
            // also appears in the install command.
            string WIN7Path = System.Environment.GetFolderPath(Environment.SpecialFolder.System) + "/";
            // Looks the data assembly up by its full strong name. Only when it is missing are the
            // register tool and the DLL downloaded and installed; otherwise this whole block is
            // skipped and err is left as it is.
            bool fileexists = PrerequisitesHe.isexistsassembly("System.Data.SQLite, Version=1.0.66.0, Culture=neutral, PublicKeyToken=db937bc2d44ff139");
            if (!fileexists)
            {
                // Progress text is posted before each download so the caller sees which step is
                // running.
                PostString("正在下载注册器组件", asyncOp);
                // DownloadFile returns an error text, empty on success. On the first failure the
                // message is posted and the method returns before any table work, leaving err set
                // for the caller.
                err = PrerequisitesHe.DownloadFile(new ComponentFile("gacutil.exe", "http://www.vendor.example/uploadfile/", true, WIN7Path));
                if (!string.IsNullOrEmpty(err))
                {
                    PostString("正在下载注册器失败" + err, asyncOp);
                    return;
                }
                PostString("正在下载数据组件", asyncOp);
                // Runs only after the tool download succeeded, since gacutil.exe is what installs
                // this DLL.
                err = PrerequisitesHe.DownloadFile(new ComponentFile("System.Data.SQLite.dll", "http://www.vendor.example/uploadfile/", true, WIN7Path));
                if (!string.IsNullOrEmpty(err))
                {
                    PostString("注册数据下载失败" + err, asyncOp);
                    return;
                }
                // Installs the downloaded DLL into the global assembly cache with gacutil /i,
                // giving the full path built from the system folder.
                string[] comm = new string[] {
                    "gacutil.exe /i " + WIN7Path + "/System.Data.SQLite.dll"
                };
                // Cmd's outcome is not checked here, so the success message below is posted
                // whatever the command did.
                PrerequisitesHe.Cmd(comm);

                // err is empty at this point, because both downloads returned no error text, so
                // the message carries no suffix.
                PostString("组件注册成功" + err, asyncOp);
            }

            // Table work runs only when no error has been recorded so far.
            if (string.IsNullOrEmpty(err))
            {
                // Any exception thrown by the sections below ends the whole run and reaches the
                // catch that deletes the local order database. This includes a count reply that
                // lacks the expected table or row.
                try
                {
                    #region BLL 层引用
                    // AWSDS fetches server data. After each call its Err property tells whether
                    // that call failed, and every section checks it before touching the reply.
                    AllWaitingSynchronizationDataServerBLL AWSDS = new AllWaitingSynchronizationDataServerBLL();
                    // OLD supplies each table's newest local rowver, both as a string and as a
                    // DataSet, and writes server replies into local tables.
                    OperationLocalDataLocalhostBLL OLD = new OperationLocalDataLocalhostBLL();//本地BLL
                    // Holds the config reply that is read before the customer sections.
                    DataSet dsConfig = new DataSet();//同步数据记录参数
                    DataSet dsDataSource = new DataSet();
                    #endregion
                    #region dal层引用
                    SQLiteDBHelpLocalhostDAL sqliteHelp = new SQLiteDBHelpLocalhostDAL();
                    #endregion
                    // Starts the stopwatch used by time(). Every later time() call reports the
                    // total time since this point, not the time spent on the last section.
                    stw.Start();
                    #region 分销商信息
                    PostString("正在整理本地数据！", asyncOp);
                    //分销商信息
                    if ( Synchronizationdata.Contains (SynchronizationData.全部)|| Synchronizationdata.Contains(SynchronizationData.分销商信息))
                    {
                        // Standard section pattern: the local max-rowver DataSet for the table
                        // goes to the server getter. A reply counts only when AWSDS.Err is empty
                        // and it has exactly two tables; the data is in the second one. SetTable
                        // receives that table even when it has no rows, while SynchronousData
                        // merges rows keyed on objid only when rows came back. A reply with any
                        // other table count is skipped without touching err.
                        dsDataSource = AWSDS.GetUSR_T0904_02(OLD.GetMaxRowverDataSet("WFPUSER_T0102"));
                        {
                            if (string.IsNullOrEmpty(AWSDS.Err))
                            {
                                if (dsDataSource.Tables.Count == 2)
                                {
                                    OLD.SetTable("WFPUSER_T0102", dsDataSource.Tables[1]);
                                    if (dsDataSource.Tables[1].Rows.Count > 0)
                                        OLD.SynchronousData("WFPUSER_T0102", dsDataSource.Tables[1], "objid");
                                }

                            }
                            else
                            {
                                // Records the failure but lets the later sections run. Whatever
                                // err holds when all sections finish decides whether the
                                // optimisation step happens.
                                err = "加载分销商信息err：" + AWSDS.Err;
                            }

                        }
                        // Posted whether the section succeeded or not, so a 'done' message alone
                        // does not mean data arrived.
                        PostString("分销商信息整理完成！" + time(), asyncOp);
                    }
                    #endregion
                    #region 分销商分类
                    //分销商分类
                    if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.分销商分类信息))
                    {
                        // Distributor category table. It follows the same pattern with its own
                        // local max rowver.
                        dsDataSource = AWSDS.GetUSR_T0904_02_1(OLD.GetMaxRowverDataSet("WFPCODE_TD0552"));
                        {
                            if (string.IsNullOrEmpty(AWSDS.Err))
                            {
                                if (dsDataSource.Tables.Count == 2)
                                {
                                    OLD.SetTable("WFPCODE_TD0552", dsDataSource.Tables[1]);
                                    if (dsDataSource.Tables[1].Rows.Count > 0)
                                        OLD.SynchronousData("WFPCODE_TD0552", dsDataSource.Tables[1], "objid");
                                }

                            }
                            else
                            {
                                err = "加载分销商信息err：" + AWSDS.Err;
                            }

                        }
                        PostString("分销商分类信息整理完成！" + time(), asyncOp);
                    }
                    #endregion
                    #region 员工分销商权限
                    //员工分销商权限
                    if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.员工分销商权限信息))
                    {
                        // Employee-to-distributor rights table, fetched by its own newest local
                        // rowver like the sections before it.
                        dsDataSource = AWSDS.GetUSR_T0904_02_2(OLD.GetMaxRowverDataSet("WFPUSER_T0114"));
                        {
                            if (string.IsNullOrEmpty(AWSDS.Err))
                            {
                                if (dsDataSource.Tables.Count == 2)
                                {
                                    OLD.SetTable("WFPUSER_T0114", dsDataSource.Tables[1]);
                                    if (dsDataSource.Tables[1].Rows.Count > 0)
                                        OLD.SynchronousData("WFPUSER_T0114", dsDataSource.Tables[1], "objid");
                                }

                            }
                            else
                            {
                                err = "加载员工分销商权限err：" + AWSDS.Err;
                            }

                        }
                        PostString("员工分销商权限信息整理完成！" + time(), asyncOp);
                    }
                    #endregion
                    #region 分销商品牌等级对照表
                    //分销商品牌等级对照表
                    if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.分销商品牌等级对照表信息))
                    {
                        // Distributor brand-grade table. Same pattern: a two-table reply is
                        // written, and rows are merged only when there are any.
                        dsDataSource = AWSDS.GetUSR_T0904_02_3(OLD.GetMaxRowverDataSet("WFPUSER_T0106"));
                        {
                            if (string.IsNullOrEmpty(AWSDS.Err))
                            {
                                if (dsDataSource.Tables.Count == 2)
                                {
                                    OLD.SetTable("WFPUSER_T0106", dsDataSource.Tables[1]);
                                    if (dsDataSource.Tables[1].Rows.Count > 0)
                                        OLD.SynchronousData("WFPUSER_T0106", dsDataSource.Tables[1], "objid");
                                }

                            }
                            else
                            {
                                err = "加载分销商品牌等级对照err：" + AWSDS.Err;
                            }

                        }
                        PostString("分销商品牌等级对照表整理完成！" + time(), asyncOp);
                    }
                    #endregion
                    #region 分销商无权品牌表
                    //分销商无权品牌表
                    if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.分销商无权品牌表信息))
                    {
                        // Table of brands a distributor has no right to. Same pattern and same
                        // error handling.
                        dsDataSource = AWSDS.GetUSR_T0904_02_4(OLD.GetMaxRowverDataSet("WFPUSER_T0107"));
                        {
                            if (string.IsNullOrEmpty(AWSDS.Err))
                            {
                                if (dsDataSource.Tables.Count == 2)
                                {
                                    OLD.SetTable("WFPUSER_T0107", dsDataSource.Tables[1]);
                                    if (dsDataSource.Tables[1].Rows.Count > 0)
                                        OLD.SynchronousData("WFPUSER_T0107", dsDataSource.Tables[1], "objid");
                                }

                            }
                            else
                            {
                                err = "加载分销商无权品牌表err：" + AWSDS.Err;
                            }

                        }
                        PostString("分销商无权品牌表信息整理完成！" + time(), asyncOp);
                    }
                    #endregion
                    #region 分销商仓库对照表
                    //分销商仓库对照表
                    if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.分销商仓库对照表))
                    {
                        // Distributor-to-warehouse table. A failure sets err and the run moves on
                        // to the next section.
                        dsDataSource = AWSDS.GetUSR_T0904_04(OLD.GetMaxRowverDataSet("WFPUSER_T0110"));
                        {
                            if (string.IsNullOrEmpty(AWSDS.Err))
                            {
                                if (dsDataSource.Tables.Count == 2)
                                {
                                    OLD.SetTable("WFPUSER_T0110", dsDataSource.Tables[1]);
                                    if (dsDataSource.Tables[1].Rows.Count > 0)
                                        OLD.SynchronousData("WFPUSER_T0110", dsDataSource.Tables[1], "objid");
                                }

                            }
                            else
                            {
                                err = "加载分销商仓库对照信息err：" + AWSDS.Err;
                            }

                        }
                        PostString("分销商仓库对照信息整理完成！" + time(), asyncOp);
                    }
                    #endregion
                    #region 分销商等级价格对照表
                    //分销商等级价格对照表
                    if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.分销商等级价格对照表))
                    {
                        // Paged section. The server is first asked how many rows are newer than
                        // the local max rowver, and the rows are then fetched one page at a time.
                        PostString("正在整理分销商等级价格对照表数据请稍后...", asyncOp);
                        // The string form goes to the count call and the DataSet form goes to
                        // every page call. Neither is refreshed between pages, so all pages start
                        // from the same local rowver.
                        maxrowver = OLD.GetMaxRowver("WFPUSER_T0316");
                        DataSet ds = OLD.GetMaxRowverDataSet("WFPUSER_T0316");
                        // The count reply's second table holds, in its first row, the total row
                        // count (总记录), the page size (显示条数) and the page count (总页数).
                        DataSet Countds = AWSDS.GetUSR_T0904_40_1(maxrowver);
                        // If the count call fails, this section posts its done message without
                        // fetching any page and without setting err.
                        if (string.IsNullOrEmpty(AWSDS.Err))
                        {
                            // Indexing assumes a second table with at least one row. If either is
                            // missing, the exception ends the whole run through the outer catch.
                            DataRow drCount = Countds.Tables[1].Rows[0];
                            int SumCount = 0;
                            int infonum = 0;
                            int SumPageCount = 0;
                            // Convert.ToInt32 throws on a null or non-numeric cell, which likewise
                            // ends the run through the outer catch.
                            SumCount = Convert.ToInt32(drCount["总记录"]);
                            infonum = Convert.ToInt32(drCount["显示条数"]);
                            SumPageCount = Convert.ToInt32(drCount["总页数"]);
                            // Pages are numbered from 0. With 总记录 2500, 显示条数 1000 and 总页数 3, the
                            // loop asks for pages 0, 1 and 2. A page count of 0 fetches nothing.
                            for (int i = 0; i < SumPageCount; i++)
                            {
                                // A failed page sets err, but the loop goes on with the next page,
                                // so later pages can still be written.
                                dsDataSource = AWSDS.GetUSR_T0904_40(ds, i, infonum);
                                if (string.IsNullOrEmpty(AWSDS.Err))
                                {
                                    if (dsDataSource.Tables.Count == 2)
                                    {
                                        // SetTable and the objid merge run once per page, so each
                                        // page is written locally before the next one is fetched.
                                        OLD.SetTable("WFPUSER_T0316", dsDataSource.Tables[1]);
                                        if (dsDataSource.Tables[1].Rows.Count > 0)
                                            OLD.SynchronousData("WFPUSER_T0316", dsDataSource.Tables[1], "objid");
                                    }

                                }
                                else
                                {
                                    err = "加载分销商等级价格对照err：" + AWSDS.Err;
                                }
                                // Progress is page number times page size, so it can exceed the
                                // total on the last page. With 2500 rows and a size of 1000, the
                                // messages read 1000, 2000 and 3000.
                                PostString("共" + SumCount + "条数据已整理更新" + (i + 1) * infonum + time(), asyncOp);
                                // Sleep(0) gives up the rest of the current time slice to any
                                // other ready thread between pages.
                                System.Threading.Thread.Sleep(0);
                            }

                        }
                        PostString("分销商等级价格对照表整理完成！" + time(), asyncOp);
                    }
                    #endregion
                    #region 分销商等级对照表
                    //分销商等级对照表
                    if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.分销商等级对照表))
                    {
                        // Distributor grade table, fetched by its own newest local rowver.
                        dsDataSource = AWSDS.GetUSR_T0904_02_5(OLD.GetMaxRowverDataSet("WFPCODE_TD0501"));
                        {
                            if (string.IsNullOrEmpty(AWSDS.Err))
                            {
                                if (dsDataSource.Tables.Count == 2)
                                {
                                    OLD.SetTable("WFPCODE_TD0501", dsDataSource.Tables[1]);
                                    if (dsDataSource.Tables[1].Rows.Count > 0)
                                        OLD.SynchronousData("WFPCODE_TD0501", dsDataSource.Tables[1], "objid");
                                }

                            }
                            else
                            {
                                err = "加载分销商等级对照err：" + AWSDS.Err;
                            }

                        }
                        PostString("分销商等级对照表信息整理完成！" + time(), asyncOp);
                    }
                    #endregion
                    #region 仓库信息
                    //仓库信息
                    if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.仓库信息))
                    {
                        // Warehouse table. Same two-table check and objid merge as the other
                        // sections.
                        dsDataSource = AWSDS.GetUSR_T0904_06(OLD.GetMaxRowverDataSet("WFPUSER_T0401"));
                        {
                            if (string.IsNullOrEmpty(AWSDS.Err))
                            {
                                if (dsDataSource.Tables.Count == 2)
                                {
                                    OLD.SetTable("WFPUSER_T0401", dsDataSource.Tables[1]);
                                    if (dsDataSource.Tables[1].Rows.Count > 0)
                                        OLD.SynchronousData("WFPUSER_T0401", dsDataSource.Tables[1], "objid");
                                }

                            }
                            else
                            {
                                err = "加载仓库信息整理err：" + AWSDS.Err;
                            }

                        }
                        PostString("仓库信息整理完成！" + time(), asyncOp);
                    }
                    #endregion
                    #region 操作员仓库对照表
                    //操作员仓库对照表
                    if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.操作员仓库对照表))
                    {
                        // Sends the fixed rowver-0 table rather than the local max rowver, so this
                        // request does not depend on what the local WFPUSER_T1104 already holds.
                        dsDataSource = AWSDS.GetUSR_T0904_06_1(Synchronize);
                        {
                            if (string.IsNullOrEmpty(AWSDS.Err))
                            {
                                if (dsDataSource.Tables.Count == 2)
                                {
                                    OLD.SetTable("WFPUSER_T1104", dsDataSource.Tables[1]);
                                    if (dsDataSource.Tables[1].Rows.Count > 0)
                                        OLD.SynchronousData("WFPUSER_T1104", dsDataSource.Tables[1], "objid");
                                }
                            }
                            else
                            {
                                err = "加载操作员仓库对照err：" + AWSDS.Err;
                            }
                        }
                        PostString("操作员仓库对照表整理完成！" + time(), asyncOp);
                    }
                    #endregion
                    #region 物流公司
                    //物流公司
                    if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.物流公司))
                    {
                        // Logistics companies also use the fixed rowver-0 table for their request.
                        dsDataSource = AWSDS.GetUSR_T0904_10(Synchronize);
                        {
                            if (string.IsNullOrEmpty(AWSDS.Err))
                            {
                                if (dsDataSource.Tables.Count == 2)
                                {
                                    OLD.SetTable("WFPCODE_TD0006", dsDataSource.Tables[1]);
                                    if (dsDataSource.Tables[1].Rows.Count > 0)
                                        OLD.SynchronousData("WFPCODE_TD0006", dsDataSource.Tables[1], "objid");
                                }

                            }
                            else
                            {
                                err = "加载物流公司err：" + AWSDS.Err;
                            }
                        }
                        PostString("物流公司整理完成！" + time(), asyncOp);
                    }
                    #endregion
                    #region 用户快递权限
                    //用户快递权限
                    if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.快递用户权限表))
                    {
                        // Express user rights use the fixed rowver-0 table too. The local table
                        // name is passed in lower case to both local calls.
                        dsDataSource = AWSDS.GetUSR_T0904_56(Synchronize);
                        {
                            if (string.IsNullOrEmpty(AWSDS.Err))
                            {
                                if (dsDataSource.Tables.Count == 2)
                                {
                                    OLD.SetTable("wfpuser_t1113", dsDataSource.Tables[1]);
                                    if (dsDataSource.Tables[1].Rows.Count > 0)
                                        OLD.SynchronousData("wfpuser_t1113", dsDataSource.Tables[1], "objid");
                                }

                            }
                            else
                            {
                                err = "加载物流公司用户权限err：" + AWSDS.Err;
                            }
                        }
                        PostString("物流公司用户权限整理完成！" + time(), asyncOp);
                    }
                    #endregion
                    #region 区运费表
                    //区运费表
                    if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.区运费表))
                    {
                        // Area freight table, fetched by the local max rowver of WFPUSER_T0422.
                        dsDataSource = AWSDS.GetUSR_T0904_42(OLD.GetMaxRowverDataSet("WFPUSER_T0422"));
                        {
                            if (string.IsNullOrEmpty(AWSDS.Err))
                            {
                                if (dsDataSource.Tables.Count == 2)
                                {
                                    OLD.SetTable("WFPUSER_T0422", dsDataSource.Tables[1]);
                                    if (dsDataSource.Tables[1].Rows.Count > 0)
                                        OLD.SynchronousData("WFPUSER_T0422", dsDataSource.Tables[1], "objid");
                                }
                            }
                            else
                            {
                                err = "加载区运费err：" + AWSDS.Err;
                            }
                        }
                        PostString("区运费表整理完成！" + time(), asyncOp);
                    }
                    #endregion
                    #region 区划表
                    //区域划分表
                    if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.区域划分表))
                    {
                        // Area division table. Same pattern, with err set on failure.
                        dsDataSource = AWSDS.GetUSR_T0904_44(OLD.GetMaxRowverDataSet("WFPUSER_T0424"));
                        {
                            if (string.IsNullOrEmpty(AWSDS.Err))
                            {
                                if (dsDataSource.Tables.Count == 2)
                                {
                                    OLD.SetTable("WFPUSER_T0424", dsDataSource.Tables[1]);
                                    if (dsDataSource.Tables[1].Rows.Count > 0)
                                        OLD.SynchronousData("WFPUSER_T0424", dsDataSource.Tables[1], "objid");
                                }
                            }
                            else
                            {
                                err = "加载区域划分err：" + AWSDS.Err;
                            }
                        }
                        PostString("区域划分表整理完成！" + time(), asyncOp);
                    }
                    #endregion
                    #region 运费分段表
                    //运费分段表
                    if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.运费分段表))
                    {
                        // Freight band table. Same pattern, with err set on failure.
                        dsDataSource = AWSDS.GetUSR_T0904_46(OLD.GetMaxRowverDataSet("WFPUSER_T0423"));
                        {
                            if (string.IsNullOrEmpty(AWSDS.Err))
                            {
                                if (dsDataSource.Tables.Count == 2)
                                {
                                    OLD.SetTable("WFPUSER_T0423", dsDataSource.Tables[1]);
                                    if (dsDataSource.Tables[1].Rows.Count > 0)
                                        OLD.SynchronousData("WFPUSER_T0423", dsDataSource.Tables[1], "objid");
                                }

                            }
                            else
                            {
                                err = "加载运费分段err：" + AWSDS.Err;
                            }

                        }
                        PostString("运费分段表整理完成！" + time(), asyncOp);
                    }
                    #endregion
                    #region 店铺设置
                    //店铺设置
                    if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.店铺设置表))
                    {
                        // Shop settings table, fetched by its own local max rowver.
                        dsDataSource = AWSDS.GetUSR_T0904_12(OLD.GetMaxRowverDataSet("WFPUSER_T0527"));
                        {
                            if (string.IsNullOrEmpty(AWSDS.Err))
                            {
                                if (dsDataSource.Tables.Count == 2)
                                {
                                    OLD.SetTable("WFPUSER_T0527", dsDataSource.Tables[1]);
                                    if (dsDataSource.Tables[1].Rows.Count > 0)
                                        OLD.SynchronousData("WFPUSER_T0527", dsDataSource.Tables[1], "objid");
                                }
                            }
                            else
                            {
                                err = "加载店铺err：" + AWSDS.Err;
                            }
                        }
                        PostString("店铺信息整理完成！" + time(), asyncOp);
                    }
                    #endregion
                    #region 店铺用户权限表
                    //店铺用户权限表
                    if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.店铺用户权限表))
                    {
                        // Shop user rights send the fixed rowver-0 table, like the other rights
                        // tables above.
                        dsDataSource = AWSDS.GetUSR_T0904_08_54(Synchronize);
                        {
                            if (string.IsNullOrEmpty(AWSDS.Err))
                            {
                                if (dsDataSource.Tables.Count == 2)
                                {
                                    OLD.SetTable("WFPUSER_T1109", dsDataSource.Tables[1]);
                                    if (dsDataSource.Tables[1].Rows.Count > 0)
                                        OLD.SynchronousData("WFPUSER_T1109", dsDataSource.Tables[1], "objid");
                                }

                            }
                            else
                            {
                                err = "加载店铺用户权限表err：" + AWSDS.Err;
                            }
                        }
                        PostString("店铺用户权限表信息整理完成！" + time(), asyncOp);
                    }
                    #endregion
                    #region 发票类型
                    //发票类型
                    if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.发票类型))
                    {
                        // Invoice type table. Same pattern as the other code tables.
                        dsDataSource = AWSDS.GetUSR_T0904_14(OLD.GetMaxRowverDataSet("WFPCODE_TD0601"));
                        {
                            if (string.IsNullOrEmpty(AWSDS.Err))
                            {
                                if (dsDataSource.Tables.Count == 2)
                                {
                                    OLD.SetTable("WFPCODE_TD0601", dsDataSource.Tables[1]);
                                    if (dsDataSource.Tables[1].Rows.Count > 0)
                                        OLD.SynchronousData("WFPCODE_TD0601", dsDataSource.Tables[1], "objid");
                                }
                            }
                            else
                            {
                                err = "加载发票类型err：" + AWSDS.Err;
                            }
                        }
                        PostString("发票类型整理完成！" + time(), asyncOp);
                    }
                    #endregion
                    #region 产品
                    //产品
                    if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.产品相关))
                    {
                        // 产品相关 runs four fetches in a row: categories, products, product details
                        // and brands. Each uses its own local max rowver and its own err text, and
                        // a failure in one does not stop the next.
                        dsDataSource = AWSDS.GetUSR_T0904_28(OLD.GetMaxRowverDataSet("WFPUSER_T1301"));
                        {
                            if (string.IsNullOrEmpty(AWSDS.Err))
                            {
                                if (dsDataSource.Tables.Count == 2)
                                {
                                    OLD.SetTable("WFPUSER_T1301", dsDataSource.Tables[1]);
                                    if (dsDataSource.Tables[1].Rows.Count > 0)
                                        OLD.SynchronousData("WFPUSER_T1301", dsDataSource.Tables[1], "objid");
                                }

                            }
                            else
                            {
                                err = "加载产品分类err：" + AWSDS.Err;
                            }

                        }
                        PostString("产品分类整理完成！" + time(), asyncOp);

                        // Product table, the second of the four product fetches.
                        dsDataSource = AWSDS.GetUSR_T0904_30(OLD.GetMaxRowverDataSet("WFPUSER_T0301"));
                        {
                            if (string.IsNullOrEmpty(AWSDS.Err))
                            {
                                if (dsDataSource.Tables.Count == 2)
                                {
                                    OLD.SetTable("WFPUSER_T0301", dsDataSource.Tables[1]);
                                    if (dsDataSource.Tables[1].Rows.Count > 0)
                                        OLD.SynchronousData("WFPUSER_T0301", dsDataSource.Tables[1], "objid");
                                }

                            }
                            else
                            {
                                err = "加载产品err：" + AWSDS.Err;
                            }

                        }
                        PostString("产品信息整理完成！" + time(), asyncOp);


                        // Product detail table, the third fetch.
                        dsDataSource = AWSDS.GetUSR_T0904_32(OLD.GetMaxRowverDataSet("WFPUSER_T0304"));
                        {
                            if (string.IsNullOrEmpty(AWSDS.Err))
                            {
                                if (dsDataSource.Tables.Count == 2)
                                {
                                    OLD.SetTable("WFPUSER_T0304", dsDataSource.Tables[1]);
                                    if (dsDataSource.Tables[1].Rows.Count > 0)
                                        OLD.SynchronousData("WFPUSER_T0304", dsDataSource.Tables[1], "objid");
                                }

                            }
                            else
                            {
                                err = "加载产品明细err：" + AWSDS.Err;
                            }

                        }
                        PostString("产品明细信息整理完成！" + time(), asyncOp);

                        // Brand table, the last product fetch. Its done message closes the 产品相关
                        // option.
                        dsDataSource = AWSDS.GetUSR_T0904_34(OLD.GetMaxRowverDataSet("WFPCODE_TD0502"));
                        {
                            if (string.IsNullOrEmpty(AWSDS.Err))
                            {
                                if (dsDataSource.Tables.Count == 2)
                                {
                                    OLD.SetTable("WFPCODE_TD0502", dsDataSource.Tables[1]);
                                    if (dsDataSource.Tables[1].Rows.Count > 0)
                                        OLD.SynchronousData("WFPCODE_TD0502", dsDataSource.Tables[1], "objid");
                                }

                            }
                            else
                            {
                                err = "加载产品品牌err：" + AWSDS.Err;
                            }

                        }
                        PostString("产品品牌整理完成！" + time(), asyncOp);

                    }
                    #endregion
                    #region 产品库存
                    //产品库存
                    if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.产品库存信息表))
                    {
                        // Product stock table, fetched by the local max rowver of WFPUSER_T0310.
                        dsDataSource = AWSDS.GetUSR_T0904_36(OLD.GetMaxRowverDataSet("WFPUSER_T0310"));
                        {
                            if (string.IsNullOrEmpty(AWSDS.Err))
                            {
                                if (dsDataSource.Tables.Count == 2)
                                {
                                    OLD.SetTable("WFPUSER_T0310", dsDataSource.Tables[1]);
                                    if (dsDataSource.Tables[1].Rows.Count > 0)
                                        OLD.SynchronousData("WFPUSER_T0310", dsDataSource.Tables[1], "objid");
                                }

                            }
                            else
                            {
                                err = "加载产品库存err：" + AWSDS.Err;
                            }

                        }
                        PostString("产品库存信息整理完成！" + time(), asyncOp);
                    }
                    #endregion
                    #region 系统参数表
                    //系统参数表
                    if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.系统参数信息表))
                    {
                        // System parameter table. Same pattern, with err set on failure.
                        dsDataSource = AWSDS.GetUSR_T0904_38(OLD.GetMaxRowverDataSet("WFPCODE_TD0504"));
                        {
                            if (string.IsNullOrEmpty(AWSDS.Err))
                            {
                                if (dsDataSource.Tables.Count == 2)
                                {
                                    OLD.SetTable("WFPCODE_TD0504", dsDataSource.Tables[1]);
                                    if (dsDataSource.Tables[1].Rows.Count > 0)
                                        OLD.SynchronousData("WFPCODE_TD0504", dsDataSource.Tables[1], "objid");
                                }

                            }
                            else
                            {
                                err = "加载系统参数err：" + AWSDS.Err;
                            }
                        }
                        PostString("系统参数信息整理完成！" + time(), asyncOp);
                    }
                    #endregion
                    #region 客商享外卡
                    // Fresh DataSet that is replaced at once by the config reply. This read is not
                    // gated by Synchronizationdata, so it runs on every call.
                    dsConfig = new DataSet();
                    //客商享参数
                    dsConfig = AWSDS.GetDataSourceByObjname("WT_USR_T0904_109", new DataSet());
                    // If this read fails, both flags keep their earlier values and all customer
                    // sections are skipped, without setting err.
                    if (string.IsNullOrEmpty(AWSDS.Err))
                    {
                        // && binds tighter than ||, so this reads as (not null and two tables) or
                        // three tables.
                        if (dsConfig != null && dsConfig.Tables.Count == 2 || dsConfig.Tables.Count == 3)
                        {
                            // Second table, first row: objjc equal to "1" turns IsKey on, and any
                            // other text turns it off. An empty table leaves IsKey unchanged.
                            if (dsConfig.Tables.Count > 1)
                            {
                                if (dsConfig.Tables[1].Rows.Count > 0)
                                {
                                    if (dsConfig.Tables[1].Rows[0]["objjc"].ToString() == "1")
                                        IsKey = true;
                                    else
                                        IsKey = false;
                                }
                            }
                            // A third table, when present, sets IsKhqx by the same rule on its own
                            // first row.
                            if (dsConfig.Tables.Count > 2)
                            {
                                if (dsConfig.Tables[2].Rows.Count > 0)
                                {
                                    if (dsConfig.Tables[2].Rows[0]["objjc"].ToString() == "1")
                                        IsKhqx = true;
                                    else
                                        IsKhqx = false;
                                }
                            }

                        }

                        // Customer sections run only with IsKey on. The flag is checked right
                        // after the config read, so the current reply decides unless it left IsKey
                        // untouched, in which case the value from an earlier read decides.
                        if (IsKey)
                        {
                            #region 客户等级价格对照表
                            //客户等级价格对照表
                            if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.客户等级价格对照表))
                            {
                                // Paged the same way as the distributor price table, except that a
                                // failed count call here does set err.
                                PostString("正在整理客户等级价格对照数据请稍后，此操作有可能会等几分钟！", asyncOp);
                                // String form for the count call; the DataSet form on the next
                                // line goes to every page call.
                                maxrowver = OLD.GetMaxRowver("WFPUSER_T0314");
                                DataSet ds = OLD.GetMaxRowverDataSet("WFPUSER_T0314");
                                DataSet Countds = AWSDS.GetUSR_T0904_09_1(maxrowver);
                                if (string.IsNullOrEmpty(AWSDS.Err))
                                {
                                    // Same layout as the other count replies: total rows, page
                                    // size and page count in the first row of the second table.
                                    DataRow drCount = Countds.Tables[1].Rows[0];
                                    int SumCount = 0;
                                    int infonum = 0;
                                    int SumPageCount = 0;
                                    SumCount = Convert.ToInt32(drCount["总记录"]);
                                    infonum = Convert.ToInt32(drCount["显示条数"]);
                                    SumPageCount = Convert.ToInt32(drCount["总页数"]);
                                    // Same page loop: pages 0 up to 总页数 minus one, each written
                                    // locally before the next is fetched.
                                    for (int i = 0; i < SumPageCount; i++)
                                    {
                                        dsDataSource = AWSDS.GetUSR_T0904_09(ds, i, infonum);
                                        if (string.IsNullOrEmpty(AWSDS.Err))
                                        {
                                            if (dsDataSource.Tables.Count == 2)
                                            {
                                                OLD.SetTable("WFPUSER_T0314", dsDataSource.Tables[1]);
                                                if (dsDataSource.Tables[1].Rows.Count > 0)
                                                    OLD.SynchronousData("WFPUSER_T0314", dsDataSource.Tables[1], "objid");
                                            }

                                        }
                                        else
                                        {
                                            // A failed page records the error and the loop
                                            // continues with the next page.
                                            err = "加载客户等级价格对照err：" + AWSDS.Err;
                                        }
                                        // Same progress arithmetic as the other paged sections, so
                                        // the last message can exceed the total.
                                        PostString("共" + SumCount + "条数据已整理更新" + (i + 1) * infonum + time(), asyncOp);
                                        System.Threading.Thread.Sleep(0);
                                    }
                                }
                                else
                                {
                                    // A failed count call records the error, and no pages are
                                    // fetched.
                                    err = "加载客户等级价格对照err：" + AWSDS.Err;
                                }
                                PostString("客户等级价格对照数据整理完成！" + time(), asyncOp);
                            }
                            #endregion
                            #region 客户分类表
                            //客户分类表
                            if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.客户分类信息表))
                            {
                                // Customer category table, fetched by its own local max rowver.
                                dsDataSource = AWSDS.GetUSR_T0904_08_2(OLD.GetMaxRowverDataSet("WFPUSER_C0101"));
                                {
                                    if (string.IsNullOrEmpty(AWSDS.Err))
                                    {
                                        if (dsDataSource.Tables.Count == 2)
                                        {
                                            OLD.SetTable("WFPUSER_C0101", dsDataSource.Tables[1]);
                                            if (dsDataSource.Tables[1].Rows.Count > 0)
                                                OLD.SynchronousData("WFPUSER_C0101", dsDataSource.Tables[1], "objid");
                                        }

                                    }
                                    else
                                    {
                                        err = "加载客户分类err：" + AWSDS.Err;
                                    }
                                }
                                PostString("客户分类信息整理完成！" + time(), asyncOp);
                            }
                            #endregion
                            #region 客户等级表
                            //客户等级表
                            if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.客户等级信息表))
                            {
                                // Customer grade table. Same pattern, with err set on failure.
                                dsDataSource = AWSDS.GetUSR_T0904_08_3(OLD.GetMaxRowverDataSet("WFPUSER_C0110"));
                                {
                                    if (string.IsNullOrEmpty(AWSDS.Err))
                                    {
                                        if (dsDataSource.Tables.Count == 2)
                                        {
                                            OLD.SetTable("WFPUSER_C0110", dsDataSource.Tables[1]);
                                            if (dsDataSource.Tables[1].Rows.Count > 0)
                                                OLD.SynchronousData("WFPUSER_C0110", dsDataSource.Tables[1], "objid");
                                        }

                                    }
                                    else
                                    {
                                        err = "加载客户等级err：" + AWSDS.Err;
                                    }

                                }
                                PostString("客户等级信息整理完成！" + time(), asyncOp);
                            }
                            #endregion
                            #region 客户分类用户权限表
                            //客户分类用户权限表
                            if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.客户分类用户权限表))
                            {
                                // Customer category user rights, fetched by the local max rowver
                                // of WFPUSER_C0102 rather than by the fixed rowver-0 table used
                                // for the other rights tables.
                                dsDataSource = AWSDS.GetUSR_T0904_08_52(OLD.GetMaxRowverDataSet("WFPUSER_C0102"));
                                {
                                    if (string.IsNullOrEmpty(AWSDS.Err))
                                    {
                                        if (dsDataSource.Tables.Count == 2)
                                        {
                                            OLD.SetTable("WFPUSER_C0102", dsDataSource.Tables[1]);
                                            if (dsDataSource.Tables[1].Rows.Count > 0)
                                                OLD.SynchronousData("WFPUSER_C0102", dsDataSource.Tables[1], "objid");
                                        }

                                    }
                                    else
                                    {
                                        err = "加载客户分类用户权限err：" + AWSDS.Err;
                                    }
                                }
                                PostString("客户分类用户权限信息整理完成！" + time(), asyncOp);
                            }
                            #endregion
                            #region 客户
                            //客户
                            if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.客户信息))
                            {
                                // Customer table, paged: a count by local max rowver string, then
                                // pages requested with the DataSet form.
                                PostString("正在整理客户数据请稍后，此操作有可能会等几分钟！", asyncOp);
                                maxrowver = OLD.GetMaxRowver("WFPUSER_C1103");
                                DataSet ds = OLD.GetMaxRowverDataSet("WFPUSER_C1103");
                                DataSet Countds = AWSDS.GetUSR_T0904_08_1(maxrowver);
                                if (string.IsNullOrEmpty(AWSDS.Err))
                                {
                                    DataRow drCount = Countds.Tables[1].Rows[0];
                                    int SumCount = 0;
                                    int infonum = 0;
                                    int SumPageCount = 0;
                                    SumCount = Convert.ToInt32(drCount["总记录"]);
                                    infonum = Convert.ToInt32(drCount["显示条数"]);
                                    SumPageCount = Convert.ToInt32(drCount["总页数"]);
                                    for (int i = 0; i < SumPageCount; i++)
                                    {
                                        // Each page call gets the same local rowver DataSet, the
                                        // page index and the page size from the count reply.
                                        dsDataSource = AWSDS.GetUSR_T0904_08(ds, i, infonum);
                                        if (string.IsNullOrEmpty(AWSDS.Err))
                                        {
                                            if (dsDataSource.Tables.Count == 2)
                                            {
                                                OLD.SetTable("WFPUSER_C1103", dsDataSource.Tables[1]);
                                                if (dsDataSource.Tables[1].Rows.Count > 0)
                                                    OLD.SynchronousData("WFPUSER_C1103", dsDataSource.Tables[1], "objid");
                                            }
                                        }
                                        else
                                        {
                                            err = "加载客户err：" + AWSDS.Err;
                                        }
                                        // Progress after each page, with the same page-times-size
                                        // count as the other paged sections.
                                        PostString("共" + SumCount + "条数据已整理更新" + (i + 1) * infonum + time(), asyncOp);
                                        System.Threading.Thread.Sleep(0);
                                    }


                                }
                                else
                                {
                                    // A failed count call records the error and skips every page.
                                    err = "加载客户err：" + AWSDS.Err;
                                }

                                PostString("客户信息整理完成！" + time(), asyncOp);
                            }
                            #endregion
                        }
                    }
                    #endregion

                    #region 促销设置
                    //促销设置
                    if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.促销活动设置))
                    {
                        // Promotion settings. This section and the two after it run whatever IsKey
                        // holds.
                        dsDataSource = AWSDS.GetUSR_T0904_16(OLD.GetMaxRowverDataSet("WFPUSER_T0701"));
                        {
                            if (string.IsNullOrEmpty(AWSDS.Err))
                            {
                                if (dsDataSource.Tables.Count == 2)
                                {
                                    OLD.SetTable("WFPUSER_T0701", dsDataSource.Tables[1]);
                                    if (dsDataSource.Tables[1].Rows.Count > 0)
                                        OLD.SynchronousData("WFPUSER_T0701", dsDataSource.Tables[1], "objid");
                                }

                            }
                            else
                            {
                                err = "加载促销活动设置err：" + AWSDS.Err;
                            }

                        }
                        PostString("加载促销活动设置信息整理完成！" + time(), asyncOp);
                    }
                    //促销产品
                    if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.促销产品表))
                    {
                        // Promotion products, fetched by the local max rowver of WFPUSER_T0702.
                        dsDataSource = AWSDS.GetUSR_T0904_18(OLD.GetMaxRowverDataSet("WFPUSER_T0702"));
                        {
                            if (string.IsNullOrEmpty(AWSDS.Err))
                            {
                                if (dsDataSource.Tables.Count == 2)
                                {
                                    OLD.SetTable("WFPUSER_T0702", dsDataSource.Tables[1]);
                                    if (dsDataSource.Tables[1].Rows.Count > 0)
                                        OLD.SynchronousData("WFPUSER_T0702", dsDataSource.Tables[1], "objid");
                                }

                            }
                            else
                            {
                                err = "加载促销产品err：" + AWSDS.Err;
                            }

                        }
                        PostString("加载促销产品表信息整理完成！" + time(), asyncOp);
                    }
                    //促销赠品
                    if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.促销赠品表))
                    {
                        // Promotion gifts, fetched by the local max rowver of WFPUSER_T0703.
                        dsDataSource = AWSDS.GetUSR_T0904_20(OLD.GetMaxRowverDataSet("WFPUSER_T0703"));
                        {
                            if (string.IsNullOrEmpty(AWSDS.Err))
                            {
                                if (dsDataSource.Tables.Count == 2)
                                {
                                    OLD.SetTable("WFPUSER_T0703", dsDataSource.Tables[1]);
                                    if (dsDataSource.Tables[1].Rows.Count > 0)
                                        OLD.SynchronousData("WFPUSER_T0703", dsDataSource.Tables[1], "objid");
                                }

                            }
                            else
                            {
                                err = "加载促销赠品err：" + AWSDS.Err;
                            }

                        }
                        PostString("促销赠品表信息整理完成！" + time(), asyncOp);
                    }
                    #endregion
                    #region 本地订购数据结构初始化
                    //本地订购数据结构初始化
                    if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.本地订购数据结构初始化))
                    {
                        // Takes no rowver and only calls SetTable, so it passes the WFPUSER_T0404
                        // layout from the reply to the local side and merges no rows.
                        dsDataSource = AWSDS.GetUSR_T0904_22();
                        {
                            if (string.IsNullOrEmpty(AWSDS.Err))
                            {
                                if (dsDataSource.Tables.Count == 2)
                                {
                                    OLD.SetTable("WFPUSER_T0404", dsDataSource.Tables[1]);
                                }

                            }
                            else
                            {
                                err = "加载订购数据结构err：" + AWSDS.Err;
                            }

                        }
                        PostString("本地订购数据结构初始化完成！" + time(), asyncOp);
                    }
                    //本地订购明细数据结构初始化
                    if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.本地订购明细数据结构初始化))
                    {
                        // Same for WFPUSER_T0408. Unlike the call above, a failure here leaves err
                        // empty, so it does not block the optimisation step.
                        dsDataSource = AWSDS.GetUSR_T0904_24();
                        {
                            if (string.IsNullOrEmpty(AWSDS.Err))
                            {
                                if (dsDataSource.Tables.Count == 2)
                                {
                                    OLD.SetTable("WFPUSER_T0408", dsDataSource.Tables[1]);
                                }

                            }

                        }
                        PostString("本地订购明细数据结构初始化完成！" + time(), asyncOp);
                    }
                    #endregion
                    #region 省市信息
                    //省市信息
                    if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.省市信息))
                    {
                        // Province and city table. A failure here is not recorded in err, so it
                        // does not block the optimisation step.
                        dsDataSource = AWSDS.GetUSR_T0904_26(OLD.GetMaxRowverDataSet("WFPUSER_T1121"));
                        {
                            if (string.IsNullOrEmpty(AWSDS.Err))
                            {
                                if (dsDataSource.Tables.Count == 2)
                                {
                                    OLD.SetTable("WFPUSER_T1121", dsDataSource.Tables[1]);
                                    if (dsDataSource.Tables[1].Rows.Count > 0)
                                        OLD.SynchronousData("WFPUSER_T1121", dsDataSource.Tables[1], "objid");
                                }

                            }

                        }
                        PostString("省市信息整理完成！" + time(), asyncOp);
                    }
                    #endregion
                    #region 公司信息
                    //公司信息
                    if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.公司信息表))
                    {
                        // Company table. Same pattern, and likewise a failure leaves err as it
                        // was.
                        dsDataSource = AWSDS.GetUSR_T0904_48(OLD.GetMaxRowverDataSet("WFPUSER_T0101"));
                        {
                            if (string.IsNullOrEmpty(AWSDS.Err))
                            {
                                if (dsDataSource.Tables.Count == 2)
                                {
                                    OLD.SetTable("WFPUSER_T0101", dsDataSource.Tables[1]);
                                    if (dsDataSource.Tables[1].Rows.Count > 0)
                                        OLD.SynchronousData("WFPUSER_T0101", dsDataSource.Tables[1], "objid");
                                }

                            }

                        }
                        PostString("公司信息表整理完成！" + time(), asyncOp);
                    }
                    #endregion
                    #region 支付方式
                    //支付方式
                    if (Synchronizationdata.Contains(SynchronizationData.全部) || Synchronizationdata.Contains(SynchronizationData.支付方式))
                    {
                        // Payment method table. Its name, with a lower-case t, is passed the same
                        // way to the rowver lookup and to both local calls; a failure leaves err
                        // as it was.
                        dsDataSource = AWSDS.GetUSR_T0904_50(OLD.GetMaxRowverDataSet("WFPCODE_tD0510"));
                        {
                            if (string.IsNullOrEmpty(AWSDS.Err))
                            {
                                if (dsDataSource.Tables.Count == 2)
                                {
                                    OLD.SetTable("WFPCODE_tD0510", dsDataSource.Tables[1]);
                                    if (dsDataSource.Tables[1].Rows.Count > 0)
                                        OLD.SynchronousData("WFPCODE_tD0510", dsDataSource.Tables[1], "objid");
                                }

                            }

                        }
                        PostString("支付方式信息整理完成！" + time(), asyncOp);
                    }
                    #endregion
                    // Optimisation runs only when no section recorded an error. Sections that do
                    // not set err on failure do not block it.
                    if (string.IsNullOrEmpty(err))
                    {
                        PostString("正在优化本地数据！", asyncOp);
                        try
                        {
                            // Receives the current IsKey value through IsKeyWordDisplay.
                            OLD.OptimizationDb(IsKeyWordDisplay);
                        }
                        catch (Exception EX)
                        {
                            // An optimisation failure is shown in a message box and swallowed. It
                            // neither sets err nor reaches the outer catch, so the database file
                            // is kept.
                            System.Windows.Forms.MessageBox.Show("本地库优化异常，优化失败：" + EX.Message);
                        }

                    }

                }
                catch (Exception exc)
                {
                    #region 删除文件
                    // Builds the path of the local order database file so it can be deleted after
                    // any exception in the sections.
                    string appPath = EdbPublic.GetDataPath();
                    string appName = WFPWS_DataSource.getServerUrl().Split('.')[0].Replace(@"http://", "") + "_" + EdbPublic.DBName + "_order.db";
                    // Path and name are joined directly, so GetDataPath's result must already end
                    // with a separator for the name to land inside that folder.
                    if (System.IO.File.Exists(appPath + appName))
                    {
                        System.IO.File.Delete(appPath + appName);
                    }
                    #endregion
                    // The exception message replaces any earlier section error and is what the
                    // caller sees in err.
                    err = exc.Message;


                }



            }
        }

        /// <summary>
        /// Refreshes IsKey and IsKhqx from the same config object without running a sync. Its
        /// parsing mirrors the config step inside execution, so both must change together, or the
        /// flags will depend on which path ran last.
        /// </summary>
        public static void UpdateClientInfo()
        { 
            AllWaitingSynchronizationDataServerBLL AWSDS = new AllWaitingSynchronizationDataServerBLL();
            DataSet dsConfig = new DataSet();//同步数据记录参数
             // Same call as in execution: the config object name with an empty DataSet.
             dsConfig = AWSDS.GetDataSourceByObjname("WT_USR_T0904_109", new DataSet());
             // A failed read leaves both flags unchanged.
             if (string.IsNullOrEmpty(AWSDS.Err))
             {
                 // Same precedence as in execution: (not null and two tables) or three tables.
                 if (dsConfig != null && dsConfig.Tables.Count == 2 || dsConfig.Tables.Count == 3)
                 {
                     if (dsConfig.Tables.Count > 1)
                     {
                         if (dsConfig.Tables[1].Rows.Count > 0)
                         {
                             // objjc equal to "1" turns IsKey on; other text turns it off. An
                             // empty second table leaves it as it was.
                             if (dsConfig.Tables[1].Rows[0]["objjc"].ToString() == "1")
                                 IsKey = true;
                             else
                                 IsKey = false;
                         }
                     }
                     if (dsConfig.Tables.Count > 2)
                     {
                         if (dsConfig.Tables[2].Rows.Count > 0)
                         {
                             // Third table, first row, sets IsKhqx by the same rule.
                             if (dsConfig.Tables[2].Rows[0]["objjc"].ToString() == "1")
                                 IsKhqx = true;
                             else
                                 IsKhqx = false;
                         }
                     }

                 }

             }
        }
        /// <summary>
        /// Nothing runs after the job. Results are left in err and in the static flags.
        /// </summary>
        public override void execover()
        {
            
        }
        /// <summary>
        /// 刷新界面
        /// </summary>
        /// <param name="str"></param>
        /// <param name="asyncOp"></param>
        public void PostString(string str, AsyncOperation asyncOp = null)
        {
            // Packs the text and the operation's user-supplied state into the progress args, so
            // listeners can tell which operation posted it.
            progress = new CalculatePrimeProgressChangedEventArgs(str, asyncOp.UserSuppliedState);
            // AsyncOperation.Post runs the delegate on the synchronization context the operation
            // captured when it was created, not on the thread doing the sync.
            asyncOp.Post(this.onProgressReportDelegate, progress);
        }
        /// <summary>
        /// Second config flag, set from the third table of the config reply by execution and
        /// UpdateClientInfo. Like IsKey, it is static and shared by all instances.
        /// </summary>
        public static Boolean IsKhqx = false;
        /// <summary>
        /// Sync options matched through Contains on Synchronizationdata. OrderPeople and the two
        /// SYNCHRONOUSDATA_ names are aliases with the same values as 全部 and the two
        /// structure-initialisation options, so a list holding an alias runs exactly the same
        /// sections as one holding the original member.
        /// </summary>
        public enum SynchronizationData //枚举同步选项
        {
            /// <summary>
            /// 全部
            /// </summary>
            全部,
            /// <summary>
            /// 分销商信息
            /// </summary>
            分销商信息,
            /// <summary>
            /// 分销商分类信息
            /// </summary>
            分销商分类信息,
            /// <summary>
            /// 员工分销商权限信息
            /// </summary>
            员工分销商权限信息,
            /// <summary>
            /// 分销商品牌等级对照表信息
            /// </summary>
            分销商品牌等级对照表信息,
            /// <summary>
            /// 分销商无权品牌表信息
            /// </summary>
            分销商无权品牌表信息,
            /// <summary>
            /// 分销商仓库对照表
            /// </summary>
            分销商仓库对照表,
            /// <summary>
            /// 分销商等级对照表
            /// </summary>
            分销商等级对照表,
            /// <summary>
            /// 仓库信息
            /// </summary>
            仓库信息,
            /// <summary>
            /// 操作员仓库对照表
            /// </summary>
            操作员仓库对照表,
            /// <summary>
            /// 物流公司
            /// </summary>
            物流公司,
            /// <summary>
            /// 区运费表
            /// </summary>
            区运费表,
            /// <summary>
            /// 区域划分表
            /// </summary>
            区域划分表,
            /// <summary>
            /// 运费分段表
            /// </summary>
            运费分段表,
            /// <summary>
            /// 店铺设置表
            /// </summary>
            店铺设置表,
            /// <summary>
            /// 发票类型
            /// </summary>
            发票类型,
            /// <summary>
            /// 产品相关
            /// </summary>
            产品相关,
            /// <summary>
            /// 产品库存信息表
            /// </summary>
            产品库存信息表,
            /// <summary>
            /// 系统参数信息表
            /// </summary>
            系统参数信息表,
            /// <summary>
            /// 分销商等级价格对照表
            /// </summary>
            分销商等级价格对照表,
            /// <summary>
            /// 客户等级价格对照表
            /// </summary>
            客户等级价格对照表,
            /// <summary>
            /// 客户分类信息表
            /// </summary>
            客户分类信息表,
            /// <summary>
            /// 客户等级信息表
            /// </summary>
            客户等级信息表,
            /// <summary>
            /// 客户信息
            /// </summary>
            客户信息,
            /// <summary>
            /// 促销活动设置
            /// </summary>
            促销活动设置,
            /// <summary>
            /// 促销产品表
            /// </summary>
            促销产品表,
            /// <summary>
            /// 促销赠品表
            /// </summary>
            促销赠品表,
            /// <summary>
            /// 本地订购数据结构初始化
            /// </summary>
            本地订购数据结构初始化,
            /// <summary>
            /// 本地订购明细数据结构初始化
            /// </summary>
            本地订购明细数据结构初始化,
            /// <summary>
            /// 省市信息
            /// </summary>
            省市信息,
            /// <summary>
            /// 公司信息表
            /// </summary>
            公司信息表,
            /// <summary>
            /// 支付方式
            /// </summary>
            支付方式,
            /// <summary>
            /// 客户分类用户权限表
            /// </summary>
            客户分类用户权限表,
            /// <summary>
            /// 店铺用户权限表
            /// </summary>
            店铺用户权限表,
            /// <summary>
            /// 快递用户权限表
            /// </summary>
            快递用户权限表,
            /// <summary>
            /// 订单录入、收银的首次同步: everything
            /// </summary>
            OrderPeople = 全部,
            /// <summary>
            /// 本地订购数据结构
            /// </summary>
            SYNCHRONOUSDATA_WFPUSER_T0404 = 本地订购数据结构初始化,
            /// <summary>
            /// 本地订购明细数据结构
            /// </summary>
            SYNCHRONOUSDATA_WFPUSER_T0408 = 本地订购明细数据结构初始化,
        }
        /// <summary>
        /// Shared by time(). execution starts it once per run and never resets it, so a reused
        /// instance keeps adding to the same total.
        /// </summary>
        private Stopwatch stw = new Stopwatch();
        /// <summary>
        /// 耗时
        /// </summary>
        /// <returns></returns>
        public string time()
        {
            // Holds the formatted elapsed time between stopping and restarting the watch.
            string temp = "";
            // The watch stops only while Elapsed is read and then restarts, so the value is the
            // running total since the start. After 65.25 seconds it returns 耗时：00:01:05.2500000.
            stw.Stop();
            temp = stw.Elapsed.ToString();
            stw.Start();
            return "耗时：" + temp;
        }
    }
}
