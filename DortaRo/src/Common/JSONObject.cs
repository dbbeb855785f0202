/*
 * Names JSON-style objects and arrays as plain Dictionary<string, object> and List<object>
 * subclasses that add no behaviour.
 */
using System.Collections.Generic;

namespace DortaRo.Common
{
    /// <summary>
    /// JSON对象
    /// </summary>
    public class JSONObject : Dictionary<string, object>
    {
        public JSONObject():base() {}
    }

    /// <summary>
    /// JSON数组
    /// </summary>
    public class JSONArray : List<object>
    {
        public JSONArray()
            : base() { }
    }
}
