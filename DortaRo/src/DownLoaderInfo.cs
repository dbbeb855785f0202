/*
 * Holds four public string fields and a Windows Forms RichTextBox in one mutable object.
 */
namespace DortaRo
{
    public class DownLoaderInfo
    {
        public string shopid;
        public string dbswitch;
        public string platform;
        public string runbatch;
        public System.Windows.Forms.RichTextBox rTxt;
    }
}
