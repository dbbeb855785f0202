using System;
using System.IO;
using System.Windows.Forms;
using DrabeTra.CheckItemBox;

// Copied beside JaldaVia.exe, opens its window (interactive mode) for the log-in server URL args[0],
// then as a user: check for updates, download, pause once the file args[1] holds args[2] bytes,
// write its length at the pause to args[3], and download again.
static class Driver
{
    [STAThread]
    static void Main(string[] args)
    {
        string tmpFile = args[1], pausedFile = args[3];
        long pauseAt = long.Parse(args[2]);
        JaldaVia.frmMain form = new JaldaVia.frmMain(new string[] { args[0] });
        Button check = (Button)form.Controls["btnCheckUpdate"], download = (Button)form.Controls["btnDownload"], pause = (Button)form.Controls["btnPause"];
        CheckItemBox list = (CheckItemBox)form.Controls["checkItemBox"];
        ToolStripItem info = ((StatusStrip)form.Controls["statusStrip1"]).Items["tlblInfoMessage"];
        int step = 0;
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += delegate
        {
            if (step == 0)
            {
                check.PerformClick();
                step++;
            }
            else if (step == 1 && list.Items.Count > 0)
            {
                download.PerformClick();
                step++;
            }
            else if (step == 2 && File.Exists(tmpFile) && new FileInfo(tmpFile).Length >= pauseAt)
            {
                pause.PerformClick();
                step++;
            }
            else if (step == 3 && info.Text != null && info.Text.Contains("下载暂停"))
            {
                File.WriteAllText(pausedFile, new FileInfo(tmpFile).Length.ToString());
                download.PerformClick();
                step++;
            }
        };
        form.Shown += delegate { timer.Start(); };
        Application.Run(form);
    }
}
