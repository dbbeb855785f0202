/*
 * Scales a picture to a chosen width and writes it as a JPEG at a chosen quality. Setting
 * PictureUrl loads the file, shows it with its size, and clamps the width box to the image's
 * width. Saving redraws the image at the new size, writes the file, and closes the dialog with OK,
 * after which RealImageUrl holds the path. Saving before PictureUrl is set fails and only shows
 * the error message.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace SmsProject
{
    /// <summary>
    /// Makes an MMS picture smaller: scaled to a width (height in proportion) and saved as a JPEG
    /// of the chosen quality under SmsFiles/Images. RealImageUrl is the saved file, "" when the
    /// window closes without saving.
    /// </summary>
    public class EditPicture : Form
    {
        private PictureBox pic_Image;
        private Label label1;
        private NumericUpDown num_Width;
        private Label label2;
        private NumericUpDown num_Quality;
        private Label lb_Size;
        private Button btn_Save;
        private Button btn_Cancel;
        private Image image = null;
        private string _PictureUrl = "";
        private string _RealImageUrl = "";

        public EditPicture()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.pic_Image = new PictureBox { Location = new Point(12, 12), Size = new Size(400, 300), SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle };
            this.label1 = new Label { Text = "宽度(像素)：", AutoSize = true, Location = new Point(12, 326) };
            this.num_Width = new NumericUpDown { Name = "num_Width", Location = new Point(90, 322), Size = new Size(70, 21), Minimum = 16, Maximum = 4000 };
            this.label2 = new Label { Text = "质量：", AutoSize = true, Location = new Point(180, 326) };
            this.num_Quality = new NumericUpDown { Name = "num_Quality", Location = new Point(222, 322), Size = new Size(55, 21), Minimum = 10, Maximum = 100, Value = 75 };
            this.lb_Size = new Label { AutoSize = true, Location = new Point(12, 356) };
            this.btn_Save = new Button { Name = "btn_Save", Text = "保存", Location = new Point(256, 352), Size = new Size(75, 23) };
            this.btn_Save.Click += new EventHandler(btn_Save_Click);
            this.btn_Cancel = new Button { Text = "取消", Location = new Point(337, 352), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };
            this.Controls.AddRange(new Control[] { pic_Image, label1, num_Width, label2, num_Quality, lb_Size, btn_Save, btn_Cancel });
            this.CancelButton = btn_Cancel;
            this.ClientSize = new Size(424, 387);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "编辑图片";
        }

        public string PictureUrl
        {
            set
            {
                _PictureUrl = value;
                // Because the bytes are read first, the Bitmap holds a memory stream rather than
                // the file, so the source file is not kept locked.
                image = new Bitmap(new MemoryStream(File.ReadAllBytes(value)));
                pic_Image.Image = image;
                // The starting width is clamped to 16..4000; for example, a 5000-pixel-wide image
                // starts at 4000.
                num_Width.Value = Math.Min(num_Width.Maximum, Math.Max(num_Width.Minimum, image.Width));
                // Shows the size in K with one decimal; for example, 1536 bytes shows as 1.5K.
                lb_Size.Text = string.Format("原图：{0}×{1}，{2:0.0}K", image.Width, image.Height, new FileInfo(value).Length / 1024m);
            }
        }

        public string RealImageUrl
        {
            get { return _RealImageUrl; }
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            try
            {
                int width = (int)num_Width.Value;
                // Height keeps the aspect ratio using integer division, with a minimum of 1; for
                // example, 800×600 at width 400 gives 300.
                int height = Math.Max(1, image.Height * width / image.Width);
                // The name is the source name plus the time to the millisecond, so two saves
                // within the same millisecond write the same file.
                string path = Path.Combine(UserInfo.imagesPath, Path.GetFileNameWithoutExtension(_PictureUrl) + "_" + DateTime.Now.ToString("HHmmssfff") + ".jpg");
                using (Bitmap bitmap = new Bitmap(width, height))
                {
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        // The white fill makes transparent areas white, since JPEG has no
                        // transparency.
                        g.Clear(Color.White);
                        g.DrawImage(image, 0, 0, width, height);
                    }
                    EncoderParameters quality = new EncoderParameters(1);
                    quality.Param[0] = new EncoderParameter(Encoder.Quality, (long)num_Quality.Value);
                    ImageCodecInfo jpeg = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Jpeg.Guid);
                    // Does nothing when the folder already exists.
                    Directory.CreateDirectory(UserInfo.imagesPath);
                    bitmap.Save(path, jpeg, quality);
                }
                _RealImageUrl = path;
                // Setting DialogResult closes the modal dialog.
                DialogResult = DialogResult.OK;
            }
            catch (Exception Err)
            {
                // After a failure the dialog stays open and RealImageUrl keeps its previous value.
                MessageBox.Show(Err.Message, "错误信息");
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // The loaded image is disposed only after the form has closed, since the picture box
            // shows it until then.
            if (image != null) image.Dispose();
        }
    }
}
