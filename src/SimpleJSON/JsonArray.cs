using System.Collections.Generic;
using Newtonsoft.Json;

namespace SimpleJSON
{
    public class JsonArray : List<object>
    {
        /// <summary>
        /// Returns null when the text is not an array.
        /// </summary>
        public static JsonArray FromJson(string pJson)
        {
            return JsonObject.Parse(pJson) as JsonArray;
        }

        public override string ToString()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
