/*
 * Shows one MMS frame as an editable user control: a text box, a picture loaded from a chosen
 * file, and a label with the frame's size. Editing the text, selecting a picture and clearing it
 * each end in ShowLength, which reads MmsLength, so the label follows every change.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace SmsProject
{
    /// <summary>
    /// One MMS frame: its text and its picture (a file). MmsLength is what the frame adds to the
    /// message, in bytes: the text as it is written to the frame's .txt file, plus the picture file.
    /// </summary>
    public class MmsItemControl : UserControl
    {
        private Label label1;
        private TextBox txt_MmsText;
        private Label label2;
        private PictureBox pic_MmsImage;
        private Button btn_SelectImage;
        private Button btn_ClearImage;
        private Label lb_MmsLength;
        private OpenFileDialog openFileDialog1;
        /// <summary>
        /// Empty string means no picture. The setter turns null into "", so the Trim calls
        /// elsewhere never see null.
        /// </summary>
        private string _MmsImageUrl = "";

        public MmsItemControl()
        {
            InitializeComponent();
            // Shows the empty frame's size, 0.0K, before any edit raises TextChanged.
            ShowLength();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label { Text = "文本内容：", AutoSize = true, Location = new Point(6, 8) };
            this.txt_MmsText = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Location = new Point(8, 26), Size = new Size(250, 300), MaxLength = 1000 };
            this.txt_MmsText.TextChanged += delegate { ShowLength(); };
            this.label2 = new Label { Text = "图片：", AutoSize = true, Location = new Point(270, 8) };
            this.pic_MmsImage = new PictureBox { Location = new Point(272, 26), Size = new Size(300, 300), SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle };
            this.btn_SelectImage = new Button { Name = "btn_SelectImage", Text = "选择图片", Location = new Point(272, 334), Size = new Size(75, 23) };
            this.btn_SelectImage.Click += new EventHandler(btn_SelectImage_Click);
            this.btn_ClearImage = new Button { Name = "btn_ClearImage", Text = "清除图片", Location = new Point(355, 334), Size = new Size(75, 23) };
            this.btn_ClearImage.Click += delegate { MmsImageUrl = ""; };
            this.lb_MmsLength = new Label { AutoSize = true, Location = new Point(6, 338) };
            this.openFileDialog1 = new OpenFileDialog { Filter = "图片文件|*.jpg;*.jpeg;*.gif;*.png;*.bmp" };
            this.Controls.AddRange(new Control[] { label1, txt_MmsText, label2, pic_MmsImage, btn_SelectImage, btn_ClearImage, lb_MmsLength });
            this.Dock = DockStyle.Fill;
            this.Size = new Size(586, 377);
        }

        public string MmsText
        {
            get { return txt_MmsText.Text; }
            set { txt_MmsText.Text = value; }
        }

        /// <summary>The picture's file; "" for none. The picture is read into memory, so the file stays free.</summary>
        public string MmsImageUrl
        {
            get { return _MmsImageUrl; }
            set
            {
                _MmsImageUrl = value ?? "";
                Image old = pic_MmsImage.Image;
                // A path of only spaces counts as no picture. File.ReadAllBytes or Bitmap throws
                // on a missing or non-image file, and the select button's handler shows that
                // error.
                pic_MmsImage.Image = _MmsImageUrl.Trim() == "" ? null : new Bitmap(new MemoryStream(File.ReadAllBytes(_MmsImageUrl.Trim())));
                // The old image is disposed only after the new one is in the box, so the box never
                // shows a disposed image.
                if (old != null) old.Dispose();
                ShowLength();
            }
        }

        public long MmsLength
        {
            get
            {
                // Text is trimmed and counted in UTF-8 bytes: "Hi 你好" is 2+1+3+3 = 9 bytes.
                long length = Encoding.UTF8.GetByteCount(txt_MmsText.Text.Trim());
                // The picture's bytes are its size on disk, and they are added only while the file
                // still exists.
                if (_MmsImageUrl.Trim() != "" && File.Exists(_MmsImageUrl.Trim()))
                    length += new FileInfo(_MmsImageUrl.Trim()).Length;
                return length;
            }
        }

        private void ShowLength()
        {
            // Kilobytes with one decimal: 9 bytes shows 0.0K and 3072 bytes shows 3.0K.
            lb_MmsLength.Text = string.Format("本帧大小：{0:0.0}K", MmsLength / 1024m);
        }

        private void btn_SelectImage_Click(object sender, EventArgs e)
        {
            try
            {
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    MmsImageUrl = openFileDialog1.FileName;
                }
            }
            catch (Exception Err)
            {
                // Errors from reading the chosen picture are shown here.
                MessageBox.Show(Err.Message, "错误信息");
            }
        }
    }
}
