// Stand-in for the JSONObject plug-in (not the real library): a parsed JSON value, parsed by
// System.Text.Json. An array's items, or an object's values, are in list; objects also fill keys.
using System.Collections.Generic;
using System.Text.Json;

public class JSONObject
{
    public List<JSONObject> list;
    public List<string> keys;
    public string str;
    public float n;

    public JSONObject(string json)
    {
        using (var doc = JsonDocument.Parse(json))
        {
            Read(doc.RootElement);
        }
    }

    private JSONObject(JsonElement e)
    {
        Read(e);
    }

    private void Read(JsonElement e)
    {
        switch (e.ValueKind)
        {
            case JsonValueKind.Array:
                list = new List<JSONObject>();
                foreach (var item in e.EnumerateArray())
                {
                    list.Add(new JSONObject(item));
                }
                break;
            case JsonValueKind.Object:
                list = new List<JSONObject>();
                keys = new List<string>();
                foreach (var p in e.EnumerateObject())
                {
                    keys.Add(p.Name);
                    list.Add(new JSONObject(p.Value));
                }
                break;
            case JsonValueKind.String:
                str = e.GetString();
                break;
            case JsonValueKind.Number:
                n = e.GetSingle();
                break;
        }
    }

    /// <summary>The value of the named field of an object, or null.</summary>
    public JSONObject GetField(string name)
    {
        int i = keys == null ? -1 : keys.IndexOf(name);
        return i < 0 ? null : list[i];
    }
}
