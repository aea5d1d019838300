/*
 * Carries the name of a performance policy as a one-field serializable record, written to XML as
 * the element name. Reading Name throws MissingFieldException unless the base class marks name as
 * populated, and assigning it throws ImmutableObjectException once IsImmutable returns true.
 * Equals, GetHashCode and ToString bypass the property and use nameField, so none of them throws
 * on an unpopulated name.
 */
using System;
using System.Text;
namespace PelreRix.WS.V1
{
    ///<summary>
    ///PerfPolicy Summary
    ///</summary>
    [System.Serializable]
    public class NsPerfPolicySummary : GroupMgmtObject
    {
        //
        // Constants
        //
        ///<summary>
        ///Name of the PerfPolicy. Constant available named as NAME
        ///</summary>
        public static readonly string NAME = "name";
        //
        // Fields
        //
        protected string nameField;
        //
        // Constructors
        //

        public NsPerfPolicySummary() { }

        /// <summary>
        /// Sets nameField without the IsImmutable check that the Name setter performs.
        /// </summary>
        public NsPerfPolicySummary(string nameField)
        {
            this.nameField = nameField;
        }
        //
        // Properties
        //
        ///<summary>
        ///Name of the PerfPolicy
        ///</summary> 
        [System.Xml.Serialization.XmlElement(ElementName = "name", IsNullable = true, Order = 0)]
        public string Name
        {
            get
            {
                if (!IsPopulated(NAME))
                {
                    throw new MissingFieldException(NAME);
                }
                return this.nameField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsPerfPolicySummary).Name);
                this.nameField = value;
            }
        }
        //
        // Methods
        //

        public override bool Equals(object thatobject)
        {
            // An exact type match is required, so a derived-class instance with the same name is
            // not equal.
            if (thatobject == null || GetType() != thatobject.GetType())
            {
                return false;
            }
            NsPerfPolicySummary tp = ((NsPerfPolicySummary)thatobject);

            // Reads the field, so an unpopulated name on either side does not throw.
            if (!CompareBaseTypes(this.nameField, tp.nameField))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // The anonymous type hashes a null nameField without throwing, so the hash is
            // available even before name is set.
            var hash = new
            {
                nameField 
            };
            return hash.GetHashCode();
        }

        public override string ToString()
        {
            StringBuilder rc = new StringBuilder();
            appendFields(rc, StringConstants.STR_COMMA);
            return rc.ToString();
        }

        /// <summary>
        /// Emits name, then STR_equal, then the value, using STR_null for a null name.
        /// FieldSeparator is ignored because no field follows, and an unpopulated name leaves the
        /// buffer empty.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            if (IsPopulated(NAME))
            {
                buffer.Append(NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(nameField != null ? nameField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }
    }//end of class
}
