namespace TALVENO.Controls
{
    /// <summary>
    /// 分页加载表格的基类: the page being loaded, its size, the rows there are, and where a page comes from.
    /// </summary>
    public class BaseGridCreator
    {
        public int page_size = 20;
        public int page_num = 1;
        public int row_count = 0;
        public bool ShowOutofStock = true;
        public GetDataListDelegate GetDataEvent;
    }
}
