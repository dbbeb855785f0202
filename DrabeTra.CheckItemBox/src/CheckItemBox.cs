/*
 * A custom-painted WinForms list where each row has a check box glyph in a fixed left column and
 * text to its right, with row selection by mouse drag, Ctrl, Shift and the arrow keys. Items live
 * in a CheckBoxItemCollection that calls back into ItemChanged, ItemSelecting, ItemChecking and
 * ItemChecked. Checking a selected row copies its new state to the other selected rows, and each
 * copy can be vetoed through CheckChangging. Vertical scrolling counts whole rows and horizontal
 * scrolling counts pixels: calculateItems measures the widest text, layoutScrollBars sizes two
 * child scroll bars from it and the item count, and setScrollValue stores the offsets and shifts
 * pixels with the Win32 ScrollWindow call. BeginUpdate and EndUpdate nest through a counter that
 * holds off layout until the outermost EndUpdate.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using DrabeTra.CheckItemBox.Design;
using DrabeTra.CheckItemBox.CheckItemsBox;
using System.ComponentModel;

namespace DrabeTra.CheckItemBox
{
    /// <summary>
    /// Click is the default event offered by the designer; design-time support comes from the grid
    /// designer and the item collection editor.
    /// </summary>
    [DefaultEvent("Click")]
    [Docking(DockingBehavior.Ask)]
    [Designer(typeof(GridControlDesigner))]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class CheckItemBox : Control
    {
        /// <summary>
        /// Holds the single user32 import used for scrolling, plus an overlap test used while
        /// painting.
        /// </summary>
        private static class NativeMethods
        {
            /// <summary>
            /// Mirrors the Win32 RECT layout of four ints. Right and bottom are edge coordinates,
            /// not width and height.
            /// </summary>
            internal struct RECT
            {
                /// <summary>
                /// Left edge in client pixels.
                /// </summary>
                public int left;
                /// <summary>
                /// Top edge in client pixels.
                /// </summary>
                public int top;
                /// <summary>
                /// Right edge, exclusive, as Win32 expects.
                /// </summary>
                public int right;
                /// <summary>
                /// Bottom edge, exclusive, as Win32 expects.
                /// </summary>
                public int bottom;

                /// <summary>
                /// Takes edge coordinates as they are; setScrollValue passes the reduced client
                /// width and height as the right and bottom edges.
                /// </summary>
                public RECT(int left, int top, int right, int bottom)
                {
                    this.left = left;
                    this.top = top;
                    this.right = right;
                    this.bottom = bottom;
                }

                /// <summary>
                /// Converts from a Rectangle, e.g. Rectangle(1, 1, 100, 20) gives left 1, top 1,
                /// right 101, bottom 21.
                /// </summary>
                public RECT(Rectangle r)
                {
                    this.left = r.Left;
                    this.top = r.Top;
                    this.right = r.Right;
                    this.bottom = r.Bottom;
                } 
            }

            /// <summary>
            /// ScrollWindow moves the pixels inside the scroll region by the given amounts and
            /// invalidates the strip that is uncovered, so OnPaint redraws only that strip.
            /// </summary>
            [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
            private static extern bool ScrollWindow(HandleRef hWnd, int nXAmount, int nYAmount, ref RECT rectScrollRegion, ref RECT rectClip);

            /// <summary>
            /// Reading control.Handle creates the window handle if it does not exist yet; the
            /// HandleRef keeps the control reachable for the duration of the native call.
            /// </summary>
            internal static bool ScrollArea(Control control, int nXAmount, int nYAmount, ref RECT scrollRect, ref RECT clipRect)
            {
                return CheckItemBox.NativeMethods.ScrollWindow(new HandleRef(control, control.Handle), nXAmount, nYAmount, ref scrollRect, ref clipRect);
            }
            /// <summary>
            /// Edges are compared inclusively, so rectangles that only touch still count as
            /// intersecting. For example, rect1 with X 0 and width 10 and rect2 with X 10 pass the
            /// X test because 10 &lt;= 10.
            /// </summary>
            internal static bool IntersectsWith(Rectangle rect1, Rectangle rect2)
            {
                return rect2.X <= rect1.X + rect1.Width && rect1.X <= rect2.X + rect2.Width && rect2.Y <= rect1.Y + rect1.Height && rect1.Y <= rect2.Y + rect2.Height;
            }
        }


        #region Event
        /// <summary>
        /// Raised by setRowIndex before the focus row moves; a handler that sets Cancel keeps the
        /// old index and suppresses the Changed event and the repaint.
        /// </summary>
        public event EventHandler<SelectedIndexChanggingEventArgs> SelectedIndexChangging;
        /// <summary>
        /// Raised after m_RowIndex has been stored, with the new index.
        /// </summary>
        public event EventHandler<SelectedIndexChangedEventArgs> SelectedIndexChanged;
        /// <summary>
        /// Raised by raiseCheckChangging with the item's Checked value at the time it is raised;
        /// setting Cancel blocks that item's change.
        /// </summary>
        public event EventHandler<CheckChanggingEventArgs> CheckChangging;
        /// <summary>
        /// Raised after an item's check state has been applied, carrying the resulting Checked
        /// value.
        /// </summary>
        public event EventHandler<CheckChangedEventArgs> CheckChanged;
        /// <summary>
        /// Raised by ItemSelecting; setting Cancel makes ItemSelecting return false.
        /// </summary>
        public event EventHandler<SelectingChangedEventArgs> SelectingChanged;

        /// <summary>
        /// Tells SelectedIndexChangging handlers whether the move came from the mouse, the keyboard
        /// or the SelectedIndex setter.
        /// </summary>
        public enum Action
        {
            ByMouse = 0,
            ByKeys = 1,
            ByProgram = 2,
        }

        /// <summary>
        /// Arguments for SelectedIndexChangging: the current and the proposed focus row, plus a
        /// settable Cancel flag.
        /// </summary>
        public class SelectedIndexChanggingEventArgs : EventArgs
        {
            private int rowIndex;
            private int newRowIndex;
            private bool m_Cancel;
            private Action action;
            /// <summary>
            /// Focus row before the change; -1 when no row had focus.
            /// </summary>
            public int RowIndex
            {
                get { return rowIndex; }
            }

            /// <summary>
            /// Row that will receive focus unless the change is cancelled.
            /// </summary>
            public int NewRowIndex
            {
                get { return newRowIndex; }
            }

            /// <summary>
            /// Source of the change.
            /// </summary>
            public Action Action
            {
                get { return action; }
            }

            /// <summary>
            /// Starts false; read by setRowIndex right after the handlers return.
            /// </summary>
            public bool Cancel
            {
                get { return m_Cancel; }
                set { m_Cancel = value; }
            }

            public SelectedIndexChanggingEventArgs(int rowIndex, int newRowIndex, Action action)
            {
                this.rowIndex = rowIndex;
                this.newRowIndex = newRowIndex;
                this.action = action;
            }
        }

        /// <summary>
        /// Arguments for SelectedIndexChanged, carrying the index that has just taken focus.
        /// </summary>
        public class SelectedIndexChangedEventArgs : EventArgs
        {
            private int m_Index;

            public int Index
            {
                get { return m_Index; }
            }

            public SelectedIndexChangedEventArgs(int index)
            {
                m_Index = index;
            }
        }

        /// <summary>
        /// Arguments for CheckChangging. Checked holds the item's state before it is toggled or
        /// overwritten.
        /// </summary>
        public class CheckChanggingEventArgs : EventArgs
        {
            private bool m_Checked;
            private bool m_Cancel;

            public bool Checked
            {
                get { return m_Checked; }
            }

            /// <summary>
            /// Cancel is reset to false in the constructor and read by raiseCheckChangging once the
            /// handlers return.
            /// </summary>
            public bool Cancel
            {
                get { return m_Cancel; }
                set { m_Cancel = value; }
            }

            public CheckChanggingEventArgs(bool checkedValue)
            {
                m_Checked = checkedValue;
                m_Cancel = false;
            }
        }

        /// <summary>
        /// Arguments for CheckChanged with the item's state after the change.
        /// </summary>
        public class CheckChangedEventArgs : EventArgs
        {
            private bool m_Checked;

            public bool Checked
            {
                get { return m_Checked; }
            }

            public CheckChangedEventArgs(bool checkValue)
            {
                m_Checked = checkValue;
            }
        }

        /// <summary>
        /// Arguments for SelectingChanged; only Cancel is exposed to handlers.
        /// </summary>
        public class SelectingChangedEventArgs : EventArgs
        {
            private CheckItem checkItem;
            private bool m_Cancel;

            public bool Cancel
            {
                get { return m_Cancel; }
                set { m_Cancel = value; }
            }

            public SelectingChangedEventArgs(CheckItem checkItem)
            {
                this.checkItem = checkItem;
                m_Cancel = false;
            }
        }
        #endregion



        /// <summary>
        /// Focus row, drawn with the focus rectangle and toggled by Space; -1 means no focus row.
        /// </summary>
        private int m_RowIndex = -1;

        /// <summary>
        /// Pixel height of every row; it converts mouse Y to a row index and row counts to scroll
        /// distances.
        /// </summary>
        private int m_RowHeight = 20;
        private StringFormat m_ValueFormat;
        /// <summary>
        /// Nesting depth of BeginUpdate calls; layoutScrollBars does nothing while it is above
        /// zero.
        /// </summary>
        private int m_UpdateCount = 0;
        /// <summary>
        /// Horizontal scroll offset in pixels, subtracted from the text's left edge while drawing.
        /// </summary>
        private int m_hScrollValue = 0;
        /// <summary>
        /// Index of the first visible row; vertical scrolling moves in whole rows.
        /// </summary>
        private int m_vScrollValue = 0;
        /// <summary>
        /// Height of the horizontal bar, taken from system metrics in initScrollBars.
        /// </summary>
        private int m_ScrollBarHeight;
        /// <summary>
        /// Width of the vertical bar, taken from system metrics in initScrollBars.
        /// </summary>
        private int m_ScrollBarWidth;
        /// <summary>
        /// Pixel width of the widest item text, set by calculateItems and used to decide whether
        /// horizontal scrolling is needed.
        /// </summary>
        private int m_MaxWidth = 0;
        /// <summary>
        /// Width of the fixed check box column; a mouse press with X inside it toggles the check
        /// instead of selecting.
        /// </summary>
        private int m_CheckBoxWidth;
        /// <summary>
        /// Border thickness; rows are inset by it on every side.
        /// </summary>
        private int m_BorderWidth;
        /// <summary>
        /// When true, the horizontal bar starts at the left border instead of after the check
        /// column.
        /// </summary>
        private Boolean m_FullScrollBar = true;
        /// <summary>
        /// Anchor row for Shift range selection; -1 means no anchor, and plain or Ctrl arrow moves
        /// reset it to -1.
        /// </summary>
        private int m_ShiftRowIndex = -1;
        /// <summary>
        /// Row under the last mouse press, used as the fixed end of a drag selection.
        /// </summary>
        private int m_LastRowIndex = -1;
        /// <summary>
        /// Where the last press happened; a drag that starts in the check column is ignored.
        /// </summary>
        private Point m_DownPoint;

        /// <summary>
        /// Child scroll bars; their Value holds the scroll position, and setScrollValue mirrors it
        /// into the offset fields.
        /// </summary>
        internal VScrollBar m_vScrollBar;
        internal HScrollBar m_hScrollBar;
        
        /// <summary>
        /// Item storage; it is given this control so it can report changes back.
        /// </summary>
        private CheckBoxItemCollection m_Items;

        public CheckItemBox()
        {
            m_Items = new CheckBoxItemCollection(this);
            m_RowHeight = 20;
            m_RowIndex = -1;
            this.m_BorderWidth = 1;
            this.m_FullScrollBar = true;
            this.m_CheckBoxWidth = 22;
            m_ValueFormat = new StringFormat(StringFormatFlags.NoWrap);
            m_ValueFormat.Alignment = StringAlignment.Near;
            m_ValueFormat.LineAlignment = StringAlignment.Center;
            BackColor = SystemColors.Window;

            // UserPaint with AllPaintingInWmPaint and double buffering means all drawing happens
            // in OnPaint without flicker; ResizeRedraw repaints on resize; Selectable lets the
            // control take focus for keyboard handling.
            base.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            // Creates the scroll bars last, after the row height, border and check width they
            // depend on have been set.
            initScrollBars();
        }

        /// <summary>
        /// Getter returns the focus row. The setter moves focus through setRowIndex, which can be
        /// cancelled, and then makes that single row the selection whether or not the move was
        /// cancelled.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return m_RowIndex;
            }
            set
            {
                setRowIndex(value, Action.ByProgram);
                m_Items.SelecteRows(new int[] { value });
            }
        }

        /// <summary>
        /// Content serialization lets the designer write out each item; the collection editor edits
        /// them in the property grid.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        MergableProperty(false), Localizable(true),
        Category("CatBehavior"), Description("元素集合"),
        Editor(typeof(ItemCollectionEditor), typeof(UITypeEditor))]
        public CheckBoxItemCollection Items
        {
            get
            {
                return m_Items;
            }
        }

        /// <summary>
        /// Every call must be matched by EndUpdate, or scroll bar layout stays suspended.
        /// </summary>
        public void BeginUpdate()
        {
            m_UpdateCount++;
        }

        /// <summary>
        /// The counter never drops below zero, so an extra EndUpdate still re-measures, lays out
        /// and repaints.
        /// </summary>
        public void EndUpdate()
        {
            if (m_UpdateCount > 0)
                m_UpdateCount--;
            if (m_UpdateCount == 0)
            {
                calculateItems();
                layoutScrollBars();
                Invalidate();
            }
        }

        /// <summary>
        /// 计算表格条目数据
        /// </summary>
        private void calculateItems()
        {
            // Starts from zero each time so the width can also shrink after long items are
            // removed. Every item is re-measured with the current Font, so the cost grows with the
            // item count on each call.
            m_MaxWidth = 0;

            for (int i = 0; i < m_Items.Count; i++)
            {
                CheckItem item = m_Items[i];
                // Null entries are skipped and add no width.
                if (item != null)
                {
                    string itemText = item.ToString();
                    int itemWidth = TextRenderer.MeasureText(itemText, Font).Width;
                    if (m_MaxWidth < itemWidth)
                    {
                        m_MaxWidth = itemWidth;
                    }
                }
            }
        }

        /// <summary>
        /// Reads from the collection by index without checking the range here.
        /// </summary>
        public Boolean GetItemCheck(int index)
        {
            return m_Items[index].Checked;
        }


        /// <summary>
        /// Scrolls so that the row is fully visible, moving as little as possible. With 10 visible
        /// rows and a first visible row of 5, rows 5 to 14 need no scroll. Row 3 becomes the top
        /// row. Row 20 in a list of 50 sets the top row to 11, so it ends up at the bottom.
        /// </summary>
        public void EnsureVisible(int rowIndex)
        {
            // Out-of-range rows, -1 included, are ignored.
            if (rowIndex < 0 || rowIndex > m_Items.Count - 1) return;
            // Counts only rows that fit entirely, so a partly shown bottom row is treated as not
            // visible.
            int visibleRows = getPageRows();
            int vScroll = this.m_vScrollValue;
            if (rowIndex >= vScroll && rowIndex < vScroll + visibleRows)
            {
                return;
            }
            if (rowIndex < vScroll)
            {
                // Setting Value from code does not raise the bar's Scroll event, so
                // layoutScrollBars is called to push the value through setScrollValue.
                m_vScrollBar.Value = rowIndex;
                layoutScrollBars();
                return;
            }
            // Scrolls just far enough that the row sits on the last fully visible line.
            if (rowIndex + visibleRows < m_Items.Count)
            {
                m_vScrollBar.Value = rowIndex - visibleRows + 1;
                layoutScrollBars();
                return;
            }
            // Near the end of the list the same bottom alignment is used, but only when it gives a
            // positive top row.
            if (rowIndex - visibleRows + 1 > 0)
            {
                m_vScrollBar.Value = rowIndex - visibleRows + 1;
                layoutScrollBars();
            }
        }

        /// <summary>
        /// 设置索引
        /// </summary>
        /// <param name="rowIndex"></param>
        private void setRowIndex(int rowIndex, Action action)
        {
            // Calling it again with the current index raises nothing. Order matters: the Changging
            // event can veto, then the index is stored, Changed is raised, the control is
            // repainted and the row is scrolled into view. The index is not range-checked here;
            // EnsureVisible ignores values out of range.
            if (m_RowIndex != rowIndex)
            {
                //触发选择范围改变中事件
                if (SelectedIndexChangging != null)
                {
                    SelectedIndexChanggingEventArgs ea = new SelectedIndexChanggingEventArgs(m_RowIndex, rowIndex, action);
                    // Handlers see the old index in RowIndex and the target in NewRowIndex.
                    SelectedIndexChangging(this, ea);
                    if (ea.Cancel)
                        return;
                }
                m_RowIndex = rowIndex;

                //触发索引改变事件
                if (SelectedIndexChanged != null)
                {
                    SelectedIndexChangedEventArgs ea = new SelectedIndexChangedEventArgs(m_RowIndex);
                    SelectedIndexChanged(this, ea);
                }

                // The whole control is invalidated because both the old and the new focus row need
                // repainting.
                Invalidate();
                EnsureVisible(m_RowIndex);
            }
        }

        /// <summary>
        /// Scrolls by rows and clamps the top row to the range 0 to count minus page rows. Lists
        /// shorter than one page do not scroll.
        /// </summary>
        protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            // Delta is 120 per notch, so with 3 scroll lines one notch gives 3 rows. Multiplying
            // before dividing keeps small steps, e.g. a Delta of 40 gives 1 row. A positive Delta
            // (wheel away from the user) lowers the top row.
            int deltaUnit = e.Delta * SystemInformation.MouseWheelScrollLines / 120;
            int itemsCount = m_Items.Count;
            int pageRows = getPageRows();
            if (itemsCount >= pageRows)
            {
                // Example: a top row of 10 and one notch up at 3 lines gives 7.
                int value = this.m_vScrollValue - deltaUnit;
                if (value < 0)
                {
                    value = 0;
                }
                else
                {
                    if (value + pageRows >= itemsCount)
                    {
                        value = itemsCount - pageRows;
                    }
                }
                // The bar is updated first so it matches, then setScrollValue does the pixel
                // scroll, because setting Value from code raises no Scroll event.
                m_vScrollBar.Value = value;
                setScrollValue(this.m_hScrollValue, value);
            }
        }

        /// <summary>
        /// 获取可以完全显示的条目数量
        /// </summary>
        /// <returns></returns>
        private int getPageRows()
        {
            // Integer division drops a partial row: a height of 105 with 20-pixel rows gives 5,
            // and with a 17-pixel horizontal bar showing the height becomes 88 and gives 4.
            int height = this.ClientRectangle.Height;
            if (this.m_hScrollBar.Visible)
            {
                height -= this.m_ScrollBarHeight;
            }
            int rows = height / this.m_RowHeight;
            return rows;
        }

        /// <summary>
        /// 选择项改变状态
        /// </summary>
        /// <param name="index"></param>
        private Boolean checkItem(int index)
        {
            // Toggles through the item's Checked property. It returns false for an index out of
            // range, including -1, which ProcessDialogKey uses for Space.
            if (index > -1 && index < m_Items.Count)
            {
                CheckItem item = m_Items[index];
                item.Checked = !item.Checked;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取条目边界
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private Rectangle getItemBounds(CheckItem item)
        {
            // Looks up the item's position and reuses the index overload.
            int index = m_Items.IndexOf(item);
            return getItemBounds(index);
        }

        /// <summary>
        /// 获取条目边界
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private Rectangle getItemBounds(int index)
        {
            // Bounds are relative to the current scroll, so rows above the viewport get a negative
            // Y. With border 1, row height 20, first visible row 3 and index 5, Y is 1 + 2 * 20 =
            // 41. The width leaves out both borders and the vertical bar and includes the check
            // column.
            int clientWidth = this.ClientRectangle.Width - 2 * this.m_BorderWidth;
            if (this.m_vScrollBar.Visible)
            {
                clientWidth -= this.m_vScrollBar.Width;
            }
            return new Rectangle(this.m_BorderWidth, this.m_BorderWidth + (index - this.m_vScrollValue) * this.m_RowHeight, clientWidth, this.m_RowHeight);
        }

        /// <summary>
        /// 外部属性改变函数
        /// </summary>
        /// <param name="value"></param>
        /// <param name="changeType"></param>
        internal void ItemChanged(CheckItem value, ChangeType changeType)
        {
            // Called by the item collection. Change repaints only that row and re-measures widths
            // without re-laying out the bars; Move and Reset only repaint; any other change type
            // re-measures, re-lays out the scroll bars and repaints everything.
            switch (changeType)
            {
                case ChangeType.Change:
                    Invalidate(getItemBounds(value));
                    calculateItems();
                    break;
                case ChangeType.Move:
                case ChangeType.Reset:
                    Invalidate();
                    break;
                default:
                    calculateItems();
                    layoutScrollBars();
                    Invalidate();
                    break;
            }
        }

        /// <summary>
        /// 触发选择范围改变事件
        /// </summary>
        /// <param name="checkItem"></param>
        /// <returns></returns>
        internal Boolean ItemSelecting(CheckItem checkItem)
        {
            // Returns true when nobody handles SelectingChanged or no handler set Cancel.
            if (SelectingChanged != null)
            {
                SelectingChangedEventArgs ea = new SelectingChangedEventArgs(checkItem);
                SelectingChanged(this, ea);
                if (ea.Cancel)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 选项改变中标记
        /// </summary>
        /// <param name="checkItem"></param>
        /// <returns></returns>
        internal Boolean ItemChecking(CheckItem checkItem)
        {
            // A null item is refused outright; otherwise the result is whether CheckChangging was
            // left uncancelled.
            if (checkItem == null || !raiseCheckChangging(checkItem))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 选项改变标记
        /// </summary>
        /// <param name="checkItem"></param>
        internal void ItemChecked(CheckItem checkItem)
        {
            // When the changed item is selected, its new Checked state is copied to every other
            // selected item, each gated by its own CheckChangging, so a cancelled one keeps its
            // state. Example: rows 2, 4 and 7 selected and row 4 checked on: rows 2 and 7 become
            // checked and raise CheckChanged first, then row 4 raises its own.
            if (checkItem.Selected)
            {
                for (int i = 0; i < m_Items.Count; i++)
                {
                    if (m_Items[i] != checkItem && m_Items[i].Selected)
                    {
                        if (raiseCheckChangging(m_Items[i]))
                        {
                            // internalSetCheck applies the state here, and this method then
                            // repaints the row and raises CheckChanged for it itself.
                            m_Items[i].internalSetCheck(checkItem.Checked);
                            Invalidate(getItemBounds(i));
                            raiseChckChanged(m_Items[i]);
                        }

                    }
                }
            }
            // The originating item is repainted and re-measured after the other rows, then its
            // CheckChanged is raised last.
            ItemChanged(checkItem, ChangeType.Change);
            raiseChckChanged(checkItem);
        }

        /// <summary>
        /// 触发选项状态改变事件
        /// </summary>
        /// <param name="checkItem"></param>
        private void raiseChckChanged(CheckItem checkItem)
        {
            // The arguments carry only the Checked value, not which item changed.
            if (CheckChanged != null)
            {
                CheckChangedEventArgs ea = new CheckChangedEventArgs(checkItem.Checked);
                CheckChanged(this, ea);
            }
        }

        /// <summary>
        /// 触发选项即将改变事件
        /// </summary>
        /// <param name="checkItem"></param>
        /// <returns></returns>
        private Boolean raiseCheckChangging(CheckItem checkItem)
        {
            // Passes the item's current state; Cancel from any handler turns the result to false.
            if (this.CheckChangging != null)
            {
                CheckChanggingEventArgs ea = new CheckChanggingEventArgs(checkItem.Checked);
                CheckChangging(this, ea);
                if (ea.Cancel)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 绘制所有选项
        /// </summary>
        /// <param name="g"></param>
        /// <param name="clipRect"></param>
        private void drawItems(Graphics g, Rectangle clipRect)
        {
            // Starts at the first visible row and stops after the first row whose bottom passes
            // the client height, so a partly visible last row is still drawn.
            for (int index = this.m_vScrollValue; index < m_Items.Count; index++)
            {
                // Row top in client pixels, shifted up by the rows scrolled past.
                int itemTop = this.m_BorderWidth + (index - this.m_vScrollValue) * this.m_RowHeight;
                int itemLeft = this.m_BorderWidth;
                CheckItem item = m_Items[index];
                int itemWidth = ClientRectangle.Width - 2 * this.m_BorderWidth;
                if (this.m_vScrollBar.Visible)
                {
                    itemWidth -= this.m_vScrollBar.Width;
                }
                // Used only for the clip test; its height is the check column width.
                Rectangle checkBoxRect = new Rectangle(itemLeft, itemTop, itemWidth, this.m_CheckBoxWidth);
                // Rows outside the paint clip are skipped, so a ScrollWindow strip or a single-row
                // Invalidate redraws only the affected rows.
                if (CheckItemBox.NativeMethods.IntersectsWith(clipRect, checkBoxRect))
                {
                    // Text starts after the check column and moves left by the horizontal offset,
                    // so text scrolls while the check column stays fixed.
                    Rectangle itemRect = new Rectangle(itemLeft + this.m_CheckBoxWidth - this.m_hScrollValue, itemTop, itemWidth - this.m_CheckBoxWidth, this.m_RowHeight);

                    //绘制条目
                    if (item.Selected)
                    {
                        // Selected rows get a highlight background under the text; the text uses
                        // end ellipsis and is centered vertically.
                        g.FillRectangle(SystemBrushes.Highlight, itemRect);
                        TextRenderer.DrawText(g, item.Text, this.Font, itemRect, SystemColors.HighlightText, SystemColors.Highlight, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    }
                    else
                    {
                        TextRenderer.DrawText(g, item.Text, this.Font, itemRect, this.ForeColor, this.BackColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    }

                    //绘制选项
                    CheckBoxState state = CheckBoxState.UncheckedDisabled;
                    // Items that do not allow checking are drawn with a disabled glyph.
                    if (item.AllowChecked)
                    {
                        state = CheckBoxState.UncheckedNormal;
                    }
                    if (item.Checked)
                    {
                        if (item.AllowChecked)
                        {
                            state |= CheckBoxState.CheckedNormal;
                        }
                        else
                        {
                            state |= CheckBoxState.CheckedDisabled;
                        }
                    }

                    // The glyph size comes from the current visual style, so centering adapts to
                    // the theme.
                    int tickWidth = CheckBoxRenderer.GetGlyphSize(g, state).Width;
                    // Repaints the check column background after the text, covering any text that
                    // was scrolled left beneath it.
                    g.FillRectangle(SystemBrushes.Window, m_BorderWidth, itemTop, m_CheckBoxWidth, this.m_RowHeight);
                    // Centers the glyph in the cell: with a 22-pixel column, a 20-pixel row and a
                    // 13-pixel glyph, the offsets are 4 horizontally and 3 vertically.
                    Rectangle tickRect = new Rectangle(checkBoxRect.Left + (this.m_CheckBoxWidth - tickWidth) / 2, itemTop + (this.m_RowHeight - tickWidth) / 2, tickWidth, tickWidth);
                    CheckBoxRenderer.DrawCheckBox(g, tickRect.Location, tickRect, null, this.Font, false, state);

                    //绘制焦点框
                    if (index == m_RowIndex && this.Focused)
                    {
                        // The focus rectangle is drawn only while the control has focus; OnEnter
                        // and OnLeave invalidate the focus row so it appears and disappears.
                        ControlPaint.DrawFocusRectangle(g, itemRect);
                    }
                }
                // Rows below the viewport are never visited.
                if (itemTop + m_RowHeight > ClientRectangle.Height)
                    break;
            }
        }

        /// <summary>
        /// 绘制滚动条
        /// </summary>
        /// <param name="e"></param>
        private void drawScrollBarsInvalid(PaintEventArgs e)
        {
            // Paints the corner square where the two bars would meet with the Control color
            // whenever either bar is shown. When the horizontal bar is visible it also fills the
            // strip under the check column.
            if (m_vScrollBar.Visible || m_hScrollBar.Visible)
            {
                using (SolidBrush brush = new SolidBrush(System.Drawing.SystemColors.Control))
                {
                    Rectangle rect = new Rectangle(this.ClientRectangle.Width - m_ScrollBarWidth - m_BorderWidth,
                        this.ClientRectangle.Height - m_ScrollBarHeight - m_BorderWidth,
                        m_ScrollBarWidth, m_ScrollBarHeight);
                    e.Graphics.FillRectangle(brush, rect);
                    if (m_hScrollBar.Visible)
                    {
                        rect = new Rectangle(m_BorderWidth,
                        this.ClientRectangle.Height - m_ScrollBarHeight - m_BorderWidth,
                        m_CheckBoxWidth, m_ScrollBarHeight);
                        e.Graphics.FillRectangle(brush, rect);
                    }
                }
            }
        }

        /// <summary>
        /// 执行单击操作
        /// </summary>
        /// <param name="e"></param>
        private void doMouseDown(MouseEventArgs e)
        {
            // Takes focus so the focus rectangle and arrow key handling apply after a click.
            this.Select();
            m_DownPoint = e.Location;//记录当前单击位置
            // Example: Y 45 with row height 20 and top row 3 gives 2 + 3 = 5.
            int tmpIndex = e.Y / m_RowHeight + m_vScrollValue;
            // Stores the row as the anchor for drag selection in doMouesMove; it is clamped below
            // when the list has items.
            m_LastRowIndex = tmpIndex;
            // An empty list ignores the click apart from the focus and anchor updates above.
            if (m_Items.Count > 0)
            {
                if (tmpIndex < 0)
                    tmpIndex = 0;
                else if (tmpIndex >= m_Items.Count)
                    tmpIndex = m_Items.Count - 1;
                m_LastRowIndex = tmpIndex;

                //修改条目选择状态
                if (e.X > this.m_CheckBoxWidth)
                {
                    doMouseSelected(e, tmpIndex);
                }
                else
                {
                    //修改条目选中状态
                    this.checkItem(tmpIndex);
                }
                //视线可见
                EnsureVisible(tmpIndex);
            }
        }

        /// <summary>
        /// 单击选中
        /// </summary>
        /// <param name="e"></param>
        private void doMouseSelected(MouseEventArgs e, int tmpIndex)
        {
            // ModifierKeys must match exactly, so Ctrl+Shift falls through to the plain branch.
            // Ctrl+left adds the row through ContrlSelectRows after MemorySelected and makes it
            // the new Shift anchor.
            if (e.Button == MouseButtons.Left && ModifierKeys == Keys.Control)
            {
                this.m_Items.MemorySelected();
                m_Items.ContrlSelectRows(new int[] { tmpIndex });
                this.m_ShiftRowIndex = tmpIndex;
            }
            else if (e.Button == MouseButtons.Left && ModifierKeys == Keys.Shift)
            {
                m_Items.MemorySelected();

                int downIndex = tmpIndex;
                int upIndex = this.m_ShiftRowIndex;
                if (downIndex < upIndex)
                {
                    downIndex = this.m_ShiftRowIndex;
                    upIndex = tmpIndex;
                }

                int downupCount = downIndex - upIndex;
                int[] rows = new int[downupCount];
                int rowsIndex = 0;
                for (int i = upIndex; i <= downIndex; i++)
                {
                    if (i != this.m_ShiftRowIndex)
                    {
                        rows[rowsIndex++] = i;
                    }
                }
                m_Items.ShiftSelectRows(rows);
            }
            else
            {
                // Any other button or modifier state selects only this row and makes it the Shift
                // anchor; the right button lands here too.
                m_Items.SelecteRows(new int[] { tmpIndex });
                this.m_ShiftRowIndex = tmpIndex;
            }
            // Focus moves after the selection is updated, so SelectedIndexChangging handlers
            // already see the new selection.
            setRowIndex(tmpIndex, Action.ByMouse);
        }

        /// <summary>
        /// 执行鼠标移动操作
        /// </summary>
        /// <param name="e"></param>
        private void doMouesMove(MouseEventArgs e)
        {
            // Only drags while the mouse is captured count.
            if (!this.Capture)
                return;

            // A drag that started in the check column does not select.
            if (this.m_DownPoint.X < this.m_CheckBoxWidth)
                return;

            // The row under the pointer is clamped into the list, so dragging above or below the
            // items selects up to the first or last row.
            int tmpIndex = e.Y / m_RowHeight + m_vScrollValue;
            if (m_Items.Count > 0)
            {
                if (tmpIndex < 0)
                    tmpIndex = 0;
                else if (tmpIndex >= m_Items.Count)
                    tmpIndex = m_Items.Count - 1;

                int downIndex = tmpIndex;
                int upIndex = m_LastRowIndex;

                // m_LastRowIndex stays -1 until a press on a non-empty list, and then no range is
                // built.
                if (tmpIndex < 0 || upIndex < 0)
                    return;

                if (downIndex < upIndex)
                {
                    downIndex = m_LastRowIndex;
                    upIndex = tmpIndex;
                }
                // Ctrl drag adds the inclusive range between the press row and the pointer row:
                // press 2 and drag to 5 give rows 2 to 5, four rows.
                if (e.Button == MouseButtons.Left && ModifierKeys == Keys.Control)
                {
                    //增加选中的条目数，Ctrl + 鼠标左键
                    int downupCount = downIndex - upIndex + 1;
                    int[] rows = new int[downupCount];
                    int rowsIndex = 0;
                    for (int i = upIndex; i <= downIndex; i++)
                        rows[rowsIndex++] = i;
                    m_Items.ContrlSelectRows(rows);
                }
                else if (e.Button == MouseButtons.Left && ModifierKeys == Keys.Shift)
                {
                    downIndex = tmpIndex;
                    upIndex = this.m_ShiftRowIndex;
                    if (downIndex < upIndex)
                    {
                        downIndex = this.m_ShiftRowIndex;
                        upIndex = tmpIndex;
                    }

                    int downupCount = downIndex - upIndex;
                    int[] rows = new int[downupCount];
                    int rowsIndex = 0;
                    for (int i = upIndex; i <= downIndex; i++)
                    {
                        if (i != this.m_ShiftRowIndex)
                        {
                            rows[rowsIndex++] = i;
                        }
                    }
                    m_Items.ShiftSelectRows(rows);
                }
                else if (e.Button == MouseButtons.Left)
                {
                    // A plain drag replaces the selection with the inclusive range between the
                    // press row and the pointer row.
                    int downupCount = downIndex - upIndex + 1;
                    int[] rows = new int[downupCount];
                    int rowsIndex = 0;
                    for (int i = upIndex; i <= downIndex; i++)
                        rows[rowsIndex++] = i;
                    m_Items.SelecteRows(rows);
                }
                // Keeps the pointer row in view, so dragging past the bottom edge scrolls the list
                // a row at a time as the mouse moves. The focus row does not change during a drag.
                EnsureVisible(tmpIndex);
                Invalidate(getItemBounds(tmpIndex));
            }
        }

        /// <summary>
        /// 按下shift键的操作
        /// </summary>
        /// <param name="index"></param>
        private void shiftSelect(int index)
        {
            // With no anchor the range starts at the focus row, and a negative target also falls
            // back to it. Unlike Shift with the mouse, the anchor is included: anchor 4 and index
            // 7 give 4, 5, 6, 7.
            int startIndex = m_ShiftRowIndex;
            if (startIndex < 0)
            {
                startIndex = m_RowIndex;
            }
            if (index < 0)
            {
                index = m_RowIndex;
            }
            int upIndex = startIndex;
            int downIndex = index;
            if (downIndex < upIndex)
            {
                upIndex = index;
                downIndex = startIndex;
            }

            int upDownCount = downIndex - upIndex + 1;
            int[] rows = new int[upDownCount];
            int i1 = 0;
            for (int i = upIndex; i <= downIndex; i++)
                rows[i1++] = i;
            m_Items.ShiftSelectRows(rows);
        }

        #region event
        /// <summary>
        /// 鼠标按下
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            // Base handling runs first, so MouseDown subscribers run before the selection changes.
            base.OnMouseDown(e);

            doMouseDown(e);
        }

        /// <summary>
        /// 鼠设备移动
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            // Base handling runs first, so MouseMove subscribers run before the drag selection
            // updates.
            base.OnMouseMove(e);

            doMouesMove(e);
        }

        /// <summary>
        /// 按键
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        [UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Space toggles the focus row. If that fails because there is no valid focus row the
            // key is swallowed; after a successful toggle the key still goes to base handling.
            if (keyData == Keys.Space)
            {
                if (!this.checkItem(m_RowIndex))
                {
                    return true;
                }
            }
            else if ((keyData & Keys.KeyCode) == Keys.Up)
            {
                if (m_RowIndex > 0)
                {
                    // Shift+Up moves focus and, on the first step, anchors at the old row: focus 5
                    // and Shift+Up twice select 4 to 5, then 3 to 5.
                    if ((keyData & Keys.Shift) == Keys.Shift)
                    {
                        int tmpRow = m_RowIndex;
                        setRowIndex(tmpRow - 1, Action.ByKeys);
                        if (m_ShiftRowIndex == -1)
                        {
                            m_ShiftRowIndex = tmpRow;
                        }
                        shiftSelect(tmpRow - 1);
                    }
                    else if ((keyData & Keys.Control) == Keys.Control)
                    {
                        // Ctrl+Up moves only the focus rectangle, leaves the selection alone and
                        // clears the anchor.
                        m_ShiftRowIndex = -1;
                        setRowIndex(m_RowIndex - 1, Action.ByKeys);
                    }
                    else
                    {
                        m_ShiftRowIndex = -1;
                        // Plain Up steps from the top of a multi-row selection: with rows 3 to 6
                        // selected and focus 6 it lands on row 2, which becomes the only selected
                        // row.
                        int upIndex = getUpIndex() - 1;
                        if (upIndex < 0)
                            upIndex = 0;
                        setRowIndex(upIndex, Action.ByKeys);
                        m_Items.SelecteRows(new int[] { upIndex });
                    }
                }
                // Up is always reported as handled, even on the first row, so it never moves focus
                // to another control.
                return true;
            }
            else if ((keyData & Keys.KeyCode) == Keys.Down)
            {
                // Down mirrors Up: Shift extends from the anchor, Ctrl moves only the focus, and a
                // plain Down steps below the bottom of a multi-row selection, clamped to the last
                // row.
                if (m_RowIndex < m_Items.Count - 1)
                {
                    if ((keyData & Keys.Shift) == Keys.Shift)
                    {
                        int tmpRow = m_RowIndex;
                        setRowIndex(tmpRow + 1, Action.ByKeys);
                        if (m_ShiftRowIndex == -1)
                        {
                            m_ShiftRowIndex = tmpRow;
                        }
                        shiftSelect(tmpRow + 1);
                    }
                    else if ((keyData & Keys.Control) == Keys.Control)
                    {
                        m_ShiftRowIndex = -1;
                        setRowIndex(m_RowIndex + 1, Action.ByKeys);
                    }
                    else
                    {
                        m_ShiftRowIndex = -1;
                        int downIndex = getDownIndex() + 1;
                        if (downIndex > m_Items.Count - 1)
                            downIndex = m_Items.Count - 1;
                        setRowIndex(downIndex, Action.ByKeys);
                        m_Items.SelecteRows(new int[] { downIndex });
                    }
                }
                // Down is always reported as handled, even on the last row.
                return true;
            }
            // Other keys, such as Tab, go through normal dialog processing.
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// 获取可操作项索引
        /// </summary>
        /// <returns></returns>
        private int getUpIndex()
        {
            // Returns the first selected row only when at least two rows are selected; with zero
            // or one selected rows it falls back to the focus row.
            int tmpIndex = -1;
            for (int i = 0; i < m_Items.Count; i++)
            {
                if (m_Items[i].Selected)
                {
                    if (tmpIndex == -1)
                    {
                        tmpIndex = i;
                    }
                    else
                    {
                        return tmpIndex;
                    }
                }
            }
            return m_RowIndex;
        }

        /// <summary>
        /// 获取可操作项索引
        /// </summary>
        /// <returns></returns>
        private int getDownIndex()
        {
            // Mirror of getUpIndex scanning from the bottom: the last selected row when two or
            // more are selected, otherwise the focus row.
            int tmpIndex = -1;
            for (int i = m_Items.Count - 1; i > -1; i--)
            {
                if (m_Items[i].Selected)
                {
                    if (tmpIndex == -1)
                    {
                        tmpIndex = i;
                    }
                    else
                    {
                        return tmpIndex;
                    }
                }
            }
            return m_RowIndex;
        }

        /// <summary>
        /// 绘制图形
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Rows are drawn first, then the corner filler, and the border last so that neither
            // overdraws the frame.
            base.OnPaint(e);

            drawItems(e.Graphics, e.ClipRectangle);
            drawScrollBarsInvalid(e);

            ControlPaint.DrawBorder(e.Graphics,
                this.ClientRectangle, SystemColors.ControlDark,
                ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// 尺寸改变
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            // Bars are re-laid out for the new size; ResizeRedraw takes care of the repaint.
            base.OnSizeChanged(e);
            layoutScrollBars();
        }

        /// <summary>
        /// 进入获得焦点时
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // Repaints the focus row so the focus rectangle appears; drawItems checks Focused.
            Invalidate(getItemBounds(m_RowIndex));
        }

        /// <summary>
        /// 进入失去焦点时
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            // Repaints the focus row so the focus rectangle disappears.
            Invalidate(getItemBounds(m_RowIndex));
        }

        /// <summary>
        /// 双击
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            // A double click on the text toggles that row's check. A double click inside the check
            // column is ignored here, because each of its presses already toggled in doMouseDown.
            base.OnMouseDoubleClick(e);

            int tmpIndex = e.Y / m_RowHeight + m_vScrollValue;
            // For non-negative X this is true only when X is less than the check width: X 30 with
            // width 22 gives 1 and continues.
            if (e.X / this.m_CheckBoxWidth <= 0)
            {
                return;
            }
            else
            {
                // The drag anchor is stored before clamping.
                m_LastRowIndex = tmpIndex;
            }

            if (m_Items.Count > 0)
            {
                if (tmpIndex < 0)
                    tmpIndex = 0;
                else if (tmpIndex >= m_Items.Count)
                    tmpIndex = m_Items.Count - 1;

                this.checkItem(tmpIndex);

                EnsureVisible(tmpIndex);
            }

        }
        #endregion
        #region scroll bar operator

        private void initScrollBars()
        {
            // Bar thickness follows system metrics so the layout matches the theme.
            this.m_ScrollBarHeight = SystemInformation.HorizontalScrollBarHeight;
            this.m_ScrollBarWidth = SystemInformation.VerticalScrollBarWidth;

            // Both bars stay hidden until layoutScrollBars decides to show them. Only the Scroll
            // event is handled, so code that sets Value itself must also call setScrollValue, as
            // EnsureVisible and OnMouseWheel do.
            this.m_vScrollBar = new VScrollBar();
            this.m_vScrollBar.Visible = false;
            this.m_vScrollBar.SmallChange = 1;
            this.m_vScrollBar.LargeChange = 10;
            this.m_vScrollBar.Minimum = 0;
            this.m_vScrollBar.TabIndex = 0;
            this.m_vScrollBar.Scroll += new ScrollEventHandler(vScrollBar_Scroll);

            this.m_hScrollBar = new HScrollBar();
            this.m_hScrollBar.Visible = false;
            this.m_hScrollBar.SmallChange = 1;
            this.m_hScrollBar.LargeChange = 50;
            this.m_hScrollBar.Minimum = 0;
            this.m_hScrollBar.TabIndex = 1;
            this.m_hScrollBar.Scroll += new ScrollEventHandler(hScrollBar_Scroll);

            // Added as child controls, the bars paint on top of the client area.
            this.Controls.Add(this.m_hScrollBar);
            this.Controls.Add(this.m_vScrollBar);
        }

        /// <summary>
        /// The offsets are stored before ScrollWindow runs, so the strip it invalidates is
        /// repainted with the new values. Nothing scrolls when neither value changed.
        /// </summary>
        private void setScrollValue(int hValue, int vValue)
        {
            int oldHScrollValue = this.m_hScrollValue;
            int oldVScrollValue = this.m_vScrollValue;
            int hHeight = this.m_ScrollBarHeight;
            int vWidth = this.m_ScrollBarWidth;
            int clientWidth, clientHeight;
            clientWidth = ClientRectangle.Width - m_BorderWidth;
            clientHeight = ClientRectangle.Height - m_BorderWidth;

            if (oldHScrollValue != hValue)
            {
                this.m_hScrollValue = hValue;
                //计算可见区域
                if (this.m_hScrollBar.Visible)
                {
                    clientHeight -= hHeight;
                }
                if (this.m_vScrollBar.Visible)
                {
                    clientWidth -= vWidth;
                }
                // Only the area right of the check column is shifted, so check boxes stay put. Old
                // 0 and new 50 move the text 50 pixels left.
                NativeMethods.RECT rect1 = new NativeMethods.RECT(this.m_BorderWidth + m_CheckBoxWidth, this.m_BorderWidth, clientWidth, clientHeight);
                //滚动横向条目
                NativeMethods.ScrollArea(this, oldHScrollValue - hValue, 0, ref rect1, ref rect1);
            }
            if (oldVScrollValue != vValue)
            {
                this.m_vScrollValue = vValue;
                //计算可见区域
                if (this.m_hScrollBar.Visible)
                {
                    clientHeight -= hHeight;
                }
                if (this.m_vScrollBar.Visible)
                {
                    clientWidth -= vWidth;
                }
                // The vertical shift is the row difference times the row height: old 3 and new 5
                // with 20-pixel rows move the content up 40 pixels.
                NativeMethods.RECT rect = new NativeMethods.RECT(this.m_BorderWidth, this.m_BorderWidth, clientWidth, clientHeight);
                //滚动纵向条目
                NativeMethods.ScrollArea(this, 0, (oldVScrollValue - vValue) * this.m_RowHeight, ref rect, ref rect);
            }
        }

        private void layoutScrollBars()
        {
            // Layout is skipped while an update batch is open; EndUpdate recomputes widths, lays
            // out the bars and repaints.
            if (m_UpdateCount > 0)
                return;

            // Works out bar visibility in two passes, because showing one bar takes space from the
            // other. Example: a 200 by 100 client with six 20-pixel rows needs 120 pixels, so the
            // vertical bar shows. That leaves 183 pixels of width, so text with maxItemWidth 190
            // also brings up the horizontal bar.
            int hHeight = this.m_ScrollBarHeight;
            int vWidth = this.m_ScrollBarWidth;
            int clientWidth, clientHeight;
            int barwidth, barheight, maxItemWidth, maxItemHeight;
            clientWidth = this.ClientRectangle.Width - 2 * this.m_BorderWidth;
            clientHeight = ClientRectangle.Height - 2 * this.m_BorderWidth;
            barwidth = clientWidth;
            // Content width includes the check column, which never scrolls horizontally.
            maxItemWidth = this.m_MaxWidth + this.m_CheckBoxWidth;
            barheight = clientHeight;
            int itemCount = this.m_Items.Count;
            Boolean hVisible = (barwidth < maxItemWidth);
            Boolean vVisible = barheight < (itemCount * this.m_RowHeight);
            if (hVisible)
            {
                barheight -= hHeight;
                vVisible = barheight < (itemCount * this.m_RowHeight);
                if (vVisible)
                {
                    barwidth -= vWidth;
                }
            }
            else
            {
                if (vVisible)
                {
                    barwidth -= vWidth;
                    hVisible = barwidth < maxItemWidth;
                    if (hVisible)
                    {
                        barheight -= hHeight;
                    }
                }
            }

            // Guards the row division below against a zero or negative row height.
            if (this.m_RowHeight < 1)
            {
                return;
            }
            // Converts the visible height to rows, rounding up, so a partial row counts: 83 pixels
            // with 20-pixel rows gives 5.
            barheight = (barheight + this.m_RowHeight - 1) / m_RowHeight;
            // A viewport without even one row hides the vertical bar.
            if (barheight < 1)
            {
                barheight = 0;
                vVisible = false;
            }
            // A viewport with no width hides the horizontal bar.
            if (barwidth < 1)
            {
                barwidth = 0;
                hVisible = false;
            }
            // Each bar sits flush with the client edge; its length shrinks when the other bar is
            // visible so they do not overlap in the corner.
            int hLeft = this.m_BorderWidth + m_CheckBoxWidth;
            int hTop = this.m_BorderWidth + clientHeight - hHeight;
            int hWidth = vVisible ? m_BorderWidth + clientWidth - vWidth : m_BorderWidth + clientWidth;
            int hHeight2 = this.m_BorderWidth + clientHeight;

            int vLeft = this.m_BorderWidth + clientWidth - vWidth;
            int vTop = this.m_BorderWidth;
            int vWidth2 = this.m_BorderWidth + clientWidth;
            int vHeight = hVisible ? this.m_BorderWidth + clientHeight - hHeight : this.m_BorderWidth + clientHeight;

            // With full scroll bars the horizontal bar starts at the left border instead of after
            // the check column.
            if (this.m_FullScrollBar)
            {
                hLeft = this.m_BorderWidth;
                vTop = this.m_BorderWidth;
            }

            this.m_hScrollBar.SetBounds(hLeft, hTop, hWidth - hLeft, hHeight2 - hTop);
            // Together with the next two assignments this leaves Maximum equal to the content
            // width and LargeChange equal to the viewport. The top reachable Value is then Maximum
            // - LargeChange + 1: content 300 and viewport 183 allow values 0 to 118.
            this.m_hScrollBar.Maximum = maxItemWidth - barwidth + 1;
            this.m_hScrollBar.LargeChange = barwidth;
            this.m_hScrollBar.Maximum += barwidth - 1;
            this.m_hScrollBar.Minimum = 0;

            this.m_vScrollBar.SetBounds(vLeft, vTop, vWidth2 - vLeft, vHeight - vTop);
            // Same arrangement in rows: 50 items with 5 visible rows give Maximum 50 and
            // LargeChange 5.
            this.m_vScrollBar.Maximum = itemCount - barheight + 1;
            this.m_vScrollBar.LargeChange = barheight;
            this.m_vScrollBar.Maximum += barheight - 1;
            this.m_vScrollBar.Minimum = 0;

            // Visibility is applied after bounds and ranges are set.
            this.m_hScrollBar.Visible = hVisible;
            this.m_vScrollBar.Visible = vVisible;
            // Pushes the bar values through setScrollValue, which scrolls pixels only where they
            // differ from the stored offsets.
            this.setScrollValue(this.m_hScrollBar.Value, this.m_vScrollBar.Value);
        }

        /// <summary>
        /// Scroll events that leave the value unchanged, such as an end-of-scroll notification, are
        /// ignored.
        /// </summary>
        private void hScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.NewValue != e.OldValue)
            {
                this.setScrollValue(e.NewValue, this.m_vScrollBar.Value);
            }
        }

        /// <summary>
        /// Vertical counterpart of the horizontal handler; it keeps the horizontal offset as it is.
        /// </summary>
        private void vScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.NewValue != e.OldValue)
            {
                this.setScrollValue(this.m_hScrollBar.Value, e.NewValue);
            }
        }

        #endregion

    }
}
