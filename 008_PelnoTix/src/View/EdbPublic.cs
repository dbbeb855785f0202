/*
 * Base form for pop-up windows: borderless, with a fixed client size, and closed by the Escape
 * key.
 */
using System.Windows.Forms;

namespace PelnoTix.View
{
    //弹出窗口之类的 加载这个窗体
    public class EdbPublic : Form
    {
        /// <summary>
        /// 让弹出窗口有esc事件
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Escape:

                    // Close runs first, and the key then still goes to the base handler.
                    this.Close();
                    break;
            }

            return base.ProcessDialogKey(keyData);
        }

        protected void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // EdbPublic
            // 
            this.ClientSize = new System.Drawing.Size(297, 424);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "EdbPublic";
            this.ResumeLayout(false);

        }
    }
}
