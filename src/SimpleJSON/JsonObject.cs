using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SimpleJSON
{
    /// <summary>
    /// A JSON object: nested objects read as JsonObject, arrays as JsonArray, other values as
    /// scalars (long, double, string, bool or null).
    /// </summary>
    public class JsonObject : Dictionary<string, object>
    {
        /// <summary>
        /// Returns null when the text is not an object, "null" included.
        /// </summary>
        public static JsonObject FromJson(string pJson)
        {
            return Parse(pJson) as JsonObject;
        }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public override string ToString()
        {
            return ToJson();
        }

        public void Set(string pKey, object pValue)
        {
            this[pKey] = pValue;
        }

        internal static object Parse(string pJson)
        {
            using (var reader = new JsonTextReader(new StringReader(pJson)) { DateParseHandling = DateParseHandling.None })
            {
                return Read(JToken.ReadFrom(reader));
            }
        }

        static object Read(JToken pToken)
        {
            if (pToken.Type == JTokenType.Object)
            {
                var result = new JsonObject();
                foreach (JProperty property in pToken.Children<JProperty>())
                {
                    result.Add(property.Name, Read(property.Value));
                }
                return result;
            }
            if (pToken.Type == JTokenType.Array)
            {
                var result = new JsonArray();
                foreach (JToken item in pToken.Children())
                {
                    result.Add(Read(item));
                }
                return result;
            }
            return ((JValue)pToken).Value;
        }
    }
}
