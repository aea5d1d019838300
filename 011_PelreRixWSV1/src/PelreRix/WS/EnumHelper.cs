using System;
using System.Reflection;
using System.Xml.Serialization;

namespace PelreRix.WS
{
    /// <summary>
    /// Wire names of enum members.
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// Returns the member's [XmlEnum] name, the text the server sends and reads, or the
        /// member name when it has none.
        /// </summary>
        public static string GetPropertyName(Enum value)
        {
            string name = value.ToString();
            FieldInfo field = value.GetType().GetField(name, BindingFlags.Public | BindingFlags.Static);
            XmlEnumAttribute attribute = field == null ? null : (XmlEnumAttribute)Attribute.GetCustomAttribute(field, typeof(XmlEnumAttribute));
            return (attribute != null && attribute.Name != null) ? attribute.Name : name;
        }
    }
}
