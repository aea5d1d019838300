/*
 * Defines command-line option attributes: the abstract base carries help metadata and a parse
 * hook, and the string variant accepts any non-empty text and prints its switch syntax and default
 * value in help.
 */
using System;
using System.Text;
using System.Resources;
using System.ComponentModel;
using System.Reflection;
using System.Security;

namespace Alvivia.Common.CommandLine
{
    public abstract class UserConfigurationAtribute : Attribute
    {
        protected const string _stringPadding = "    ";

        public abstract bool TryParse(string data, out object o);

        public object Default { get; set; }
        
        [DefaultValueAttribute("")]
		public string AssignName { get; set; }

        [DefaultValueAttribute(true)]
        public bool DisplayInHelp { get; set; }

        [DefaultValueAttribute("")]
        public string Description { get; set; }

        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            if (Description != "")
            {
                s.AppendLine(Description);
            }
            return s.ToString();            
        }

		protected UserConfigurationAtribute()
        {
          // TypeDescriptor reads the runtime type, so every property marked with
          // DefaultValueAttribute, including one declared on a subclass, is set here; AssignName
          // and Description thus start as empty strings and DisplayInHelp as true.
          foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(this))
          {
            DefaultValueAttribute defaultAttribute = descriptor.Attributes[typeof(System.ComponentModel.DefaultValueAttribute)] as DefaultValueAttribute;

            if (defaultAttribute != null)
            {
              descriptor.SetValue(this, defaultAttribute.Value);
            }
          }
        }
    }    
    
    public class UserConfigurationStringAtribute : UserConfigurationAtribute
    {
        public override string ToString()
        {
            // Starts from the base text, which holds the Description line when one is set.
            StringBuilder s = new StringBuilder(base.ToString());            
            string padding = string.Empty;
			// A non-empty AssignName adds a switch line, so AssignName "port" prints
			// "/port:<value>".
			if (AssignName != "")
			{
				s.Append(padding);
				s.Append("/");
				s.Append(AssignName);
				s.AppendLine(":<value>");
			}

			s.Append(padding);
            s.Append("Default values is: ");
            // Default has no DefaultValue attribute, so it stays null unless set, and is then
            // shown as an empty value.
            s.AppendLine(Convert.ToString(Default));
            s.AppendLine();

            return s.ToString();
        }

        public override bool TryParse(string data, out object o)
        {
	        // Null or empty text fails with a null result; any other string is returned unchanged,
	        // with no trimming.
	        if (string.IsNullOrEmpty(data))
	        {
		        o = null;
		        return false;
	        }

	        o = data;
	        return true;
        }
    }
}
