using System;
using System.Globalization;

namespace SimpleJSON
{
    public static class JSONHelper
    {
        /// <summary>
        /// The value under pKey converted to T, or pDefault when the key is missing or null.
        /// </summary>
        public static T Get<T>(JsonObject pObject, string pKey, T pDefault = default(T))
        {
            object value;
            if (pObject == null || !pObject.TryGetValue(pKey, out value) || value == null)
            {
                return pDefault;
            }
            if (value is T)
            {
                return (T)value;
            }
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }
    }
}
