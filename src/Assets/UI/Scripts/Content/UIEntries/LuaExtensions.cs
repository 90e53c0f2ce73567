/*
 * Reads typed fields from a Lua table by key, falling back to the caller's default when the key is
 * absent or its value doesn't parse. Each getter converts through the value's string form and the
 * matching TryParse, so numbers and numeric strings are both accepted.
 */
using SLua;

public static class LuaExtensions
{
    public static int GetInt(this LuaTable table, string key, int defaultValue = 0)
    {
        var value = table[key];
        if (value == null)
        {
            return defaultValue;
        }
        
        int r;
        // Example: a value that prints as "3" returns 3, while one that prints as "3.5" fails the
        // integer parse and returns defaultValue.
        if (int.TryParse(value.ToString(), out r))
        {
            return r;
        }

        return defaultValue;
    }

    public static string GetString(this LuaTable table, string key, string defaultValue = "")
    {
        var value = table[key];
        if (value == null)
        {
            return defaultValue;
        }

        return value.ToString();
    }

    public static bool GetBool(this LuaTable table, string key, bool defaultValue = false)
    {
        var value = table[key];
        if (value == null)
        {
            return defaultValue;
        }

        bool r;
        // bool.TryParse accepts only "True" or "False" in any case, so a numeric value such as 1
        // returns defaultValue.
        if (bool.TryParse(value.ToString(), out r))
        {
            return r;
        }
        return defaultValue;
    }

    public static float GetFloat(this LuaTable table, string key, float defaultValue = 0.0f)
    {
        var value = table[key];
        if (value == null)
        {
            return defaultValue;
        }

        float r;
        if (float.TryParse(value.ToString(), out r))
        {
            return r;
        }
        return defaultValue;
    }

    public static long GetLong(this LuaTable table, string key, long defaultValue = 0)
    {
        var value = table[key];
        if (value == null)
        {
            return defaultValue;
        }

        long r;
        if (long.TryParse(value.ToString(), out r))
        {
            return r;
        }
        return defaultValue;
    }
}
