/*
 * Carries the list of timezone strings returned by a timezones call, using the same guarded getter
 * and setter pattern as the other GroupMgmtObject types. Equals compares the stored lists through
 * CompareListType, GetHashCode sums the element hashes, and ToString prints the field only when
 * IsPopulated reports it.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace PelreRix.WS.V1
{
    ///<summary>
    ///This class describes the value returned from a timezones interface.
    ///</summary>
    [Serializable]
    public class NsTimezonesReturn : GroupMgmtObject
    {
        public static readonly string TIMEZONES = "timezones";

        protected List<String> timezonesField;

        ///<summary>List of timezone strings.</summary>
        [XmlElement(ElementName = "timezones", IsNullable = true, Order = 0)]
        public List<String> Timezones { 
             get { 
                  if (!IsPopulated(TIMEZONES)) { 
                    throw new MissingFieldException(TIMEZONES); 
                  } 
                 return this.timezonesField; 
                 } 
             set { 
                  if (IsImmutable()) { 
                    throw new ImmutableObjectException(typeof(NsTimezonesReturn).Name); 
                  } 
                 // Stores the caller's list reference without copying it, so later changes to that
                 // list show through Timezones.
                 this.timezonesField = value; 
                 } 
        }
        public NsTimezonesReturn() {
        }

        public NsTimezonesReturn( List<String> timezonesField
        ) {
            // Stores the list reference directly, with no IsImmutable check and no call involving
            // the populated key.
            this.timezonesField = timezonesField;
        }

        public override bool Equals(Object thatobject) {
            if (thatobject == null) {
                return false;
            }
            if (GetType() != thatobject.GetType()) {
                return false;
            }

            NsTimezonesReturn thatnstimezonesreturn = (NsTimezonesReturn)thatobject;

            // The lists are compared through CompareListType, using the stored fields so that an
            // unset side does not throw.
            if (!CompareListType(this.timezonesField, thatnstimezonesreturn.timezonesField)) {
                return false;
            }

            return true;
        }

        public override int GetHashCode() {
            // Adds the element hashes with unchecked wraparound; a null entry counts 0 and a null
            // list gives 0. Because addition ignores order, the lists ["UTC","GMT"] and
            // ["GMT","UTC"] hash alike.
            int hash = 0;
            if (timezonesField != null) {
                foreach (String timezone in timezonesField) {
                    hash = unchecked(hash + (timezone != null ? timezone.GetHashCode() : 0));
                }
            }
            return hash;
        }

        public override String ToString() {
            StringBuilder buffer = new StringBuilder();

            appendFields(buffer, StringConstants.STR_COMMA);

            return buffer.ToString();
        }

        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator) {
            if (IsPopulated(TIMEZONES)) {
                buffer.Append(TIMEZONES);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.timezonesField != null ? this.timezonesField.ToString() : StringConstants.STR_null);
            }

            return buffer;
        }

    }
}
