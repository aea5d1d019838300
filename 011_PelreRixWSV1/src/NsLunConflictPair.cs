using System;
using System.Text;
using System.Xml.Serialization;

namespace PelreRix.WS.V1 {
    /// <summary>
    /// The auto generated (DTO class)
    /// 
    /// <para>The data structure that provides details about LUN use comparison,
    /// when validating an operation that creates or moves a LUN.</para>
    /// <para>All fields are optional and may be omitted in the object passed to the 
    /// Request Methods of the service.</para>
    /// <para>If a field is not set, the server-side code has to fill in the appropriate
    /// default - for example, if the volume_name (collection) is left out as is, typically,
    /// the server will assume the host's defaults.</para>
    /// <para>Also, note that while sending this object to the API, there are circumstances
    /// in which readonly fields are not checked or are ignored for your ease of use.
    /// <seealso cref="FieldBitmask"/></para>
    /// </summary>
      
    [Serializable]
    public class NsLunConflictPair : GroupMgmtObject {
        ///<summary>Cannot be null unless previously checked using FieldBitmask.</summary>
        public static readonly string INITIATOR_WWPN = "initiator_wwpn";
        ///<summary>Cannot be null unless previously checked using FieldBitmask.</summary>
        public static readonly string INITIATOR_ALIAS = "initiator_alias";
        ///<summary>Cannot be null unless previously checked using FieldBitmask.</summary>
        public static readonly string DST_IGRP_NAME = "dst_igrp_name";
        ///<summary>Cannot be null unless previously checked using FieldBitmask.</summary>
        public static readonly string DST_VOL_NAME = "dst_vol_name";
        ///<summary>Cannot be null unless previously checked using FieldBitmask.</summary>
        public static readonly string DST_SNAP_NAME = "dst_snap_name";
        ///<summary>Cannot be null unless previously checked using FieldBitmask.</summary>
        public static readonly string DST_PE_NAME = "dst_pe_name";
        ///<summary>Cannot be null unless previously checked using FieldBitmask.</summary>
        public static readonly string DST_LUN = "dst_lun";
        ///<summary>Cannot be null unless previously checked using FieldBitmask.</summary>
        public static readonly string SRC_IGRP_NAME = "src_igrp_name";
        ///<summary>Cannot be null unless previously checked using FieldBitmask.</summary>
        public static readonly string SRC_VOL_NAME = "src_vol_name";
        ///<summary>Cannot be null unless previously checked using FieldBitmask.</summary>
        public static readonly string SRC_SNAP_NAME = "src_snap_name";
        ///<summary>Cannot be null unless previously checked using FieldBitmask.</summary>
        public static readonly string SRC_LUN = "src_lun";

        
        protected string initiator_wwpnField;
        
        protected string initiator_aliasField;
        
        protected string dst_igrp_nameField;
        
        protected string dst_vol_nameField;
        
        protected string dst_snap_nameField;
        
        protected string dst_pe_nameField;
        
        protected long? dst_lunField;
        
        protected string src_igrp_nameField;
        
        protected string src_vol_nameField;
        
        protected string src_snap_nameField;
        
        protected long? src_lunField;

        
        /// <summary>
        /// Leaves every field at its default. Whether a field counts as set is decided by
        /// IsPopulated in the base class, not by this constructor.
        /// </summary>
        public NsLunConflictPair () {
        }

        /// <summary>
        /// Assigns the backing fields directly, so unlike the property setters it does not throw on
        /// an immutable instance.
        /// </summary>
        public NsLunConflictPair(string initiator_wwpnField, string initiator_aliasField, string dst_igrp_nameField, string dst_vol_nameField, string dst_snap_nameField, string dst_pe_nameField, long? dst_lunField, string src_igrp_nameField, string src_vol_nameField, string src_snap_nameField, long? src_lunField) {
            this.initiator_wwpnField = initiator_wwpnField;
            this.initiator_aliasField = initiator_aliasField;
            this.dst_igrp_nameField = dst_igrp_nameField;
            this.dst_vol_nameField = dst_vol_nameField;
            this.dst_snap_nameField = dst_snap_nameField;
            this.dst_pe_nameField = dst_pe_nameField;
            this.dst_lunField = dst_lunField;
            this.src_igrp_nameField = src_igrp_nameField;
            this.src_vol_nameField = src_vol_nameField;
            this.src_snap_nameField = src_snap_nameField;
            this.src_lunField = src_lunField;
        }

        /// <summary>
        /// Mappings #1: "Initiator WWPN"
        /// Initiator's WWPN
        /// </summary>
        [XmlElement(ElementName="initiator_wwpn", IsNullable=true, Order=0)]
        public string InitiatorWwpn {
            get {
                // Reading a field that IsPopulated reports as unset throws MissingFieldException
                // rather than returning null. A null result therefore means the field was set to
                // null.
                if (!this.IsPopulated(INITIATOR_WWPN))
                {
                    throw new MissingFieldException(INITIATOR_WWPN);
                }
                return this.initiator_wwpnField;
            }

            set {
                // Every setter checks IsImmutable first, so an immutable instance rejects writes
                // and leaves the stored value unchanged.
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsLunConflictPair).Name);
                }
                this.initiator_wwpnField = value;
            }
        }

        /// <summary>
        /// Mappings #2: "Initiator Alias"
        /// Initiator's alias name
        /// </summary>
        [XmlElement(ElementName="initiator_alias", IsNullable=true, Order=1)]
        public string InitiatorAlias {
            get {
                if (!this.IsPopulated(INITIATOR_ALIAS))
                {
                    throw new MissingFieldException(INITIATOR_ALIAS);
                }
                return this.initiator_aliasField;
            }

            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsLunConflictPair).Name);
                }
                this.initiator_aliasField = value;
            }
        }

        /// <summary>
        /// Mappings #3: "IGroup"
        /// Initiator group(igroup) name for LUN conflicts at the destination array specified in move or transition operations
        /// </summary>
        [XmlElement(ElementName="dst_igrp_name", IsNullable=true, Order=2)]
        public string DstIgrpName {
            get {
                if (!this.IsPopulated(DST_IGRP_NAME))
                {
                    throw new MissingFieldException(DST_IGRP_NAME);
                }
                return this.dst_igrp_nameField;
            }

            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsLunConflictPair).Name);
                }
                this.dst_igrp_nameField = value;
            }
        }

        /// <summary>
        /// Mappings #4: "Volume*"
        /// Volume name for LUN conflicts at the destination array for a move operation
        /// </summary>
        [XmlElement(ElementName="dst_vol_name", IsNullable=true, Order=3)]
        public string DstVolName {
            get {
                if (!this.IsPopulated(DST_VOL_NAME))
                {
                    throw new MissingFieldException(DST_VOL_NAME);
                }
                return this.dst_vol_nameField;
            }

            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsLunConflictPair).Name);
                }
                this.dst_vol_nameField = value;
            }
        }

        /// <summary>
        /// Mappings #5: "Snapshot"
        /// Snapshot name for LUN conflicts at the destination array for a move operation
        /// </summary>
        [XmlElement(ElementName="dst_snap_name", IsNullable=true, Order=4)]
        public string DstSnapName {
            get {
                if (!this.IsPopulated(DST_SNAP_NAME))
                {
                    throw new MissingFieldException(DST_SNAP_NAME);
                }
                return this.dst_snap_nameField;
            }

            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsLunConflictPair).Name);
                }
                this.dst_snap_nameField = value;
            }
        }

        /// <summary>
        /// Mappings #6: "Perfpolicy*"
        /// Performance policy name for LUN conflicts at the destination array for a move operation
        /// </summary>
        [XmlElement(ElementName="dst_pe_name", IsNullable=true, Order=5)]
        public string DstPeName {
            get {
                if (!this.IsPopulated(DST_PE_NAME))
                {
                    throw new MissingFieldException(DST_PE_NAME);
                }
                return this.dst_pe_nameField;
            }

            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsLunConflictPair).Name);
                }
                this.dst_pe_nameField = value;
            }
        }

        /// <summary>
        /// Mappings #7: "Lun"
        /// LUN id at the destination array for a move operation
        /// </summary>
        [XmlElement(ElementName="dst_lun", IsNullable=true, Order=6)]
        public long? DstLun {
            get {
                if (!this.IsPopulated(DST_LUN))
                {
                    throw new MissingFieldException(DST_LUN);
                }
                return this.dst_lunField;
            }

            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsLunConflictPair).Name);
                }
                this.dst_lunField = value;
            }
        }

        /// <summary>
        /// Mappings #8: "Initiator Group"
        /// Initiator group(igroup) name for LUN conflicts at source array specified in move or transition operations
        /// </summary>
        [XmlElement(ElementName="src_igrp_name", IsNullable=true, Order=7)]
        public string SrcIgrpName {
            get {
                if (!this.IsPopulated(SRC_IGRP_NAME))
                {
                    throw new MissingFieldException(SRC_IGRP_NAME);
                }
                return this.src_igrp_nameField;
            }

            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsLunConflictPair).Name);
                }
                this.src_igrp_nameField = value;
            }
        }

        /// <summary>
        /// Mappings #9: "Volume"
        /// Volume name for LUN conflicts at source array for a move operation
        /// </summary>
        [XmlElement(ElementName="src_vol_name", IsNullable=true, Order=8)]
        public string SrcVolName {
            get {
                if (!this.IsPopulated(SRC_VOL_NAME))
                {
                    throw new MissingFieldException(SRC_VOL_NAME);
                }
                return this.src_vol_nameField;
            }

            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsLunConflictPair).Name);
                }
                this.src_vol_nameField = value;
            }
        }

        /// <summary>
        /// Mappings #10: "Snapshot"
        /// Snapshot name for LUN conflicts at source array for a move operation
        /// </summary>
        [XmlElement(ElementName="src_snap_name", IsNullable=true, Order=9)]
        public string SrcSnapName {
            get {
                if (!this.IsPopulated(SRC_SNAP_NAME))
                {
                    throw new MissingFieldException(SRC_SNAP_NAME);
                }
                return this.src_snap_nameField;
            }

            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsLunConflictPair).Name);
                }
                this.src_snap_nameField = value;
            }
        }

        /// <summary>
        /// Mappings #11: "Lun"
        /// LUN id at the source array for a move operation
        /// </summary>
        [XmlElement(ElementName="src_lun", IsNullable=true, Order=10)]
        public long? SrcLun {
            get {
                if (!this.IsPopulated(SRC_LUN))
                {
                    throw new MissingFieldException(SRC_LUN);
                }
                return this.src_lunField;
            }

            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsLunConflictPair).Name);
                }
                this.src_lunField = value;
            }
        }

        /// <summary>
        /// <seealso cref="GroupMgmtObject.CompareBaseTypes"/>
        /// </summary>
        /// <returns>'true' if equal, else 'false'</returns>
        public override bool Equals(object thatobject) {
            // The check is on the exact runtime type, so an instance of a derived class never
            // equals an instance of this class, even with identical fields.
            if ((thatobject == null) || (GetType() != thatobject.GetType()))
                return false;

            NsLunConflictPair that = (NsLunConflictPair)thatobject;
            // The comparisons read the fields, not the checked properties, so an unpopulated field
            // on either side does not throw. Comparison stops at the first mismatch, in declaration
            // order.
            if (!CompareBaseTypes(initiator_wwpnField, that.initiator_wwpnField))
                return false;

            if (!CompareBaseTypes(initiator_aliasField, that.initiator_aliasField))
                return false;

            if (!CompareBaseTypes(dst_igrp_nameField, that.dst_igrp_nameField))
                return false;

            if (!CompareBaseTypes(dst_vol_nameField, that.dst_vol_nameField))
                return false;

            if (!CompareBaseTypes(dst_snap_nameField, that.dst_snap_nameField))
                return false;

            if (!CompareBaseTypes(dst_pe_nameField, that.dst_pe_nameField))
                return false;

            if (!CompareBaseTypes(dst_lunField, that.dst_lunField))
                return false;

            if (!CompareBaseTypes(src_igrp_nameField, that.src_igrp_nameField))
                return false;

            if (!CompareBaseTypes(src_vol_nameField, that.src_vol_nameField))
                return false;

            if (!CompareBaseTypes(src_snap_nameField, that.src_snap_nameField))
                return false;

            if (!CompareBaseTypes(src_lunField, that.src_lunField))
                return false;


            return true;
        }

        /// <summary>
        /// The hash reads the raw fields with no populated check, so unset fields contribute their
        /// stored value. The anonymous type combines all eleven values, and its property order
        /// follows the declaration order here.
        /// </summary>
        public override int GetHashCode() {
            return new {
                            this.initiator_wwpnField, 
                            this.initiator_aliasField, 
                            this.dst_igrp_nameField, 
                            this.dst_vol_nameField, 
                            this.dst_snap_nameField, 
                            this.dst_pe_nameField, 
                            this.dst_lunField, 
                            this.src_igrp_nameField, 
                            this.src_vol_nameField, 
                            this.src_snap_nameField, 
                            this.src_lunField
                            }.GetHashCode();
        }

        /// <returns>string representation of this class (all fields).</returns>
         public override string ToString() {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// Only populated fields are written, each as name, the equal constant, then the value. A
        /// null value is written as the null constant. Each entry except src_lun is followed by the
        /// separator. For example, if only initiator_wwpn is set to "w1", the output is
        /// initiator_wwpn, equal, w1, then a trailing separator.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator) {
            if (this.IsPopulated(INITIATOR_WWPN)) {
                buffer.Append(INITIATOR_WWPN);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(  this.initiator_wwpnField!=null? this.initiator_wwpnField.ToString(): StringConstants.STR_null    );
                buffer.Append(FieldSeparator);
            }

            if (this.IsPopulated(INITIATOR_ALIAS)) {
                buffer.Append(INITIATOR_ALIAS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(  this.initiator_aliasField!=null? this.initiator_aliasField.ToString(): StringConstants.STR_null    );
                buffer.Append(FieldSeparator);
            }

            if (this.IsPopulated(DST_IGRP_NAME)) {
                buffer.Append(DST_IGRP_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(  this.dst_igrp_nameField!=null? this.dst_igrp_nameField.ToString(): StringConstants.STR_null    );
                buffer.Append(FieldSeparator);
            }

            if (this.IsPopulated(DST_VOL_NAME)) {
                buffer.Append(DST_VOL_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(  this.dst_vol_nameField!=null? this.dst_vol_nameField.ToString(): StringConstants.STR_null    );
                buffer.Append(FieldSeparator);
            }

            if (this.IsPopulated(DST_SNAP_NAME)) {
                buffer.Append(DST_SNAP_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(  this.dst_snap_nameField!=null? this.dst_snap_nameField.ToString(): StringConstants.STR_null    );
                buffer.Append(FieldSeparator);
            }

            if (this.IsPopulated(DST_PE_NAME)) {
                buffer.Append(DST_PE_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(  this.dst_pe_nameField!=null? this.dst_pe_nameField.ToString(): StringConstants.STR_null    );
                buffer.Append(FieldSeparator);
            }

            if (this.IsPopulated(DST_LUN)) {
                buffer.Append(DST_LUN);
                buffer.Append(StringConstants.STR_equal);
                // A nullable long with no value is shown as the null constant, not as an empty
                // string.
                buffer.Append(  this.dst_lunField.HasValue? this.dst_lunField.ToString(): StringConstants.STR_null    );
                buffer.Append(FieldSeparator);
            }

            if (this.IsPopulated(SRC_IGRP_NAME)) {
                buffer.Append(SRC_IGRP_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(  this.src_igrp_nameField!=null? this.src_igrp_nameField.ToString(): StringConstants.STR_null    );
                buffer.Append(FieldSeparator);
            }

            if (this.IsPopulated(SRC_VOL_NAME)) {
                buffer.Append(SRC_VOL_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(  this.src_vol_nameField!=null? this.src_vol_nameField.ToString(): StringConstants.STR_null    );
                buffer.Append(FieldSeparator);
            }

            if (this.IsPopulated(SRC_SNAP_NAME)) {
                buffer.Append(SRC_SNAP_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(  this.src_snap_nameField!=null? this.src_snap_nameField.ToString(): StringConstants.STR_null    );
                buffer.Append(FieldSeparator);
            }

            // This is the last field, so no separator follows it. If it is unpopulated, the
            // previous entry keeps its trailing separator.
            if (this.IsPopulated(SRC_LUN)) {
                buffer.Append(SRC_LUN);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(  this.src_lunField.HasValue? this.src_lunField.ToString(): StringConstants.STR_null    );
            }


            return buffer;
        }
    } // end of class definition NsLunConflictPair
} //end of namespace 
