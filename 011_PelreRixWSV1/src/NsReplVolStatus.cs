/*
 * Holds one status record of six optional fields (two strings, two NsReplVolPartnerStatus values
 * and two byte counts), which XmlSerializer maps to elements in the fixed order set by each
 * XmlElement attribute. Each property getter passes the field's key constant to IsPopulated and
 * throws MissingFieldException when that check fails. Each setter asks IsImmutable first and
 * throws ImmutableObjectException. Equals, GetHashCode and the private appendFields read the
 * protected backing fields directly, so comparing and hashing work on instances with unpopulated
 * fields. ToString runs appendFields, which lists only the populated fields.
 */
using System;
using System.Xml.Serialization;


namespace PelreRix.WS.V1
{
    [Serializable()]
    public class NsReplVolStatus : GroupMgmtObject
    {
        #region Constants
        /// <summary>
        /// Each key is passed to IsPopulated and to MissingFieldException, and appendFields writes
        /// it as the label before the value; it also matches the ElementName of its property, so
        /// renaming one place alone makes these disagree.
        /// </summary>
        public static readonly String NAME = "name";
        public static readonly String SNAP_NAME = "snap_name";
        public static readonly String STATUS = "status";
        public static readonly String INTERNAL_STATUS = "internal_status";
        public static readonly String REPL_BYTES_DONE = "repl_bytes_done";
        public static readonly String REPL_BYTES_TOTAL = "repl_bytes_total";
        #endregion

        #region Members
        /// <summary>
        /// Being protected, these fields are reachable from subclasses, and they are what Equals,
        /// GetHashCode and appendFields read, bypassing the getters' populated check.
        /// </summary>
        protected String nameField;
        protected String snap_nameField;
        protected Nullable<NsReplVolPartnerStatus> statusField;
        protected Nullable<NsReplVolPartnerStatus> internal_statusField;
        protected Nullable<long> repl_bytes_doneField;
        protected Nullable<long> repl_bytes_totalField;
        #endregion

        #region Constructors
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create instances while
        /// reading XML; every field starts as null.
        /// </summary>
        public NsReplVolStatus()
        {
        }

        /// <summary>
        /// Assigns the backing fields directly rather than through the setters, so no IsImmutable
        /// check runs here; every argument may be null.
        /// </summary>
        public NsReplVolStatus(
            String nameField,
            String snap_nameField,
            Nullable<NsReplVolPartnerStatus> statusField,
            Nullable<NsReplVolPartnerStatus> internal_statusField,
            Nullable<long> repl_bytes_doneField,
            Nullable<long> repl_bytes_totalField)
        {
            this.nameField = nameField;
            this.snap_nameField = snap_nameField;
            this.statusField = statusField;
            this.internal_statusField = internal_statusField;
            this.repl_bytes_doneField = repl_bytes_doneField;
            this.repl_bytes_totalField = repl_bytes_totalField;
        }
        #endregion

        #region Fields

        /// <summary>
        /// IsNullable = true makes a null value serialize as an element marked xsi:nil instead of
        /// being left out, and Order fixes the element sequence; once one member sets Order,
        /// XmlSerializer requires it on every serialized member.
        /// </summary>
        [XmlElement(ElementName = "name", IsNullable = true, Order = 0)]
        public String Name
        {
            get
            {
                // Null and unpopulated differ here: a populated field holding null returns null,
                // and only an unpopulated one throws.
                if (this.IsPopulated(NAME))
                    return nameField;
                else
                    throw new MissingFieldException(NAME);
            }
            set
            {

                // The immutability check runs before the assignment, so a rejected write leaves
                // the old value in place.
                if (this.IsImmutable())
                    throw new ImmutableObjectException(typeof(NsReplVolStatus).Name);
                nameField = value;
            }
        }

        [XmlElement(ElementName = "snap_name", IsNullable = true, Order = 1)]
        public String SnapName
        {
            get
            {
                if (this.IsPopulated(SNAP_NAME))
                    return snap_nameField;
                else
                    throw new MissingFieldException(SNAP_NAME);
            }
            set
            {

                if (this.IsImmutable())
                    throw new ImmutableObjectException(typeof(NsReplVolStatus).Name);
                snap_nameField = value;
            }
        }

        /// <summary>
        /// Both status properties are nullable enums, so an unset value is null rather than the
        /// enum's default member.
        /// </summary>
        [XmlElement(ElementName = "status", IsNullable = true, Order = 2)]
        public Nullable<NsReplVolPartnerStatus> Status
        {
            get
            {
                if (this.IsPopulated(STATUS))
                    return statusField;
                else
                    throw new MissingFieldException(STATUS);
            }
            set
            {

                if (this.IsImmutable())
                    throw new ImmutableObjectException(typeof(NsReplVolStatus).Name);
                statusField = value;
            }
        }

        [XmlElement(ElementName = "internal_status", IsNullable = true, Order = 3)]
        public Nullable<NsReplVolPartnerStatus> InternalStatus
        {
            get
            {
                if (this.IsPopulated(INTERNAL_STATUS))
                    return internal_statusField;
                else
                    throw new MissingFieldException(INTERNAL_STATUS);
            }
            set
            {

                if (this.IsImmutable())
                    throw new ImmutableObjectException(typeof(NsReplVolStatus).Name);
                internal_statusField = value;
            }
        }

        /// <summary>
        /// The byte counts are Nullable&lt;long&gt;, and nothing here enforces a range or an order
        /// between done and total, so a done value above total is stored as given.
        /// </summary>
        [XmlElement(ElementName = "repl_bytes_done", IsNullable = true, Order = 4)]
        public Nullable<long> ReplBytesDone
        {
            get
            {
                if (this.IsPopulated(REPL_BYTES_DONE))
                    return repl_bytes_doneField;
                else
                    throw new MissingFieldException(REPL_BYTES_DONE);
            }
            set
            {

                if (this.IsImmutable())
                    throw new ImmutableObjectException(typeof(NsReplVolStatus).Name);
                repl_bytes_doneField = value;
            }
        }

        [XmlElement(ElementName = "repl_bytes_total", IsNullable = true, Order = 5)]
        public Nullable<long> ReplBytesTotal
        {
            get
            {
                if (this.IsPopulated(REPL_BYTES_TOTAL))
                    return repl_bytes_totalField;
                else
                    throw new MissingFieldException(REPL_BYTES_TOTAL);
            }
            set
            {

                if (this.IsImmutable())
                    throw new ImmutableObjectException(typeof(NsReplVolStatus).Name);
                repl_bytes_totalField = value;
            }
        }
        #endregion
        #region Comparison

        /// <summary>
        /// Equality reads the backing fields, so comparing an instance that has an unpopulated
        /// field does not throw.
        /// </summary>
        public override bool Equals(Object thatobject)
        {

            if (thatobject == null)
                return false;
            // Comparing GetType results demands the exact runtime type, so an instance of a
            // subclass never equals a plain NsReplVolStatus, even with identical fields.
            if (this.GetType() == thatobject.GetType())
            {
                NsReplVolStatus that = (NsReplVolStatus)thatobject;
                // The first field that differs returns false at once, and the later fields are not
                // compared.
                if (!this.CompareBaseTypes(this.nameField, that.nameField))
                    return false;
                if (!this.CompareBaseTypes(this.snap_nameField, that.snap_nameField))
                    return false;
                if (!this.CompareBaseTypes(this.statusField, that.statusField))
                    return false;
                if (!this.CompareBaseTypes(this.internal_statusField, that.internal_statusField))
                    return false;
                if (!this.CompareBaseTypes(this.repl_bytes_doneField, that.repl_bytes_doneField))
                    return false;
                if (!this.CompareBaseTypes(this.repl_bytes_totalField, that.repl_bytes_totalField))
                    return false;

                return true;
            }
            else
            {
                return false;
            }
        }

        public override int GetHashCode()
        {
            // The hash is built from the raw fields through an anonymous type, so it never throws
            // on unpopulated fields.
            return new { nameField, snap_nameField, statusField, internal_statusField, repl_bytes_doneField, repl_bytes_totalField }.GetHashCode();
        }

        public override String ToString()
        {
            // A new StringBuilder is made for each call, with StringConstants.STR_COMMA as the
            // separator; since only populated fields are written, an instance with none populated
            // yields an empty string.
            return this.appendFields(new System.Text.StringBuilder(), StringConstants.STR_COMMA).ToString();
        }

        #endregion

        /// <sumary> Appends object fields with separator in the provided buffer</sumary>
        private System.Text.StringBuilder appendFields(System.Text.StringBuilder buffer, String FieldSeparator)
        {

            // Each block writes the key, then STR_equal, then the value, then the separator; a
            // populated field that holds null prints STR_null in place of a value.
            if (this.IsPopulated(NAME))
            {
                buffer.Append(NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.nameField != null ? this.nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (this.IsPopulated(SNAP_NAME))
            {
                buffer.Append(SNAP_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.snap_nameField != null ? this.snap_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (this.IsPopulated(STATUS))
            {
                buffer.Append(STATUS);
                buffer.Append(StringConstants.STR_equal);
                // A Nullable with no value compares equal to null and so prints STR_null; with a
                // value, the enum's ToString text is written.
                buffer.Append(this.statusField != null ? this.statusField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (this.IsPopulated(INTERNAL_STATUS))
            {
                buffer.Append(INTERNAL_STATUS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.internal_statusField != null ? this.internal_statusField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (this.IsPopulated(REPL_BYTES_DONE))
            {
                buffer.Append(REPL_BYTES_DONE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.repl_bytes_doneField != null ? this.repl_bytes_doneField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            // This last block adds no separator, so the text ends with a separator whenever
            // repl_bytes_total is unpopulated but an earlier field is populated.
            if (this.IsPopulated(REPL_BYTES_TOTAL))
            {
                buffer.Append(REPL_BYTES_TOTAL);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.repl_bytes_totalField != null ? this.repl_bytes_totalField.ToString() : StringConstants.STR_null);
            }
            // The buffer passed in is the one returned, which lets ToString call ToString on the
            // result directly.
            return buffer;
        }

    }
}
