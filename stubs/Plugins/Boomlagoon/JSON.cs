// Replaces the Boomlagoon JSON library: a small replacement, not the library. Only the members
// that StartScreen calls; System.Text.Json does the parsing.
using System.Collections.Generic;
using System.Text.Json;

namespace Boomlagoon.JSON {
	/// <summary>
	/// A JSON object: its values by key.
	/// </summary>
	public class JSONObject {
		readonly Dictionary<string, JSONValue> values = new Dictionary<string, JSONValue>();

		/// <summary>
		/// Returns null when the text is not valid JSON or not an object.
		/// </summary>
		public static JSONObject Parse(string text) {
			if (text == null) {
				return null;
			}
			try {
				using (JsonDocument doc = JsonDocument.Parse(text)) {
					if (doc.RootElement.ValueKind != JsonValueKind.Object) {
						return null;
					}
					return JSONValue.From(doc.RootElement).Obj;
				}
			} catch (JsonException) {
				return null;
			}
		}

		internal void Add(string key, JSONValue value) {
			values[key] = value;
		}

		JSONValue Get(string key) {
			JSONValue value;
			return values.TryGetValue(key, out value) ? value : null;
		}

		// A missing key gives null (NaN for a number).
		public JSONArray GetArray(string key) {
			JSONValue value = Get(key);
			return value == null ? null : value.Array;
		}

		public double GetNumber(string key) {
			JSONValue value = Get(key);
			return value == null ? double.NaN : value.Number;
		}

		public string GetString(string key) {
			JSONValue value = Get(key);
			return value == null ? null : value.Str;
		}
	}

	/// <summary>
	/// A JSON array of values.
	/// </summary>
	public class JSONArray {
		readonly List<JSONValue> values = new List<JSONValue>();

		internal void Add(JSONValue value) {
			values.Add(value);
		}

		public JSONValue this[int index] {
			get { return values[index]; }
		}

		public int Length {
			get { return values.Count; }
		}
	}

	/// <summary>
	/// One JSON value; only the field matching Type is set.
	/// </summary>
	public class JSONValue {
		public JSONValueType Type { get; private set; }
		public JSONObject Obj { get; private set; }
		public JSONArray Array { get; private set; }
		public string Str { get; private set; }
		public double Number { get; private set; }
		public bool Boolean { get; private set; }

		internal static JSONValue From(JsonElement element) {
			JSONValue value = new JSONValue();
			switch (element.ValueKind) {
				case JsonValueKind.Object:
					value.Type = JSONValueType.Object;
					value.Obj = new JSONObject();
					foreach (JsonProperty property in element.EnumerateObject()) {
						value.Obj.Add(property.Name, From(property.Value));
					}
					break;
				case JsonValueKind.Array:
					value.Type = JSONValueType.Array;
					value.Array = new JSONArray();
					foreach (JsonElement item in element.EnumerateArray()) {
						value.Array.Add(From(item));
					}
					break;
				case JsonValueKind.String:
					value.Type = JSONValueType.String;
					value.Str = element.GetString();
					break;
				case JsonValueKind.Number:
					value.Type = JSONValueType.Number;
					value.Number = element.GetDouble();
					break;
				case JsonValueKind.True:
				case JsonValueKind.False:
					value.Type = JSONValueType.Boolean;
					value.Boolean = element.GetBoolean();
					break;
				default:
					value.Type = JSONValueType.Null;
					break;
			}
			return value;
		}
	}
}
