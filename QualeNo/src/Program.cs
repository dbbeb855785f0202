/*
 * Entry point: initialises DXActive localization, turns on visual styles, then runs PrintMainForm
 * with two empty strings on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace QualeNo
{
    public class Program
    {
        [STAThread]
        static void Main()
        {
            EvDXWinLocalization.DXActive.initialize(true);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new PrintMainForm("", ""));
        }
    }
}
