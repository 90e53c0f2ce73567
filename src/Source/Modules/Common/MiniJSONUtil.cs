using System.Collections.Generic;

// Reads of a MiniJSON object with a default for a missing key.
public static class MiniJSONUtil
{
    public static bool GetBool(Dictionary<string, object> json, string key, bool defaultValue)
    {
        bool result;
        return bool.TryParse(GetString(json, key, null), out result) ? result : defaultValue;
    }

    public static string GetString(Dictionary<string, object> json, string key, string defaultValue)
    {
        object value;
        return json != null && json.TryGetValue(key, out value) && value != null ? value.ToString() : defaultValue;
    }
}
