/*
 * Reports the outcome of a software update for one array. It carries an array name, an overall
 * error string, a nullable long mask, and two lists of NsArraySoftwareUpdateError, one for each
 * controller. Every getter throws MissingFieldException unless IsPopulated reports that field's
 * key, and every setter throws ImmutableObjectException while IsImmutable is true. Equals,
 * GetHashCode and ToString walk the five fields in the same order as their XML elements. Equals
 * and GetHashCode read the backing fields, while ToString also filters by population. As a result,
 * two objects that differ only in which fields are populated can be equal yet print differently.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace PelreRix.WS.V1
{
    [System.Serializable]
    public class NsArraySoftwareUpdateStatus : GroupMgmtObject
    {
        protected string array_nameField;
        protected string errorField;
        protected long? ctrlr_error_maskField;
        protected List<NsArraySoftwareUpdateError> ctrlr_a_errsField;
        protected List<NsArraySoftwareUpdateError> ctrlr_b_errsField;

        public NsArraySoftwareUpdateStatus()
        {
        }

        /// <summary>
        /// Each parameter reuses its field's name, so this. is what selects the field. Every
        /// assignment bypasses the setters' immutability check and leaves the population state to
        /// GroupMgmtObject.
        /// </summary>
        public NsArraySoftwareUpdateStatus(string array_nameField, string errorField, long? ctrlr_error_maskField, List<NsArraySoftwareUpdateError> ctrlr_a_errsField, List<NsArraySoftwareUpdateError> ctrlr_b_errsField)
        {
            this.array_nameField = array_nameField;
            this.errorField = errorField;
            this.ctrlr_error_maskField = ctrlr_error_maskField;
            this.ctrlr_a_errsField = ctrlr_a_errsField;
            this.ctrlr_b_errsField = ctrlr_b_errsField;
        }

        /// <summary>
        /// Elements run from array_name at 0 to ctrlr_b_errs at 4, the same order that Equals and
        /// appendFields use.
        /// </summary>
        [XmlElement(ElementName = "array_name", IsNullable = true, Order = 0)]
        public string ArrayName
        {
            get
            {
                if (!IsPopulated(ARRAY_NAME))
                {
                    throw new MissingFieldException(ARRAY_NAME);
                }
                return array_nameField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsArraySoftwareUpdateStatus).Name);
                }
                array_nameField = value;
            }
        }

        [XmlElement(ElementName = "error", IsNullable = true, Order = 1)]
        public string Error
        {
            get
            {
                // ERROR here is this class's own static field. Its text equals
                // NsArraySoftwareUpdateError.ERROR, but the two are separate members.
                if (!IsPopulated(ERROR))
                {
                    throw new MissingFieldException(ERROR);
                }
                return errorField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsArraySoftwareUpdateStatus).Name);
                }
                errorField = value;
            }
        }

        /// <summary>
        /// The mask is held as a long? and printed with its ordinary decimal ToString. Nothing in
        /// this class interprets its bits.
        /// </summary>
        [XmlElement(ElementName = "ctrlr_error_mask", IsNullable = true, Order = 2)]
        public long? CtrlrErrorMask
        {
            get
            {
                if (!IsPopulated(CTRLR_ERROR_MASK))
                {
                    throw new MissingFieldException(CTRLR_ERROR_MASK);
                }
                return ctrlr_error_maskField;
            }
            set
            {
                if (IsImmutable())
                {
                    // Because of typeof, the exception names NsArraySoftwareUpdateStatus even for
                    // an instance of a subclass.
                    throw new ImmutableObjectException(typeof(NsArraySoftwareUpdateStatus).Name);
                }
                ctrlr_error_maskField = value;
            }
        }

        [XmlElement(ElementName = "ctrlr_a_errs", IsNullable = true, Order = 3)]
        public List<NsArraySoftwareUpdateError> CtrlrAErrs
        {
            get
            {
                if (!IsPopulated(CTRLR_A_ERRS))
                {
                    throw new MissingFieldException(CTRLR_A_ERRS);
                }
                // Returns the stored list rather than a copy, so callers can change controller A's
                // errors without passing the IsImmutable check.
                return ctrlr_a_errsField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsArraySoftwareUpdateStatus).Name);
                }
                ctrlr_a_errsField = value;
            }
        }

        [XmlElement(ElementName = "ctrlr_b_errs", IsNullable = true, Order = 4)]
        public List<NsArraySoftwareUpdateError> CtrlrBErrs
        {
            get
            {
                if (!IsPopulated(CTRLR_B_ERRS))
                {
                    throw new MissingFieldException(CTRLR_B_ERRS);
                }
                // The same holds for controller B's list: the getter returns the stored reference,
                // so changes made through it bypass the setter.
                return ctrlr_b_errsField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsArraySoftwareUpdateStatus).Name);
                }
                ctrlr_b_errsField = value;
            }
        }

        /// <summary>
        /// Each check short-circuits in property order and reads the backing field, so an
        /// unpopulated field on either object does not throw.
        /// </summary>
        public override bool Equals(object thatobject)
        {
            if (thatobject == null || GetType() != thatobject.GetType())
            {
                return false;
            }
            NsArraySoftwareUpdateStatus other = (NsArraySoftwareUpdateStatus)thatobject;
            if (!CompareBaseTypes(array_nameField, other.array_nameField))
            {
                return false;
            }
            if (!CompareBaseTypes(errorField, other.errorField))
            {
                return false;
            }
            if (!CompareBaseTypes(ctrlr_error_maskField, other.ctrlr_error_maskField))
            {
                return false;
            }
            if (!CompareListType<NsArraySoftwareUpdateError>(ctrlr_a_errsField, other.ctrlr_a_errsField))
            {
                return false;
            }
            if (!CompareListType<NsArraySoftwareUpdateError>(ctrlr_b_errsField, other.ctrlr_b_errsField))
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            // Each list is replaced by ListCountHash of itself instead of the list object, because
            // List<T> keeps object's reference-based GetHashCode. Two separate lists would
            // otherwise hash differently.
            return new { array_nameField, errorField, ctrlr_error_maskField, ctrlr_a_errsField = ListCountHash(ctrlr_a_errsField), ctrlr_b_errsField = ListCountHash(ctrlr_b_errsField) }.GetHashCode();
        }

        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// For example, if ARRAY_NAME is populated as "g1" and CTRLR_B_ERRS is populated as null,
        /// the output is "array_name=g1", then the separator, then "ctrlr_b_errs=" followed by
        /// STR_null. Fields whose keys are not populated are skipped entirely.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            if (IsPopulated(ARRAY_NAME))
            {
                buffer.Append(ARRAY_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(array_nameField != null ? array_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(ERROR))
            {
                buffer.Append(ERROR);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(errorField != null ? errorField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(CTRLR_ERROR_MASK))
            {
                buffer.Append(CTRLR_ERROR_MASK);
                buffer.Append(StringConstants.STR_equal);
                // A populated mask of 6 prints as "ctrlr_error_mask=6", and a populated null
                // prints STR_null.
                buffer.Append(ctrlr_error_maskField.HasValue ? ctrlr_error_maskField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(CTRLR_A_ERRS))
            {
                buffer.Append(CTRLR_A_ERRS);
                buffer.Append(StringConstants.STR_equal);
                // List<T>.ToString yields the type name, so the individual controller errors are
                // not spelled out in the text.
                buffer.Append(ctrlr_a_errsField != null ? ctrlr_a_errsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(CTRLR_B_ERRS))
            {
                buffer.Append(CTRLR_B_ERRS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(ctrlr_b_errsField != null ? ctrlr_b_errsField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }

        /// <summary>
        /// These keys serve both as IsPopulated arguments and as ToString labels, and they match
        /// the XmlElement names above.
        /// </summary>
        public static readonly string ARRAY_NAME = "array_name";
        public static readonly string ERROR = "error";
        public static readonly string CTRLR_ERROR_MASK = "ctrlr_error_mask";
        public static readonly string CTRLR_A_ERRS = "ctrlr_a_errs";
        public static readonly string CTRLR_B_ERRS = "ctrlr_b_errs";
    }
}
