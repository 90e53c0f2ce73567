// Stand-in for the project's LitJson extension Json4Lua: JSON text to one Lua value.
using System;
using System.Text.Json;
using KeraLua;
using SLua;

namespace LitJson
{
    public static class Json4Lua
    {
        public static void Deserialize(IntPtr l, string json)
        {
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                Push(l, doc.RootElement);
            }
        }

        static void Push(IntPtr l, JsonElement e)
        {
            Lua L = Lua.FromIntPtr(l);
            L.CheckStack(3);
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    L.NewTable();
                    foreach (JsonProperty p in e.EnumerateObject())
                    {
                        if (p.Value.ValueKind != JsonValueKind.Null)
                        {
                            LuaObject.pushValue(l, p.Name);
                            Push(l, p.Value);
                            L.RawSet(-3);
                        }
                    }
                    break;
                case JsonValueKind.Array:
                    L.NewTable();
                    int i = 0;
                    foreach (JsonElement item in e.EnumerateArray())
                    {
                        i++;
                        if (item.ValueKind != JsonValueKind.Null)
                        {
                            Push(l, item);
                            L.RawSetInteger(-2, i);
                        }
                    }
                    break;
                case JsonValueKind.String:
                    LuaObject.pushValue(l, e.GetString());
                    break;
                case JsonValueKind.Number:
                    long n;
                    if (e.TryGetInt64(out n))
                    {
                        L.PushInteger(n);
                    }
                    else
                    {
                        L.PushNumber(e.GetDouble());
                    }
                    break;
                case JsonValueKind.True:
                case JsonValueKind.False:
                    L.PushBoolean(e.GetBoolean());
                    break;
                default:
                    L.PushNil();
                    break;
            }
        }
    }
}
