/*
 * Reports resync state as a nullable active flag and two nullable byte counters: bytes done and
 * bytes total. Property setters throw ImmutableObjectException while IsImmutable is true, and
 * getters throw MissingFieldException unless IsPopulated reports the key. Equals, GetHashCode and
 * ToString work from the backing fields, so unpopulated counters never cause a throw.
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

	/// <summary>Resync status information</summary>

    [Serializable()]
    public class NsSyncReplVolStatus : GroupMgmtObject
    {
        public static readonly string RESYNC_ACTIVE = "resync_active";
        protected  Nullable<bool> resync_activeField = default(Nullable<bool>);
        public static readonly string RESYNC_BYTES_DONE = "resync_bytes_done";
        /// <summary>
        /// No relation between bytes done and bytes total is enforced here. Either counter may be
        /// null, and done may exceed total.
        /// </summary>
        protected  Nullable<long> resync_bytes_doneField = default(Nullable<long>);
        public static readonly string RESYNC_BYTES_TOTAL = "resync_bytes_total";
        protected  Nullable<long> resync_bytes_totalField = default(Nullable<long>);


        /// <summary>
        /// Used by XmlSerializer during deserialization; all three fields start null.
        /// </summary>
        public NsSyncReplVolStatus() {}

        /// <summary>
        /// Assigns directly, so the immutability check does not apply during construction.
        /// </summary>
        public NsSyncReplVolStatus(Nullable<bool> resync_activeField, Nullable<long> resync_bytes_doneField, Nullable<long> resync_bytes_totalField) {
            this.resync_activeField = resync_activeField;
            this.resync_bytes_doneField = resync_bytes_doneField;
            this.resync_bytes_totalField = resync_bytes_totalField;
        }

#region "instance accessor methods"
        /// <remarks>Valid values: false|true</remarks>
        [XmlElementAttribute(ElementName="resync_active", IsNullable=true, Order=0)]
        public Nullable<bool> ResyncActive {
            // Checks immutability first, so a rejected set keeps the old value.
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsSyncReplVolStatus).Name);
                }

                resync_activeField = value;
            }
            // Because the getter throws, a caller that is unsure whether the resync flag was
            // populated must check first or catch MissingFieldException.
            get {
                if (!IsPopulated(RESYNC_ACTIVE)) {
                    throw new MissingFieldException(RESYNC_ACTIVE);
                }
                return resync_activeField;
            }
        }


        [XmlElementAttribute(ElementName="resync_bytes_done", IsNullable=true, Order=1)]
        public Nullable<long> ResyncBytesDone {
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsSyncReplVolStatus).Name);
                }

                resync_bytes_doneField = value;
            }
            get {
                if (!IsPopulated(RESYNC_BYTES_DONE)) {
                    throw new MissingFieldException(RESYNC_BYTES_DONE);
                }
                return resync_bytes_doneField;
            }
        }


        [XmlElementAttribute(ElementName="resync_bytes_total", IsNullable=true, Order=2)]
        public Nullable<long> ResyncBytesTotal {
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsSyncReplVolStatus).Name);
                }

                resync_bytes_totalField = value;
            }
            get {
                if (!IsPopulated(RESYNC_BYTES_TOTAL)) {
                    throw new MissingFieldException(RESYNC_BYTES_TOTAL);
                }
                return resync_bytes_totalField;
            }
        }

#endregion

#region "object parser method"
#endregion


#region "equals override"
        /// <summary>
        /// Equal only for the same runtime type. All three fields are read directly, so an
        /// unpopulated field does not throw.
        /// </summary>
        public override bool Equals(object thatobject) {
            if (thatobject == null || !this.GetType().Equals(thatobject.GetType()))
                return false;

            NsSyncReplVolStatus that = (NsSyncReplVolStatus) thatobject;

            // The first field that differs returns false; later fields are not examined.
            if (!CompareBaseTypes(this.resync_activeField, that.resync_activeField)) {
                return false;
            }
            if (!CompareBaseTypes(this.resync_bytes_doneField, that.resync_bytes_doneField)) {
                return false;
            }
            if (!CompareBaseTypes(this.resync_bytes_totalField, that.resync_bytes_totalField)) {
                return false;
            }
            return true;
        }
#endregion
#region "hashCode override"
        public override int GetHashCode() {
            // The hash covers the same three fields that Equals compares.
            return new { this.resync_activeField, this.resync_bytes_doneField, this.resync_bytes_totalField }.GetHashCode();
        }
#endregion

#region "toString override"
        public override string ToString() {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// For example, with resync_active true and resync_bytes_done 10 populated and total
        /// unpopulated, the output is resync_active, STR_equal, True, separator, resync_bytes_done,
        /// STR_equal, 10, separator. A populated field holding null prints STR_null instead.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator) {
            if (IsPopulated(RESYNC_ACTIVE)) {
                buffer.Append(RESYNC_ACTIVE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(resync_activeField.HasValue? resync_activeField.ToString():StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(RESYNC_BYTES_DONE)) {
                buffer.Append(RESYNC_BYTES_DONE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(resync_bytes_doneField.HasValue? resync_bytes_doneField.ToString():StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(RESYNC_BYTES_TOTAL)) {
                buffer.Append(RESYNC_BYTES_TOTAL);
                buffer.Append(StringConstants.STR_equal);
                // The total is the last field and gets no separator after it.
                buffer.Append(resync_bytes_totalField.HasValue? resync_bytes_totalField.ToString():StringConstants.STR_null);
            }
            return buffer;
        }
#endregion

    }

}
