/*
 * A plain Control subclass whose designer setup loads a ten-entry image list from embedded
 * resources. Its OnPaint only calls the base class, so the control draws nothing of its own.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;


namespace midetor.ClassLibrary
{
    /// <summary>
    /// 自定义TreeView控件
    /// 用于系统目录树显示
    /// </summary>
    public class MIDETORTreeView : Control
    {
        #region 控件定义
        /// <summary>
        /// 必须的设计变量
        /// </summary>
        private System.ComponentModel.IContainer components;

        //图片列表.
        internal System.Windows.Forms.ImageList imageList1;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container owns imageList1, so disposing it also releases the images.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(MIDETORTreeView));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            //
            // imageList1
            //
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "dir1.gif");
            this.imageList1.Images.SetKeyName(1, "dir2.gif");
            this.imageList1.Images.SetKeyName(2, "file1.gif");
            this.imageList1.Images.SetKeyName(3, "file2.gif");
            this.imageList1.Images.SetKeyName(4, "arrow_next.png");
            this.imageList1.Images.SetKeyName(5, "arrow_next.png");
            this.imageList1.Images.SetKeyName(6, "data1.gif");
            this.imageList1.Images.SetKeyName(7, "data2.gif");
            this.imageList1.Images.SetKeyName(8, "man1.png");
            this.imageList1.Images.SetKeyName(9, "man2.png");
            this.ResumeLayout(false);

        }
        #endregion
        #endregion


        /// <summary>
        /// 构造函数
        /// </summary>
        public MIDETORTreeView()
        {
            // Loads the image stream from the resource file for this type and assigns key names by
            // index.
            InitializeComponent();
        }


        /// <summary>
        /// No custom drawing is added; painting is left to Control.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
    }

}
