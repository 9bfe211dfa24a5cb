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

        // Null for empty text, text that is not JSON, or JSON that is not an object.
        public static JSONObject Parse(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(text))
                {
                    if (doc.RootElement.ValueKind != JsonValueKind.Object)
                    {
                        return null;
                    }
                    return new JSONObject(doc.RootElement.Clone());
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }

        public bool ContainsKey(string key)
        {
            return element.TryGetProperty(key, out _);
        }

        // Null when the key is missing or its value is not an array.
        public JSONArray GetArray(string key)
        {
            JsonElement value;
            if (element.TryGetProperty(key, out value) && value.ValueKind == JsonValueKind.Array)
            {
                return new JSONArray(value);
            }
            return null;
        }

        // Null when the key is missing or its value is not a string.
        public string GetString(string key)
        {
            JsonElement value;
            if (element.TryGetProperty(key, out value) && value.ValueKind == JsonValueKind.String)
            {
                return value.GetString();
            }
            return null;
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
