using System;
using System.Collections.Generic;
using System.Linq;

namespace DortaRo.Common.Helper
{
    /// <summary>
    /// List分页
    /// </summary>
    public class PageListHelper<T>
    {
        /// <summary>
        /// 根据每页数目，获取总页数
        /// </summary>
        /// <param name="list"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public static int GetPageCount(List<T> list, int pageSize)
        {
            // Rounds up, so 21 items at 10 per page gives 3 pages. An empty list gives 0, and
            // pageSize 0 throws DivideByZeroException.
            int totalPages = (int)Math.Ceiling(decimal.Divide(list.Count, pageSize));
            return totalPages;
        }


        /// <summary>
        /// list分页方法
        /// </summary>
        /// <param name="originalList">原集合</param>
        /// <param name="pageIndex">当前页数</param>
        /// <param name="pageSize">每页数据条数</param>
        /// <returns></returns>
        public static List<T> GetPagedList(List<T> originalList, int pageIndex, int pageSize)
        {
            // pageIndex is 1-based, so page 2 at size 10 returns items 10 to 19. A page past the
            // end gives an empty list, and pageIndex below 1 starts at a negative index and
            // throws.
            int count = (pageIndex - 1) * pageSize;//需要跳过的数据条数
            List<T> newList = new List<T>();//新的list集合
            for (int i = count; i < count + pageSize && i < originalList.Count; i++)
            {
                newList.Add(originalList[i]);
            }
            return newList;
        }
    }
}
