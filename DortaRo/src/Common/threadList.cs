/*
 * Holds worker Thread objects in an ArrayList and finds them by Thread.Name, which the Dispose
 * overloads build as the operation type followed by 主帐号 and 店铺编号. Every static method here locks
 * the list's SyncRoot. The Dispose overloads take the matching thread out of the list and abort
 * it, while DisposeTrade only takes it out and logs. Two Dispose overloads then wait for the
 * aborted thread outside the lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using System.Data;

namespace DortaRo.Common
{
    public class threadList : ArrayList
    {
        public threadList()
            : base()
        { }

        /// <summary>
        /// 判断线程是否存在
        /// </summary>
        /// <param name="trL">线程队列</param>
        /// <param name="threadName">线程名称</param>
        /// <returns>返回bool类型</returns>
        public static bool ThreadExists(threadList trL, string threadName)
        {
            // Taking the same SyncRoot lock as the removal methods means a lookup here does not
            // overlap a removal here.
            lock (trL.SyncRoot)
            {
                foreach (Object obj in trL)
                {
                    // Every entry is cast to Thread, so anything else added to the list makes this
                    // throw InvalidCastException.
                    Thread tr = (Thread)obj;
                    if (tr.Name == threadName)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 清理线程
        /// </summary>
        /// <param name="trL"></param>
        /// <param name="threadName"></param>
        public static void Dispose(threadList trL, string threadName)
        {
            int i;
            Thread tr;
            lock (trL.SyncRoot)
            {
                // Count is read inside the lock, so no other locked caller here can change the
                // list during the scan.
                i = trL.Count;
                // The scan runs from the end of the list, so the most recently added thread with
                // the name is the one removed.
                for (; i > 0; i--)
                {
                    tr = (Thread)trL[i - 1];
                    if (tr.Name == threadName)
                    {
                        try
                        {
                            //中止线程释放资源
                            trL.RemoveAt(i - 1);
                            // The entry is taken out before Abort; if Abort throws, the entry
                            // stays out, the error goes to rundebug.log and the scan moves on to
                            // earlier entries with the same name.
                            tr.Abort();
                            break;
                        }
                        catch (Exception e)
                        {
                            Log.WriteLogs(string.Empty, string.Empty, string.Empty, e.ToString() + "DortaRo.Common.threadList Method:Dispose. line :25 + \\n ", Application.StartupPath + "\\rundebug.log", false);
                        }
                    }
                }
            }
        }

        public static Thread GetThread(threadList trL, string threadName)
        {
            lock (trL.SyncRoot)
            {
                // Returns the first thread with the name counting from the front, whereas Dispose
                // removes from the back.
                foreach (Object obj in trL)
                {
                    Thread tr = (Thread)obj;
                    if (tr.Name == threadName)
                    {
                        return tr;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 清理线程
        /// </summary>
        /// <param name="trL"></param>
        /// <param name="dr"></param>
        /// <param name="op"></param>
        public static void Dispose(threadList trL, DataRow dr, string op)
        {
            // A row without a 店铺编号 column gives op plus 主帐号 alone, matching the key
            // RunList.stopRun builds.
            string threadName = op + dr["主帐号"].ToString() + ((dr.Table.Columns.Contains("店铺编号")) ? dr["店铺编号"].ToString() : "");
            int i;
            Thread tr, aborted = null;
            lock (trL.SyncRoot)
            {
                i = trL.Count;
                for (; i > 0; i--)
                {
                    tr = (Thread)trL[i - 1];
                    if (tr.Name == threadName)
                    {
                        try
                        {
                            //中止线程释放资源
                            trL.Remove(trL[i - 1]);
                            tr.Abort();
                            // aborted is recorded only after Abort returns, so a failed abort
                            // skips the wait below.
                            aborted = tr;
                            break;
                        }
                        catch (ThreadAbortException e)
                        {
                            Log.WriteLogs(string.Empty, "Dispose", threadName, e.ToString() + "DortaRo.Common.threadList Method:Dispose. line :85 + \\n ", Application.StartupPath + "\\rundebug.log", false);
                        }
                        catch (Exception e)
                        {
                            Log.WriteLogs(string.Empty, "Dispose", threadName, e.ToString() + "DortaRo.Common.threadList Method:Dispose. line :76 + \\n ", Application.StartupPath + "\\rundebug.log", false);
                            GC.Collect();
                        }
                    }
                }
            }
            // The abort is waited for once the list lock is released, and for at most a minute, so
            // a worker whose abort is deferred holds up no thread waiting on the lock.
            if (aborted != null)
            {
                aborted.Join(60000);
                GC.Collect();
            }
        }
        /// <summary>
        /// 清理线程
        /// </summary>
        /// <param name="trL"></param>
        /// <param name="Zh"></param>
        /// <param name="shopId"></param>
        /// <param name="op"></param>
        public static void Dispose(threadList trL, string Zh, string shopId, string op)
        {
            // Zh and shopId are joined straight after op, giving the same name as the DataRow
            // overload when the row holds those values.
            string threadName = op + Zh + shopId;
            int i;
            Thread tr, aborted = null;
            lock (trL.SyncRoot)
            {
                i = trL.Count;
                for (; i > 0; i--)
                {
                    tr = (Thread)trL[i - 1];
                    if (tr.Name == threadName)
                    {
                        try
                        {
                            ////中止线程释放资源
                            trL.Remove(trL[i - 1]);
                            tr.Abort();
                            // As in the DataRow overload, aborted is set only after Abort returns;
                            // an exception is logged and the scan continues.
                            aborted = tr;
                            break;
                        }
                        catch (Exception e)
                        {
                            Log.WriteLogs(string.Empty, "Dispose", threadName, e.ToString() + "DortaRo.Common.threadList Method:Dispose. line :76 + \\n ", Application.StartupPath + "\\rundebug.log", false);
                        }
                    }
                }
            }
            // The abort is waited for once the list lock is released, and for at most a minute, so
            // a worker whose abort is deferred holds up no thread waiting on the lock.
            if (aborted != null)
            {
                aborted.Join(60000);
                GC.Collect();
            }
        }

        public static void DisposeTrade(threadList trList, string dbName, string shopId, string className, string op, string ss)
        {
            // The name is built like the other overloads; className only picks the log file
            // DRChange_<className>Delete.log, and ss is the text written there.
            string threadName = op + dbName + shopId;
            int i;
            Thread tr;
            lock (trList.SyncRoot)
            {
                i = trList.Count;
                for (; i > 0; i--)
                {
                    tr = (Thread)trList[i - 1];
                    if (tr.Name == threadName)
                    {
                        try
                        {
                            ////中止线程释放资源
                            trList.Remove(trList[i - 1]);
                            // There is no Abort here: the thread is only dropped from the list, so
                            // ThreadExists and GetThread stop finding it.
                            Log.WriteLogs(string.Empty, string.Empty, "OP" + className + "." + className, ss, Application.StartupPath + "\\DRChange_" + className + "Delete.log", false);
                            break;
                        }
                        catch (Exception e)
                        {
                            Log.WriteLogs(string.Empty, "Dispose", threadName, e.ToString() + "DortaRo.Common.threadList Method:Dispose. line :76 + \\n ", Application.StartupPath + "\\rundebug.log", false);
                        }
                    }

                }
            }
        }
    }
}
