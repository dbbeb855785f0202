using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
namespace midetor.classlibrary.chart
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode, CompilerGenerated]
    internal class Resourcecn1
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;
        internal Resourcecn1()
        {
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager("midetor.classlibrary.chart.Resourcecn1", typeof(Resourcecn1).Assembly);
                    resourceMan = resourceManager;
                }
                return resourceMan;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        internal static string copied_to_clip
        {
            get
            {
                return ResourceManager.GetString("copied_to_clip", resourceCulture);
            }
        }
        internal static string copy
        {
            get
            {
                return ResourceManager.GetString("copy", resourceCulture);
            }
        }
        internal static string page_setup
        {
            get
            {
                return ResourceManager.GetString("page_setup", resourceCulture);
            }
        }
        internal static string print
        {
            get
            {
                return ResourceManager.GetString("print", resourceCulture);
            }
        }
        internal static string save_as
        {
            get
            {
                return ResourceManager.GetString("save_as", resourceCulture);
            }
        }
        internal static string set_default
        {
            get
            {
                return ResourceManager.GetString("set_default", resourceCulture);
            }
        }
        internal static string show_val
        {
            get
            {
                return ResourceManager.GetString("show_val", resourceCulture);
            }
        }
        internal static string title_def
        {
            get
            {
                return ResourceManager.GetString("title_def", resourceCulture);
            }
        }
        internal static string undo_all
        {
            get
            {
                return ResourceManager.GetString("undo_all", resourceCulture);
            }
        }
        internal static string unpan
        {
            get
            {
                return ResourceManager.GetString("unpan", resourceCulture);
            }
        }
        internal static string unzoom
        {
            get
            {
                return ResourceManager.GetString("unzoom", resourceCulture);
            }
        }
        internal static string x_title_def
        {
            get
            {
                return ResourceManager.GetString("x_title_def", resourceCulture);
            }
        }
        internal static string y_title_def
        {
            get
            {
                return ResourceManager.GetString("y_title_def", resourceCulture);
            }
        }
    }
}
namespace midetor.classlibrary
{
    public class TreeGridNodeEventBase
    {
        private TreeGridNode _node;
        public TreeGridNodeEventBase(TreeGridNode node)
        {
            this._node = node;
        }
        public TreeGridNode Node
        {
            get
            {
                return this._node;
            }
        }
    }
    public class CollapsingEventArgs : CancelEventArgs
    {
        private TreeGridNode _node;
        private CollapsingEventArgs()
        {
        }
        public CollapsingEventArgs(TreeGridNode node)
        {
            this._node = node;
        }
        public TreeGridNode Node
        {
            get
            {
                return this._node;
            }
        }
    }
    public class CollapsedEventArgs : TreeGridNodeEventBase
    {
        public CollapsedEventArgs(TreeGridNode node) : base(node)
        {
        }
    }
    public class ExpandingEventArgs : CancelEventArgs
    {
        private TreeGridNode _node;
        private ExpandingEventArgs()
        {
        }
        public ExpandingEventArgs(TreeGridNode node)
        {
            this._node = node;
        }
        public TreeGridNode Node
        {
            get
            {
                return this._node;
            }
        }
    }
    public class ExpandedEventArgs : TreeGridNodeEventBase
    {
        public ExpandedEventArgs(TreeGridNode node) : base(node)
        {
        }
    }
    public class MIDETORRadioGroup : DevExpress.XtraEditors.RadioGroup, MIDETORPublic.IValidateable, IWFPCtrlApp
    {
        private System.ComponentModel.IContainer components = null;
        private MIDETORCtrlApp _appCtrl;
        private object datasoure;
        private bool m_Mustable;
        private string m_Descript;
        private Label m_Label;
        private MIDETORPublic.LableLayout m_Layout;
        private bool m_AutoLayoutLable;
        private Label m_TitleLabel;
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackColor = Color.Transparent;
            this.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.ResumeLayout(false);
        }
        public MIDETORRadioGroup()
        {
            this.InitializeComponent();
        }
        public MIDETORRadioGroup(int MaxLength,DataTable DT)
        {
            this.InitializeComponent();
            this.DataSoure = DT;
        }
        public MIDETORCtrlApp appCtrl
        {
            get
            {
                if (this._appCtrl == null)
                {
                    this._appCtrl = new MIDETORCtrlApp();
                }
                return this._appCtrl;
            }
            set
            {
                this._appCtrl = value;
            }
        }
        public object DataSoure
        {
            get
            {
                return this.datasoure;
            }
            set
            {
                if (value != null && value.GetType().Equals(typeof(System.Data.DataTable)))
                {
                    DataTable dt = (DataTable)value;
                    if (dt.Columns.Contains("objname") && dt.Columns.Contains("objjc"))
                    {
                        if (dt.Columns.Contains("objorder"))
                        {
                            dt.DefaultView.Sort = "objorder";
                        }
                        // A new table replaces the options of the one before.
                        this.Properties.Items.Clear();
                        for (int i = 0; i < dt.DefaultView.Count; i++)
                        {
                            if (!string.IsNullOrEmpty(dt.DefaultView[i]["objname"].ToString()))
                            {
                                this.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(dt.DefaultView[i]["objname"], dt.DefaultView[i]["objjc"].ToString()));
                            }
                        }

                    }

                }
                this.datasoure = value;
            }
        }
        public override string Text
        {
            get
            {
                if (this.EditValue != null)
                {
                    return this.EditValue.ToString();
                }
                return "";
            }
            set
            {
                this.EditValue = value;
            }
        }
        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (this.DataBindings.Count > 0)
            {
                for (int i = 0; i < this.DataBindings.Count; i++)
                {
                    DataBindings[i].WriteValue();
                }
            }
        }
        public void ItemsAdd(object value,string description)
        {
            this.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(value, description));
        }
        public bool Mustable
        {
            get
            {
                return this.m_Mustable;
            }
            set
            {
                this.m_Mustable = value;
            }
        }
        public string Descript
        {
            get
            {
                return this.m_Descript;
            }
            set
            {
                this.m_Descript = value;
            }
        }
        
        public Label OwnedLabel
        {
            get
            {
                return this.m_Label;
            }
            set
            {
                this.m_Label = value;
                MIDETORPublic.Utility.LayoutLabel(this, false);
            }
        }
        public MIDETORPublic.LableLayout LabelLayout
        {
            get
            {
                return this.m_Layout;
            }
            set
            {
                this.m_Layout = value;
                MIDETORPublic.Utility.LayoutLabel(this, false);
            }
        }
        public bool AutoLayoutLabel
        {
            get
            {
                return this.m_AutoLayoutLable;
            }
            set
            {
                this.m_AutoLayoutLable = value;
                MIDETORPublic.Utility.LayoutLabel(this, false);
            }
        }
        public Label OwnedTitle
        {
            get
            {
                return this.m_TitleLabel;
            }
            set
            {
                this.m_TitleLabel = value;
                MIDETORPublic.Utility.LayoutLabel(this, false);
            }
        }
        public MIDETORPublic.ValidatedType PerformValidate()
        {
            if (this.m_Mustable)
            {
                if (string.IsNullOrEmpty(this.Text))
                {
                    return MIDETORPublic.ValidatedType.Empty;
                } 
            }
            return MIDETORPublic.ValidatedType.OK;
        }
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            MIDETORPublic.Utility.LayoutLabel(this, false);
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            MIDETORPublic.Utility.LayoutLabel(this, false);
        }
    }
}
