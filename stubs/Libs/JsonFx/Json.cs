// Stand-in for JsonFx.Json (JsonWriter.Serialize, JsonReader.Deserialize<T>), handing the work on
// to Newtonsoft.Json. As with JsonFx, JSON objects and arrays read into an `object` come out as
// Dictionary<string, object> and object[], and whole numbers as int where they fit.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JsonFx.Json
{
	public static class JsonWriter
	{
		public static string Serialize(object value)
		{
			return JsonConvert.SerializeObject(value);
		}
	}

	public static class JsonReader
	{
		static readonly JsonSerializerSettings settings = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None, Converters = { new PlainObjectConverter() } };

		public static T Deserialize<T>(string value)
		{
			return JsonConvert.DeserializeObject<T>(value, settings);
		}

		// Reads a value declared as `object` into plain dictionaries, arrays and numbers.
		class PlainObjectConverter : JsonConverter
		{
			public override bool CanConvert(Type objectType)
			{
				return objectType == typeof(object);
			}

			public override bool CanWrite
			{
				get { return false; }
			}

			public override object ReadJson(Newtonsoft.Json.JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
			{
				return Plain(JToken.ReadFrom(reader));
			}

			public override void WriteJson(Newtonsoft.Json.JsonWriter writer, object value, JsonSerializer serializer)
			{
				throw new NotSupportedException();
			}

			static object Plain(JToken token)
			{
				switch (token.Type)
				{
					case JTokenType.Object:
						Dictionary<string, object> obj = new Dictionary<string, object>();
						foreach (JProperty property in ((JObject)token).Properties()) obj[property.Name] = Plain(property.Value);
						return obj;
					case JTokenType.Array:
						List<object> items = new List<object>();
						foreach (JToken item in (JArray)token) items.Add(Plain(item));
						return items.ToArray();
					case JTokenType.Integer:
						object number = ((JValue)token).Value;
						return number is long l && l >= int.MinValue && l <= int.MaxValue ? (int)l : number;
					default:
						return ((JValue)token).Value;
				}
			}
		}
	}
}
