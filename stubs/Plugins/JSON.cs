// Stands in for the JSONObject / JSONArray script: thin wrappers over Newtonsoft.Json.
// get gives string, number or bool values as they are, objects and arrays wrapped, and null when missing.
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class JSONObject
{
	private readonly JObject json;

	public JSONObject() { json = new JObject(); }
	public JSONObject(string text) { json = (JObject)JSONValue.Parse(text); }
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
	public JSONArray(string text) { json = (JArray)JSONValue.Parse(text); }
	internal JSONArray(JArray json) { this.json = json; }

	public void put(object value) { json.Add(JSONValue.Unwrap(value)); }
	public object get(int index) { return JSONValue.Wrap(json[index]); }
	public int Count() { return json.Count; }
	public int length() { return json.Count; }
	internal JArray Token { get { return json; } }
	public override string ToString() { return json.ToString(Formatting.None); }
}

internal static class JSONValue
{
	// Dates stay strings, as the callers parse them themselves.
	public static JToken Parse(string text)
	{
		return JToken.ReadFrom(new JsonTextReader(new StringReader(text)) { DateParseHandling = DateParseHandling.None });
	}

	public static JToken Unwrap(object value)
	{
		if (value is JSONObject o) return o.Token;
		if (value is JSONArray a) return a.Token;
		return new JValue(value);
	}

	public static object Wrap(JToken token)
	{
		if (token is JObject o) return new JSONObject(o);
		if (token is JArray a) return new JSONArray(a);
		return (token as JValue)?.Value;
	}
}
