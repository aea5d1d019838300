/*
 * Holds six optional values forming one controller attribute set, the item type of NsShelfCtrlr's
 * ctrlr_attrset_list. Each property's getter throws MissingFieldException when the inherited
 * IsPopulated rejects its key, and each setter throws ImmutableObjectException once IsImmutable is
 * true. Equals, GetHashCode and ToString read the fields directly, so they do not throw on
 * unpopulated keys. Every field is a string or a Nullable enum, so comparison and hashing need no
 * list helpers.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using PelreRix.WS.V1;
using System.Xml.Schema;

namespace PelreRix.WS.V1 {
[Serializable()] 
public class NsShelfCtrlrAttrSet : GroupMgmtObject {

    /// <summary>
    /// Each key equals its property's ElementName and doubles as the IsPopulated key, the exception
    /// message and the ToString label. NsShelfCtrlr also has a cached_serial key, but that is a
    /// separate field on a separate object.
    /// </summary>
    public static readonly string SESSION_SERIAL = "session_serial";
    protected string session_serialField;

    public static readonly string CACHED_SERIAL = "cached_serial";
    protected string cached_serialField;

    public static readonly string HW_STATE = "hw_state";
    protected Nullable<NsShelfHwState> hw_stateField;

    public static readonly string SW_TYPE = "sw_type";
    protected Nullable<NsShelfSwType> sw_typeField;

    /// <summary>
    /// disk_serials and disk_types are single strings, not lists; this class stores, compares and
    /// prints each one as a single text value.
    /// </summary>
    public static readonly string DISK_SERIALS = "disk_serials";
    protected string disk_serialsField;

    public static readonly string DISK_TYPES = "disk_types";
    protected string disk_typesField;


    /// <summary>
    /// XmlSerializer needs this public parameterless constructor to create the object before
    /// setting properties; all six fields start null.
    /// </summary>
    public NsShelfCtrlrAttrSet() : base() {
    }

    /// <summary>
    /// Assigns the six fields directly in declaration order and does not call the setters, so no
    /// immutability check runs.
    /// </summary>
    public  NsShelfCtrlrAttrSet (string session_serialField,string cached_serialField,Nullable<NsShelfHwState> hw_stateField,Nullable<NsShelfSwType> sw_typeField,string disk_serialsField,string disk_typesField) : base() {
		this.session_serialField = session_serialField;
		this.cached_serialField = cached_serialField;
		this.hw_stateField = hw_stateField;
		this.sw_typeField = sw_typeField;
		this.disk_serialsField = disk_serialsField;
		this.disk_typesField = disk_typesField;
    }


    /// <summary>
    /// Order 0 through 5 keeps element order equal to field declaration order; IsNullable=true
    /// writes a null as an element marked xsi:nil.
    /// </summary>
    [XmlElement(ElementName="session_serial", IsNullable=true, Order=0)]
    public string SessionSerial {
        get {
            // Throwing before the read means a null result always stands for a populated key
            // holding null.
            if (!IsPopulated(SESSION_SERIAL))
                throw new MissingFieldException(SESSION_SERIAL);
            return session_serialField;
        }
        set {
            // typeof names the declaring class, so a subclass instance still reports
            // NsShelfCtrlrAttrSet.
            if (IsImmutable() == true) { throw (new ImmutableObjectException(typeof(NsShelfCtrlrAttrSet).Name)); }
            session_serialField = value;
        }
  }


    [XmlElement(ElementName="cached_serial", IsNullable=true, Order=1)]
    public string CachedSerial {
        get {
            if (!IsPopulated(CACHED_SERIAL))
                throw new MissingFieldException(CACHED_SERIAL);
            return cached_serialField;
        }
        set {
            if (IsImmutable() == true) { throw (new ImmutableObjectException(typeof(NsShelfCtrlrAttrSet).Name)); }
            cached_serialField = value;
        }
  }


    [XmlElement(ElementName="hw_state", IsNullable=true, Order=2)]
    public Nullable<NsShelfHwState> HwState {
        get {
            if (!IsPopulated(HW_STATE))
                throw new MissingFieldException(HW_STATE);
            return hw_stateField;
        }
        set {
            if (IsImmutable() == true) { throw (new ImmutableObjectException(typeof(NsShelfCtrlrAttrSet).Name)); }
            hw_stateField = value;
        }
  }


    [XmlElement(ElementName="sw_type", IsNullable=true, Order=3)]
    public Nullable<NsShelfSwType> SwType {
        get {
            if (!IsPopulated(SW_TYPE))
                throw new MissingFieldException(SW_TYPE);
            return sw_typeField;
        }
        set {
            if (IsImmutable() == true) { throw (new ImmutableObjectException(typeof(NsShelfCtrlrAttrSet).Name)); }
            sw_typeField = value;
        }
  }


    [XmlElement(ElementName="disk_serials", IsNullable=true, Order=4)]
    public string DiskSerials {
        get {
            if (!IsPopulated(DISK_SERIALS))
                throw new MissingFieldException(DISK_SERIALS);
            return disk_serialsField;
        }
        set {
            if (IsImmutable() == true) { throw (new ImmutableObjectException(typeof(NsShelfCtrlrAttrSet).Name)); }
            disk_serialsField = value;
        }
  }


    [XmlElement(ElementName="disk_types", IsNullable=true, Order=5)]
    public string DiskTypes {
        get {
            if (!IsPopulated(DISK_TYPES))
                throw new MissingFieldException(DISK_TYPES);
            return disk_typesField;
        }
        set {
            if (IsImmutable() == true) { throw (new ImmutableObjectException(typeof(NsShelfCtrlrAttrSet).Name)); }
            disk_typesField = value;
        }
  }


    /// <summary>
    /// The fields are read here, so an unpopulated field on either side does not throw. A type
    /// mismatch or a null argument returns false first.
    /// </summary>
    public  override bool Equals(object thatobject) {
        // Exact runtime type matching means a subclass instance never equals a plain
        // NsShelfCtrlrAttrSet.
        if (thatobject == null || this.GetType() != thatobject.GetType()) {
            return false;
        }
        NsShelfCtrlrAttrSet tempNsShelfCtrlrAttrSet = (NsShelfCtrlrAttrSet)thatobject;
        // Fields are compared in declaration order, stopping at the first mismatch; populated
        // state is not part of the comparison.
        if (!CompareBaseTypes(this.session_serialField, tempNsShelfCtrlrAttrSet.session_serialField))
            return false;
        if (!CompareBaseTypes(this.cached_serialField, tempNsShelfCtrlrAttrSet.cached_serialField))
            return false;
        if (!CompareBaseTypes(this.hw_stateField, tempNsShelfCtrlrAttrSet.hw_stateField))
            return false;
        if (!CompareBaseTypes(this.sw_typeField, tempNsShelfCtrlrAttrSet.sw_typeField))
            return false;
        if (!CompareBaseTypes(this.disk_serialsField, tempNsShelfCtrlrAttrSet.disk_serialsField))
            return false;
        if (!CompareBaseTypes(this.disk_typesField, tempNsShelfCtrlrAttrSet.disk_typesField))
            return false;
        return true;
    }


    public override int GetHashCode() {
        // All six members are strings or Nullable enums, whose default hashes depend on value, not
        // instance, so two objects holding the same values get the same hash.
        var hash = new { session_serialField, cached_serialField, hw_stateField, sw_typeField, disk_serialsField, disk_typesField };
        return hash.GetHashCode();
    }

 
    public override String ToString() {
        StringBuilder buffer = new StringBuilder();
        appendFields(buffer, StringConstants.STR_COMMA);
        return buffer.ToString();
    }


    /// <summary>
    /// Writes each populated key as name, STR_equal, value and FieldSeparator, in declaration
    /// order. For example, with only SW_TYPE populated and holding null, it appends sw_type,
    /// STR_equal, STR_null and FieldSeparator.
    /// </summary>
    private StringBuilder appendFields(StringBuilder buffer,
        string FieldSeparator) {

        if (IsPopulated(SESSION_SERIAL)) {
            buffer.Append(SESSION_SERIAL);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.session_serialField != null ? this.session_serialField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(CACHED_SERIAL)) {
            buffer.Append(CACHED_SERIAL);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.cached_serialField != null ? this.cached_serialField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(HW_STATE)) {
            buffer.Append(HW_STATE);
            buffer.Append(StringConstants.STR_equal);
            // Nullable.ToString gives an empty string without a value, so this test substitutes
            // STR_null for a populated null.
            buffer.Append(this.hw_stateField.HasValue ? this.hw_stateField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(SW_TYPE)) {
            buffer.Append(SW_TYPE);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.sw_typeField.HasValue ? this.sw_typeField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(DISK_SERIALS)) {
            buffer.Append(DISK_SERIALS);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.disk_serialsField != null ? this.disk_serialsField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        // As the last key, disk_types gets no trailing separator; if it is not populated, the text
        // ends with the separator of the last populated key before it.
        if (IsPopulated(DISK_TYPES)) {
            buffer.Append(DISK_TYPES);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.disk_typesField != null ? this.disk_typesField.ToString() : StringConstants.STR_null);
        }
        return buffer;
    } // end of appendFields()
}
}
