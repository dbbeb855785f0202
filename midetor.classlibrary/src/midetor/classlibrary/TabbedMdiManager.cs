/*
 * Extends XtraTabbedMdiManager to paint an optional background image while no tab pages are open.
 * It also closes the selected page's MDI child form on double-click. BackImage is only read in
 * DrawNC; otherwise the base class does the work.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTabbedMdi;
using DevExpress.Utils.Drawing;
namespace midetor.classlibrary
{
    public class TabbedMdiManager : XtraTabbedMdiManager
    {
        private Image _backImage;
        private System.ComponentModel.IContainer components;
        public TabbedMdiManager() { this.InitializeComponent(); }
        public TabbedMdiManager(System.ComponentModel.IContainer container) : base (container){ this.InitializeComponent(); }
        public Image BackImage
        {
            get { return _backImage; }
            set { _backImage = value; }
        }
        protected override void OnMdiClient_ControlRemoved(object sender, ControlEventArgs e)
        {
            // When GetDrawEmptyPageClient returns true, ProcessNC runs before the base removal
            // handling.
            if (this.GetDrawEmptyPageClient())
            {
                base.ProcessNC();
            }
            base.OnMdiClient_ControlRemoved(sender, e);
        }
        protected override void DrawNC(DevExpress.Utils.Drawing.DXPaintEventArgs e)
        {
            // Default painting stays while any page is open or no image is set. Only with zero
            // pages and a BackImage is the image drawn, stretched to the manager's Bounds.
            if (Pages.Count > 0 || _backImage == null)
            {
                base.DrawNC(e);
                return;
            }
            e.Graphics.DrawImage(
                _backImage,
                this.Bounds);
        }
        protected override void OnDoubleClick(DevExpress.Utils.DXMouseEventArgs e)
        {
            // The page and its MdiChild are both null-checked, and the form is closed before the
            // base double-click handling runs.
            if (SelectedPage != null && SelectedPage.MdiChild != null)
            {
                SelectedPage.MdiChild.Close();
            }
            base.OnDoubleClick(e);
        }
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent and disposed only on explicit disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
