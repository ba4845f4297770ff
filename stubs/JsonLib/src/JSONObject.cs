// Stand-in for json-lib (net.sf.json): JSONObject and JSONException.
using System.Text.Json;

namespace net.sf.json
{
	public sealed class JSONObject : java.lang.Object
	{
		private readonly JsonElement json;

		private JSONObject(JsonElement json) { this.json = json; }

		/// <summary>A JSONObject from JSON object text (or an existing JSONObject).</summary>
		public static JSONObject fromObject(object @object)
		{
			if (@object is JSONObject existing)
				return existing;
			// Maps, beans and other objects that json-lib would convert throw here; only JSON text
			// or a JSONObject is accepted.
			if (@object is not string text)
				throw new JSONException("Unsupported type: " + java.lang.Object.instancehelper_toString(@object));
			try
			{
				using JsonDocument document = JsonDocument.Parse(text);
				if (document.RootElement.ValueKind != JsonValueKind.Object)
					throw new JSONException("A JSONObject text must begin with '{'");
				return new JSONObject(document.RootElement.Clone());
			}
			catch (JsonException e)
			{
				throw new JSONException(e.Message);
			}
		}

		/// <summary>A boolean value, or the string "true" or "false" in any case.</summary>
		public bool getBoolean(string key)
		{
			if (!json.TryGetProperty(key, out JsonElement value))
				throw new JSONException("JSONObject[\"" + key + "\"] not found.");
			if (value.ValueKind == JsonValueKind.True)
				return true;
			if (value.ValueKind == JsonValueKind.False)
				return false;
			if (value.ValueKind == JsonValueKind.String)
			{
				string s = value.GetString();
				if (string.Equals(s, "true", System.StringComparison.OrdinalIgnoreCase))
					return true;
				if (string.Equals(s, "false", System.StringComparison.OrdinalIgnoreCase))
					return false;
			}
			throw new JSONException("JSONObject[\"" + key + "\"] is not a Boolean.");
		}

		public override string toString() => json.GetRawText();
	}

	public class JSONException : java.lang.RuntimeException
	{
		public JSONException(string message) : base(message)
		{
		}
	}
}
