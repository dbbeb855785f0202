using Newtonsoft.Json.Linq;

namespace DortaRo.Common
{
    /// <summary>
    /// Reads JSON text into JSONObject/JSONArray: objects become JSONObject, arrays JSONArray,
    /// other values their plain value (string, number, bool, null).
    /// </summary>
    public static class JSONConvert
    {
        public static JSONObject DeserializeObject(string json)
        {
            return Convert(JToken.Parse(json)) as JSONObject;
        }

        private static object Convert(JToken token)
        {
            if (token is JObject)
            {
                JSONObject obj = new JSONObject();
                foreach (JProperty p in ((JObject)token).Properties())
                    obj[p.Name] = Convert(p.Value);
                return obj;
            }
            if (token is JArray)
            {
                JSONArray arr = new JSONArray();
                foreach (JToken t in (JArray)token)
                    arr.Add(Convert(t));
                return arr;
            }
            return ((JValue)token).Value;
        }
    }
}
