/*
 * Declares the only type here: a delegate taking one string tag and returning nothing.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using System.Timers;
using PelnoTix.Helper;
using TALVENO;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;

namespace PelnoTix
{
    public delegate void InvokeShortCutKey(string _tag);

}
