/*
 * Replaces the report designer's save handling. The save commands and Closing all write the report
 * layout to the file named by the design panel's Text, then mark the report as saved.
 */
using DevExpress.XtraReports.UserDesigner;
using System.Data.SqlClient;
using DevExpress.XtraReports.Native;
using System.Windows.Forms;
namespace QualeNo.PrintConfig
{
    /// <summary>
    /// 保存模版对象
    /// </summary>
    public class SaveCommandHandler : ICommandHandler
    {
        XRDesignPanel panel;

        public SaveCommandHandler(XRDesignPanel panel)
        {
            this.panel = panel;
        }

        public virtual void HandleCommand(ReportCommand command, object[] args, ref bool handled)
        {
            if (!CanHandleCommand(command)) return;
            Save();
            // handled is set, so the designer does not run its own handling after this save.
            handled = true;
        }
        public virtual bool CanHandleCommand(ReportCommand command)
        {
            // Closing is included, so closing the designer also saves the layout without asking.
            return command == ReportCommand.SaveFile
                || command == ReportCommand.SaveFileAs
                || command == ReportCommand.SaveAll
                || command == ReportCommand.Closing;
        }
        void Save()
        {
            string file = ((System.Windows.Forms.Control)panel).Text;
            panel.Report.SaveLayout(file);
            // Setting the state to Saved clears the designer's changed flag once the layout is
            // written.
            panel.ReportState = ReportState.Saved;
        }

    }
}
