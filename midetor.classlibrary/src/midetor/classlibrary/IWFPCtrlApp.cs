using System.Data;

namespace midetor.classlibrary
{
    /// <summary>Application settings a control carries; no member of it is read yet.</summary>
    public class MIDETORCtrlApp
    {
    }

    /// <summary>A control that carries application settings (appCtrl).</summary>
    public interface IWFPCtrlApp
    {
        MIDETORCtrlApp appCtrl { get; set; }
    }

    /// <summary>A code input whose choices come from a code table (objname = code, objjc = text).</summary>
    public interface IDataCode
    {
        DataTable DataCode { get; set; }
    }

    /// <summary>A page of MIDETORTabControl, titled by its text.</summary>
    public class MIDETORTabPage : DevExpress.XtraTab.XtraTabPage
    {
        public MIDETORTabPage()
        {
        }

        public MIDETORTabPage(string text)
        {
            this.Text = text;
            this.Name = text;
        }
    }
}
