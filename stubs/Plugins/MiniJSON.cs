// Stand-in for MiniJSON (the Hashtable/ArrayList JSON helper the game's network code uses): hands on to System.Text.Json.
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

public class MiniJSON
{
	/// <summary>
	/// JSON text to Hashtable, ArrayList, string, int or long (whole numbers), double, bool or null;
	/// null when the text is not JSON.
	/// </summary>
	public static object jsonDecode(string json)
	{
		if (json == null)
			return null;
		try
		{
			using (JsonDocument document = JsonDocument.Parse(json))
				return Decode(document.RootElement);
		}
		catch (JsonException)
		{
			return null;
		}
	}

	/// <summary>
	/// Dictionaries to objects, other collections to arrays, numbers, bools, strings and null as
	/// such; anything else as its string.
	/// </summary>
	public static string jsonEncode(object json)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
				Encode(writer, json);
			return Encoding.UTF8.GetString(stream.ToArray());
		}
	}

	static object Decode(JsonElement element)
	{
		switch (element.ValueKind)
		{
		case JsonValueKind.Object:
			Hashtable table = new Hashtable();
			foreach (JsonProperty property in element.EnumerateObject())
				table[property.Name] = Decode(property.Value);
			return table;
		case JsonValueKind.Array:
			ArrayList list = new ArrayList();
			foreach (JsonElement item in element.EnumerateArray())
				list.Add(Decode(item));
			return list;
		case JsonValueKind.String:
			return element.GetString();
		// Whole numbers come back as int, or as long when they don't fit (5 gives an int,
		// 3000000000 a long), and only other numbers as double; MiniJSON's own parser returns
		// every number as a double, so callers that cast a decoded number to double act
		// differently here.
		case JsonValueKind.Number:
			int small;
			long whole;
			if (element.TryGetInt32(out small))
				return small;
			if (element.TryGetInt64(out whole))
				return whole;
			return element.GetDouble();
		case JsonValueKind.True:
			return true;
		case JsonValueKind.False:
			return false;
		default:
			return null;
		}
	}

	static void Encode(Utf8JsonWriter writer, object value)
	{
		switch (Convert.GetTypeCode(value))
		{
		case TypeCode.Empty:
		case TypeCode.DBNull:
			writer.WriteNullValue();
			return;
		case TypeCode.Boolean:
			writer.WriteBooleanValue((bool)value);
			return;
		case TypeCode.SByte:
		case TypeCode.Byte:
		case TypeCode.Int16:
		case TypeCode.UInt16:
		case TypeCode.Int32:
		case TypeCode.UInt32:
		case TypeCode.Int64:
			writer.WriteNumberValue(Convert.ToInt64(value));
			return;
		case TypeCode.UInt64:
			writer.WriteNumberValue(Convert.ToUInt64(value));
			return;
		case TypeCode.Single:
			writer.WriteNumberValue((float)value);
			return;
		case TypeCode.Double:
			writer.WriteNumberValue((double)value);
			return;
		case TypeCode.Decimal:
			writer.WriteNumberValue((decimal)value);
			return;
		}
		IDictionary dictionary = value as IDictionary;
		IEnumerable items = value as IEnumerable;
		if (dictionary != null)
		{
			writer.WriteStartObject();
			foreach (DictionaryEntry entry in dictionary)
			{
				writer.WritePropertyName(entry.Key.ToString());
				Encode(writer, entry.Value);
			}
			writer.WriteEndObject();
		}
		else if (items != null && !(value is string))
		{
			writer.WriteStartArray();
			foreach (object item in items)
				Encode(writer, item);
			writer.WriteEndArray();
		}
		else
			writer.WriteStringValue(value.ToString());
	}
}
