// NGUI stand-in: Localization, the "key = value" tables of the loaded languages, and ByteReader, which reads them.
using System.Collections.Generic;
using System.Text;

public static class Localization
{
    static readonly Dictionary<string, Dictionary<string, string>> languages = new Dictionary<string, Dictionary<string, string>>();
    static Dictionary<string, string> current;
    static string mLanguage;

    // Selects one of the loaded languages; another name leaves the selection as it is.
    public static string language
    {
        get { return mLanguage; }
        set
        {
            Dictionary<string, string> table;
            if (value != null && languages.TryGetValue(value, out table))
            {
                mLanguage = value;
                current = table;
            }
        }
    }

    // Loads a language's table and selects it.
    public static void Set(string languageName, byte[] bytes)
    {
        languages[languageName] = new ByteReader(bytes).ReadDictionary();
        language = languageName;
    }

    // The text in the selected language, or null when the key is missing.
    public static string Get(string key)
    {
        string val;
        return current != null && current.TryGetValue(key, out val) ? val : null;
    }
}

public class ByteReader
{
    readonly string text;

    public ByteReader(byte[] bytes)
    {
        text = Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF');
    }

    // "key = value" lines; blank lines and "//" comments are skipped, and "\n" in a value is a line break.
    public Dictionary<string, string> ReadDictionary()
    {
        Dictionary<string, string> dict = new Dictionary<string, string>();
        foreach (string raw in text.Split('\n'))
        {
            string line = raw.Trim();
            int eq = line.IndexOf('=');
            if (eq > 0 && !line.StartsWith("//"))
            {
                dict[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
            }
        }
        return dict;
    }
}
