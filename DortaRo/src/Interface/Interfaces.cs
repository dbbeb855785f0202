// The engine's own interfaces that the first commit uses and does not declare, written from their callers.
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using DortaRo.Common;

namespace DortaRo.Interface
{
    /// <summary>Order download of one shop (OPTrade, OPIncrementTrade), chosen by OpTradeFactory.</summary>
    public interface IOPTrade
    {
        DataRow Dr { get; set; }

        void Execute(string connection, Type var, out DataRow dr_New, object obj, MethodInfo men1, string opType, Dictionary<string, string> dic_exit, threadList arr, bool is_Guard, Dictionary<string, bool> dic_Lock, Dictionary<string, ThreadRun> dic_thread, string exprie = "360", string webUrl = null);
    }

    /// <summary>Refund download of one shop (OPRefunds, OPIncrementRefund), chosen by OpRefundFactory.</summary>
    public interface IOPRefund
    {
        DataRow Dr { get; set; }

        void Execute(string connection, Type var, object obj, MethodInfo men1, string opType, Dictionary<string, string> dic_exit, threadList arr, bool is_Guard, Dictionary<string, bool> dic_Lock, Dictionary<string, ThreadRun> dic_thread, string exprie = "30", string webUrl = null);
    }

    /// <summary>Base of the interfaces a platform plug-in implements for the engine.</summary>
    public interface IOpenBase
    {
    }

    /// <summary>The JIT calculated-inventory job.</summary>
    public interface ICalculatedInventory
    {
        void ExecOPJITGetCalculateInventoryOrders(string connection, DataRow drShop, object obj, MethodInfo men1, string opType, Dictionary<string, string> dic_exit, threadList arr, Type var = null, string webUrl = null);
    }

    /// <summary>Keeps the platforms' listing (上下架) messages.</summary>
    public interface IPlatUpDownMessage
    {
        void SetPlatUpDownMessage(DataRow drData, string plattype, string errMsg);
    }

    /// <summary>A plug-in that checks the shop's authorisation before a job runs; a failure stops the job.</summary>
    public interface IAuthentication
    {
        AuthenticationResult Authenticate(DataRow drShop, string opType, string runbatch);
    }

    /// <summary>A plug-in that issues electronic invoices (开具阿里电子发票).</summary>
    public interface IElectronicInvoiceService
    {
        void ElectronicInvoiceInit(DataRow drShop, string runbatch, out string errors);

        DataTable Create(DataRow drShop, DataTable dtData, DataTable dtConfig, out string errors);
    }
}
