// Stands in for the JSONObject / JSONArray script: thin wrappers over Newtonsoft.Json.
// get gives plain values as they are, objects and arrays wrapped, and null when missing.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// Wraps Newtonsoft.Json tokens. Put stores JSONObject and JSONArray arguments as their tokens and
/// other values as a JValue, and ToString writes compact text.
/// </summary>
public class JSONObject
{
	private readonly JObject json;

	public JSONObject() { json = new JObject(); }
	public JSONObject(string text) { json = JObject.Parse(text); }
	internal JSONObject(JObject json) { this.json = json; }

	public void put(string key, object value) { json[key] = JSONValue.Unwrap(value); }
	public object get(string key) { return JSONValue.Wrap(json[key]); }
	internal JObject Token { get { return json; } }
	public override string ToString() { return json.ToString(Formatting.None); }
}

public class JSONArray
{
	private readonly JArray json;

	public JSONArray() { json = new JArray(); }
	public JSONArray(string text) { json = JArray.Parse(text); }
	internal JSONArray(JArray json) { this.json = json; }

	public void put(object value) { json.Add(JSONValue.Unwrap(value)); }
	public object get(int index) { return JSONValue.Wrap(json[index]); }
	public int Count() { return json.Count; }
	public int length() { return json.Count; }
	internal JArray Token { get { return json; } }
}

internal static class JSONValue
{
	public static JToken Unwrap(object value)
	{
		return value is JSONObject o ? o.Token : value is JSONArray a ? a.Token : new JValue(value);
	}

	public static object Wrap(JToken token)
	{
		return token is JObject o ? new JSONObject(o) : token is JArray a ? new JSONArray(a) : (token as JValue)?.Value;
	}
}
