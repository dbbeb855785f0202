/*
 * A small topmost "please wait" window with a loading image and a message line. The three-argument
 * constructor links it to an owner form and starts a background thread that polls every 100 ms.
 * That thread closes this window once the owner is disposed, and re-activates it while the owner
 * is the active form.
 */
namespace QualeNo.View
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using QualeNo.Properties;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    public class VelteLioMyProgressbarAidForm1 : Form
    {
        private PictureBox pictureBox1;
        private TextEdit textEdit1;
        private Thread tdd = null;
        private Form form = null;
        private IContainer components = null;

        public VelteLioMyProgressbarAidForm1()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The parameterless constructor starts no watcher thread, so only this one ties the window
        /// to an owner.
        /// </summary>
        public VelteLioMyProgressbarAidForm1(Form from, string title, string text)
        {
            this.InitializeComponent();
            this.textEdit1.Text = text;
            this.Text = title;
            this.form = from;
            this.tdd = new Thread(new ThreadStart(this.Check));
            // As a background thread it does not keep the process alive at exit.
            this.tdd.IsBackground = true;
            this.tdd.Start();
        }

        public void ShowOrHide(bool showOrhide, string title, string text)
        {
            if (showOrhide)
            {
                this.Text = title;
                this.textEdit1.Text = text;
                base.Show();
            }
            else
            {
                // Closing a window opened with Show disposes it. That ends the Check loop, and the
                // window cannot be shown again.
                this.Close();
            }
        }

        /// <summary>
        /// Runs off the UI thread, so every call on the form goes through BeginInvoke.
        /// </summary>
        private void Check()
        {
            while (!this.IsDisposed)
            {
                if (this.form.IsDisposed)
                {
                    // BeginInvoke needs a window handle, and a window that was never shown has
                    // none.
                    if (this.IsHandleCreated)
                    {
                        this.BeginInvoke(new MethodInvoker(this.Close));
                    }
                    this.tdd.Abort();
                }
                // Activating this window whenever the owner takes focus keeps it in front of the
                // owner.
                if (VelteLioMyProgressbarAidForm1.ActiveForm == this.form && this.IsHandleCreated)
                {
                    this.BeginInvoke(new MethodInvoker(this.Activate));
                }
                Thread.Sleep(100);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fixed tool-window layout: a zoomed loading image under a borderless text line, centered
        /// on screen, always on top and without a taskbar button.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox1 = new PictureBox();
            this.textEdit1 = new TextEdit();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            ((ISupportInitialize)this.textEdit1.Properties).BeginInit();
            base.SuspendLayout();
            this.pictureBox1.Image = Resources.Loading;
            this.pictureBox1.Location = new Point(0x5b, 0x37);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(0x91, 0x0f);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            this.textEdit1.EditValue = "请稍候...";
            this.textEdit1.Location = new Point(12, 0x15);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Properties.Appearance.BackColor = SystemColors.Control;
            this.textEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.textEdit1.Properties.BorderStyle = BorderStyles.NoBorder;
            this.textEdit1.Size = new Size(0x12f, 0x13);
            this.textEdit1.TabIndex = 3;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x147, 0x60);
            base.Controls.Add(this.textEdit1);
            base.Controls.Add(this.pictureBox1);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "VelteLioMyProgressbarAidForm1";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "请稍候";
            base.TopMost = true;
            ((ISupportInitialize)this.pictureBox1).EndInit();
            ((ISupportInitialize)this.textEdit1.Properties).EndInit();
            base.ResumeLayout(false);
        }
    }
}
