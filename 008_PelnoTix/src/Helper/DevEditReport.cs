/*
 * Opens a saved report layout in a modal DevExpress end-user designer, bound to a given DataSet,
 * and can trim what the user sees or may change. OpenXtraReport drives the whole flow: it loads
 * the layout, binds the data, runs the optional trimming steps, opens the report in the designer,
 * registers a save handler and blocks until the dialog closes. The three write-only flags must be
 * set before that call. Each defaults to false, which leaves the designer in its full form. The
 * virtual methods let a subclass change each trimming step.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraReports.UI;
using PelnoTix.ZENDAZOUserControl;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars;
using TALVENO.Helper;


namespace PelnoTix.Helper
{
    public class DevEditReport
    {
        /// <summary>
        /// Holds the full exception text of a failed layout load. A later successful call does not
        /// clear it.
        /// </summary>
        private string _err = "";
        private bool _bRemoveProperties = false;
        public string Err { get { return _err; } }

        /// <summary>
        /// Write-only switch read by OpenXtraReport, so it only has an effect when set before that
        /// call.
        /// </summary>
        public bool RemoveProperties { set { _bRemoveProperties = value; } }

        private bool _bHidePanel = false;
        public bool bHidePanel { set { _bHidePanel = value; } }

        private bool _bHidePanleButtons = false;
        public bool bHidePanleButtons { set { _bHidePanleButtons = value; } }

        public void OpenXtraReport(string filePath,System.Data.DataSet ds)
        {
            XtraReport myReport1 = new XtraReport();
            // FilterControlProperties is reached through the type, so it is static. Once
            // subscribed, the filter applies to every XtraReport edited in a designer in the
            // process, not only to this one.
            if (_bRemoveProperties)
                XtraReport.FilterControlProperties += new FilterControlPropertiesEventHandler(OnFilterControlProperties);

            // A failed load is stored in Err instead of being thrown. The designer still opens,
            // with the empty report created above.
            try
            {
                myReport1.LoadLayout(filePath);
            }
            catch (System.Exception ex)
            {
                _err = ex.ToString();
            }
            // Assigned after LoadLayout, so this DataSet takes precedence over any data source the
            // loaded layout set.
            myReport1.DataSource = ds;
                        //for 模板自定义属性调整
            XRDesignForm rDes1 = new XRDesignForm();

            // Panel trimming works on the form alone and needs no open report, so it can run
            // before OpenReport.
            if (_bHidePanel)
                HidePanel(rDes1);
            SetXtraReportsProperties(myReport1);

            rDes1.DesignMdiController.OpenReport(myReport1);
            // ActiveDesignPanel is read only after OpenReport, so it is the panel holding
            // myReport1. Both the button trimming and the save handler depend on that panel.
            XRDesignPanel panel = (XRDesignPanel)rDes1.DesignMdiController.ActiveDesignPanel;
             
            if (_bHidePanleButtons)
                SetHidePanelButton(panel);

            panel.AddCommandHandler(new SaveCommandHandler(panel));

            // ShowDialog blocks until the user closes the designer. Only then is the report closed
            // on the panel.
            rDes1.ShowDialog();
            panel.CloseReport();

        }

        //调整自定义报表属性
         
        public virtual void OnFilterControlProperties(object sender, FilterControlPropertiesEventArgs e)
        {
            // Only the report object itself is filtered. Its bands and controls keep all their
            // properties.
            if (e.Control is XtraReport)
            {
                e.Properties.Remove("ReportSource");
                e.Properties.Remove("Scripts");
                e.Properties.Remove("Bands");
                e.Properties.Remove("ShowPrintStatusDialog");
                e.Properties.Remove("ShowPrintMarginsWarning");
                e.Properties.Remove("Parameters");
                e.Properties.Remove("RequestParameters");
                e.Properties.Remove("DefaultPrinterSettingsUsing");
                e.Properties.Remove("XmlDataPath");
                e.Properties.Remove("DetailPrintCount");
                e.Properties.Remove("DetailPrintCountOnEmptyDataSource");
                e.Properties.Remove("DrawGrid");
                e.Properties.Remove("SnapGridSize");
                e.Properties.Remove("SnapToGrid");
                e.Properties.Remove("SnappingMode");
                e.Properties.Remove("DisplayName");
                e.Properties.Remove("MeasureUnits");
                e.Properties.Remove("ExportOptions");
                e.Properties.Remove("ScriptLanguage");
                e.Properties.Remove("ScriptReferences");
                e.Properties.Remove("ShowPreviewMarginLines");
                e.Properties.Remove("PrintOnEmptyDataSource");
                e.Properties.Remove("VerticalContentSplitting");
                e.Properties.Remove("StyleSheetPath");
                e.Properties.Remove("StyleSheet");
                e.Properties.Remove("FormattingRuleSheet");
                e.Properties.Remove("FormattingRules");
                e.Properties.Remove("PaperName");
                e.Properties.Remove("Landscape");
                e.Properties.Remove("Bookmark");
                e.Properties.Remove("Name");
                e.Properties.Remove("DataSourceSchema");
                e.Properties.Remove("DesignerOptions");
                e.Properties.Remove("Tag");
                e.Properties.Remove("CalculatedFields");
                e.Properties.Remove("DataMember");
                e.Properties.Remove("DataSource");
                e.Properties.Remove("DataAdapter");
                e.Properties.Remove("Visible");
                e.Properties.Remove("ExportOptions");
                e.Properties.Remove("FilterString");
                e.Properties.Remove("Watermark");
                e.Properties.Remove("XMLDataPath");
            }

        }

        /// <summary>
        /// Runs before OpenReport, so the fixed Name is already set when the designer loads the
        /// report. Override it to set other properties as well.
        /// </summary>
        public virtual void SetXtraReportsProperties(XtraReport myXtraReport)
        {

            myXtraReport.Name = "小票调整";
        }

        /// <summary>
        /// Hides the report explorer, error list and group-and-sort panels and the layout toolbar,
        /// and drops the parameters node from the field list. Each cast expects the dock manager to
        /// return that panel type for the given key.
        /// </summary>
        public virtual void HidePanel(XRDesignForm form)
        {
            ReportExplorerDockPanel res = (ReportExplorerDockPanel)form.DesignDockManager[DesignDockPanelType.ReportExplorer];
            res.Visibility = DockVisibility.Hidden;


            ErrorListDockPanel et = (ErrorListDockPanel)form.DesignDockManager[DesignDockPanelType.ErrorList];
            et.Visibility = DockVisibility.Hidden;

            FieldListDockPanel fl = (FieldListDockPanel)form.DesignDockManager[DesignDockPanelType.FieldList];
            fl.ShowParametersNode = false;

            GroupAndSortDockPanel gs = (GroupAndSortDockPanel)form.DesignDockManager[DesignDockPanelType.GroupAndSort];
            gs.Visibility = DockVisibility.Hidden;

            form.DesignBarManager.LayoutToolbar.Visible = false;
            form.DesignBarManager.ShowFullMenusAfterDelay = true;
        }


        /// <summary>
        /// Hides every listed command with CommandVisibility.None. The panel passed in must already
        /// hold the opened report.
        /// </summary>
        public virtual void SetHidePanelButton(XRDesignPanel panel)
        {
            panel.SetCommandVisibility(new ReportCommand[] {
                ReportCommand.Open,
                ReportCommand.Pagesetup,
                ReportCommand.Copy,
                ReportCommand.SubBandEdit,
                ReportCommand.ToTall,
                ReportCommand.SubBandRemove,
                ReportCommand.Paste,
                ReportCommand.Duplicate,
                ReportCommand.Holizontal,
                ReportCommand.Remove,			// Remove
                ReportCommand.Zoom,
                ReportCommand.FullBar,
                ReportCommand.Parameters,
                ReportCommand.DefaultFont,
                ReportCommand.FormatStyle,
                ReportCommand.ViewOutPut,
                ReportCommand.Preview
                }, CommandVisibility.None);
        }
    }
}
