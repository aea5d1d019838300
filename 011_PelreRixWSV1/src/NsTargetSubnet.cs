/*
 * Pairs an identifier with a label to name a subnet that can be targeted. Getters throw
 * MissingFieldException unless IsPopulated reports the key, and setters throw
 * ImmutableObjectException while IsImmutable is true. Equality and hashing use both fields, and
 * ToString prints only the populated ones.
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

	/// <summary>A subnet that can be associated with a volume as a targetable subnet (iSCSI)</summary>

    [Serializable()]
    public class NsTargetSubnet : GroupMgmtObject
    {
        /// <summary>
        /// The key strings double as XML element names, IsPopulated keys and ToString labels.
        /// </summary>
        public static readonly string ID = "id";
        protected  string idField = default(string);
        public static readonly string LABEL = "label";
        protected  string labelField = default(string);


        /// <summary>
        /// Required by XmlSerializer; both fields start null.
        /// </summary>
        public NsTargetSubnet() {}

        /// <param name="idField">Unique identifier</param>
        /// <param name="labelField">A human-readable label</param>
        public NsTargetSubnet(string idField, string labelField) {
            // Stores the arguments directly, skipping the immutability check.
            this.idField = idField;
            this.labelField = labelField;
        }

#region "instance accessor methods"
        /// <summary>Unique identifier</summary>
        [XmlElementAttribute(ElementName="id", IsNullable=true, Order=0)]
        public string Id {
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsTargetSubnet).Name);
                }

                idField = value;
            }
            // Throws rather than returning null when the id was never reported as populated.
            get {
                if (!IsPopulated(ID)) {
                    throw new MissingFieldException(ID);
                }
                return idField;
            }
        }


        /// <summary>A human-readable label</summary>
        [XmlElementAttribute(ElementName="label", IsNullable=true, Order=1)]
        public string Label {
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsTargetSubnet).Name);
                }

                labelField = value;
            }
            get {
                if (!IsPopulated(LABEL)) {
                    throw new MissingFieldException(LABEL);
                }
                return labelField;
            }
        }

#endregion

#region "object parser method"
#endregion


#region "equals override"
        /// <summary>
        /// Both id and label must match, so two objects with the same id but different labels are
        /// unequal. An unpopulated field does not throw.
        /// </summary>
        public override bool Equals(object thatobject) {
            // Returns false for null or a different runtime type, before the cast.
            if (thatobject == null || !this.GetType().Equals(thatobject.GetType()))
                return false;

            NsTargetSubnet that = (NsTargetSubnet) thatobject;

            if (!CompareBaseTypes(this.idField, that.idField)) {
                return false;
            }
            if (!CompareBaseTypes(this.labelField, that.labelField)) {
                return false;
            }
            return true;
        }
#endregion
#region "hashCode override"
        public override int GetHashCode() {
            // Hashes both id and label, consistent with Equals requiring both to match.
            return new { this.idField, this.labelField }.GetHashCode();
        }
#endregion

#region "toString override"
        public override string ToString() {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// Appends id then label, each only when populated, with the separator only between them.
        /// For example, with both populated as "7" and "x", the output is id, STR_equal, 7,
        /// separator, label, STR_equal, x.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator) {
            if (IsPopulated(ID)) {
                buffer.Append(ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(idField != null? idField.ToString():StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(LABEL)) {
                buffer.Append(LABEL);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(labelField != null? labelField.ToString():StringConstants.STR_null);
            }
            return buffer;
        }
#endregion

    }

}
