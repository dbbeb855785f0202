/*
 * Implements a paging bar that tracks page size, current page, page count and total row count, and
 * shows them as "current/total N条" text beside first, previous, next and last buttons, a jump box
 * and a rows-per-page combo. Setting RowCount or PageSize recomputes PageCount through
 * GetPageCount, which raises PageCountChanged and refreshes the bar. The navigation handlers move
 * CurrentPagerIndex, refresh the text and button state, then raise PageIndexChanged so the host
 * can reload its data. Button state and caption refreshes go through Invoke, so property setters
 * can be called from other threads, but they do nothing until the control's handle exists.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using MIDETORPublic;
using DevExpress.XtraGrid.Views.Grid;
using System.Text.RegularExpressions;

namespace midetor.classlibrary
{
    /// <summary>
    /// 用户控件：分页
    /// </summary>
    public partial class WFPC_Pager : UserControl
    {
        // 定义属性值

        #region 私有成员 _currentPagerIndex
        private object _object;
        /// <summary>
        /// 页容量
        /// </summary>
        private int _pageSize = 10;
        /// <summary>
        /// 当前页
        /// </summary>
        private int _currentPagerIndex = 0;
        /// <summary>
        /// 总页数
        /// </summary>
        private int _pageCount = 0;
        /// <summary>
        /// 总记录数
        /// </summary>
        private int _rowCount = 0;
        /// <summary>
        /// 是否显示转至区域
        /// </summary>
        private bool _isShowGoTo = true;
        #endregion

        #region 构造函数 Pager

        /// <summary>
        /// 构造函数
        /// </summary>
        public WFPC_Pager()
        {
            InitializeComponent();                     
        }

        #endregion

        #region 属性 (AppObject)


        /// <summary>
        /// 父对象
        /// </summary>
        public object AppObject
        {
            get { return this._object; }
            set { this._object = value; }
        }
        #endregion

        #region 方法 (showCaption) (把本次跟踪的结果显示到标题上) *

        /// <summary>
        /// 把本次跟踪的结果显示到标题上
        /// </summary>
        private void showCaption()
        {
            // Without a handle nothing refreshes, and the label and buttons keep their old state
            // until a later call after the handle is created.
            if (this.IsHandleCreated == true)
            {
                // Invoke runs the two-argument overload synchronously on the thread that owns the
                // handle and blocks the caller until it finishes.
                this.Invoke(new EventHandler(showCaption), new object[] { this, EventArgs.Empty });//别的线程调用
            }
        }

        #endregion

        #region 方法 (showCaption) (把本次跟踪的结果显示到标题上) *

        /// <summary>
        /// 把本次跟踪的结果显示到标题上
        /// </summary>
        private void showCaption(object sender, EventArgs e)
        {
            // SetBtnEnabled does its own Invoke; here it is already on the UI thread, so the
            // enabled state is set before the text.
            SetBtnEnabled();
            SetPagerText();
        }

        #endregion

        #region 属性 (PageSize) (页大小) *

        /// <summary>
        /// 页大小
        /// </summary>
        [Description("分页大小，默认10条")]
        [Category("自定义属性")]
        public int PageSize
        {
            get { return this._pageSize; }
            set
            {
                this._pageSize = value;
                // Setting SelectedItem fires SelectedValueChanged, which calls this setter again;
                // this comparison makes that second pass skip the combo and so ends the loop.
                if (_pageSize != Utility.GetIntValue(cmbPageRow.Text, 0))
                {
                    cmbPageRow.SelectedItem = this._pageSize.ToString();
                }
                // The PageCount setter raises PageCountChanged and refreshes the bar, so both
                // happen on every page-size change.
                this.PageCount = this.GetPageCount(this._rowCount, this._pageSize);

                // Example: 95 rows at size 10 on page 5 (10 pages); switching to 50 gives 2 pages,
                // and 2 < 5 resets to page 1.
                if (this._pageCount < this._currentPagerIndex)
                    this.CurrentPagerIndex = 1;
                else
                    this.showCaption();
                // PageIndexChanged fires with null arguments on every page-size change, even when
                // the page number stays the same.
                if (PageIndexChanged != null)
                    PageIndexChangedEvent(this, null);
            }
        }
        #endregion

        #region 属性 (CurrentPagerIndex) (当前页) *

        /// <summary>
        /// 当前页
        /// </summary>
        [Description("获取或设置当前页的索引"), Category("自定义属性")]
        public int CurrentPagerIndex
        {
            get { return this._currentPagerIndex; }
            // No clamping happens here; any value is stored, and each caller keeps the page within
            // 1..PageCount.
            set { this._currentPagerIndex = value; this.showCaption(); }
        }
        #endregion

        #region 属性 (PageCount) (总页数) *

        /// <summary>
        /// 总页数
        /// </summary>
        [Description("当前总页数"), Category("自定义属性")]
        public int PageCount
        {
            get { return this._pageCount; }
            // PageCountChanged is raised even when the value is unchanged, and before the bar is
            // refreshed.
            set { this._pageCount = value; this.PageCountChangedEvent(this, null); this.showCaption(); }
        }
        #endregion

        #region 属性 (IsShowGoTo) (是否显示转至区域) *

        /// <summary>
        /// 是否显示转至区域
        /// </summary>
        [Description("是否显示跳转区域"), Category("自定义属性")]
        public bool IsShowGoTo
        {
            get { return this._isShowGoTo; }
            // The jump panel's visibility changes at once, including at design time.
            set { this._isShowGoTo = value; this.panelGoTo.Visible = this.IsShowGoTo; }
        }
        #endregion

        #region 方法 (getRowCount) (总记录数) *

        /// <summary>
        /// 总记录数
        /// </summary>
        [Description("记录总数"), Category("自定义属性")]
        public int RowCount
        {
            get { return this._rowCount; }
            set
            {
                this._rowCount = value;
                // The current page is left as it is, so a smaller row count can leave
                // CurrentPagerIndex above the new PageCount.
                this.PageCount = this.GetPageCount(this._rowCount, this._pageSize);
            }
        }

        /// <summary>
        /// 根据记录数和页大小取总页数
        /// </summary>
        /// <returns></returns>
        protected int GetPageCount(int RowCounts, int PageSizes)
        {
            int result = 0;//总页数
            string PageCounts = "0";
            if (RowCounts > 0)
            {
                // The invariant culture makes the decimal separator ".", which the split below
                // depends on. With rows present and a page size of 0, the quotient is infinite,
                // its text is not a number, and Convert.ToInt32 throws.
                PageCounts = (Convert.ToDouble(RowCounts) / Convert.ToDouble(PageSizes)).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            // No dot means an exact quotient, as with 100 rows at size 10, which returns 10; zero
            // or negative rows return 0.
            if (PageCounts.IndexOf(".") < 0)
            {
                return Convert.ToInt32(PageCounts);
            }
            else
            {
                // A fractional quotient is rounded up: 95 / 10 gives "9.5", so 9 + 1 = 10 pages.
                string[] Splits = Regex.Split(PageCounts, "\\.", RegexOptions.IgnoreCase);
                if (!string.IsNullOrEmpty(Splits[1].ToString()))
                {
                    result = Convert.ToInt32(Splits[0]) + 1;//页数增加
                }
                return result;
            }
        }


        #endregion

        private void SetPagerText()
        {
            string[] param = new string[] { this._currentPagerIndex.ToString(), this._pageCount.ToString(), this._rowCount.ToString() };
            // The jump box is rewritten with the current page so that it always shows where the
            // pager is.
            lblPagerText.Text = string.Format("{0}/{1} {2}条", param);
            this.txtToPageIndex.Text = this.CurrentPagerIndex.ToString();
        }

        /// <summary>
        /// 根据条件设置按钮
        /// </summary>
        protected void SetBtnEnabled()
        {
            if (this.IsHandleCreated == true)
                this.Invoke(new EventHandler(Control_Enabled), new object[] { this, EventArgs.Empty });//别的线程调用
        }
        /// <summary>
        /// 根据条件设置按钮
        /// </summary>
        private void Control_Enabled(object sender, EventArgs e)
        {
            // When all rows fit on one page, which includes 0 rows, all four buttons are disabled.
            if (this._rowCount <= this.PageSize)
            {
                this.btnFirst.Enabled = false;
                this.btnPrevious.Enabled = false;
                this.btnNext.Enabled = false;
                this.btnLast.Enabled = false;
            }
            else
            {
                // Example: 25 rows at size 10 give 3 pages. Page 1 enables only next and last,
                // page 2 enables all four, and page 3 enables only first and previous. A page of 0
                // or one beyond PageCount matches no branch, and the buttons keep their previous
                // state.
                if (this.CurrentPagerIndex == 1)
                {
                    this.btnFirst.Enabled = false;
                    this.btnPrevious.Enabled = false;
                    this.btnNext.Enabled = true;
                    this.btnLast.Enabled = true;
                }
                else if (this.CurrentPagerIndex > 1 && this.CurrentPagerIndex < this.PageCount)
                {
                    this.btnFirst.Enabled = true;
                    this.btnPrevious.Enabled = true;
                    this.btnNext.Enabled = true;
                    this.btnLast.Enabled = true;
                }
                else if (this.CurrentPagerIndex == this.PageCount)
                {
                    this.btnFirst.Enabled = true;
                    this.btnPrevious.Enabled = true;
                    this.btnNext.Enabled = false;
                    this.btnLast.Enabled = false;
                }
            }
        }
        #region 自定义事件 (PageIndexChanged) (页面索引改变事件) *
        /// <summary>
        /// 页面索引改变事件
        /// </summary>
        [Description("更改页面索引事件"), Category("自定义事件")]
        public event EventHandler PageIndexChanged;
        /// <summary>
        /// The null check repeats the one at each call site.
        /// </summary>
        private void PageIndexChangedEvent(object sender, EventArgs e)
        {
            if (PageIndexChanged != null)
                PageIndexChanged(sender, e);
        }
        #endregion
        #region 自定义事件 (PageCountChanged) (总页数改变事件) *
        /// <summary>
        /// 总页数改变事件
        /// </summary>
        [Description("更改总页数事件"), Category("自定义事件")]
        public event EventHandler PageCountChanged;
        private void PageCountChangedEvent(object sender, EventArgs e)
        {
            if (PageCountChanged != null)
                PageCountChanged(sender, e);
        }
        #endregion

        #region 转到首页、上一页、下一页、末页
        private void btnFirst_Click(object sender, EventArgs e)
        {
            this.CurrentPagerIndex = 1;
            this.SetPagerText();
            this.SetBtnEnabled();
            if (this.PageIndexChanged != null)
                this.PageIndexChangedEvent(this, e);
        }
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            // Only the upper bound is clamped. The lower end depends on Control_Enabled disabling
            // this button on page 1.
            this.CurrentPagerIndex -= 1;
            if (this.CurrentPagerIndex > this.PageCount)
                this.CurrentPagerIndex = this.PageCount;
            this.SetPagerText();
            this.SetBtnEnabled();
            if (this.PageIndexChanged != null)
                this.PageIndexChangedEvent(this, e);
        }
        private void btnNext_Click(object sender, EventArgs e)
        {
            // The lower bound is clamped to 1. The upper end depends on the button being disabled
            // on the last page.
            this.CurrentPagerIndex += 1;
            if (this.CurrentPagerIndex <= 0)
                this.CurrentPagerIndex = 1;
            this.SetPagerText();
            this.SetBtnEnabled();
            if (this.PageIndexChanged != null)
                this.PageIndexChangedEvent(this, e);
        }
        private void btnLast_Click(object sender, EventArgs e)
        {
            // When PageCount is 0, the page becomes 0.
            this.CurrentPagerIndex = this.PageCount;
            this.SetPagerText();
            this.SetBtnEnabled();
            if (this.PageIndexChanged != null)
                this.PageIndexChangedEvent(this, e);
        }
        /// <summary>
        /// 转到指定的页码
        /// </summary>
        private void btnGoToPageIndex_Click(object sender, EventArgs e)
        {
            int Pages = 0;
            // Text that does not parse, or a page outside 1..PageCount, resets the box to "1" and
            // refocuses it without moving or raising PageIndexChanged. Example: with 10 pages,
            // typing 12 leaves the current page unchanged.
            if (int.TryParse(this.txtToPageIndex.Text, out Pages))
            {

                if (Pages > this.PageCount || Pages < 1)
                {
                    this.txtToPageIndex.Text = "1";
                    this.txtToPageIndex.Focus();
                    return;
                }
                this.CurrentPagerIndex = Pages;
                this.SetPagerText();
                this.SetBtnEnabled();

                if (this.PageIndexChanged != null)
                    this.PageIndexChangedEvent(this, e);
            }
            else
            {
                this.txtToPageIndex.Text = "1";
                this.txtToPageIndex.Focus();
            }
        }
        #endregion

        #region 输入其他非数字的字符返回处理
        private void txtToPageIndex_KeyPress(object sender, KeyPressEventArgs e)
        {
            //回车
            if (Convert.ToInt32(e.KeyChar) == 13)
            {
                // Enter (13) triggers the jump with null event arguments, so PageIndexChanged
                // handlers receive null here.
                this.btnGoToPageIndex_Click(sender, null);
                return;
            }
            //删除
            if (Convert.ToInt32(e.KeyChar) == 8)
            {
                // Backspace (8) passes through so that digits can be deleted.
                e.Handled = false;
                return;
            }
            // Each key is tested alone, so digits, "-" and "." are let through and any other
            // character is swallowed. Text such as "1.5" or "-" is then rejected by TryParse in
            // the jump handler.
            Regex reg = new Regex("^(-?[0-9]*[.]*[0-9]*)$");
            Match ma = reg.Match(Convert.ToString(e.KeyChar));
            if (ma.Success)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
        #endregion

        private void Pager_Load(object sender, EventArgs e)
        {

        }

        private void cmbPageRow_SelectedValueChanged(object sender, EventArgs e)
        {
            // Any change of the combo goes through the PageSize setter, which recounts the pages
            // and raises PageIndexChanged.
            this.PageSize = Utility.GetIntValue(cmbPageRow.Text, 0);
        }


    }
}
