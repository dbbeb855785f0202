using System.Collections.Generic;
using System.Data;
using DortaRo.Common.Helper;

namespace DortaRo.Common
{
    /// <summary>Splits the items to list or delist (上下架) into pages for the plug-in, one call a page.</summary>
    public static class ItemPage
    {
        public const int PageSize = 200;

        /// <summary>One DataSet a page of the first table's rows; the other tables go whole with every page.</summary>
        public static List<DataSet> GetItemPage(DataSet ds)
        {
            List<DataSet> pages = new List<DataSet>();
            int count = DataTableHelper.PageCount(ds.Tables[0].Rows.Count, PageSize);
            for (int page = 1; page <= count; page++)
            {
                DataSet one = new DataSet(ds.DataSetName);
                one.Tables.Add(DataTableHelper.GetPagedTable(ds.Tables[0], page, PageSize));
                for (int t = 1; t < ds.Tables.Count; t++)
                    one.Tables.Add(ds.Tables[t].Copy());
                pages.Add(one);
            }
            return pages;
        }
    }
}
