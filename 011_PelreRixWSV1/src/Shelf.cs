/*
 * Models one storage shelf record exchanged with a group-management web service, as twenty
 * nullable fields that are XML-serialized in a fixed element order. Each public property guards
 * its backing field in two ways. The getter throws MissingFieldException unless the inherited
 * IsPopulated reports the field's name constant. The setter throws ImmutableObjectException while
 * the inherited IsImmutable returns true. The same name constants serve as the XML element names,
 * the keys passed to IsPopulated and the labels written by ToString. Equals, GetHashCode and
 * ToString read the backing fields directly, so they work on partly populated objects without
 * tripping the getter checks.
 */
namespace PelreRix.WS.V1
{
    using System;
    using System.Collections.Generic;
    using System.Text;
	using System.Xml;
	using System.Xml.Serialization;
    
    /// <summary>
    /// The shelf object decribes a physical shelf, and the disks that are installed in the shelf.
    /// </summary>
    [Serializable]
    public class Shelf : GroupMgmtObject
    {
        #region Fields
        /// <summary>
        /// Backing fields are protected, so subclasses can read and write them directly without the
        /// populated and immutability checks that the public properties apply.
        /// </summary>
        protected String idField;
        protected String array_nameField;
        protected String array_idField;
        /// <summary>
        /// Value-typed fields are nullable, so "no value" (null) stays distinct from a real false,
        /// zero or enum member; the getters can return null for a populated field.
        /// </summary>
        protected Boolean? partial_response_okField;
        protected NsChassisType? chassis_typeField;
        /// <summary>
        /// List fields hold whatever list reference was supplied; nothing here copies them, so the
        /// caller and this object share the same list instance.
        /// </summary>
        protected List<NsShelfCtrlr> ctrlrsField;
        protected String serialField;
        protected String modelField;
        protected String model_extField;
        protected List<NsShelfSensor> chassis_sensorsField;
        protected NsShelfSensorState? psu_overall_statusField;
        protected NsShelfSensorState? fan_overall_statusField;
        protected NsShelfSensorState? temp_overall_statusField;
        protected List<NsDiskSetAttr> disk_setsField;
        protected Boolean? activatedField;
        protected Int64? drivesetField;
        protected Boolean? forceField;
        protected Boolean? accept_foreignField;
        protected Boolean? accept_dedupe_impactField;
        protected Boolean? last_requestField;
        #endregion

        #region Constants
        /// <summary>
        /// Each constant is a field's wire name, used three ways: as the key passed to IsPopulated,
        /// as the MissingFieldException message, and as the label in ToString; renaming one affects
        /// all three.
        /// </summary>
        public static readonly String ID = "id";
        public static readonly String ARRAY_NAME = "array_name";
        public static readonly String ARRAY_ID = "array_id";
        public static readonly String PARTIAL_RESPONSE_OK = "partial_response_ok";
        public static readonly String CHASSIS_TYPE = "chassis_type";
        public static readonly String CTRLRS = "ctrlrs";
        public static readonly String SERIAL = "serial";
        public static readonly String MODEL = "model";
        public static readonly String MODEL_EXT = "model_ext";
        public static readonly String CHASSIS_SENSORS = "chassis_sensors";
        public static readonly String PSU_OVERALL_STATUS = "psu_overall_status";
        public static readonly String FAN_OVERALL_STATUS = "fan_overall_status";
        public static readonly String TEMP_OVERALL_STATUS = "temp_overall_status";
        public static readonly String DISK_SETS = "disk_sets";
        public static readonly String ACTIVATED = "activated";
        public static readonly String DRIVESET = "driveset";
        public static readonly String FORCE = "force";
        public static readonly String ACCEPT_FOREIGN = "accept_foreign";
        public static readonly String ACCEPT_DEDUPE_IMPACT = "accept_dedupe_impact";
        public static readonly String LAST_REQUEST = "last_request";
        #endregion

        #region Constructors
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the object before it
        /// sets properties, so this overload has to stay even though it sets no fields.
        /// </summary>
        public Shelf() : base(){} 
        /// <summary>
        /// Takes all twenty values in declaration order; parameters of the same type sit next to
        /// each other, so arguments passed in the wrong order still compile.
        /// </summary>
        public Shelf(
                        String idField, 
                        String array_nameField, 
                        String array_idField, 
                        Boolean? partial_response_okField, 
                        NsChassisType? chassis_typeField, 
                        List<NsShelfCtrlr> ctrlrsField, 
                        String serialField, 
                        String modelField, 
                        String model_extField, 
                        List<NsShelfSensor> chassis_sensorsField, 
                        NsShelfSensorState? psu_overall_statusField, 
                        NsShelfSensorState? fan_overall_statusField, 
                        NsShelfSensorState? temp_overall_statusField, 
                        List<NsDiskSetAttr> disk_setsField, 
                        System.Boolean? activatedField, 
                        Int64? drivesetField, 
                        Boolean? forceField, 
                        System.Boolean? accept_foreignField, 
                        System.Boolean? accept_dedupe_impactField, 
                        System.Boolean? last_requestField
                    )
        {
            // Writes go straight to the backing fields and not through the setters, so IsImmutable
            // is never consulted during construction.
            this.idField = idField;
            this.array_nameField = array_nameField;
            this.array_idField = array_idField;
            this.partial_response_okField = partial_response_okField;
            this.chassis_typeField = chassis_typeField;
            // The list argument is stored as given; a later change to the caller's list shows up
            // in this shelf and in its Equals and GetHashCode results.
            this.ctrlrsField = ctrlrsField;
            this.serialField = serialField;
            this.modelField = modelField;
            this.model_extField = model_extField;
            this.chassis_sensorsField = chassis_sensorsField;
            this.psu_overall_statusField = psu_overall_statusField;
            this.fan_overall_statusField = fan_overall_statusField;
            this.temp_overall_statusField = temp_overall_statusField;
            this.disk_setsField = disk_setsField;
            this.activatedField = activatedField;
            this.drivesetField = drivesetField;
            this.forceField = forceField;
            this.accept_foreignField = accept_foreignField;
            this.accept_dedupe_impactField = accept_dedupe_impactField;
            this.last_requestField = last_requestField;
        }
        #endregion

        #region Properties
        
        /// <summary>
        /// Shelf ID
         /// </summary>
        [XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
        public String Id
        {
            // Every getter in this class follows the same rule: it returns the field only when
            // IsPopulated reports its name constant, and otherwise it throws instead of returning
            // null.
            get 
            {
                // A populated field may still hold null, so callers must handle null even after
                // this check passes.
                if (!IsPopulated(Shelf.ID)) {
                    throw new MissingFieldException(Shelf.ID);
                }
                return idField;
            }
            set 
            {
                // Every setter in this class refuses writes while IsImmutable returns true, and
                // the exception carries only the class name and not the field name.
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Shelf).Name);
                }
                // The setter only stores the value; whether the getter accepts it afterwards
                // depends on what IsPopulated reports for this name, which this class does not
                // change.
                this.idField = value;
            }
        }
        
        /// <summary>
        /// Array name
         /// </summary>
        [XmlElement(ElementName = "array_name", IsNullable = true, Order = 1)]
        public String ArrayName
        {
            get 
            {
                if (!IsPopulated(Shelf.ARRAY_NAME)) {
                    throw new MissingFieldException(Shelf.ARRAY_NAME);
                }
                return array_nameField;
            }
            set 
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Shelf).Name);
                }
                this.array_nameField = value;
            }
        }
        
        /// <summary>
        /// Array id
         /// </summary>
        [XmlElement(ElementName = "array_id", IsNullable = true, Order = 2)]
        public String ArrayId
        {
            get 
            {
                if (!IsPopulated(Shelf.ARRAY_ID)) {
                    throw new MissingFieldException(Shelf.ARRAY_ID);
                }
                return array_idField;
            }
            set 
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Shelf).Name);
                }
                this.array_idField = value;
            }
        }
        
        /// <summary>
        /// Indicates that a response to a limited request for this specific object may not contain all fields.
         /// </summary>
        [XmlElement(ElementName = "partial_response_ok", IsNullable = true, Order = 3)]
        public Boolean? PartialResponseOk
        {
            // Three outcomes are possible here: an exception when the field is not populated, null
            // when it is populated but empty, or true or false.
            get 
            {
                if (!IsPopulated(Shelf.PARTIAL_RESPONSE_OK)) {
                    throw new MissingFieldException(Shelf.PARTIAL_RESPONSE_OK);
                }
                return partial_response_okField;
            }
            set 
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Shelf).Name);
                }
                this.partial_response_okField = value;
            }
        }
        
        /// <summary>
        /// Chassis Type
         /// </summary>
        [XmlElement(ElementName = "chassis_type", IsNullable = true, Order = 4)]
        public NsChassisType? ChassisType
        {
            // Enum-valued getter; when populated but unset it returns null rather than a default
            // enum member.
            get 
            {
                if (!IsPopulated(Shelf.CHASSIS_TYPE)) {
                    throw new MissingFieldException(Shelf.CHASSIS_TYPE);
                }
                return chassis_typeField;
            }
            set 
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Shelf).Name);
                }
                this.chassis_typeField = value;
            }
        }
        
        /// <summary>
        /// List of controllers
         /// </summary>
        [XmlElement(ElementName = "ctrlrs", IsNullable = true, Order = 5)]
        public List<NsShelfCtrlr> Ctrlrs
        {
            // Returns the stored list itself rather than a copy, so adding or removing controllers
            // through it does not go through the setter's immutability check.
            get 
            {
                if (!IsPopulated(Shelf.CTRLRS)) {
                    throw new MissingFieldException(Shelf.CTRLRS);
                }
                return ctrlrsField;
            }
            set 
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Shelf).Name);
                }
                this.ctrlrsField = value;
            }
        }
        
        /// <summary>
        /// Serial
         /// </summary>
        [XmlElement(ElementName = "serial", IsNullable = true, Order = 6)]
        public String Serial
        {
            // String getters behave alike: an unpopulated field throws, and a populated one may
            // return null.
            get 
            {
                if (!IsPopulated(Shelf.SERIAL)) {
                    throw new MissingFieldException(Shelf.SERIAL);
                }
                return serialField;
            }
            set 
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Shelf).Name);
                }
                this.serialField = value;
            }
        }
        
        /// <summary>
        /// Model
         /// </summary>
        [XmlElement(ElementName = "model", IsNullable = true, Order = 7)]
        public String Model
        {
            get 
            {
                if (!IsPopulated(Shelf.MODEL)) {
                    throw new MissingFieldException(Shelf.MODEL);
                }
                return modelField;
            }
            set 
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Shelf).Name);
                }
                this.modelField = value;
            }
        }
        
        /// <summary>
        /// Model extension
         /// </summary>
        [XmlElement(ElementName = "model_ext", IsNullable = true, Order = 8)]
        public String ModelExt
        {
            get 
            {
                if (!IsPopulated(Shelf.MODEL_EXT)) {
                    throw new MissingFieldException(Shelf.MODEL_EXT);
                }
                return model_extField;
            }
            set 
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Shelf).Name);
                }
                this.model_extField = value;
            }
        }
        
        /// <summary>
        /// Chassis sensors
         /// </summary>
        [XmlElement(ElementName = "chassis_sensors", IsNullable = true, Order = 9)]
        public List<NsShelfSensor> ChassisSensors
        {
            // Also hands back the live list reference, with the same sharing as the controller
            // list.
            get 
            {
                if (!IsPopulated(Shelf.CHASSIS_SENSORS)) {
                    throw new MissingFieldException(Shelf.CHASSIS_SENSORS);
                }
                return chassis_sensorsField;
            }
            set 
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Shelf).Name);
                }
                this.chassis_sensorsField = value;
            }
        }
        
        /// <summary>
        /// Aggregated PSU status
         /// </summary>
        [XmlElement(ElementName = "psu_overall_status", IsNullable = true, Order = 10)]
        public NsShelfSensorState? PsuOverallStatus
        {
            // Each of the three aggregated status properties is a nullable sensor state that is
            // read and written independently; none is computed from the sensor list in this class.
            get 
            {
                if (!IsPopulated(Shelf.PSU_OVERALL_STATUS)) {
                    throw new MissingFieldException(Shelf.PSU_OVERALL_STATUS);
                }
                return psu_overall_statusField;
            }
            set 
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Shelf).Name);
                }
                this.psu_overall_statusField = value;
            }
        }
        
        /// <summary>
        /// Aggregated fan status
         /// </summary>
        [XmlElement(ElementName = "fan_overall_status", IsNullable = true, Order = 11)]
        public NsShelfSensorState? FanOverallStatus
        {
            get 
            {
                if (!IsPopulated(Shelf.FAN_OVERALL_STATUS)) {
                    throw new MissingFieldException(Shelf.FAN_OVERALL_STATUS);
                }
                return fan_overall_statusField;
            }
            set 
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Shelf).Name);
                }
                this.fan_overall_statusField = value;
            }
        }
        
        /// <summary>
        /// Aggregated temperature status
         /// </summary>
        [XmlElement(ElementName = "temp_overall_status", IsNullable = true, Order = 12)]
        public NsShelfSensorState? TempOverallStatus
        {
            get 
            {
                if (!IsPopulated(Shelf.TEMP_OVERALL_STATUS)) {
                    throw new MissingFieldException(Shelf.TEMP_OVERALL_STATUS);
                }
                return temp_overall_statusField;
            }
            set 
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Shelf).Name);
                }
                this.temp_overall_statusField = value;
            }
        }
        
        /// <summary>
        /// Drive sets on this shelf
         /// </summary>
        [XmlElement(ElementName = "disk_sets", IsNullable = true, Order = 13)]
        public List<NsDiskSetAttr> DiskSets
        {
            // Returns the live disk set list; it is held separately from the single Int64 value
            // exposed by Driveset.
            get 
            {
                if (!IsPopulated(Shelf.DISK_SETS)) {
                    throw new MissingFieldException(Shelf.DISK_SETS);
                }
                return disk_setsField;
            }
            set 
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Shelf).Name);
                }
                this.disk_setsField = value;
            }
        }
        
        /// <summary>
        /// Whether this shelf is activated
         /// </summary>
        [XmlElement(ElementName = "activated", IsNullable = true, Order = 14)]
        public System.Boolean? Activated
        {
            get 
            {
                if (!IsPopulated(Shelf.ACTIVATED)) {
                    throw new MissingFieldException(Shelf.ACTIVATED);
                }
                return activatedField;
            }
            set 
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Shelf).Name);
                }
                this.activatedField = value;
            }
        }
        
        /// <summary>
        /// Drive set
         /// </summary>
        [XmlElement(ElementName = "driveset", IsNullable = true, Order = 15)]
        public Int64? Driveset
        {
            // A 64-bit nullable number; null here means populated with no value, which is distinct
            // from zero.
            get 
            {
                if (!IsPopulated(Shelf.DRIVESET)) {
                    throw new MissingFieldException(Shelf.DRIVESET);
                }
                return drivesetField;
            }
            set 
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Shelf).Name);
                }
                this.drivesetField = value;
            }
        }
        
        /// <summary>
        /// Order values run from 0 to 19 with no gaps; XmlSerializer writes the elements in that
        /// order, so a new property needs the next number.
        /// </summary>
        [XmlElement(ElementName = "force", IsNullable = true, Order = 16)]
        public Boolean? Force
        {
            get 
            {
                if (!IsPopulated(Shelf.FORCE)) {
                    throw new MissingFieldException(Shelf.FORCE);
                }
                return forceField;
            }
            set 
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Shelf).Name);
                }
                this.forceField = value;
            }
        }
        
        /// <summary>
        /// Accept foreign configs
         /// </summary>
        [XmlElement(ElementName = "accept_foreign", IsNullable = true, Order = 17)]
        public System.Boolean? AcceptForeign
        {
            // Same guard pattern as the other Boolean flags; IsNullable lets a null value travel
            // as an explicit nil element instead of being dropped.
            get 
            {
                if (!IsPopulated(Shelf.ACCEPT_FOREIGN)) {
                    throw new MissingFieldException(Shelf.ACCEPT_FOREIGN);
                }
                return accept_foreignField;
            }
            set 
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Shelf).Name);
                }
                this.accept_foreignField = value;
            }
        }
        
        /// <summary>
        /// No summary text is given for this flag; it follows the same populated and immutable
        /// guards as every other property.
        /// </summary>
        [XmlElement(ElementName = "accept_dedupe_impact", IsNullable = true, Order = 18)]
        public System.Boolean? AcceptDedupeImpact
        {
            get 
            {
                if (!IsPopulated(Shelf.ACCEPT_DEDUPE_IMPACT)) {
                    throw new MissingFieldException(Shelf.ACCEPT_DEDUPE_IMPACT);
                }
                return accept_dedupe_impactField;
            }
            set 
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Shelf).Name);
                }
                this.accept_dedupe_impactField = value;
            }
        }
        
        /// <summary>
        /// Last element in the serialized order; it is also the last field written by appendFields,
        /// which treats it specially.
        /// </summary>
        [XmlElement(ElementName = "last_request", IsNullable = true, Order = 19)]
        public System.Boolean? LastRequest
        {
            get 
            {
                if (!IsPopulated(Shelf.LAST_REQUEST)) {
                    throw new MissingFieldException(Shelf.LAST_REQUEST);
                }
                return last_requestField;
            }
            set 
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Shelf).Name);
                }
                this.last_requestField = value;
            }
        }
        #endregion

        #region Comparison routines
        /// <summary>
        /// Two shelves are equal only if they have the same runtime type and all twenty fields
        /// match in declaration order. The comparison reads the backing fields, so an unpopulated
        /// field on either object does not throw.
        /// </summary>
        public override bool Equals(Object thatobject)
        {
            // An exact runtime type match is required, so an instance of a subclass never equals a
            // plain Shelf even when every field matches.
            if (thatobject == null || this.GetType() != thatobject.GetType())
            {
                return false;
            }
        	// The cast cannot fail, because the type check above has already matched.
        	Shelf that = (Shelf) thatobject;

            // Fields are compared in declaration order, and the method returns false at the first
            // mismatch, so the later fields are not read.
            if (!this.CompareBaseTypes(this.idField, that.idField)) {
                return false;
            }
            if (!this.CompareBaseTypes(this.array_nameField, that.array_nameField)) {
                return false;
            }
            if (!this.CompareBaseTypes(this.array_idField, that.array_idField)) {
                return false;
            }
            if (!this.CompareBaseTypes(this.partial_response_okField, that.partial_response_okField)) {
                return false;
            }
            if (!this.CompareBaseTypes(this.chassis_typeField, that.chassis_typeField)) {
                return false;
            }
            // The three list fields go through CompareListType instead of CompareBaseTypes, with
            // the element type given explicitly.
            if (!this.CompareListType<NsShelfCtrlr>(this.ctrlrsField, that.ctrlrsField)) {
                return false;
            }
            if (!this.CompareBaseTypes(this.serialField, that.serialField)) {
                return false;
            }
            if (!this.CompareBaseTypes(this.modelField, that.modelField)) {
                return false;
            }
            if (!this.CompareBaseTypes(this.model_extField, that.model_extField)) {
                return false;
            }
            if (!this.CompareListType<NsShelfSensor>(this.chassis_sensorsField, that.chassis_sensorsField)) {
                return false;
            }
            if (!this.CompareBaseTypes(this.psu_overall_statusField, that.psu_overall_statusField)) {
                return false;
            }
            if (!this.CompareBaseTypes(this.fan_overall_statusField, that.fan_overall_statusField)) {
                return false;
            }
            if (!this.CompareBaseTypes(this.temp_overall_statusField, that.temp_overall_statusField)) {
                return false;
            }
            if (!this.CompareListType<NsDiskSetAttr>(this.disk_setsField, that.disk_setsField)) {
                return false;
            }
            if (!this.CompareBaseTypes(this.activatedField, that.activatedField)) {
                return false;
            }
            if (!this.CompareBaseTypes(this.drivesetField, that.drivesetField)) {
                return false;
            }
            if (!this.CompareBaseTypes(this.forceField, that.forceField)) {
                return false;
            }
            if (!this.CompareBaseTypes(this.accept_foreignField, that.accept_foreignField)) {
                return false;
            }
            if (!this.CompareBaseTypes(this.accept_dedupe_impactField, that.accept_dedupe_impactField)) {
                return false;
            }
            if (!this.CompareBaseTypes(this.last_requestField, that.last_requestField)) {
                return false;
            }
            // Reached only when all twenty comparisons have succeeded.
            return true;
        }
        
        /// <summary>
        /// Combines the same twenty fields that Equals compares, so objects that differ in any
        /// field are likely to get different hashes.
        /// </summary>
        public override int GetHashCode()
        {
            // An anonymous type's GetHashCode mixes the hash of every member, and null members are
            // allowed. List fields are swapped for ListHash values so that two distinct list
            // instances with the same items feed the same number in.
            return new { idField, array_nameField, array_idField, partial_response_okField, chassis_typeField, ctrlrsHash = ListHash(ctrlrsField), serialField, modelField, model_extField, chassis_sensorsHash = ListHash(chassis_sensorsField), psu_overall_statusField, fan_overall_statusField, temp_overall_statusField, disk_setsHash = ListHash(disk_setsField), activatedField, drivesetField, forceField, accept_foreignField, accept_dedupe_impactField, last_requestField } .GetHashCode();
        }

        /// <summary>
        /// Hashes a list by its elements, so lists with the same contents hash alike.
        /// </summary>
        private static int ListHash<T>(List<T> list)
        {
            // Starting from zero means a null list and an empty list both hash to 0.
            int hash = 0;
            // A null list skips the loop instead of throwing.
            if (list != null)
            {
                foreach (T item in list)
                {
                    // The hashes are summed, so order does not matter: items hashing to 3 and 5
                    // give 8 in either order. Null items add 0. The unchecked keyword lets
                    // overflow wrap, for example int.MaxValue plus 1 becomes int.MinValue, instead
                    // of throwing in a checked build.
                    hash = unchecked(hash + (item != null ? item.GetHashCode() : 0));
                }
            }
            // Because addition is commutative, reordered lists with the same items hash alike, so
            // this value cannot tell such lists apart.
            return hash;
        }
        #endregion

        #region ToString

        /// <summary>
        /// To string method
        /// </summary>
        public override string ToString()
        {
            // A fresh builder per call; appendFields only appends to it and never clears it.
            StringBuilder buffer = new StringBuilder();
            // Uses StringConstants.STR_COMMA as the separator between name and value pairs; the
            // return value of appendFields is not used here.
            this.appendFields(buffer, StringConstants.STR_COMMA);
            // Returns an empty string when no field is populated.
            return buffer.ToString();
        }

        /// <summary>
        /// This method is used to append field names and values in to the
        /// StringBuffer for both top level class toString method and all
        /// inner classes' toString methods.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator) 
        {

            // Only populated fields are written, each as its name constant, then STR_equal, then
            // the value, then the separator. With only id and serial populated, the output is the
            // id pair, a separator, the serial pair and a trailing separator.
            if (this.IsPopulated (Shelf.ID)) {
                buffer.Append(Shelf.ID);
                buffer.Append(StringConstants.STR_equal);
                // Reference-typed fields check for null and write STR_null instead, so a populated
                // but null field still appears in the output.
                buffer.Append(this.idField != null ? this.idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (this.IsPopulated (Shelf.ARRAY_NAME)) {
                buffer.Append(Shelf.ARRAY_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.array_nameField != null ? this.array_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (this.IsPopulated (Shelf.ARRAY_ID)) {
                buffer.Append(Shelf.ARRAY_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.array_idField != null ? this.array_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (this.IsPopulated (Shelf.PARTIAL_RESPONSE_OK)) {
                buffer.Append(Shelf.PARTIAL_RESPONSE_OK);
                buffer.Append(StringConstants.STR_equal);
                // Nullable fields are tested with HasValue, because Nullable's own ToString
                // returns an empty string when there is no value. With a value, Boolean prints
                // True or False and enums print their member name.
                buffer.Append(this.partial_response_okField.HasValue ? this.partial_response_okField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (this.IsPopulated (Shelf.CHASSIS_TYPE)) {
                buffer.Append(Shelf.CHASSIS_TYPE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.chassis_typeField.HasValue ? this.chassis_typeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (this.IsPopulated (Shelf.CTRLRS)) {
                buffer.Append(Shelf.CTRLRS);
                buffer.Append(StringConstants.STR_equal);
                // List<T> does not override ToString, so this writes the list's type name and not
                // its elements.
                buffer.Append(this.ctrlrsField != null ? this.ctrlrsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (this.IsPopulated (Shelf.SERIAL)) {
                buffer.Append(Shelf.SERIAL);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.serialField != null ? this.serialField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (this.IsPopulated (Shelf.MODEL)) {
                buffer.Append(Shelf.MODEL);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.modelField != null ? this.modelField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (this.IsPopulated (Shelf.MODEL_EXT)) {
                buffer.Append(Shelf.MODEL_EXT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.model_extField != null ? this.model_extField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (this.IsPopulated (Shelf.CHASSIS_SENSORS)) {
                buffer.Append(Shelf.CHASSIS_SENSORS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.chassis_sensorsField != null ? this.chassis_sensorsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (this.IsPopulated (Shelf.PSU_OVERALL_STATUS)) {
                buffer.Append(Shelf.PSU_OVERALL_STATUS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.psu_overall_statusField.HasValue ? this.psu_overall_statusField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (this.IsPopulated (Shelf.FAN_OVERALL_STATUS)) {
                buffer.Append(Shelf.FAN_OVERALL_STATUS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.fan_overall_statusField.HasValue ? this.fan_overall_statusField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (this.IsPopulated (Shelf.TEMP_OVERALL_STATUS)) {
                buffer.Append(Shelf.TEMP_OVERALL_STATUS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.temp_overall_statusField.HasValue ? this.temp_overall_statusField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (this.IsPopulated (Shelf.DISK_SETS)) {
                buffer.Append(Shelf.DISK_SETS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.disk_setsField != null ? this.disk_setsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (this.IsPopulated (Shelf.ACTIVATED)) {
                buffer.Append(Shelf.ACTIVATED);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.activatedField.HasValue ? this.activatedField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (this.IsPopulated (Shelf.DRIVESET)) {
                buffer.Append(Shelf.DRIVESET);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.drivesetField.HasValue ? this.drivesetField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (this.IsPopulated (Shelf.FORCE)) {
                buffer.Append(Shelf.FORCE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.forceField.HasValue ? this.forceField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (this.IsPopulated (Shelf.ACCEPT_FOREIGN)) {
                buffer.Append(Shelf.ACCEPT_FOREIGN);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.accept_foreignField.HasValue ? this.accept_foreignField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (this.IsPopulated (Shelf.ACCEPT_DEDUPE_IMPACT)) {
                buffer.Append(Shelf.ACCEPT_DEDUPE_IMPACT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.accept_dedupe_impactField.HasValue ? this.accept_dedupe_impactField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            // Unlike every earlier field, this one writes no separator after its value. When it is
            // populated the output has no trailing separator, and when it is not, the output ends
            // with the separator of the last field written.
            if (this.IsPopulated (Shelf.LAST_REQUEST)) {
                buffer.Append(Shelf.LAST_REQUEST);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.last_requestField.HasValue ? this.last_requestField.ToString() : StringConstants.STR_null);
            }
            // Returns the same builder it was given, so a caller can keep appending to it.
            return buffer;
        }
        #endregion        
    }
}
