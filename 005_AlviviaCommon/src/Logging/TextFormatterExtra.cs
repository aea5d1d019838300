using System;
using System.Text;
using System.Collections.Specialized;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;

namespace Alvivia.Common.Logging
{
    /// <summary>
    /// Tailored to remove '<Error' text prefix.
    /// </summary>
    [ConfigurationElementType(typeof(CustomFormatterData))]
    public class TextFormatterExtra : TextFormatter
    {
        const string _templateAttrbuteName = "template";
        NameValueCollection Attributes;

        /// <summary>
        /// Initializes a new instance of the <see cref="TextFormatterExtra"/> class using the <paramref name="attributes"/> collection.
        /// </summary>        
        /// <param name="attributes">The attributes of the name-value pairs used to initialize this <see cref="TextFormatterExtra"/>.</param>
        public TextFormatterExtra(NameValueCollection attributes)
            : base(attributes[_templateAttrbuteName] ?? String.Empty)
        {
            if (!string.IsNullOrEmpty(Template))
            {
                //   Workaround to preserve the Formatting by removing the '_templateAttrbuteName' from the attributes collection.
                attributes.Remove(_templateAttrbuteName);
            }
            Attributes = attributes;
        }

        /// <summary>
        /// Formats the specified <see cref="LogEntry"/> for output in TextFormatter specific format.
        /// </summary>
        /// <param name="log">The <see cref="LogEntry"/> to output.</param>
        public override string Format(LogEntry log)
        {
            // The base formatter writes "<Error: property ... not found>" for extended properties
            // a log entry lacks; those markers are removed here so the calls without them print
            // nothing in those places.
            StringBuilder result = new StringBuilder(base.Format(log));
            //   Workaround to remove Return code and Return value error text where the property hasn't been populated.
            result.Replace("<Error: property CallTime not found>", "");
            result.Replace("<Error: property ReturnValue not found>", "");
            result.Replace("<Error: property TypeName not found>.<Error: property MethodName not found>", "");

            return result.ToString();
        }
    }
}
