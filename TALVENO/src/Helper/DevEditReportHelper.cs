/*
 * Opens a saved report layout in the DevExpress report designer as a modal dialog, bound to a
 * given DataSet, and writes changes back to the same file. OpenXtraReport loads the layout and
 * then lets the virtual hooks HidePanel, SetXtraReportsProperties and SetHidePanelButton adjust
 * the designer, depending on three flags that are read during that call. If the layout fails to
 * load, the exception text is stored in Err and nothing is shown. The file path is kept in the
 * design panel's Text, which SaveCommandHandler reads to decide where to save.
 */
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraReports.UserDesigner.Native;
using DevExpress.XtraBars.Docking;
using System.Windows.Forms;
using System.Data;
using Localization;
using System;
namespace TALVENO.Helper
{
    public class DevEditReportHelper
    {
        private string _err = "";
        private string filename = "";
        private bool _bRemoveProperties = true;
        private bool _bHidePanel = true;
        private bool _bHidePanleButtons = true;

        public DevEditReportHelper()
        {
            //汉化
            new Chinese();
        }

        public string Err
        {
            get { return _err; }
        }

        /// <summary>
        /// These write-only flags all default to true and are read only inside OpenXtraReport, so
        /// set them before calling it.
        /// </summary>
        public bool RemoveProperties
        {
            set { _bRemoveProperties = value; }
        }
        public bool bHidePanel
        {
            set { _bHidePanel = value; }
        }
        public bool bHidePanleButtons
        {
            set { _bHidePanleButtons = value; }
        }

        public void OpenXtraReport(string filePath, DataSet ds)
        {
            // The path is kept for the designer's Text, which SaveCommandHandler later reads as
            // the save target.
            filename = filePath;

                    XtraReport rep = new XtraReport();
                    if (_bRemoveProperties)
                    {
                        // FilterControlProperties is a static event on XtraReport, so the handler
                        // is attached at the type level rather than to rep.
                        XtraReport.FilterControlProperties += new FilterControlPropertiesEventHandler(OnFilterControlProperties);
                    }
                    try
                    {
                        rep.LoadLayout(filePath);
                    }
                    catch (Exception e)
                    {
                        // A layout that fails to load leaves its exception text in Err, and no
                        // designer is created.
                        _err = e.ToString();
                        return;
                    }


                    rep.DataSource = ds;
                    DevExpress.XtraReports.UserDesigner.XRDesignForm myform = new XRDesignForm();
                    if (_bHidePanel)
                    {
                        HidePanel(myform);
                    }
                    SetXtraReportsProperties(rep);
                    // ActiveDesignPanel exists only after the report is opened, so the Text, panel
                    // and handler steps must follow OpenReport.
                    myform.DesignMdiController.OpenReport(rep);
                    //把路径放到打开窗体的text便于保存
                    myform.Text = filename;
                    myform.DesignMdiController.ActiveDesignPanel.Text = filename == null ? "" : filename;
                    XRDesignPanel panel = myform.DesignMdiController.ActiveDesignPanel;
                    if (_bHidePanleButtons)
                    {
                        SetHidePanelButton(panel);
                    }
                    // The handler is added before ShowDialog so that save commands issued while
                    // the dialog is open go to SaveLayout on the stored path.
                    panel.AddCommandHandler(new SaveCommandHandler(panel));


                    // ShowDialog blocks until the designer closes, and only then is the report
                    // closed on the panel.
                    myform.ShowDialog();

                    panel.CloseReport();
       
           
        }

        /// <summary>
        /// This is an empty virtual hook for subclasses. It runs whenever the static event fires
        /// once RemoveProperties has attached it.
        /// </summary>
        public virtual void OnFilterControlProperties(object sender, FilterControlPropertiesEventArgs e)
        {
        }
        /// <summary>
        /// This is an empty hook for subclasses. It runs after the data source is set and before
        /// the report opens in the designer.
        /// </summary>
        public virtual void SetXtraReportsProperties(XtraReport myXtraReport)
        {

        }
        public virtual void HidePanel(XRDesignForm form)
        {
            // Each dock panel is fetched by type and cast. The explorer, error list and
            // group-and-sort panels are hidden, the field list stays visible but without its
            // parameters node, and the layout toolbar is turned off.
            ReportExplorerDockPanel reportExp = (ReportExplorerDockPanel)form.DesignDockManager[DesignDockPanelType.ReportExplorer];
            reportExp.Visibility = DockVisibility.Hidden;
            ErrorListDockPanel panel = (ErrorListDockPanel)form.DesignDockManager[DesignDockPanelType.ErrorList];
            panel.Visibility = DockVisibility.Hidden;
            FieldListDockPanel fieldPanel = (FieldListDockPanel)form.DesignDockManager[DesignDockPanelType.FieldList];
            fieldPanel.ShowParametersNode = false;
            GroupAndSortDockPanel groupPanel = (GroupAndSortDockPanel)form.DesignDockManager[DesignDockPanelType.GroupAndSort];
            groupPanel.Visibility = DockVisibility.Hidden;
            form.DesignBarManager.LayoutToolbar.Visible = false;
            form.DesignBarManager.ShowFullMenusAfterDelay = true;
        }

        /// <summary>
        /// 设置XRDesignPanel内哪些工具可见，哪些工具不可见
        /// DevExpress.XtraReports.UserDesigner.ReportCommand
        /// </summary>
        public virtual void SetHidePanelButton(XRDesignPanel panel)
        {
            // CommandVisibility.None hides these commands. SaveFile and SaveFileAs are not in the
            // list, so they stay available for SaveCommandHandler.
            panel.SetCommandVisibility(new ReportCommand[] 
            {
                ReportCommand.NewReport,                     //新建报表
                ReportCommand.SaveAll,                       //全部保存
                ReportCommand.OpenFile,                      //打开报表
                ReportCommand.ShowHTMLViewTab,               //HTML视图页
                ReportCommand.NewReportWizard,               //新建报表向导
                ReportCommand.ShowTabbedInterface,           //选项卡界面
                ReportCommand.MdiTileVertical,               //垂直平铺
                ReportCommand.ShowScriptsTab,                //脚本页
                ReportCommand.Exit,                          //退出
                ReportCommand.MdiCascade,                    //层叠窗口
                ReportCommand.MdiTileHorizontal,             //水平平铺
                ReportCommand.ShowWindowInterface            //窗口界面
            }, CommandVisibility.None);//None 隐藏
        }

    }

    /// <summary>
    /// Intercepts save commands and Closing, writing the layout to the path held in the panel's
    /// Text. Setting handled to true stops the designer's own handling of the command, such as
    /// showing its save dialog.
    /// </summary>
    public class SaveCommandHandler : ICommandHandler
        {
            private XRDesignPanel panel;
            public SaveCommandHandler(XRDesignPanel panel)
            {
                this.panel = panel;
            }
            public virtual void HandleCommand(DevExpress.XtraReports.UserDesigner.ReportCommand command, object[] args, ref bool handled)
            {
                if (!CanHandleCommand(command)) return;
                Save();
                handled = true;
            }
            public virtual bool CanHandleCommand(DevExpress.XtraReports.UserDesigner.ReportCommand command)
            {
                // Because Closing is included, closing the report in the designer also writes the
                // layout to the file.
                return command == ReportCommand.SaveFile ||
                     command == ReportCommand.SaveFileAs ||
                     command == ReportCommand.SaveAll ||
                     command == ReportCommand.Closing;
            }
            private void Save()
            {
                string filename = panel.Text;
                panel.Report.SaveLayout(filename);
                // Marking the report as Saved stops the designer from treating it as modified
                // after the write.
                panel.ReportState = ReportState.Saved;
            }
        }




}
