namespace TALVENO.Controls
{
    //声明委托类型
    public  delegate object GetDataListDelegate(int page_size, int page_num,bool  showOutofStock);
}
