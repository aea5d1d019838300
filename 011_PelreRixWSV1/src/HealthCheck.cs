using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace PelreRix.WS.V1
{
    /// <summary>
    /// Record for one health check result on an array or controller. It follows the same
    /// populated-field and immutability rules as the other records derived from GroupMgmtObject.
    /// </summary>
    [Serializable]
    public class HealthCheck : GroupMgmtObject
    {
        /*
         * Properties
         */

        protected String idField;

        protected NsHcfScope? scopeField;

        protected NsHcfContext? contextField;

        protected bool? on_demandField;

        protected String array_idField;

        protected String ctrlr_idField;

        /// <summary>
        /// This is the one field that is not a string or a nullable value. It is compared and
        /// printed through its own Equals and ToString.
        /// </summary>
        protected NsHcfResult element_resultField;


        /// <summary>
        /// XmlSerializer needs this parameterless constructor. All fields start as null.
        /// </summary>
        public HealthCheck() { }

        public HealthCheck(
             String idField,
             NsHcfScope? scopeField,
             NsHcfContext? contextField,
             bool? on_demandField,
             String array_idField,
             String ctrlr_idField,
             NsHcfResult element_resultField
        )
        {
            // The constructor assigns the backing fields directly, so it works whatever
            // IsImmutable would report.
            this.idField = idField;
            this.scopeField = scopeField;
            this.contextField = contextField;
            this.on_demandField = on_demandField;
            this.array_idField = array_idField;
            this.ctrlr_idField = ctrlr_idField;
            this.element_resultField = element_resultField;
        }


        /// <summary>
        ///    Gets and sets the property id. 
        /// </summary>
        [XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
        public String Id
        {
                /// <summary>
            /// Gets the Id. 
            /// </summary>
            get
            {
                // The getter throws when the base class reports the field as not populated. This
                // happens even if a value was passed to the constructor.
                if (!IsPopulated(ID)) throw new MissingFieldException(ID);
                return idField;
            }

            /// <summary>
            /// Sets the Id. 
            /// </summary>
            /// <param name="value"> Value to set. </param>
            set
            {
                // A locked object rejects every write, including writing the same value again.
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(HealthCheck).Name);
                }
                else
                {
                    idField = value;
                }
            }
        }

        /// <summary>
        ///    Gets and sets the property scope. 
        /// </summary>
        [XmlElement(ElementName = "scope", IsNullable = true, Order = 1)]
        public NsHcfScope? Scope
        {
                /// <summary>
            /// Gets the Scope. 
            /// </summary>
            get
            {
                // The scope and context values are nullable enums. A populated field can still
                // return null.
                if (!IsPopulated(SCOPE)) throw new MissingFieldException(SCOPE);
                return scopeField;
            }

            /// <summary>
            /// Sets the Scope. 
            /// </summary>
            /// <param name="value"> Value to set. </param>
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(HealthCheck).Name);
                }
                else
                {
                    scopeField = value;
                }
            }
        }

        /// <summary>
        ///    Gets and sets the property context. 
        /// </summary>
        [XmlElement(ElementName = "context", IsNullable = true, Order = 2)]
        public NsHcfContext? Context
        {
                /// <summary>
            /// Gets the Context. 
            /// </summary>
            get
            {
                if (!IsPopulated(CONTEXT)) throw new MissingFieldException(CONTEXT);
                return contextField;
            }

            /// <summary>
            /// Sets the Context. 
            /// </summary>
            /// <param name="value"> Value to set. </param>
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(HealthCheck).Name);
                }
                else
                {
                    contextField = value;
                }
            }
        }

        /// <summary>
        ///    Gets and sets the property on_demand. 
        /// </summary>
        [XmlElement(ElementName = "on_demand", IsNullable = true, Order = 3)]
        public bool? OnDemand
        {
                /// <summary>
            /// Gets the OnDemand. 
            /// </summary>
            get
            {
                // on_demand has three states: true, false, and null.
                if (!IsPopulated(ON_DEMAND)) throw new MissingFieldException(ON_DEMAND);
                return on_demandField;
            }

            /// <summary>
            /// Sets the OnDemand. 
            /// </summary>
            /// <param name="value"> Value to set. </param>
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(HealthCheck).Name);
                }
                else
                {
                    on_demandField = value;
                }
            }
        }

        /// <summary>
        ///    Gets and sets the property array_id. 
        /// </summary>
        [XmlElement(ElementName = "array_id", IsNullable = true, Order = 4)]
        public String ArrayId
        {
                /// <summary>
            /// Gets the ArrayId. 
            /// </summary>
            get
            {
                if (!IsPopulated(ARRAY_ID)) throw new MissingFieldException(ARRAY_ID);
                return array_idField;
            }

            /// <summary>
            /// Sets the ArrayId. 
            /// </summary>
            /// <param name="value"> Value to set. </param>
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(HealthCheck).Name);
                }
                else
                {
                    array_idField = value;
                }
            }
        }

        /// <summary>
        ///    Gets and sets the property ctrlr_id. 
        /// </summary>
        [XmlElement(ElementName = "ctrlr_id", IsNullable = true, Order = 5)]
        public String CtrlrId
        {
                /// <summary>
            /// Gets the CtrlrId. 
            /// </summary>
            get
            {
                if (!IsPopulated(CTRLR_ID)) throw new MissingFieldException(CTRLR_ID);
                return ctrlr_idField;
            }

            /// <summary>
            /// Sets the CtrlrId. 
            /// </summary>
            /// <param name="value"> Value to set. </param>
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(HealthCheck).Name);
                }
                else
                {
                    ctrlr_idField = value;
                }
            }
        }

        /// <summary>
        ///    Gets and sets the property element_result. 
        /// </summary>
        [XmlElement(ElementName = "element_result", IsNullable = true, Order = 6)]
        public NsHcfResult ElementResult
        {
                /// <summary>
            /// Gets the ElementResult. 
            /// </summary>
            get
            {
                if (!IsPopulated(ELEMENT_RESULT)) throw new MissingFieldException(ELEMENT_RESULT);
                return element_resultField;
            }

            /// <summary>
            /// Sets the ElementResult. 
            /// </summary>
            /// <param name="value"> Value to set. </param>
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(HealthCheck).Name);
                }
                else
                {
                    element_resultField = value;
                }
            }
        }

        /// <summary>
        ///    Static String representation value equals("id").
        /// </summary>
        public static readonly String ID = "id";

        /// <summary>
        ///    Static String representation value equals("scope").
        /// </summary>
        public static readonly String SCOPE = "scope";

        /// <summary>
        ///    Static String representation value equals("context").
        /// </summary>
        public static readonly String CONTEXT = "context";

        /// <summary>
        ///    Static String representation value equals("on_demand").
        /// </summary>
        public static readonly String ON_DEMAND = "on_demand";

        /// <summary>
        ///    Static String representation value equals("array_id").
        /// </summary>
        public static readonly String ARRAY_ID = "array_id";

        /// <summary>
        ///    Static String representation value equals("ctrlr_id").
        /// </summary>
        public static readonly String CTRLR_ID = "ctrlr_id";

        /// <summary>
        ///    Static String representation value equals("element_result").
        /// </summary>
        public static readonly String ELEMENT_RESULT = "element_result";


        /// <summary>
        ///    Overridden Object.Equals method.
        /// </summary>
        public override bool Equals(Object thatobject)
        {
            // An exact type match is required, so derived types never compare equal to this type.
            if (thatobject == null || GetType() != thatobject.GetType()) return false;
            var thatHealthCheck = (HealthCheck)thatobject;
            // The comparison uses the fields, so an unpopulated field does not make Equals throw.
            if (!CompareBaseTypes(idField, thatHealthCheck.idField)) return false;
            if (!CompareBaseTypes(scopeField, thatHealthCheck.scopeField)) return false;
            if (!CompareBaseTypes(contextField, thatHealthCheck.contextField)) return false;
            if (!CompareBaseTypes(on_demandField, thatHealthCheck.on_demandField)) return false;
            if (!CompareBaseTypes(array_idField, thatHealthCheck.array_idField)) return false;
            if (!CompareBaseTypes(ctrlr_idField, thatHealthCheck.ctrlr_idField)) return false;
            // The element result is compared with CompareBaseTypes, which relies on that type's
            // own equality.
            if (!CompareBaseTypes(element_resultField, thatHealthCheck.element_resultField)) return false;
            return true;
        }

        /// <summary>
        ///    Overridden Object.GetHashCode method.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash uses the backing fields without the populated checks, so it does not throw.
            // Objects that Equals finds equal share the same field values and
            // so the same hash.
            return new { idField, scopeField, contextField, on_demandField, array_idField, ctrlr_idField, element_resultField }.GetHashCode();
        }

        /// <summary>
        ///    Overridden Object.ToString method.
        /// </summary>
        public override String ToString()
        {
            StringBuilder buffer = new StringBuilder();
            // Only populated fields appear, in XML Order sequence, separated by commas.
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        ///    appends all populated fields to the provided StringBuilder, 
        ///    separated by the given FieldSeparator String.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator)
        {
            if (IsPopulated(ID))
            {
                buffer.Append(ID).Append(StringConstants.STR_equal).Append(idField != null ? idField.ToString() : StringConstants.STR_null).Append(FieldSeparator);
            }
            if (IsPopulated(SCOPE))
            {
                buffer.Append(SCOPE).Append(StringConstants.STR_equal).Append(scopeField != null ? scopeField.ToString() : StringConstants.STR_null).Append(FieldSeparator);
            }
            if (IsPopulated(CONTEXT))
            {
                buffer.Append(CONTEXT).Append(StringConstants.STR_equal).Append(contextField != null ? contextField.ToString() : StringConstants.STR_null).Append(FieldSeparator);
            }
            if (IsPopulated(ON_DEMAND))
            {
                // A nullable bool prints as True or False, or as the null constant when it has no
                // value.
                buffer.Append(ON_DEMAND).Append(StringConstants.STR_equal).Append(on_demandField != null ? on_demandField.ToString() : StringConstants.STR_null).Append(FieldSeparator);
            }
            if (IsPopulated(ARRAY_ID))
            {
                buffer.Append(ARRAY_ID).Append(StringConstants.STR_equal).Append(array_idField != null ? array_idField.ToString() : StringConstants.STR_null).Append(FieldSeparator);
            }
            if (IsPopulated(CTRLR_ID))
            {
                buffer.Append(CTRLR_ID).Append(StringConstants.STR_equal).Append(ctrlr_idField != null ? ctrlr_idField.ToString() : StringConstants.STR_null).Append(FieldSeparator);
            }
            if (IsPopulated(ELEMENT_RESULT))
            {
                // No separator follows element_result. If it is unpopulated, the output ends with
                // the previous field's separator.
                buffer.Append(ELEMENT_RESULT).Append(StringConstants.STR_equal).Append(element_resultField != null ? element_resultField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }
    }
}
