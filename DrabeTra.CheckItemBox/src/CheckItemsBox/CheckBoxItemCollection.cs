/*
 * Keeps an ordered list of CheckItem objects for an owning CheckItemBox and reports structural
 * edits and check changes to it through the owner's ItemChanged, tagged with a ChangeType. Adding
 * or inserting stamps the owner onto the item, and the internal methods drive row selection and
 * checking from row indices. The shift- and control-style selection helpers read a snapshot of
 * selected indices taken by MemorySelected, so they see the selection as of the last call to it.
 * Plain IList access also accepts arbitrary objects and turns a non-CheckItem value into a new
 * item built from its ToString text.
 */
using DrabeTra.CheckItemBox;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System;

namespace DrabeTra.CheckItemBox.CheckItemsBox
{
    #region 枚举

    /// <summary>
    /// 列表项修改类型(添加、插入、删除、清空、改变)
    /// </summary>
    public enum ChangeType
    {
        /// <summary>
        /// 添加
        /// </summary>
        Add,
        /// <summary>
        /// 范围添加
        /// </summary>
        AddRange,
        /// <summary>
        /// 插入
        /// </summary>
        Insert,
        /// <summary>
        /// 删除
        /// </summary>
        Remove,
        /// <summary>
        /// 清空
        /// </summary>
        Clear,
        /// <summary>
        /// 改变
        /// </summary>
        Change,
        /// <summary>
        /// 移动
        /// </summary>
        Move,
        /// <summary>
        /// 重置
        /// </summary>
        Reset
    }
    #endregion


    #region 集合类

    /// <summary>
    /// Marks the collection as not to be offered to designers as a data-binding source.
    /// </summary>
    [ListBindable(false)]
    public class CheckBoxItemCollection : IList, ICollection, IEnumerable
    {
        #region 变量

        /// <summary>
        /// The control every added item is bound to; it receives all change notices.
        /// </summary>
        private CheckItemBox m_Owner;
        private List<CheckItem> m_InnerList;
        /// <summary>
        /// Indices of the rows that were selected at the last MemorySelected call, in ascending
        /// order because they are collected by a forward scan.
        /// </summary>
        private System.Collections.Generic.List<int> m_MemorySelected;

        #endregion

        #region 构造函数

        public CheckBoxItemCollection(CheckItemBox owner)
        {
            m_Owner = owner;
            m_InnerList = new List<CheckItem>();
            m_MemorySelected = new System.Collections.Generic.List<int>();
        }

        #endregion

        #region 公有方法

        /// <summary>
        /// A null item is returned as is, without being added or reported.
        /// </summary>
        public virtual CheckItem Add(CheckItem value)
        {
            if (value != null)
            {
                m_InnerList.Add(value);
                value.Owner = m_Owner;
                // Owner is set before notifying, so the owner already sees the item attached to
                // it.
                m_Owner.ItemChanged(value, ChangeType.Add);
            }
            return value;
        }
        /// <summary>
        /// Builds a new item from the four values and routes it through Add, so it gets the same
        /// owner stamping and Add notice.
        /// </summary>
        public virtual CheckItem Add(string value, string text, bool checkValue, bool allowChecked)
        {
            CheckItem item = new CheckItem(value, text, checkValue, allowChecked);
            Add(item);

            return item;
        }

        public void AddRange(CheckItem[] items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }
            m_InnerList.AddRange(items);
            for (int i = 0; i < items.Length; i++)
            {
                items[i].Owner = m_Owner;
            }
            // The whole batch raises a single AddRange notice with no item, rather than one Add
            // notice per element.
            m_Owner.ItemChanged(null, ChangeType.AddRange);
        }

        public void AddRange(CheckBoxItemCollection items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }
            // Copying into an array first lets a collection be appended to itself, because the
            // loop runs over the copy and not over the growing list.
            CheckItem[] array = new CheckItem[items.Count];
            items.CopyTo(array, 0);
            this.AddRange(array);
        }

        public virtual void Clear()
        {
            m_InnerList.Clear();
            m_Owner.ItemChanged(null, ChangeType.Clear);
        }

        public bool Contains(CheckItem item)
        {
            return m_InnerList.Contains(item);
        }

        /// <summary>
        /// Matches on item Value ignoring case; a null or empty key is never found.
        /// </summary>
        public virtual bool ContainsKey(string key)
        {
            bool contains = false;
            contains = IsValidIndex(IndexOfKey(key));
            return contains;
        }

        /// <summary>
        /// Writes the elements in order from position index of dest, which must have Count free
        /// slots from there on.
        /// </summary>
        public void CopyTo(Array dest, int index)
        {
            for (int i = 0; i < Count; i++)
            {
                dest.SetValue(this[i], index++);
            }
        }

        /// <summary>
        /// Returns every item whose Value equals key ignoring case, in list order, or an empty
        /// array when none match.
        /// </summary>
        public CheckItem[] Find(string key, bool searchAllSubItems)
        {            
            System.Collections.ArrayList arrayList = this.FindInternal(key, searchAllSubItems, this, new System.Collections.ArrayList());
            CheckItem[] array = new CheckItem[arrayList.Count];
            arrayList.CopyTo(array, 0);
            return array;
        }

        private System.Collections.ArrayList FindInternal(string key, bool searchAllSubItems, CheckBoxItemCollection checkItems, System.Collections.ArrayList foundItems)
        {
            if (checkItems == null || foundItems == null)
            {
                return null;
            }
            for (int i = 0; i < checkItems.Count; i++)
            {                
                // Because string.Compare treats two nulls as equal, a null key matches items whose
                // Value is null, whereas IndexOfKey rejects null or empty keys.
                if (string.Compare(checkItems[i].Value, key, true) == 0)
                {
                    foundItems.Add(checkItems[i]);
                }
            }
            return foundItems;
        }

        public IEnumerator GetEnumerator()
        {
            return m_InnerList.GetEnumerator();
        }

        /// <summary>
        /// Linear scan that returns the first position holding the item, or -1.
        /// </summary>
        public int IndexOf(CheckItem item)
        {
            for (int index = 0; index < Count; index++)
            {
                if (this[index] == item)
                {
                    return index;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the first match, so when several items share a Value, the later ones can't be
        /// reached through key lookups.
        /// </summary>
        public virtual int IndexOfKey(string key)
        {
            if (!string.IsNullOrEmpty(key))
            {
                for (int i = 0; i < Count; i++)
                {
                    if (string.Compare(this[i].Value, key, true) == 0)
                    {
                        return i;
                    }
                }
            }

            return -1;
        }

        public CheckItem Insert(int index, string name, string text, bool checkValue, bool allowChecked)
        {
            return Insert(index, new CheckItem(name, text, checkValue, allowChecked));
        }

        /// <summary>
        /// index may equal Count, which appends: with 3 items, 3 is accepted and 4 throws.
        /// </summary>
        public CheckItem Insert(int index, CheckItem item)
        {
            if (index < 0 || index > Count)
            {
                throw new ArgumentOutOfRangeException("index", "InvalidArgument");
            }
            m_InnerList.Insert(index, item);
            item.Owner = m_Owner;
            m_Owner.ItemChanged(item, ChangeType.Insert);
            return item;
        }
        private bool IsValidIndex(int index)
        {
            return (index >= 0) && (index < m_InnerList.Count);
        }
        /// <summary>
        /// The Remove notice carries no item, so the owner is not told which element left.
        /// </summary>
        public virtual void Remove(CheckItem item)
        {
            m_InnerList.Remove(item);
            m_Owner.ItemChanged(null, ChangeType.Remove);
        }

        public virtual void RemoveAt(int index)
        {
            if (!IsValidIndex(index))
            {
                throw new ArgumentOutOfRangeException("index", "InvalidArgument");
            }
            m_InnerList.RemoveAt(index);
            m_Owner.ItemChanged(null, ChangeType.Remove);
        }

        /// <summary>
        /// Removes only the first item whose Value matches key ignoring case; an unknown key does
        /// nothing.
        /// </summary>
        public virtual void RemoveByKey(string key)
        {
            int index = IndexOfKey(key);
            if (IsValidIndex(index))
            {
                RemoveAt(index);
            }
        }

        /// <summary>
        /// A non-CheckItem value becomes a new unchecked but checkable item whose value and text
        /// are both its ToString(); null adds nothing and returns -1. The index is found by a scan,
        /// so it is the first position holding that item.
        /// </summary>
        int IList.Add(object item)
        {
            if (item is CheckItem)
            {
                return IndexOf(this.Add((CheckItem)item));
            }
            if (item != null)
            {
                return IndexOf(this.Add(item.ToString(), item.ToString(),false,true));
            }
            return -1;
        }

        bool IList.Contains(object item)
        {
            return ((item is CheckItem) && Contains((CheckItem)item));
        }

        int IList.IndexOf(object item)
        {
            if (item is CheckItem)
            {
                return IndexOf((CheckItem)item);
            }
            return -1;
        }

        /// <summary>
        /// Non-CheckItem objects are wrapped the same way as in IList.Add; null is ignored.
        /// </summary>
        void IList.Insert(int index, object item)
        {
            if (item is CheckItem)
            {
                Insert(index, (CheckItem)item);
                return;
            }
            if (item != null)
            {
                Insert(index, item.ToString(), item.ToString(), false, true);
            }
        }

        /// <summary>
        /// Only CheckItem values are removed; other objects are ignored.
        /// </summary>
        void IList.Remove(object item)
        {
            if ((item != null) && (item is CheckItem))
            {
                Remove((CheckItem)item);
            }
        }

        #endregion

        #region 属性

        [Browsable(false)]
        public int Count
        {
            get
            {
                return m_InnerList.Count;
            }
        }
        public bool IsReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// A read out of range returns null instead of throwing, and a write out of range is
        /// dropped without a notice.
        /// </summary>
        public CheckItem this[int index]
        {
            get
            {
                if (index > -1 && index < m_InnerList.Count)
                    return m_InnerList[index];
                else
                    return null;
            }
            set
            {
                if (index > -1 && index < m_InnerList.Count)
                {
                        m_InnerList[index] = value;
                        m_Owner.ItemChanged(value, ChangeType.Change);
                }
            }
        }

        /// <summary>
        /// Looks up the first item whose Value matches key ignoring case; null, empty or unknown
        /// keys read as null, and writes to them are dropped.
        /// </summary>
        public CheckItem this[string key]
        {
            get
            {
                if (!string.IsNullOrEmpty(key))
                {
                    int index = IndexOfKey(key);
                    if (IsValidIndex(index))
                        return this[index];
                }
                return null;
            }
            set
            {
                if (!string.IsNullOrEmpty(key))
                {
                    int index = IndexOfKey(key);
                    if (IsValidIndex(index))
                    {                        
                            m_InnerList[index] = value;
                            m_Owner.ItemChanged(value, ChangeType.Change);
                    }
                }
            }
        }
        bool ICollection.IsSynchronized
        {
            get
            {
                return true;
            }
        }
        object ICollection.SyncRoot
        {
            get
            {
                return this;
            }
        }
        bool IList.IsFixedSize
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// A value that is not a CheckItem is ignored on set.
        /// </summary>
        object IList.this[int index]
        {
            get
            {
                return this[index];
            }
            set
            {
                if (value is CheckItem)
                {
                    this[index] = (CheckItem)value;
                }
            }
        }

        #endregion

        #region 事件
        /// <summary>
        /// Forwards a change raised by an item as a Change notice; a sender that is not a CheckItem
        /// is passed on as null.
        /// </summary>
        private void value_ItemChanged(object sender, EventArgs e)
        {
            m_Owner.ItemChanged(sender as CheckItem, ChangeType.Change);
        }
        #endregion


        #region 功能
        /// <summary>
        /// Makes each row selected exactly when its index is in sArray, taking the first and last
        /// entries as the bounds of the span, so sArray is expected in ascending order. With 6 rows
        /// and {1,3,4}, rows 0, 2 and 5 are cleared and rows 1, 3 and 4 are selected. A null or
        /// empty array leaves the selection as it is, and no notice is raised.
        /// </summary>
        internal void SelecteRows(params int[] sArray)
        {
            if (sArray != null && sArray.Length > 0)
            {
                for (int i = 0; i < m_InnerList.Count; i++)
                {
                    DrabeTra.CheckItemBox.CheckItemsBox.CheckItem item = m_InnerList[i];

                    // Rows outside the first-to-last span are cleared without searching sArray.
                    if (i < sArray[0] || i > sArray[sArray.Length - 1])
                    {
                        item.Selected = false;
                    }
                    else
                    {
                        item.Selected = System.Array.IndexOf(sArray, i) == -1 ? false : true;
                    }
                }
            }
           
        }

        /// <summary>
        /// Works like SelecteRows, but the span is widened to take in the first and last indices
        /// remembered by MemorySelected. Inside the span a row is selected only if it is listed in
        /// sArray, and rows outside the span are cleared.
        /// </summary>
        internal void ShiftSelectRows(int[] sArray)
        {
            if (sArray != null && sArray.Length > 0)
            {
                int iLstCount = m_InnerList.Count;
                int sCount = sArray.Length;
                int iSelectStateCount = m_MemorySelected.Count;
                int iStart = iLstCount - 1;
                int iEndIndex = 0;

                if (sCount > 0)
                {
                    iStart = sArray[0];
                    iEndIndex = sArray[sCount - 1];
                }

                // Widening example: remembered {1,6} and sArray {3,4} give a span of 1..6, and
                // each row in it is checked against sArray.
                if (iSelectStateCount > 0)
                {
                    if (iStart > m_MemorySelected[0])
                    {
                        iStart = m_MemorySelected[0];
                    }
                    if (iEndIndex < m_MemorySelected[iSelectStateCount - 1])
                    {
                        iEndIndex = m_MemorySelected[iSelectStateCount - 1];
                    }
                }
                for (int i = 0; i < iLstCount; i++)
                {
                    if (i < iStart || i > iEndIndex)
                    {
                        m_InnerList[i].Selected = false;
                    }
                    else
                    {
                        bool isSelect = System.Array.IndexOf(sArray, i) == -1 ? false : true;
                        bool newSelected = false;
                        if (isSelect)
                        {
                            newSelected = true;
                        }

                        m_InnerList[i].Selected = newSelected;
                    }                   
                }
            }
           
        }

        /// <summary>
        /// Toggles the listed rows against the remembered selection. Inside the span each row's new
        /// state is remembered XOR listed, so a listed row flips and an unlisted row keeps its
        /// remembered state. With remembered {1,4} and sArray {2,4}, the span is 1..4: row 1 stays
        /// selected, row 2 becomes selected, row 3 stays clear and row 4 is cleared.
        /// </summary>
        internal void ContrlSelectRows(params int[] sArray)
        {
            int iLstCount = m_InnerList.Count;
            int iSelectStateCount = m_MemorySelected.Count;
            int sCount = sArray.Length;

            // With an empty sArray the span starts as last row down to 0, which is empty when
            // there are two or more rows, so only the remembered bounds can open it.
            int iStart = iLstCount - 1;
            int iEndIndex = 0;

            if (sCount > 0)
            {
                iStart = sArray[0];
                iEndIndex = sArray[sCount - 1];
            }

            if (iSelectStateCount > 0)
            {
                if (iStart > m_MemorySelected[0])
                {
                    iStart = m_MemorySelected[0];
                }
                if (iEndIndex < m_MemorySelected[iSelectStateCount - 1])
                {
                    iEndIndex = m_MemorySelected[iSelectStateCount - 1];
                }
            }

            // Clearing rows outside the span can't drop a remembered row, because the span always
            // covers the remembered first and last indices.
            for (int i = 0; i < iLstCount; i++)
            {
                if (i < iStart || i > iEndIndex)
                {
                    m_InnerList[i].Selected = false;
                }
                else
                {
                    bool okSelect = System.Array.IndexOf(sArray, i) == -1 ? false : true;
                    bool isSelected = m_MemorySelected.IndexOf(i) == -1 ? false : true;
                    bool newSelected = isSelected;
                    if (isSelected)
                    {
                        newSelected = !okSelect;
                    }
                    else if(okSelect)
                    {
                        newSelected = !isSelected;
                    }

                    m_InnerList[i].Selected = newSelected;
                }
                
            }
        }

        /// <summary>
        /// The new state comes from the clicked row. If that row is selected, every selected row
        /// takes the same state, except rows whose AllowChecked is false. Only rows that actually
        /// change raise a notice.
        /// </summary>
        internal void CheckSelectData(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex > m_InnerList.Count - 1)
            {
                return;
            }
            CheckItem curItem = m_InnerList[rowIndex];
            if (curItem == null || !curItem.AllowChecked)
            {
                return;
            }
            // The clicked row's toggled state becomes the target for every row this call changes.
            bool checkValue = !curItem.Checked;

            if (!curItem.Selected)
            {
                if (curItem.Checked != checkValue)
                {
                    curItem.Checked = checkValue;
                    m_Owner.ItemChanged(curItem, ChangeType.Change);
                }                
                return;
            }

            // The clicked row is itself selected here, so this loop updates it along with the
            // others.
            for (int i = 0; i < m_InnerList.Count; i++)
            {
                if (m_InnerList[i].Selected && m_InnerList[i].AllowChecked)
                {
                    CheckItem item = m_InnerList[i];
                    if (item.Checked != checkValue)
                    {
                        item.Checked = checkValue;
                        m_Owner.ItemChanged(item, ChangeType.Change);
                    }
                }
            }
        }


        /// <summary>
        /// 单选
        /// </summary>
        /// <param name="rowIndex"></param>
        internal void SingleCheck(int rowIndex,bool checkValue)
        {
            // Leaves only rowIndex holding checkValue and clears every other row, ignoring
            // AllowChecked and raising no ItemChanged notice; a rowIndex outside the list clears
            // all rows.
            for (int i = 0; i < m_InnerList.Count; i++)
            {
                if (i != rowIndex)
                {
                    m_InnerList[i].Checked = false;
                }
                else
                {
                    m_InnerList[i].Checked = checkValue;
                }
            }
        }


        /// <summary>
        /// SelectAll, UnSelectAll and ReverseAll change Selected on every row without notifying the
        /// owner.
        /// </summary>
        internal void SelectAll()
        {
            for (int i = 0; i < m_InnerList.Count; i++)
            {
                m_InnerList[i].Selected = true;
            }
        }
        internal void UnSelectAll()
        {
            for (int i = 0; i < m_InnerList.Count; i++)
            {
                m_InnerList[i].Selected = false;
            }
        }

        internal void ReverseAll()
        {
            for (int i = 0; i < m_InnerList.Count; i++)
            {
                m_InnerList[i].Selected = !m_InnerList[i].Selected;
            }
        }
        /// <summary>
        /// Rebuilds the snapshot read by ShiftSelectRows and ContrlSelectRows; later selection
        /// changes don't update it until this runs again.
        /// </summary>
        internal void MemorySelected()
        {
            m_MemorySelected.Clear();
            for (int i = 0; i < m_InnerList.Count; i++)
            {
                if (m_InnerList[i].Selected)
                {
                    m_MemorySelected.Add(i);
                }
            }
        }

        #endregion
    }
    #endregion
}
