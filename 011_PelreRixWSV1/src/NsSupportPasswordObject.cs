/*
 * Holds one support password entry: a username string and a blob string, stored in protected
 * fields. Getters throw MissingFieldException for fields that IsPopulated does not report, and
 * setters throw ImmutableObjectException while IsImmutable is true. Equality and hashing use both
 * fields directly, and ToString prints only the populated fields.
 */
namespace PelreRix.WS.V1
{
	using System;
	using System.Xml.Schema;
	using System.Xml.Serialization;
	using System.Text;
	using System.Web;
	using PelreRix.WS;
	using PelreRix.WS.V1;

	/// <summary>Support password blob</summary>

    [Serializable()]
    public class NsSupportPasswordObject : GroupMgmtObject
    {
        public static readonly string USERNAME = "username";
        protected  string usernameField = default(string);
        public static readonly string BLOB = "blob";
        /// <summary>
        /// The blob is kept as an opaque string; this class neither parses nor validates it.
        /// </summary>
        protected  string blobField = default(string);


        /// <summary>
        /// Needed by XmlSerializer, which builds the entries of a blob_list this way.
        /// </summary>
        public NsSupportPasswordObject() {}

        /// <summary>
        /// Stores both arguments directly, with no immutability check and no null test.
        /// </summary>
        public NsSupportPasswordObject(string usernameField, string blobField) {
            this.usernameField = usernameField;
            this.blobField = blobField;
        }

#region "instance accessor methods"
        [XmlElementAttribute(ElementName="username", IsNullable=true, Order=0)]
        public string Username {
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsSupportPasswordObject).Name);
                }

                usernameField = value;
            }
            get {
                if (!IsPopulated(USERNAME)) {
                    throw new MissingFieldException(USERNAME);
                }
                return usernameField;
            }
        }


        [XmlElementAttribute(ElementName="blob", IsNullable=true, Order=1)]
        public string Blob {
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsSupportPasswordObject).Name);
                }

                blobField = value;
            }
            get {
                if (!IsPopulated(BLOB)) {
                    throw new MissingFieldException(BLOB);
                }
                return blobField;
            }
        }

#endregion

#region "object parser method"
#endregion


#region "equals override"
        /// <summary>
        /// Equal only for the same runtime type. Both fields are read directly, so an unpopulated
        /// one does not throw.
        /// </summary>
        public override bool Equals(object thatobject) {
            if (thatobject == null || !this.GetType().Equals(thatobject.GetType()))
                return false;

            NsSupportPasswordObject that = (NsSupportPasswordObject) thatobject;

            if (!CompareBaseTypes(this.usernameField, that.usernameField)) {
                return false;
            }
            if (!CompareBaseTypes(this.blobField, that.blobField)) {
                return false;
            }
            return true;
        }
#endregion
#region "hashCode override"
        public override int GetHashCode() {
            // Combines both fields into one hash, matching the two fields that Equals compares;
            // null fields are allowed.
            return new { this.usernameField, this.blobField }.GetHashCode();
        }
#endregion

#region "toString override"
        public override string ToString() {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// With only username "u" populated, the output is username, STR_equal, u, separator. A
        /// populated blob is appended as its full stored text.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator) {
            if (IsPopulated(USERNAME)) {
                buffer.Append(USERNAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(usernameField != null? usernameField.ToString():StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(BLOB)) {
                buffer.Append(BLOB);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(blobField != null? blobField.ToString():StringConstants.STR_null);
            }
            return buffer;
        }
#endregion

    }

}
