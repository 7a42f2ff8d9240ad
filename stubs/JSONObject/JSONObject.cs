// Stand-in for JSONObject (JSON builder): a tree of fields and array items written out as real JSON by ToString.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

public class JSONObject
{
	enum Kind { Null, Object, Array, Value }

	Kind kind = Kind.Null;
	string text;                               // Value: the JSON text of a string, number, boolean or null
	readonly List<string> keys = new List<string> ();
	readonly List<JSONObject> items = new List<JSONObject> ();

	static JSONObject Value (string json)
	{
		var value = new JSONObject ();
		value.kind = Kind.Value;
		value.text = json;
		return value;
	}

	static JSONObject Of (string s) { return Value (s == null ? "null" : Quote (s)); }
	static JSONObject Of (bool b) { return Value (b ? "true" : "false"); }
	static JSONObject Of (long n) { return Value (n.ToString (CultureInfo.InvariantCulture)); }
	static JSONObject Of (float f)
	{
		if (float.IsNaN (f) || float.IsInfinity (f))
			return Value ("null");
		return Value (f.ToString ("R", CultureInfo.InvariantCulture));
	}

	void Put (string key, JSONObject value)
	{
		if (kind == Kind.Null)
			kind = key == null ? Kind.Array : Kind.Object;
		keys.Add (key);
		items.Add (value ?? Value ("null"));
	}

	public void AddField (string name, string val) { Put (name, Of (val)); }
	public void AddField (string name, bool val) { Put (name, Of (val)); }
	public void AddField (string name, int val) { Put (name, Of (val)); }
	public void AddField (string name, long val) { Put (name, Of (val)); }
	public void AddField (string name, float val) { Put (name, Of (val)); }
	public void AddField (string name, JSONObject obj) { Put (name, obj); }

	public void Add (string str) { Put (null, Of (str)); }
	public void Add (bool val) { Put (null, Of (val)); }
	public void Add (int val) { Put (null, Of (val)); }
	public void Add (JSONObject obj) { Put (null, obj); }

	public override string ToString ()
	{
		var sb = new StringBuilder ();
		Write (sb);
		return sb.ToString ();
	}

	void Write (StringBuilder sb)
	{
		switch (kind) {
		case Kind.Null:
			sb.Append ("null");
			break;
		case Kind.Value:
			sb.Append (text);
			break;
		default:
			bool isObject = kind == Kind.Object;
			sb.Append (isObject ? '{' : '[');
			for (int i = 0; i < items.Count; i++) {
				if (i > 0)
					sb.Append (',');
				if (isObject)
					sb.Append (Quote (keys [i] ?? i.ToString (CultureInfo.InvariantCulture))).Append (':');
				items [i].Write (sb);
			}
			sb.Append (isObject ? '}' : ']');
			break;
		}
	}

	static string Quote (string s)
	{
		var sb = new StringBuilder ("\"");
		foreach (char c in s) {
			switch (c) {
			case '"': sb.Append ("\\\""); break;
			case '\\': sb.Append ("\\\\"); break;
			case '\n': sb.Append ("\\n"); break;
			case '\r': sb.Append ("\\r"); break;
			case '\t': sb.Append ("\\t"); break;
			case '\b': sb.Append ("\\b"); break;
			case '\f': sb.Append ("\\f"); break;
			default:
				if (c < ' ')
					sb.Append ("\\u").Append (((int)c).ToString ("x4"));
				else
					sb.Append (c);
				break;
			}
		}
		return sb.Append ('"').ToString ();
	}
}
