using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Threading;

namespace TALVENO.Server.BLL
{
    /// <summary>
    /// 异步服务器操作
    /// </summary>
    public class AsynchronousServerBLL : Component
    {
        // Keep track of outstanding tasks.

        public HybridDictionary userStateToLifetime =
            new HybridDictionary();

        // Clients expect progress updates in the UI thread.
        public SendOrPostCallback onProgressReportDelegate;

        // Clients expect to be notified of success or failure
        // in the UI thread.
        public SendOrPostCallback onCompletedDelegate;

        /// <summary>
        /// Component container owned by this instance and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Public constructor with one parameter
        /// </summary>
        public AsynchronousServerBLL(IContainer container)
        {
            // Registers this component with the given container so the container will dispose it.
            // A null container throws here.
            container.Add(this);
            InitializeComponent();
            InitializeDelegates();
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Public constructor with no parameters
        /// </summary>
        public AsynchronousServerBLL()
        {
            InitializeDelegates();
            InitializeComponent();
        }

        /// <summary>
        /// Initializes delegates used to raise progress and completion
        /// events.
        /// </summary>
        protected virtual void InitializeDelegates()
        {
            // These callbacks are posted through AsyncOperation, so the events run on the thread
            // that created the operation, usually the UI thread.
            onProgressReportDelegate =
                new SendOrPostCallback(ReportProgress);

            onCompletedDelegate =
                new SendOrPostCallback(CalculateCompleted);
        }
        #region "事件处理器"



        /// <summary>
        /// Disposes of resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void CalculateCompleted(object operationState)
        {
            CalculatePrimeCompletedEventArgs e =
                operationState as CalculatePrimeCompletedEventArgs;

            OnCalculatePrimeCompleted(e);
        }

        // This method is invoked via the AsyncOperation object,
        // so it is guaranteed to be executed on the correct thread.
        private void ReportProgress(object state)
        {
            ProgressChangedEventArgs e =
                state as ProgressChangedEventArgs;
            OnProgressChanged(e);
        }



        /// <summary>
        /// Raises the CalculatePrimeCompleted event.
        /// </summary>
        protected void OnCalculatePrimeCompleted(CalculatePrimeCompletedEventArgs e)
        {
            if (CalculatePrimeCompleted != null)
            {
                CalculatePrimeCompleted(this, e);
            }
        }
        protected void OnProgressChanged(ProgressChangedEventArgs e)
        {
            if (ProgressChanged != null)
            {
                // Unlike the completion event, this handler receives only the args and no sender.
                ProgressChanged(e);
            }
        }
        #endregion "事件处理器"
        /// <summary>
        /// 任务取消通知
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public bool TaskCanceled(object taskId)
        {
            // A task counts as canceled once its id is missing from the dictionary. An id that was
            // never registered also reads as canceled.
            return (userStateToLifetime[taskId] == null);
        }
        /// <summary>
        /// This is the method that does the actual work: it runs
        /// execution, then execover, and raises the completion event.
        /// </summary>
        public virtual void CalculateWorker(AsyncOperation asyncOp)
        {
            // Check that the task is still active.
            // The operation may have been canceled before
            // the thread was scheduled.

            Exception e = null;

            // The check is skipped work, not an abort: execover and the completion event still run
            // for a canceled task.
            if (!TaskCanceled(asyncOp.UserSuppliedState))
            {
                try
                {
                    execution(asyncOp);
                }
                catch (Exception eFile)
                {
                    // Exceptions thrown by execution are not rethrown. They are passed to handlers
                    // as the completion event's Error.
                    e = eFile;
                }
            }
            // execover runs on the worker thread whether the task ran, failed, or was canceled.
            this.execover();
            // Raise the appropriate completion event.
            CompletionMethod(e, TaskCanceled(asyncOp.UserSuppliedState), asyncOp);
        }


        /// <summary>
        /// 运行方法执行前的初始化方法
        /// </summary>
        public virtual void execution(AsyncOperation asyncOp)
        {
        }
        /// <summary>
        /// 方法执行完后的清理方法
        /// </summary>
        public virtual void execover()
        {
        }

        public class CalculatePrimeProgressChangedEventArgs : ProgressChangedEventArgs
        {
            /// <summary>
            /// Only the msg constructor sets this. Args built from a percentage keep an empty Msg.
            /// </summary>
            private string msg = "";
            /// <summary>
            /// 自定义日志输出构造
            /// </summary>
            /// <param name="progressPercentage">进度</param>
            /// <param name="userToken">任务ID</param>
            public CalculatePrimeProgressChangedEventArgs(int progressPercentage, object userToken)
                : base(progressPercentage, userToken)
            { }

            /// <summary>
            /// 自定义信息构造
            /// </summary>
            /// <param name="msg">需要显示的信息</param>
            /// <param name="userToken">任务ID</param>
            public CalculatePrimeProgressChangedEventArgs(string msg, object userToken)
                : base(1, userToken)
            {
                this.msg = msg;
            }
            /// <summary>
            /// 信息
            /// </summary>
            public string Msg
            {
                get { return this.msg; }
            }
        }

        /// <summary>
        /// This delegate must be used when calling WorkerEventHandler asynchronously.
        /// </summary>
        public delegate void WorkerEventHandler(AsyncOperation asyncOp);

        private void CompletionMethod(Exception exception, bool canceled,
                                      AsyncOperation asyncOp)
        {
            // A canceled task was already removed by CancelAsync. A finished one is removed here
            // so its id can be reused.
            if (!canceled)
            {
                lock (userStateToLifetime.SyncRoot)
                {
                    userStateToLifetime.Remove(asyncOp.UserSuppliedState);
                }
            }

            CalculatePrimeCompletedEventArgs e =
                new CalculatePrimeCompletedEventArgs(exception, canceled, asyncOp.UserSuppliedState);

            // End the task. The asyncOp object is responsible 
            // for marshaling the call.
            asyncOp.PostOperationCompleted(onCompletedDelegate, e);
        }

        /// <summary>
        /// 异步执行
        /// </summary>
        /// <param name="taskId"></param>
        public virtual void CalculatePrimeAsync(object taskId)
        {
            // Create an AsyncOperation for taskId.
            AsyncOperation asyncOp = AsyncOperationManager.CreateOperation(taskId);

            // Multiple threads will access the task dictionary,
            // so it must be locked to serialize access.
            lock (userStateToLifetime.SyncRoot)
            {
                // Task ids must be unique among running tasks. Reusing a live id throws before any
                // work starts.
                if (userStateToLifetime.Contains(taskId))
                {
                    throw new ArgumentException("已存在此任务号！", "taskId");
                }
                userStateToLifetime[taskId] = asyncOp;
            }

            // Start the asynchronous operation.
            WorkerEventHandler workerDelegate =
                new WorkerEventHandler(CalculateWorker);
            // The delegate's BeginInvoke runs the worker on a thread-pool thread, and EndInvoke is
            // never called.
            workerDelegate.BeginInvoke(asyncOp, null, null);
        }
        public void CancelAsync(object taskId)
        {
            // The lookup is outside the lock. Cancelling only removes the id, and a running
            // execution must poll TaskCanceled to stop early.
            AsyncOperation asyncOp = userStateToLifetime[taskId] as AsyncOperation;
            if (asyncOp != null)
            {
                lock (userStateToLifetime.SyncRoot)
                {
                    userStateToLifetime.Remove(taskId);
                }
            }
        }

        public event CalculatePrimeCompletedEventHandler CalculatePrimeCompleted;

        public event ProgressChangedEventHandler ProgressChanged;
        public delegate void CalculatePrimeCompletedEventHandler(object sender,
           CalculatePrimeCompletedEventArgs e);

        public delegate void ProgressChangedEventHandler(ProgressChangedEventArgs e);
    }
}
