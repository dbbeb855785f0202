/*
 * Keeps a set of numbered boxes, each paired with a list of (string, int) row references, in two
 * parallel lists: position i of the number list belongs with position i of the row-reference list.
 * Add, Remove, RemoveAt and Clear each change both lists together to keep that pairing. Lookups go
 * through a linear scan that finds the first position holding a number, and the indexer and
 * AdditionalData build on that scan. Numbers are not checked for duplicates, so a repeated number
 * can only be reached at its first position.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PelnoTix.Helper
{
    /// <summary>
    /// 关于周转箱的操作
    /// </summary>
    public class BoxHelper
    {
        /// <summary>
        /// 存储本次生成的周转箱编码
        /// </summary>
        private List<int> lstBoxNum = new List<int>();

        /// <summary>
        /// 存储每个周转箱编码中存储的行索引
        /// </summary>
        private List<List<KeyValuePair<string, int>>> lstRowIndex = new List<List<KeyValuePair<string, int>>>();

        #region Property
        /// <summary>
        /// 周转箱编码
        /// </summary>
        public List<int> LstBoxNum
        {
            // The internal list itself is returned, so adding or removing through it directly
            // would break the positional pairing with LstRowIndex.
            get { return lstBoxNum; }
        }

        /// <summary>
        /// 周转箱数量
        /// </summary>
        public int Count
        {
            get { return lstBoxNum.Count; }
        }
        #endregion

        #region Method
        /// <summary>
        /// 批次编号
        /// </summary>
        public List<List<KeyValuePair<string, int>>> LstRowIndex
        {
            get
            {
                return lstRowIndex;
            }
        }

        /// <summary>
        /// 获取最大的箱子编码
        /// </summary>
        public int MaxRowNumber
        {
            get
            {
                // An empty collection yields -1; for example, numbers 3, 7, 5 yield 7.
                if (lstBoxNum.Count > 0)
                {
                    // The largest number is found without reordering lstBoxNum, so the
                    // positional pairing with lstRowIndex is kept.
                    int max = lstBoxNum[0];
                    foreach (int num in lstBoxNum)
                    {
                        if (num > max)
                        {
                            max = num;
                        }
                    }
                    return max;
                }
                return -1;
            }
        }

        /// <summary>
        /// 根据箱子编码获取箱子来源行索引
        /// </summary>
        /// <param name="boxNum">箱子编码</param>
        /// <returns>箱子来源行索引</returns>
        public List<KeyValuePair<string, int>> this[int boxNum]
        {
            // Returns the stored list itself, so changes made to it show up in later lookups; an
            // unknown number gives null.
            get { return this.GetData(boxNum); }
        }

        /// <summary>
        /// 根据箱子编码获取所在集合中的索引
        /// </summary>
        /// <param name="boxNum">箱子编码</param>
        /// <returns>集合中的索引</returns>
        public int GetIndex(int boxNum)
        {
            return this.GetIndexbyBoxNum(boxNum);
        }

        /// <summary>
        /// 根据箱子编码获取箱子来源行索引
        /// </summary>
        /// <param name="boxNum">箱子编码</param>
        /// <returns>箱子来源行索引</returns>
        private List<KeyValuePair<string, int>> GetData(int boxNum)
        {
            int index = this.GetIndexbyBoxNum(boxNum);
            if (index > -1)
            {
                return lstRowIndex[index];
            }
            return null;
        }

        private int GetIndexbyBoxNum(int boxNum)
        {
            // Scans from the front and the first match wins; -1 means the number is absent, and
            // callers must check for it before using the result as an index.
            for (int i = 0; i < lstBoxNum.Count; i++)
            {
                if (lstBoxNum[i] == boxNum)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// 判断集合中是否包含指定的箱子编码，如果包含返回true，不包含返回false
        /// </summary>
        /// <param name="boxNum">箱子编码</param>
        /// <returns>集合中是否包含boxNum</returns>
        public bool Contains(int boxNum)
        {
            foreach (int num in lstBoxNum)
            {
                if (num == boxNum)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 添加箱子
        /// </summary>
        /// <param name="boxNum">箱子编码</param>
        /// <param name="lstKvp">箱子编码来源行索引集合</param>
        public void Add(int boxNum, List<KeyValuePair<string, int>> lstKvp)
        {
            // Both lists grow by one at the same position, and the given list reference is stored
            // as is.
            lstBoxNum.Add(boxNum);
            lstRowIndex.Add(lstKvp);
        }

        /// <summary>
        /// 向指定箱子中添加箱子来源行索引集合中的信息
        /// </summary>
        /// <param name="boxNum">箱子编码</param>
        /// <param name="lstKvp">箱子编码对应的箱子来源行索引集合</param>
        public void AdditionalData(int boxNum, List<KeyValuePair<string, int>> lstKvp)
        {
            // Appends into the list stored for the box, so the list originally passed to Add grows
            // too; a number that was never added makes the indexer return null, and this line then
            // throws NullReferenceException.
            this[boxNum].AddRange(lstKvp);
        }

        /// <summary>
        /// 删除指定箱子
        /// </summary>
        /// <param name="boxNum">箱子编码</param>
        public void Remove(int boxNum)
        {
            // The number must be present: an absent one gives -1, and List.RemoveAt(-1) throws
            // ArgumentOutOfRangeException before either list changes.
            int index = this.GetIndexbyBoxNum(boxNum);
            lstBoxNum.RemoveAt(index);
            lstRowIndex.RemoveAt(index);
        }

        /// <summary>
        /// 删除指定集合索引处的箱子
        /// </summary>
        /// <param name="index">集合中的索引</param>
        public void RemoveAt(int index)
        {
            // An out-of-range position, which includes every position when the collection is
            // empty, shows a message box and leaves both lists unchanged instead of throwing.
            if (index > (lstBoxNum.Count - 1) || index < 0)
            {
                MessageBox.Show("索引超出了范围！");
                return;
            }
            lstBoxNum.RemoveAt(index);
            lstRowIndex.RemoveAt(index);
        }

        /// <summary>
        /// 清空所有的箱子
        /// </summary>
        public void Clear()
        {
            lstBoxNum.Clear();
            lstRowIndex.Clear();
        }
        #endregion
    }
}
