/*
 * An empty model class with only a parameterless constructor and no data.
 */
namespace PelnoTix.MODEL
{
    /// <summary>
    /// 用户信息模型
    /// </summary>
    public class WFPUSER_T0110Model
    {
        public WFPUSER_T0110Model()
        {
        }
    }
}
