// Stand-in for the Boomlagoon JSON library: JSONObject, JSONArray and JSONValue as thin wrappers
// around System.Text.Json's JsonElement.
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;

namespace Boomlagoon.JSON
{
    public class JSONObject
    {
        private readonly JsonElement element;

        private JSONObject(JsonElement element)
        {
            this.element = element;
        }

        public static JSONObject Parse(string text)
        {
            return new JSONObject(JsonDocument.Parse(text).RootElement);
        }

        public bool ContainsKey(string key)
        {
            return element.TryGetProperty(key, out _);
        }

        public JSONArray GetArray(string key)
        {
            return new JSONArray(element.GetProperty(key));
        }

        public string GetString(string key)
        {
            return element.GetProperty(key).GetString();
        }
    }

    public class JSONArray : IEnumerable<JSONValue>
    {
        private readonly JsonElement element;

        public JSONArray(JsonElement element)
        {
            this.element = element;
        }

        public IEnumerator<JSONValue> GetEnumerator()
        {
            foreach (JsonElement item in element.EnumerateArray())
            {
                yield return new JSONValue(item);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class JSONValue
    {
        private readonly JsonElement element;

        public JSONValue(JsonElement element)
        {
            this.element = element;
        }

        // The value's JSON text, so JSONObject.Parse(value.ToString()) reads an object back.
        public override string ToString()
        {
            return element.GetRawText();
        }
    }
}
