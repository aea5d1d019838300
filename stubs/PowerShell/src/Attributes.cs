// Stand-in for System.Management.Automation's metadata attributes: [Cmdlet], [Parameter], [Alias] and
// the Validate* attributes on 007's cmdlet parameters. The host reads them to find and bind a cmdlet;
// the Validate* attributes check a bound value as PowerShell does, before the cmdlet runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace System.Management.Automation
{
    /// <summary>What a cmdlet declares about itself: its default parameter set and -WhatIf/-Confirm support.</summary>
    public abstract class CmdletCommonMetadataAttribute : Attribute
    {
        protected CmdletCommonMetadataAttribute()
        {
        }

        /// <summary>
        /// Only these two settings exist in this stub. The real attribute also has ConfirmImpact,
        /// HelpUri, SupportsPaging and more, so a cmdlet that sets one of them does not compile
        /// against it.
        /// </summary>
        public string DefaultParameterSetName { get; set; }

        public bool SupportsShouldProcess { get; set; }
    }

    /// <summary>Marks a class as the cmdlet Verb-Noun.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CmdletAttribute : CmdletCommonMetadataAttribute
    {
        public CmdletAttribute(string verbName, string nounName)
        {
            VerbName = verbName;
            NounName = nounName;
        }

        public string VerbName { get; private set; }

        public string NounName { get; private set; }
    }

    /// <summary>Marks a property or field as a parameter of a cmdlet, in one parameter set.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public sealed class ParameterAttribute : Attribute
    {
        public const string AllParameterSets = "__AllParameterSets";

        public ParameterAttribute()
        {
            Position = int.MinValue;
            ParameterSetName = AllParameterSets;
        }

        /// <summary>
        /// The real attribute also offers ValueFromRemainingArguments and DontShow, which this stub
        /// lacks.
        /// </summary>
        public bool Mandatory { get; set; }

        public int Position { get; set; }

        public string ParameterSetName { get; set; }

        public bool ValueFromPipeline { get; set; }

        public bool ValueFromPipelineByPropertyName { get; set; }

        public string HelpMessage { get; set; }
    }

    /// <summary>Other names a parameter answers to.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class AliasAttribute : Attribute
    {
        public AliasAttribute(params string[] aliasNames)
        {
            AliasNames = aliasNames ?? new string[0];
        }

        public IList<string> AliasNames { get; private set; }
    }

    /// <summary>Raised when a bound value fails a Validate* attribute.</summary>
    internal class ValidationMetadataException : RuntimeException
    {
        public ValidationMetadataException(string message) : base(message)
        {
        }
    }

    /// <summary>Base of the attributes that check a parameter's value.</summary>
    public abstract class ValidateArgumentsAttribute : Attribute
    {
        /// <summary>
        /// This method is internal with one argument here, while the real one is protected abstract
        /// Validate(object, EngineIntrinsics). A module's own validator class therefore cannot
        /// override it against this stub.
        /// </summary>
        internal abstract void Validate(object arguments);

        internal static bool IsCollection(object value)
        {
            return value is IEnumerable && !(value is string);
        }
    }

    /// <summary>Checks each element of a collection value, or the value itself.</summary>
    public abstract class ValidateEnumeratedArgumentsAttribute : ValidateArgumentsAttribute
    {
        internal override void Validate(object arguments)
        {
            if (arguments == null)
            {
                throw new ValidationMetadataException("The argument is null. Supply a non-null argument and try the command again.");
            }
            if (IsCollection(arguments))
            {
                foreach (object element in (IEnumerable)arguments)
                {
                    ValidateElement(element);
                }
            }
            else
            {
                ValidateElement(arguments);
            }
        }

        /// <summary>
        /// This method is internal here but protected abstract in the real library, so only this
        /// assembly can supply ValidateElement.
        /// </summary>
        internal abstract void ValidateElement(object element);
    }

    public sealed class ValidateNotNullOrEmptyAttribute : ValidateArgumentsAttribute
    {
        internal override void Validate(object arguments)
        {
            if (arguments == null || (arguments is string && ((string)arguments).Length == 0))
            {
                throw new ValidationMetadataException("The argument is null or empty. Provide an argument that is not null or empty, and then try the command again.");
            }
            if (IsCollection(arguments))
            {
                bool empty = true;
                foreach (object element in (IEnumerable)arguments)
                {
                    empty = false;
                    if (element == null || (element is string && ((string)element).Length == 0))
                    {
                        throw new ValidationMetadataException("The argument is null, empty, or an element of the argument collection contains a null value. Supply a collection that does not contain any null values and then try the command again.");
                    }
                }
                if (empty)
                {
                    throw new ValidationMetadataException("The argument is null, empty, or an element of the argument collection contains a null value. Supply a collection that does not contain any null values and then try the command again.");
                }
            }
        }
    }

    public sealed class ValidateLengthAttribute : ValidateEnumeratedArgumentsAttribute
    {
        private readonly int minLength;
        private readonly int maxLength;

        public ValidateLengthAttribute(int minLength, int maxLength)
        {
            this.minLength = minLength;
            this.maxLength = maxLength;
        }

        internal override void ValidateElement(object element)
        {
            string text = element as string;
            if (text == null)
            {
                throw new ValidationMetadataException("The ValidateLength attribute cannot validate an argument that is not a string.");
            }
            if (text.Length < minLength)
            {
                throw new ValidationMetadataException(string.Format(CultureInfo.InvariantCulture,
                    "The character length ({0}) of the argument is too short. Specify an argument with a length that is greater than or equal to \"{1}\", and then try the command again.", text.Length, minLength));
            }
            if (text.Length > maxLength)
            {
                throw new ValidationMetadataException(string.Format(CultureInfo.InvariantCulture,
                    "The character length ({0}) of the argument is too long. Shorten the character length of the argument so it is fewer than or equal to \"{1}\" characters, and then try the command again.", text.Length, maxLength));
            }
        }
    }

    public sealed class ValidateSetAttribute : ValidateEnumeratedArgumentsAttribute
    {
        private readonly string[] validValues;

        public ValidateSetAttribute(params string[] validValues)
        {
            this.validValues = validValues;
        }

        internal override void ValidateElement(object element)
        {
            string text = element == null ? string.Empty : Convert.ToString(element, CultureInfo.InvariantCulture);
            // PowerShell compares without case unless the attribute says IgnoreCase = false.
            foreach (string valid in validValues)
            {
                // The stub has no IgnoreCase property, so this test never compares with case. The
                // real attribute does compare with case when IgnoreCase is false.
                if (string.Equals(valid, text, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }
            }
            throw new ValidationMetadataException(string.Format(CultureInfo.InvariantCulture,
                "The argument \"{0}\" does not belong to the set \"{1}\" specified by the ValidateSet attribute. Supply an argument that is in the set and then try the command again.",
                text, string.Join(",", validValues)));
        }
    }

    public sealed class ValidateRangeAttribute : ValidateEnumeratedArgumentsAttribute
    {
        private readonly object minRange;
        private readonly object maxRange;

        public ValidateRangeAttribute(object minRange, object maxRange)
        {
            this.minRange = minRange;
            this.maxRange = maxRange;
        }

        internal override void ValidateElement(object element)
        {
            if (element == null)
            {
                throw new ValidationMetadataException("The argument is null. Supply a non-null argument and try the command again.");
            }
            object value = element;
            if (value.GetType() != minRange.GetType())
            {
                try
                {
                    value = Convert.ChangeType(value, minRange.GetType(), CultureInfo.InvariantCulture);
                }
                catch (Exception e)
                {
                    throw new ValidationMetadataException(string.Format(CultureInfo.InvariantCulture,
                        "Cannot convert the \"{0}\" value of type \"{1}\" to type \"{2}\". {3}", element, element.GetType().FullName, minRange.GetType().FullName, e.Message));
                }
            }
            IComparable comparable = (IComparable)minRange;
            if (comparable.CompareTo(value) > 0)
            {
                throw new ValidationMetadataException(string.Format(CultureInfo.InvariantCulture,
                    "The {0} argument is less than the minimum allowed range of {1}. Supply an argument that is greater than or equal to {1} and then try the command again.", element, minRange));
            }
            if (((IComparable)maxRange).CompareTo(value) < 0)
            {
                throw new ValidationMetadataException(string.Format(CultureInfo.InvariantCulture,
                    "The {0} argument is greater than the maximum allowed range of {1}. Supply an argument that is less than or equal to {1} and then try the command again.", element, maxRange));
            }
        }
    }

    public sealed class ValidatePatternAttribute : ValidateEnumeratedArgumentsAttribute
    {
        private readonly string regexPattern;

        public ValidatePatternAttribute(string regexPattern)
        {
            this.regexPattern = regexPattern;
        }

        internal override void ValidateElement(object element)
        {
            string text = element == null ? string.Empty : Convert.ToString(element, CultureInfo.InvariantCulture);
            // RegexOptions.IgnoreCase is fixed here. The real attribute takes it from an Options
            // property whose default is IgnoreCase.
            if (!new Regex(regexPattern, RegexOptions.IgnoreCase).Match(text).Success)
            {
                throw new ValidationMetadataException(string.Format(CultureInfo.InvariantCulture,
                    "The argument \"{0}\" does not match the \"{1}\" pattern. Supply an argument that matches \"{1}\" and try the command again.", text, regexPattern));
            }
        }
    }
}
