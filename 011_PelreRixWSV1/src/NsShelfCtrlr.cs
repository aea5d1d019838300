/*
 * Holds the state of one shelf controller as sixteen optional values, each stored in a protected
 * field and exposed through a property that XmlSerializer maps to an XML element of the same name.
 * Every getter first asks the inherited IsPopulated with the field's key string and throws
 * MissingFieldException when it answers false. Every setter refuses to write once the inherited
 * IsImmutable reports true. Equals, GetHashCode and ToString skip the getters and read the fields,
 * so they work on partly filled objects. Four fields are lists, one of them of NsShelfCtrlrAttrSet
 * objects, and those four use the list-specific compare and hash helpers.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using PelreRix.WS.V1;
using System.Xml.Schema;

namespace PelreRix.WS.V1 {
/// <summary>
/// IsPopulated, IsImmutable, CompareBaseTypes, CompareListType and ListCountHash are inherited from
/// GroupMgmtObject. This class decides which key each field uses and in what order fields are
/// compared, hashed and printed.
/// </summary>
[Serializable()] 
public class NsShelfCtrlr : GroupMgmtObject {

    /// <summary>
    /// Each key string equals the ElementName on its property's XmlElement attribute. It serves as
    /// the argument to IsPopulated, as the message of MissingFieldException, and as the label
    /// written by appendFields. If a key is changed without its ElementName, the printed label and
    /// exception text no longer match the XML element name.
    /// </summary>
    public static readonly string EXP_SAS_ADDR = "exp_sas_addr";
    /// <summary>
    /// Fields are protected, so subclasses can read and write them without the populated check of
    /// the getters or the immutability check of the setters.
    /// </summary>
    protected string exp_sas_addrField;

    public static readonly string CTRLR_SIDE = "ctrlr_side";
    /// <summary>
    /// Enum and numeric values are wrapped in Nullable so that a stored null is distinct from every
    /// real value, including an enum's zero member or a long of 0.
    /// </summary>
    protected Nullable<NsShelfCtrlrSide> ctrlr_sideField;

    public static readonly string ENC_LOC_ID = "enc_loc_id";
    protected Nullable<long> enc_loc_idField;

    public static readonly string CACHED_SERIAL = "cached_serial";
    protected string cached_serialField;

    public static readonly string CTRLR_SENSOR_LAST_RUN = "ctrlr_sensor_last_run";
    protected Nullable<long> ctrlr_sensor_last_runField;

    public static readonly string HW_MSHIP_FAILURE = "hw_mship_failure";
    /// <summary>
    /// Nullable&lt;bool&gt; has three states: true, false, and null, which appendFields prints as
    /// STR_null.
    /// </summary>
    protected Nullable<bool> hw_mship_failureField;

    public static readonly string HW_MASTER_STATE = "hw_master_state";
    protected Nullable<NsShelfSesMasterHwState> hw_master_stateField;

    public static readonly string SW_MASTER_STATE = "sw_master_state";
    protected Nullable<NsShelfSesMasterSwState> sw_master_stateField;

    public static readonly string CTRLR_SENSORS = "ctrlr_sensors";
    /// <summary>
    /// Lists are held by reference: the setter and the full constructor store the caller's list
    /// without copying it, so later changes to that list show through this object.
    /// </summary>
    protected List<NsShelfSensor> ctrlr_sensorsField;

    public static readonly string FAN_OVERALL_STATUS = "fan_overall_status";
    protected Nullable<NsShelfSensorState> fan_overall_statusField;

    public static readonly string TEMP_OVERALL_STATUS = "temp_overall_status";
    protected Nullable<NsShelfSensorState> temp_overall_statusField;

    public static readonly string CTRLR_HW_MODEL = "ctrlr_hw_model";
    protected Nullable<NsShelfCtrlrModel> ctrlr_hw_modelField;

    public static readonly string PORT_INFO = "port_info";
    protected List<NsShelfPortInfo> port_infoField;

    public static readonly string EXTRA_ATTRIBUTES = "extra_attributes";
    protected List<string> extra_attributesField;

    public static readonly string CTRLR_ATTRSET_LIST = "ctrlr_attrset_list";
    /// <summary>
    /// Holds NsShelfCtrlrAttrSet items, so this object's equality and hash depend on how
    /// CompareListType and ListCountHash treat those items.
    /// </summary>
    protected List<NsShelfCtrlrAttrSet> ctrlr_attrset_listField;

    public static readonly string IDENTIFY_STATUS = "identify_status";
    protected Nullable<bool> identify_statusField;


    /// <summary>
    /// XmlSerializer needs this public parameterless constructor to create the object before it
    /// sets properties; every field starts null.
    /// </summary>
    public NsShelfCtrlr() : base() {
    }

    /// <summary>
    /// Assigns all sixteen fields straight from the arguments and does not call the setters, so no
    /// immutability check runs and lists are kept by reference. Parameters share the field names,
    /// which is why each line needs the this. prefix to reach the field.
    /// </summary>
    public  NsShelfCtrlr (string exp_sas_addrField,Nullable<NsShelfCtrlrSide> ctrlr_sideField,Nullable<long> enc_loc_idField,string cached_serialField,Nullable<long> ctrlr_sensor_last_runField,Nullable<bool> hw_mship_failureField,Nullable<NsShelfSesMasterHwState> hw_master_stateField,Nullable<NsShelfSesMasterSwState> sw_master_stateField,List<NsShelfSensor> ctrlr_sensorsField,Nullable<NsShelfSensorState> fan_overall_statusField,Nullable<NsShelfSensorState> temp_overall_statusField,Nullable<NsShelfCtrlrModel> ctrlr_hw_modelField,List<NsShelfPortInfo> port_infoField,List<string> extra_attributesField,List<NsShelfCtrlrAttrSet> ctrlr_attrset_listField,Nullable<bool> identify_statusField) : base() {
		this.exp_sas_addrField = exp_sas_addrField;
		this.ctrlr_sideField = ctrlr_sideField;
		this.enc_loc_idField = enc_loc_idField;
		this.cached_serialField = cached_serialField;
		this.ctrlr_sensor_last_runField = ctrlr_sensor_last_runField;
		this.hw_mship_failureField = hw_mship_failureField;
		this.hw_master_stateField = hw_master_stateField;
		this.sw_master_stateField = sw_master_stateField;
		this.ctrlr_sensorsField = ctrlr_sensorsField;
		this.fan_overall_statusField = fan_overall_statusField;
		this.temp_overall_statusField = temp_overall_statusField;
		this.ctrlr_hw_modelField = ctrlr_hw_modelField;
		this.port_infoField = port_infoField;
		this.extra_attributesField = extra_attributesField;
		this.ctrlr_attrset_listField = ctrlr_attrset_listField;
		this.identify_statusField = identify_statusField;
    }


    /// <summary>
    /// Order values 0 through 15 fix the child element order to match field declaration order.
    /// IsNullable=true makes XmlSerializer write a null as an element carrying xsi:nil rather than
    /// leaving the element out.
    /// </summary>
    [XmlElement(ElementName="exp_sas_addr", IsNullable=true, Order=0)]
    public string ExpSasAddr {
        get {
            // The check runs before the read, so a null result means the key is populated and
            // holds null, never that it is absent.
            if (!IsPopulated(EXP_SAS_ADDR))
                throw new MissingFieldException(EXP_SAS_ADDR);
            return exp_sas_addrField;
        }
        set {
            // typeof names the declaring class, so an instance of a subclass still reports
            // NsShelfCtrlr in the exception. When the object is mutable, the setter only assigns
            // the field.
            if (IsImmutable() == true) { throw (new ImmutableObjectException(typeof(NsShelfCtrlr).Name)); }
            exp_sas_addrField = value;
        }
  }


    [XmlElement(ElementName="ctrlr_side", IsNullable=true, Order=1)]
    public Nullable<NsShelfCtrlrSide> CtrlrSide {
        get {
            if (!IsPopulated(CTRLR_SIDE))
                throw new MissingFieldException(CTRLR_SIDE);
            return ctrlr_sideField;
        }
        set {
            if (IsImmutable() == true) { throw (new ImmutableObjectException(typeof(NsShelfCtrlr).Name)); }
            ctrlr_sideField = value;
        }
  }


    [XmlElement(ElementName="enc_loc_id", IsNullable=true, Order=2)]
    public Nullable<long> EncLocId {
        get {
            if (!IsPopulated(ENC_LOC_ID))
                throw new MissingFieldException(ENC_LOC_ID);
            return enc_loc_idField;
        }
        set {
            if (IsImmutable() == true) { throw (new ImmutableObjectException(typeof(NsShelfCtrlr).Name)); }
            enc_loc_idField = value;
        }
  }


    [XmlElement(ElementName="cached_serial", IsNullable=true, Order=3)]
    public string CachedSerial {
        get {
            if (!IsPopulated(CACHED_SERIAL))
                throw new MissingFieldException(CACHED_SERIAL);
            return cached_serialField;
        }
        set {
            if (IsImmutable() == true) { throw (new ImmutableObjectException(typeof(NsShelfCtrlr).Name)); }
            cached_serialField = value;
        }
  }


    [XmlElement(ElementName="ctrlr_sensor_last_run", IsNullable=true, Order=4)]
    public Nullable<long> CtrlrSensorLastRun {
        get {
            if (!IsPopulated(CTRLR_SENSOR_LAST_RUN))
                throw new MissingFieldException(CTRLR_SENSOR_LAST_RUN);
            return ctrlr_sensor_last_runField;
        }
        set {
            if (IsImmutable() == true) { throw (new ImmutableObjectException(typeof(NsShelfCtrlr).Name)); }
            ctrlr_sensor_last_runField = value;
        }
  }


    [XmlElement(ElementName="hw_mship_failure", IsNullable=true, Order=5)]
    public Nullable<bool> HwMshipFailure {
        get {
            if (!IsPopulated(HW_MSHIP_FAILURE))
                throw new MissingFieldException(HW_MSHIP_FAILURE);
            return hw_mship_failureField;
        }
        set {
            if (IsImmutable() == true) { throw (new ImmutableObjectException(typeof(NsShelfCtrlr).Name)); }
            hw_mship_failureField = value;
        }
  }


    [XmlElement(ElementName="hw_master_state", IsNullable=true, Order=6)]
    public Nullable<NsShelfSesMasterHwState> HwMasterState {
        get {
            if (!IsPopulated(HW_MASTER_STATE))
                throw new MissingFieldException(HW_MASTER_STATE);
            return hw_master_stateField;
        }
        set {
            if (IsImmutable() == true) { throw (new ImmutableObjectException(typeof(NsShelfCtrlr).Name)); }
            hw_master_stateField = value;
        }
  }


    [XmlElement(ElementName="sw_master_state", IsNullable=true, Order=7)]
    public Nullable<NsShelfSesMasterSwState> SwMasterState {
        get {
            if (!IsPopulated(SW_MASTER_STATE))
                throw new MissingFieldException(SW_MASTER_STATE);
            return sw_master_stateField;
        }
        set {
            if (IsImmutable() == true) { throw (new ImmutableObjectException(typeof(NsShelfCtrlr).Name)); }
            sw_master_stateField = value;
        }
  }


    /// <summary>
    /// With XmlElement on a List, XmlSerializer writes each item as its own ctrlr_sensors element,
    /// side by side, with no wrapping element around them.
    /// </summary>
    [XmlElement(ElementName="ctrlr_sensors", IsNullable=true, Order=8)]
    public List<NsShelfSensor> CtrlrSensors {
        get {
            if (!IsPopulated(CTRLR_SENSORS))
                throw new MissingFieldException(CTRLR_SENSORS);
            // The stored list itself is returned, so callers can add or remove items even on an
            // immutable object, since only the setter consults IsImmutable.
            return ctrlr_sensorsField;
        }
        set {
            if (IsImmutable() == true) { throw (new ImmutableObjectException(typeof(NsShelfCtrlr).Name)); }
            ctrlr_sensorsField = value;
        }
  }


    [XmlElement(ElementName="fan_overall_status", IsNullable=true, Order=9)]
    public Nullable<NsShelfSensorState> FanOverallStatus {
        get {
            if (!IsPopulated(FAN_OVERALL_STATUS))
                throw new MissingFieldException(FAN_OVERALL_STATUS);
            return fan_overall_statusField;
        }
        set {
            if (IsImmutable() == true) { throw (new ImmutableObjectException(typeof(NsShelfCtrlr).Name)); }
            fan_overall_statusField = value;
        }
  }


    [XmlElement(ElementName="temp_overall_status", IsNullable=true, Order=10)]
    public Nullable<NsShelfSensorState> TempOverallStatus {
        get {
            if (!IsPopulated(TEMP_OVERALL_STATUS))
                throw new MissingFieldException(TEMP_OVERALL_STATUS);
            return temp_overall_statusField;
        }
        set {
            if (IsImmutable() == true) { throw (new ImmutableObjectException(typeof(NsShelfCtrlr).Name)); }
            temp_overall_statusField = value;
        }
  }


    [XmlElement(ElementName="ctrlr_hw_model", IsNullable=true, Order=11)]
    public Nullable<NsShelfCtrlrModel> CtrlrHwModel {
        get {
            if (!IsPopulated(CTRLR_HW_MODEL))
                throw new MissingFieldException(CTRLR_HW_MODEL);
            return ctrlr_hw_modelField;
        }
        set {
            if (IsImmutable() == true) { throw (new ImmutableObjectException(typeof(NsShelfCtrlr).Name)); }
            ctrlr_hw_modelField = value;
        }
  }


    [XmlElement(ElementName="port_info", IsNullable=true, Order=12)]
    public List<NsShelfPortInfo> PortInfo {
        get {
            if (!IsPopulated(PORT_INFO))
                throw new MissingFieldException(PORT_INFO);
            return port_infoField;
        }
        set {
            if (IsImmutable() == true) { throw (new ImmutableObjectException(typeof(NsShelfCtrlr).Name)); }
            port_infoField = value;
        }
  }


    /// <summary>
    /// Each string in the list becomes its own extra_attributes element containing that text.
    /// </summary>
    [XmlElement(ElementName="extra_attributes", IsNullable=true, Order=13)]
    public List<string> ExtraAttributes {
        get {
            if (!IsPopulated(EXTRA_ATTRIBUTES))
                throw new MissingFieldException(EXTRA_ATTRIBUTES);
            return extra_attributesField;
        }
        set {
            if (IsImmutable() == true) { throw (new ImmutableObjectException(typeof(NsShelfCtrlr).Name)); }
            extra_attributesField = value;
        }
  }


    /// <summary>
    /// Items are NsShelfCtrlrAttrSet objects, each written as a ctrlr_attrset_list element holding
    /// that class's own child elements.
    /// </summary>
    [XmlElement(ElementName="ctrlr_attrset_list", IsNullable=true, Order=14)]
    public List<NsShelfCtrlrAttrSet> CtrlrAttrsetList {
        get {
            if (!IsPopulated(CTRLR_ATTRSET_LIST))
                throw new MissingFieldException(CTRLR_ATTRSET_LIST);
            return ctrlr_attrset_listField;
        }
        set {
            if (IsImmutable() == true) { throw (new ImmutableObjectException(typeof(NsShelfCtrlr).Name)); }
            ctrlr_attrset_listField = value;
        }
  }


    /// <summary>
    /// Position 15 makes this the last element written, matching its last place in Equals, the hash
    /// and appendFields.
    /// </summary>
    [XmlElement(ElementName="identify_status", IsNullable=true, Order=15)]
    public Nullable<bool> IdentifyStatus {
        get {
            if (!IsPopulated(IDENTIFY_STATUS))
                throw new MissingFieldException(IDENTIFY_STATUS);
            return identify_statusField;
        }
        set {
            if (IsImmutable() == true) { throw (new ImmutableObjectException(typeof(NsShelfCtrlr).Name)); }
            identify_statusField = value;
        }
  }


    /// <summary>
    /// Equality reads the fields, not the properties, so an unpopulated field on either object does
    /// not throw.
    /// </summary>
    public  override bool Equals(object thatobject) {
        // Requiring the exact same runtime type keeps equality symmetric: a subclass instance and
        // a plain NsShelfCtrlr never compare equal, whichever side makes the call.
        if (thatobject == null || this.GetType() != thatobject.GetType()) {
            return false;
        }
        // The cast cannot fail, because the runtime types were just found identical.
        NsShelfCtrlr tempNsShelfCtrlr = (NsShelfCtrlr)thatobject;
        // Fields are checked in declaration order, and the first difference returns false at once.
        // Which keys are populated is not compared, only the stored values.
        if (!CompareBaseTypes(this.exp_sas_addrField, tempNsShelfCtrlr.exp_sas_addrField))
            return false;
        if (!CompareBaseTypes(this.ctrlr_sideField, tempNsShelfCtrlr.ctrlr_sideField))
            return false;
        if (!CompareBaseTypes(this.enc_loc_idField, tempNsShelfCtrlr.enc_loc_idField))
            return false;
        if (!CompareBaseTypes(this.cached_serialField, tempNsShelfCtrlr.cached_serialField))
            return false;
        if (!CompareBaseTypes(this.ctrlr_sensor_last_runField, tempNsShelfCtrlr.ctrlr_sensor_last_runField))
            return false;
        if (!CompareBaseTypes(this.hw_mship_failureField, tempNsShelfCtrlr.hw_mship_failureField))
            return false;
        if (!CompareBaseTypes(this.hw_master_stateField, tempNsShelfCtrlr.hw_master_stateField))
            return false;
        if (!CompareBaseTypes(this.sw_master_stateField, tempNsShelfCtrlr.sw_master_stateField))
            return false;
        // The four list fields go through CompareListType. List<T> inherits reference equality
        // from Object, so two separate lists holding the same items would not be Equal.
        if (!CompareListType(this.ctrlr_sensorsField, tempNsShelfCtrlr.ctrlr_sensorsField))
            return false;
        if (!CompareBaseTypes(this.fan_overall_statusField, tempNsShelfCtrlr.fan_overall_statusField))
            return false;
        if (!CompareBaseTypes(this.temp_overall_statusField, tempNsShelfCtrlr.temp_overall_statusField))
            return false;
        if (!CompareBaseTypes(this.ctrlr_hw_modelField, tempNsShelfCtrlr.ctrlr_hw_modelField))
            return false;
        if (!CompareListType(this.port_infoField, tempNsShelfCtrlr.port_infoField))
            return false;
        if (!CompareListType(this.extra_attributesField, tempNsShelfCtrlr.extra_attributesField))
            return false;
        if (!CompareListType(this.ctrlr_attrset_listField, tempNsShelfCtrlr.ctrlr_attrset_listField))
            return false;
        if (!CompareBaseTypes(this.identify_statusField, tempNsShelfCtrlr.identify_statusField))
            return false;
        // Reached only when all sixteen comparisons have matched.
        return true;
    }


    /// <summary>
    /// The hash reads the raw fields, so it works on unpopulated objects, as Equals does.
    /// </summary>
    public override int GetHashCode() {
        // The members are the same sixteen fields that Equals compares, combined by the anonymous
        // type's value-based hash. List fields enter through ListCountHash rather than as the List
        // objects themselves. Their inherited GetHashCode is per instance, so two equal objects
        // holding distinct lists would get different hashes.
        var hash = new { exp_sas_addrField, ctrlr_sideField, enc_loc_idField, cached_serialField, ctrlr_sensor_last_runField, hw_mship_failureField, hw_master_stateField, sw_master_stateField, ctrlr_sensorsField = ListCountHash(ctrlr_sensorsField), fan_overall_statusField, temp_overall_statusField, ctrlr_hw_modelField, port_infoField = ListCountHash(port_infoField), extra_attributesField = ListCountHash(extra_attributesField), ctrlr_attrset_listField = ListCountHash(ctrlr_attrset_listField), identify_statusField };
        return hash.GetHashCode();
    }

 
    /// <summary>
    /// Passes STR_COMMA as the separator and ignores appendFields' return value, since it is the
    /// same builder.
    /// </summary>
    public override String ToString() {
        StringBuilder buffer = new StringBuilder();
        appendFields(buffer, StringConstants.STR_COMMA);
        return buffer.ToString();
    }


    /// <summary>
    /// Appends each populated key as its name, STR_equal, its value and FieldSeparator, in field
    /// declaration order, then returns the builder it was given. For example, with only ENC_LOC_ID
    /// populated and set to 42, the output is enc_loc_id, STR_equal, 42 and then the separator.
    /// </summary>
    private StringBuilder appendFields(StringBuilder buffer,
        string FieldSeparator) {

        // A key that is not populated is skipped entirely; STR_null appears only for a populated
        // key whose value is null.
        if (IsPopulated(EXP_SAS_ADDR)) {
            buffer.Append(EXP_SAS_ADDR);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.exp_sas_addrField != null ? this.exp_sas_addrField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(CTRLR_SIDE)) {
            buffer.Append(CTRLR_SIDE);
            buffer.Append(StringConstants.STR_equal);
            // Nullable.ToString returns an empty string when HasValue is false, so this test is
            // what prints STR_null instead of nothing for a populated null.
            buffer.Append(this.ctrlr_sideField.HasValue ? this.ctrlr_sideField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(ENC_LOC_ID)) {
            buffer.Append(ENC_LOC_ID);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.enc_loc_idField.HasValue ? this.enc_loc_idField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(CACHED_SERIAL)) {
            buffer.Append(CACHED_SERIAL);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.cached_serialField != null ? this.cached_serialField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(CTRLR_SENSOR_LAST_RUN)) {
            buffer.Append(CTRLR_SENSOR_LAST_RUN);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.ctrlr_sensor_last_runField.HasValue ? this.ctrlr_sensor_last_runField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(HW_MSHIP_FAILURE)) {
            buffer.Append(HW_MSHIP_FAILURE);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.hw_mship_failureField.HasValue ? this.hw_mship_failureField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(HW_MASTER_STATE)) {
            buffer.Append(HW_MASTER_STATE);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.hw_master_stateField.HasValue ? this.hw_master_stateField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(SW_MASTER_STATE)) {
            buffer.Append(SW_MASTER_STATE);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.sw_master_stateField.HasValue ? this.sw_master_stateField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(CTRLR_SENSORS)) {
            buffer.Append(CTRLR_SENSORS);
            buffer.Append(StringConstants.STR_equal);
            // List<T> does not override ToString, so a populated non-null list prints as its type
            // name rather than its items.
            buffer.Append(this.ctrlr_sensorsField != null ? this.ctrlr_sensorsField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(FAN_OVERALL_STATUS)) {
            buffer.Append(FAN_OVERALL_STATUS);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.fan_overall_statusField.HasValue ? this.fan_overall_statusField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(TEMP_OVERALL_STATUS)) {
            buffer.Append(TEMP_OVERALL_STATUS);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.temp_overall_statusField.HasValue ? this.temp_overall_statusField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(CTRLR_HW_MODEL)) {
            buffer.Append(CTRLR_HW_MODEL);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.ctrlr_hw_modelField.HasValue ? this.ctrlr_hw_modelField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(PORT_INFO)) {
            buffer.Append(PORT_INFO);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.port_infoField != null ? this.port_infoField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(EXTRA_ATTRIBUTES)) {
            buffer.Append(EXTRA_ATTRIBUTES);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.extra_attributesField != null ? this.extra_attributesField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(CTRLR_ATTRSET_LIST)) {
            buffer.Append(CTRLR_ATTRSET_LIST);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.ctrlr_attrset_listField != null ? this.ctrlr_attrset_listField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        // This last key appends no separator. When it is populated, the text ends with its value;
        // when it is not, the text ends with the separator of the last populated key before it.
        if (IsPopulated(IDENTIFY_STATUS)) {
            buffer.Append(IDENTIFY_STATUS);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.identify_statusField.HasValue ? this.identify_statusField.ToString() : StringConstants.STR_null);
        }
        // Returning the builder allows chained appends; ToString relies on the shared instance
        // instead.
        return buffer;
    } // end of appendFields()
}
}
