using System.Collections.Generic;
using System.Text.Json;

namespace RenriVan
{
	/// <summary>
	/// Minimal JSON reader: objects become Dictionary&lt;string, object&gt;, arrays List&lt;object&gt;,
	/// numbers boxed floats, and strings, booleans and null stay as they are.
	/// </summary>
	public static class Json
	{
		/// <summary>
		/// Throws a JsonException on malformed text. In an object a repeated key keeps its last value.
		/// </summary>
		public static object Deserialize(string json)
		{
			if (json == null)
			{
				return null;
			}
			using (JsonDocument document = JsonDocument.Parse(json))
			{
				return Json.convert(document.RootElement);
			}
		}

		private static object convert(JsonElement element)
		{
			switch (element.ValueKind)
			{
			case JsonValueKind.Object:
			{
				Dictionary<string, object> dict = new Dictionary<string, object>();
				foreach (JsonProperty property in element.EnumerateObject())
				{
					dict[property.Name] = Json.convert(property.Value);
				}
				return dict;
			}
			case JsonValueKind.Array:
			{
				List<object> list = new List<object>();
				foreach (JsonElement item in element.EnumerateArray())
				{
					list.Add(Json.convert(item));
				}
				return list;
			}
			case JsonValueKind.Number:
				return (float)element.GetDouble();
			case JsonValueKind.String:
				return element.GetString();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
			}
		}
	}
}
