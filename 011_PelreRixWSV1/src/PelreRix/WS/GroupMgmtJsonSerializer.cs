/*
 * Connects RestSharp's serializer interface to Json.NET, and every request body and response goes
 * through the one static settings object. Serialize(Parameter) unwraps the parameter's value and
 * takes the same path as Serialize(object), while Deserialize reads the response's raw content
 * text. Within the settings, the contract resolver picks each property's JSON name and whether it
 * is written, and the enum converter handles enum values in both directions. Both take their names
 * from the XML serialization attributes on the model types.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using RestSharp;
using RestSharp.Serialization;

namespace PelreRix.WS
{
    /// <summary>
    /// JSON of the group management API for RestSharp. Names come from the [XmlElement]
    /// attributes, enum values from [XmlEnum], null fields and fields a partly fetched object
    /// does not hold are left out.
    /// </summary>
    internal sealed class GroupMgmtJsonSerializer : IRestSerializer
    {
        /// <summary>
        /// Json.NET caches contracts per resolver instance, so sharing one settings object runs the
        /// reflection in CreateProperty once per type. DateParseHandling.None keeps date-like
        /// strings as strings instead of turning them into DateTime.
        /// </summary>
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            ContractResolver = new XmlNameContractResolver(),
            Converters = { new XmlEnumConverter() },
            NullValueHandling = NullValueHandling.Ignore,
            DateParseHandling = DateParseHandling.None,
            // DataListWrapper.Data hands out a fresh list while unset, so lists are set, not filled.
            ObjectCreationHandling = ObjectCreationHandling.Replace
        };

        public string ContentType { get; set; } = "application/json";

        public string[] SupportedContentTypes
        {
            get { return RestSharp.Serialization.ContentType.JsonAccept; }
        }

        public DataFormat DataFormat
        {
            get { return DataFormat.Json; }
        }

        public string Serialize(object obj)
        {
            return JsonConvert.SerializeObject(obj, Settings);
        }

        public string Serialize(Parameter parameter)
        {
            return Serialize(parameter.Value);
        }

        public T Deserialize<T>(IRestResponse response)
        {
            return JsonConvert.DeserializeObject<T>(response.Content, Settings);
        }

        /// <summary>
        /// Uses each property's [XmlElement] name.
        /// </summary>
        private sealed class XmlNameContractResolver : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                XmlElementAttribute element = member.GetCustomAttributes(typeof(XmlElementAttribute), true)
                    .Cast<XmlElementAttribute>().FirstOrDefault();
                // An [XmlElement] with no element name keeps the C# member name that the base
                // resolver gave.
                if (element != null && !String.IsNullOrEmpty(element.ElementName))
                {
                    property.PropertyName = element.ElementName;
                }

                // A fetched object only holds the fields asked for; reading the others throws.
                if (typeof(GroupMgmtObject).IsAssignableFrom(member.DeclaringType))
                {
                    // The name is captured after the rename, so IsPopulated is asked with the wire
                    // name, not the C# member name.
                    string name = property.PropertyName;
                    property.ShouldSerialize = o => ((GroupMgmtObject)o).IsPopulated(name);
                }
                return property;
            }
        }

        /// <summary>
        /// Writes and reads enum members by their [XmlEnum] names.
        /// </summary>
        private sealed class XmlEnumConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType)
            {
                // Nullable enums count as well; ReadJson unwraps them the same way to find the
                // enum type.
                return (Nullable.GetUnderlyingType(objectType) ?? objectType).IsEnum;
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                writer.WriteValue(EnumHelper.GetPropertyName((Enum)value));
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                Type enumType = Nullable.GetUnderlyingType(objectType) ?? objectType;
                // A JSON null becomes null, which only a nullable enum target can hold.
                if (reader.TokenType == JsonToken.Null)
                {
                    return null;
                }
                // A number is taken as the underlying value, so 2 gives the member whose value is
                // 2, and Enum.ToObject does not check that such a member exists.
                if (reader.TokenType == JsonToken.Integer)
                {
                    return Enum.ToObject(enumType, reader.Value);
                }

                string text = reader.Value.ToString();
                // Wire names are tried first, and a match must be exact and case-sensitive.
                foreach (Enum item in Enum.GetValues(enumType))
                {
                    if (EnumHelper.GetPropertyName(item) == text)
                    {
                        return item;
                    }
                }
                // If no wire name matches, the text is parsed as a C# member name with case
                // ignored; text that is neither throws.
                return Enum.Parse(enumType, text, true);
            }
        }
    }
}
