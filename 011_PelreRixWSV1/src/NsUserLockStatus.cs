/*
 * Records whether a user object is auth-locked, as an id plus a nullable flag, using the guarded
 * getter and setter pattern of GroupMgmtObject types. Getters throw MissingFieldException unless
 * IsPopulated reports the key, and setters throw ImmutableObjectException when IsImmutable reports
 * true. Equals and GetHashCode use both backing fields directly, and ToString prints the populated
 * ones.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace PelreRix.WS.V1
{
    ///<summary>
    ///This class represents the auth-lock status of a user.
    ///</summary>
    [Serializable]
    public class NsUserLockStatus : GroupMgmtObject
    {
        public static readonly string ID = "id";
        public static readonly string AUTH_LOCK = "auth_lock";

        protected String idField;
        /// <summary>
        /// Boolean? gives three states: true, false and null for no value, which serializes as a
        /// nil element because IsNullable is set.
        /// </summary>
        protected Boolean? auth_lockField;

        ///<summary>This is the database object identifier.</summary>
        [XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
        public String Id { 
             get { 
                  if (!IsPopulated(ID)) { 
                    throw new MissingFieldException(ID); 
                  } 
                 return this.idField; 
                 } 
             set { 
                  if (IsImmutable()) { 
                    throw new ImmutableObjectException(typeof(NsUserLockStatus).Name); 
                  } 
                 this.idField = value; 
                 } 
        }
        ///<summary>The value of the auth_lock field.</summary>
        [XmlElement(ElementName = "auth_lock", IsNullable = true, Order = 1)]
        public Boolean? AuthLock { 
             get { 
                  if (!IsPopulated(AUTH_LOCK)) { 
                    throw new MissingFieldException(AUTH_LOCK); 
                  } 
                 return this.auth_lockField; 
                 } 
             set { 
                  // A rejected write leaves auth_lockField unchanged. The exception message is
                  // "NsUserLockStatus" even for a subclass.
                  if (IsImmutable()) { 
                    throw new ImmutableObjectException(typeof(NsUserLockStatus).Name); 
                  } 
                 this.auth_lockField = value; 
                 } 
        }
        public NsUserLockStatus() {
        }

        /// <summary>
        /// Assigns both fields directly, bypassing the setters' IsImmutable checks and making no
        /// call involving the populated keys.
        /// </summary>
        public NsUserLockStatus( String idField, Boolean? auth_lockField
        ) {
            this.idField = idField;
            this.auth_lockField = auth_lockField;
        }

        /// <summary>
        /// This comparison reads the backing fields, so it does not throw if Id or AuthLock is
        /// unset on either object.
        /// </summary>
        public override bool Equals(Object thatobject) {
            if (thatobject == null) {
                return false;
            }
            // Exact runtime types must match, so subclass instances never compare equal to this
            // class.
            if (GetType() != thatobject.GetType()) {
                return false;
            }

            NsUserLockStatus thatnsuserlockstatus = (NsUserLockStatus)thatobject;

            if (!CompareBaseTypes(idField, thatnsuserlockstatus.idField)) {
                return false;
            }

            if (!CompareBaseTypes(auth_lockField, thatnsuserlockstatus.auth_lockField)) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Hashes the same two backing fields that Equals compares; null members are accepted by
        /// the anonymous type.
        /// </summary>
        public override int GetHashCode() {
            return new {
                idField,
                auth_lockField
            }.GetHashCode();
        }

        public override String ToString() {
            StringBuilder buffer = new StringBuilder();

            appendFields(buffer, StringConstants.STR_COMMA);

            return buffer.ToString();
        }

        /// <summary>
        /// Appends the key, STR_equal and value for each populated field, with a separator only
        /// after id.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator) {
            if (IsPopulated(ID)) {
                buffer.Append(ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.idField != null ? this.idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(AUTH_LOCK)) {
                buffer.Append(AUTH_LOCK);
                buffer.Append(StringConstants.STR_equal);
                // A Boolean? with a value prints "True" or "False", because bool.ToString
                // capitalizes; no value prints STR_null.
                buffer.Append(this.auth_lockField.HasValue ? this.auth_lockField.ToString() : StringConstants.STR_null);
            }

            return buffer;
        }

    }
}
