/*
 * Holds one disk record as a data object with 32 values, each exposed as a property that
 * XmlSerializer maps to an XML element. Each property pairs a protected backing field with a
 * string key constant. The getter asks the inherited IsPopulated about that key and throws
 * MissingFieldException when it says no. The setter asks the inherited IsImmutable and throws
 * ImmutableObjectException when it says yes. Equals, GetHashCode and ToString read the backing
 * fields directly, so they work on partly populated objects, but ToString lists only the keys
 * IsPopulated accepts.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;
namespace   PelreRix.WS.V1
{




/// <summary>
/// Serializable marks the type for runtime serialization, which copies the protected backing fields
/// themselves. That path never runs the property getters or setters, so neither the population
/// check nor the immutability check applies to it.
/// </summary>
[System.Serializable]
public class Disk : GroupMgmtObject
{

    /// <summary>
    /// Each key below is used three ways: it is passed to IsPopulated, it is the argument given to
    /// MissingFieldException when a getter fails, and it is the label ToString prints before the
    /// value. The same text is repeated as a literal in the matching XmlElement ElementName, so
    /// renaming a key means changing both places. Otherwise the XML element name and the population
    /// key no longer match.
    /// </summary>
    public static readonly String ID = "id";
    public static readonly String IS_DFC = "is_dfc";
    public static readonly String SERIAL = "serial";
    public static readonly String PATH = "path";
    public static readonly String SHELF_SERIAL = "shelf_serial";
    public static readonly String SHELF_LOCATION = "shelf_location";
    public static readonly String SHELF_ID = "shelf_id";
    public static readonly String SHELF_LOCATION_ID = "shelf_location_id";
    public static readonly String VSHELF_ID = "vshelf_id";
    public static readonly String SLOT = "slot";
    public static readonly String BANK = "bank";
    public static readonly String MODEL = "model";
    public static readonly String VENDOR = "vendor";
    public static readonly String FIRMWARE_VERSION = "firmware_version";
    public static readonly String HBA = "hba";
    public static readonly String PORT = "port";
    public static readonly String SIZE = "size";
    public static readonly String STATE = "state";
    public static readonly String TYPE = "type";
    public static readonly String BLOCK_TYPE = "block_type";
    public static readonly String RAID_ID = "raid_id";
    public static readonly String RAID_RESYNC_PERCENT = "raid_resync_percent";
    public static readonly String RAID_RESYNC_CURRENT_SPEED = "raid_resync_current_speed";
    public static readonly String RAID_RESYNC_AVERAGE_SPEED = "raid_resync_average_speed";
    public static readonly String RAID_STATE = "raid_state";
    /// <summary>
    /// The keys follow the same sequence as the XmlElement Order values 0 through 31 and as the
    /// constructor parameters, so the three lists can be checked against each other position by
    /// position.
    /// </summary>
    public static readonly String DISK_INTERNAL_STAT_1 = "disk_internal_stat_1";
    public static readonly String SMART_ATTRIBUTE_LIST = "smart_attribute_list";
    public static readonly String DISK_OP = "disk_op";
    public static readonly String FORCE = "force";
    public static readonly String ARRAY_NAME = "array_name";
    public static readonly String ARRAY_ID = "array_id";
    /// <summary>
    /// This is the last key in the sequence, and in appendFields it is the only entry written
    /// without a trailing separator.
    /// </summary>
    public static readonly String PARTIAL_RESPONSE_OK = "partial_response_ok";










        //-----------------------------------------------------------------------
        // Constructor definitions
        //-----------------------------------------------------------------------

        public Disk() {

         }

        /// <summary>
        /// Takes one argument per property, in XML Order sequence, and writes each straight to its
        /// backing field. Because it bypasses the setters, it makes no IsImmutable check. This
        /// constructor passes no key to the base class, so whether the getters accept these values
        /// still depends on what IsPopulated reports. Any argument may be null, and nulls are
        /// stored as given.
        /// </summary>
        public Disk(String idField, Nullable < bool> is_dfcField, String serialField, String pathField, String shelf_serialField, String shelf_locationField, String shelf_idField, Nullable < long> shelf_location_idField, Nullable < long> vshelf_idField, Nullable < long> slotField, Nullable < long> bankField, String modelField, String vendorField, String firmware_versionField, Nullable < long> hbaField, Nullable < long> portField, Nullable < long> sizeField, Nullable < NsDiskState> stateField, Nullable < NsDiskType> typeField, Nullable < NsDiskBlockType> block_typeField, Nullable < long> raid_idField, Nullable < long> raid_resync_percentField, Nullable < long> raid_resync_current_speedField, Nullable < long> raid_resync_average_speedField, Nullable < NsDiskRaidState> raid_stateField, String disk_internal_stat_1Field, List<NsDiskSmartAttribute> smart_attribute_listField, Nullable < NsDiskOp> disk_opField, Nullable < bool> forceField, String array_nameField, String array_idField, Nullable < bool> partial_response_okField ) {
            this.idField = idField;
            this.is_dfcField = is_dfcField;
            this.serialField = serialField;
            this.pathField = pathField;
            this.shelf_serialField = shelf_serialField;
            this.shelf_locationField = shelf_locationField;
            this.shelf_idField = shelf_idField;
            this.shelf_location_idField = shelf_location_idField;
            this.vshelf_idField = vshelf_idField;
            this.slotField = slotField;
            this.bankField = bankField;
            this.modelField = modelField;
            this.vendorField = vendorField;
            this.firmware_versionField = firmware_versionField;
            this.hbaField = hbaField;
            this.portField = portField;
            this.sizeField = sizeField;
            this.stateField = stateField;
            this.typeField = typeField;
            this.block_typeField = block_typeField;
            this.raid_idField = raid_idField;
            this.raid_resync_percentField = raid_resync_percentField;
            this.raid_resync_current_speedField = raid_resync_current_speedField;
            this.raid_resync_average_speedField = raid_resync_average_speedField;
            this.raid_stateField = raid_stateField;
            this.disk_internal_stat_1Field = disk_internal_stat_1Field;
            // The caller's list object itself is stored, not a copy. Later adds or removes on that
            // list show through SmartAttributeList and change what Equals and GetHashCode see.
            this.smart_attribute_listField = smart_attribute_listField;
            this.disk_opField = disk_opField;
            this.forceField = forceField;
            this.array_nameField = array_nameField;
            this.array_idField = array_idField;
            this.partial_response_okField = partial_response_okField;

        }




        //-----------------------------------------------------------------------
        // Accessors for 32 fields
        //-----------------------------------------------------------------------

        protected  String idField;

        /// <summary>
        /// This pattern is shared by every property below. IsNullable = true makes XmlSerializer
        /// write a null value as an element marked xsi:nil instead of leaving the element out.
        /// Order fixes the element's position. XmlSerializer requires Order on every element member
        /// once any member has it, so a new property here needs the next value, 32.
        /// </summary>
        [XmlElement(ElementName = "id", IsNullable = true , Order=0)]
        public String Id
        {
            // Reading throws whenever IsPopulated does not accept the key, even if the backing
            // field holds a value. A populated field that holds null simply returns null. For
            // example, with IsPopulated("id") false, reading Id throws MissingFieldException built
            // from "id".
            get  {
         if (!IsPopulated(ID))
                    throw new MissingFieldException(ID);
                return idField; }
            // The value is assigned only after IsImmutable returns false. The exception names the
            // type through typeof(Disk).Name, which is "Disk" even on a subclass instance. This
            // setter passes no key anywhere, so it does not itself change what IsPopulated reports
            // for "id".
            set { if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Disk).Name);
                idField = value; }
        }

        /// <summary>
        /// Once populated, a Nullable&lt;bool&gt; can be read as true, false or null. Null is
        /// distinct from the unpopulated case, which throws instead of returning anything.
        /// </summary>
        protected  Nullable < bool> is_dfcField;

        [XmlElement(ElementName = "is_dfc", IsNullable = true , Order=1)]
        public Nullable < bool> IsDfc
        {
            get  {
         if (!IsPopulated(IS_DFC))
                    throw new MissingFieldException(IS_DFC);
                return is_dfcField; }
            set { if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Disk).Name);
                is_dfcField = value; }
        }

        protected  String serialField;

        /// <summary>
        /// With IsNullable true, a null Serial is written as a nil element rather than dropped, so
        /// the element still appears in the output at its Order position.
        /// </summary>
        [XmlElement(ElementName = "serial", IsNullable = true , Order=2)]
        public String Serial
        {
            get  {
         if (!IsPopulated(SERIAL))
                    throw new MissingFieldException(SERIAL);
                return serialField; }
            set { if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Disk).Name);
                serialField = value; }
        }

        protected  String pathField;

        [XmlElement(ElementName = "path", IsNullable = true , Order=3)]
        public String Path
        {
            get  {
         if (!IsPopulated(PATH))
                    throw new MissingFieldException(PATH);
                return pathField; }
            set { if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Disk).Name);
                pathField = value; }
        }

        protected  String shelf_serialField;

        [XmlElement(ElementName = "shelf_serial", IsNullable = true , Order=4)]
        public String ShelfSerial
        {
            get  {
         if (!IsPopulated(SHELF_SERIAL))
                    throw new MissingFieldException(SHELF_SERIAL);
                return shelf_serialField; }
            set { if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Disk).Name);
                shelf_serialField = value; }
        }

        protected  String shelf_locationField;

        [XmlElement(ElementName = "shelf_location", IsNullable = true , Order=5)]
        public String ShelfLocation
        {
            get  {
         if (!IsPopulated(SHELF_LOCATION))
                    throw new MissingFieldException(SHELF_LOCATION);
                return shelf_locationField; }
            set { if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Disk).Name);
                shelf_locationField = value; }
        }

        /// <summary>
        /// ShelfId is held as text, while ShelfLocationId and VshelfId below are
        /// Nullable&lt;long&gt;. Values read from these keys are not interchangeable without
        /// conversion.
        /// </summary>
        protected  String shelf_idField;

        [XmlElement(ElementName = "shelf_id", IsNullable = true , Order=6)]
        public String ShelfId
        {
            get  {
         if (!IsPopulated(SHELF_ID))
                    throw new MissingFieldException(SHELF_ID);
                return shelf_idField; }
            set { if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Disk).Name);
                shelf_idField = value; }
        }

        /// <summary>
        /// Nullable&lt;long&gt; accepts the full 64-bit range, and the value is stored as given
        /// with no range or sign check in this class.
        /// </summary>
        protected  Nullable < long> shelf_location_idField;

        [XmlElement(ElementName = "shelf_location_id", IsNullable = true , Order=7)]
        public Nullable < long> ShelfLocationId
        {
            get  {
         if (!IsPopulated(SHELF_LOCATION_ID))
                    throw new MissingFieldException(SHELF_LOCATION_ID);
                return shelf_location_idField; }
            set { if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Disk).Name);
                shelf_location_idField = value; }
        }

        protected  Nullable < long> vshelf_idField;

        [XmlElement(ElementName = "vshelf_id", IsNullable = true , Order=8)]
        public Nullable < long> VshelfId
        {
            get  {
         if (!IsPopulated(VSHELF_ID))
                    throw new MissingFieldException(VSHELF_ID);
                return vshelf_idField; }
            set { if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Disk).Name);
                vshelf_idField = value; }
        }

        protected  Nullable < long> slotField;

        [XmlElement(ElementName = "slot", IsNullable = true , Order=9)]
        public Nullable < long> Slot
        {
            get  {
         if (!IsPopulated(SLOT))
                    throw new MissingFieldException(SLOT);
                return slotField; }
            set { if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Disk).Name);
                slotField = value; }
        }

        protected  Nullable < long> bankField;

        [XmlElement(ElementName = "bank", IsNullable = true , Order=10)]
        public Nullable < long> Bank
        {
            get  {
         if (!IsPopulated(BANK))
                    throw new MissingFieldException(BANK);
                return bankField; }
            set { if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Disk).Name);
                bankField = value; }
        }

        protected  String modelField;

        [XmlElement(ElementName = "model", IsNullable = true , Order=11)]
        public String Model
        {
            get  {
         if (!IsPopulated(MODEL))
                    throw new MissingFieldException(MODEL);
                return modelField; }
            set { if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Disk).Name);
                modelField = value; }
        }

        protected  String vendorField;

        [XmlElement(ElementName = "vendor", IsNullable = true , Order=12)]
        public String Vendor
        {
            get  {
         if (!IsPopulated(VENDOR))
                    throw new MissingFieldException(VENDOR);
                return vendorField; }
            set { if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Disk).Name);
                vendorField = value; }
        }

        /// <summary>
        /// Firmware version is kept as free text; no format is parsed or checked here.
        /// </summary>
        protected  String firmware_versionField;

        [XmlElement(ElementName = "firmware_version", IsNullable = true , Order=13)]
        public String FirmwareVersion
        {
            get  {
         if (!IsPopulated(FIRMWARE_VERSION))
                    throw new MissingFieldException(FIRMWARE_VERSION);
                return firmware_versionField; }
            set { if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Disk).Name);
                firmware_versionField = value; }
        }

        /// <summary>
        /// Hba, like Port and Slot, is a Nullable&lt;long&gt; with no bound check, so the class
        /// keeps whatever value arrives through the constructor, the setter or the XML.
        /// </summary>
        protected  Nullable < long> hbaField;

        [XmlElement(ElementName = "hba", IsNullable = true , Order=14)]
        public Nullable < long> Hba
        {
            get  {
         if (!IsPopulated(HBA))
                    throw new MissingFieldException(HBA);
                return hbaField; }
            set { if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Disk).Name);
                hbaField = value; }
        }

        protected  Nullable < long> portField;

        [XmlElement(ElementName = "port", IsNullable = true , Order=15)]
        public Nullable < long> Port
        {
            get  {
         if (!IsPopulated(PORT))
                    throw new MissingFieldException(PORT);
                return portField; }
            set { if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Disk).Name);
                portField = value; }
        }

        /// <summary>
        /// Size is stored as a raw 64-bit number with no conversion or sign check here.
        /// </summary>
        protected  Nullable < long> sizeField;

        [XmlElement(ElementName = "size", IsNullable = true , Order=16)]
        public Nullable < long> Size
        {
            get  {
         if (!IsPopulated(SIZE))
                    throw new MissingFieldException(SIZE);
                return sizeField; }
            set { if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Disk).Name);
                sizeField = value; }
        }

        /// <summary>
        /// This is a nullable enum. An integer outside the named values can still be stored through
        /// the setter or constructor, since C# enums accept any value of their underlying type.
        /// </summary>
        protected  Nullable < NsDiskState> stateField;

        [XmlElement(ElementName = "state", IsNullable = true , Order=17)]
        public Nullable < NsDiskState> State
        {
            get  {
         if (!IsPopulated(STATE))
                    throw new MissingFieldException(STATE);
                return stateField; }
            set { if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Disk).Name);
                stateField = value; }
        }

        protected  Nullable < NsDiskType> typeField;

        [XmlElement(ElementName = "type", IsNullable = true , Order=18)]
        public Nullable < NsDiskType> Type
        {
            get  {
         if (!IsPopulated(TYPE))
                    throw new MissingFieldException(TYPE);
                return typeField; }
            set { if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Disk).Name);
                typeField = value; }
        }

        protected  Nullable < NsDiskBlockType> block_typeField;

        /// <summary>
        /// The same nullable-enum rules as State apply: null is a valid populated value, and
        /// out-of-range integers are not rejected here.
        /// </summary>
        [XmlElement(ElementName = "block_type", IsNullable = true , Order=19)]
        public Nullable < NsDiskBlockType> BlockType
        {
            get  {
         if (!IsPopulated(BLOCK_TYPE))
                    throw new MissingFieldException(BLOCK_TYPE);
                return block_typeField; }
            set { if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Disk).Name);
                block_typeField = value; }
        }

        protected  Nullable < long> raid_idField;

        [XmlElement(ElementName = "raid_id", IsNullable = true , Order=20)]
        public Nullable < long> RaidId
        {
            get  {
         if (!IsPopulated(RAID_ID))
                    throw new MissingFieldException(RAID_ID);
                return raid_idField; }
            set { if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Disk).Name);
                raid_idField = value; }
        }

        /// <summary>
        /// Stored as a plain long, so this class enforces no bound on it and keeps any value the
        /// caller or the XML supplies.
        /// </summary>
        protected  Nullable < long> raid_resync_percentField;

        [XmlElement(ElementName = "raid_resync_percent", IsNullable = true , Order=21)]
        public Nullable < long> RaidResyncPercent
        {
            get  {
         if (!IsPopulated(RAID_RESYNC_PERCENT))
                    throw new MissingFieldException(RAID_RESYNC_PERCENT);
                return raid_resync_percentField; }
            set { if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Disk).Name);
                raid_resync_percentField = value; }
        }

        protected  Nullable < long> raid_resync_current_speedField;

        [XmlElement(ElementName = "raid_resync_current_speed", IsNullable = true , Order=22)]
        public Nullable < long> RaidResyncCurrentSpeed
        {
            get  {
         if (!IsPopulated(RAID_RESYNC_CURRENT_SPEED))
                    throw new MissingFieldException(RAID_RESYNC_CURRENT_SPEED);
                return raid_resync_current_speedField; }
            set { if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Disk).Name);
                raid_resync_current_speedField = value; }
        }

        protected  Nullable < long> raid_resync_average_speedField;

        [XmlElement(ElementName = "raid_resync_average_speed", IsNullable = true , Order=23)]
        public Nullable < long> RaidResyncAverageSpeed
        {
            get  {
         if (!IsPopulated(RAID_RESYNC_AVERAGE_SPEED))
                    throw new MissingFieldException(RAID_RESYNC_AVERAGE_SPEED);
                return raid_resync_average_speedField; }
            set { if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Disk).Name);
                raid_resync_average_speedField = value; }
        }

        protected  Nullable < NsDiskRaidState> raid_stateField;

        [XmlElement(ElementName = "raid_state", IsNullable = true , Order=24)]
        public Nullable < NsDiskRaidState> RaidState
        {
            get  {
         if (!IsPopulated(RAID_STATE))
                    throw new MissingFieldException(RAID_STATE);
                return raid_stateField; }
            set { if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Disk).Name);
                raid_stateField = value; }
        }

        /// <summary>
        /// This class treats the value as an opaque string: it is stored, compared and printed as
        /// given, never parsed.
        /// </summary>
        protected  String disk_internal_stat_1Field;

        [XmlElement(ElementName = "disk_internal_stat_1", IsNullable = true , Order=25)]
        public String DiskInternalStat1
        {
            get  {
         if (!IsPopulated(DISK_INTERNAL_STAT_1))
                    throw new MissingFieldException(DISK_INTERNAL_STAT_1);
                return disk_internal_stat_1Field; }
            set { if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Disk).Name);
                disk_internal_stat_1Field = value; }
        }

        /// <summary>
        /// With XmlElement on a List, XmlSerializer writes each item as its own
        /// smart_attribute_list element directly inside the Disk element, with no wrapping element.
        /// An empty list therefore produces no elements.
        /// </summary>
        protected  List<NsDiskSmartAttribute> smart_attribute_listField;

        [XmlElement(ElementName = "smart_attribute_list", IsNullable = true , Order=26)]
        public List<NsDiskSmartAttribute> SmartAttributeList
        {
            // The getter returns the stored list itself. The immutability check applies only when
            // the whole list is replaced through the setter, not when items are added to or
            // removed from the returned list.
            get  {
         if (!IsPopulated(SMART_ATTRIBUTE_LIST))
                    throw new MissingFieldException(SMART_ATTRIBUTE_LIST);
                return smart_attribute_listField; }
            set { if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Disk).Name);
                smart_attribute_listField = value; }
        }

        protected  Nullable < NsDiskOp> disk_opField;

        [XmlElement(ElementName = "disk_op", IsNullable = true , Order=27)]
        public Nullable < NsDiskOp> DiskOp
        {
            get  {
         if (!IsPopulated(DISK_OP))
                    throw new MissingFieldException(DISK_OP);
                return disk_opField; }
            set { if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Disk).Name);
                disk_opField = value; }
        }

        protected  Nullable < bool> forceField;

        [XmlElement(ElementName = "force", IsNullable = true , Order=28)]
        public Nullable < bool> Force
        {
            get  {
         if (!IsPopulated(FORCE))
                    throw new MissingFieldException(FORCE);
                return forceField; }
            set { if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Disk).Name);
                forceField = value; }
        }

        protected  String array_nameField;

        [XmlElement(ElementName = "array_name", IsNullable = true , Order=29)]
        public String ArrayName
        {
            get  {
         if (!IsPopulated(ARRAY_NAME))
                    throw new MissingFieldException(ARRAY_NAME);
                return array_nameField; }
            set { if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Disk).Name);
                array_nameField = value; }
        }

        /// <summary>
        /// ArrayId is text, while RaidId above is a Nullable&lt;long&gt;, and this class does not
        /// relate the two.
        /// </summary>
        protected  String array_idField;

        [XmlElement(ElementName = "array_id", IsNullable = true , Order=30)]
        public String ArrayId
        {
            get  {
         if (!IsPopulated(ARRAY_ID))
                    throw new MissingFieldException(ARRAY_ID);
                return array_idField; }
            set { if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Disk).Name);
                array_idField = value; }
        }

        protected  Nullable < bool> partial_response_okField;

        /// <summary>
        /// Order 31 is the highest value in use, and XmlSerializer emits elements in ascending
        /// Order, so this element is written last.
        /// </summary>
        [XmlElement(ElementName = "partial_response_ok", IsNullable = true , Order=31)]
        public Nullable < bool> PartialResponseOk
        {
            get  {
         if (!IsPopulated(PARTIAL_RESPONSE_OK))
                    throw new MissingFieldException(PARTIAL_RESPONSE_OK);
                return partial_response_okField; }
            set { if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Disk).Name);
                partial_response_okField = value; }
        }





        //-----------------------------------------------------------------------
        // Boilerplate stuffs
        //-----------------------------------------------------------------------

    public override bool Equals(Object thatobject) {
            // A null argument, or any other runtime type including a subclass of Disk, returns
            // false before the cast, so the cast below cannot fail.
            if ((thatobject == null) 
                || ((this.GetType() != thatobject.GetType())))
            return false;

            // Every comparison below reads the backing fields, so an unpopulated field does not
            // throw.
            Disk that = (Disk)thatobject;
            // Fields are compared one at a time in declaration order, and the first difference
            // returns false. Neither IsPopulated nor any base-class state takes part. Two Disks
            // with equal field values but different populated keys therefore compare equal.
            if (!CompareBaseTypes(this.idField, that.idField))
                return false;
            if (!CompareBaseTypes(this.is_dfcField, that.is_dfcField))
                return false;
            if (!CompareBaseTypes(this.serialField, that.serialField))
                return false;
            if (!CompareBaseTypes(this.pathField, that.pathField))
                return false;
            if (!CompareBaseTypes(this.shelf_serialField, that.shelf_serialField))
                return false;
            if (!CompareBaseTypes(this.shelf_locationField, that.shelf_locationField))
                return false;
            if (!CompareBaseTypes(this.shelf_idField, that.shelf_idField))
                return false;
            if (!CompareBaseTypes(this.shelf_location_idField, that.shelf_location_idField))
                return false;
            if (!CompareBaseTypes(this.vshelf_idField, that.vshelf_idField))
                return false;
            if (!CompareBaseTypes(this.slotField, that.slotField))
                return false;
            if (!CompareBaseTypes(this.bankField, that.bankField))
                return false;
            if (!CompareBaseTypes(this.modelField, that.modelField))
                return false;
            if (!CompareBaseTypes(this.vendorField, that.vendorField))
                return false;
            if (!CompareBaseTypes(this.firmware_versionField, that.firmware_versionField))
                return false;
            if (!CompareBaseTypes(this.hbaField, that.hbaField))
                return false;
            if (!CompareBaseTypes(this.portField, that.portField))
                return false;
            if (!CompareBaseTypes(this.sizeField, that.sizeField))
                return false;
            if (!CompareBaseTypes(this.stateField, that.stateField))
                return false;
            if (!CompareBaseTypes(this.typeField, that.typeField))
                return false;
            if (!CompareBaseTypes(this.block_typeField, that.block_typeField))
                return false;
            if (!CompareBaseTypes(this.raid_idField, that.raid_idField))
                return false;
            if (!CompareBaseTypes(this.raid_resync_percentField, that.raid_resync_percentField))
                return false;
            if (!CompareBaseTypes(this.raid_resync_current_speedField, that.raid_resync_current_speedField))
                return false;
            if (!CompareBaseTypes(this.raid_resync_average_speedField, that.raid_resync_average_speedField))
                return false;
            if (!CompareBaseTypes(this.raid_stateField, that.raid_stateField))
                return false;
            if (!CompareBaseTypes(this.disk_internal_stat_1Field, that.disk_internal_stat_1Field))
                return false;
            // The list is the one field compared through CompareListType instead of
            // CompareBaseTypes.
            if (!this.CompareListType<NsDiskSmartAttribute>(this.smart_attribute_listField, that.smart_attribute_listField))
                return false;
            if (!CompareBaseTypes(this.disk_opField, that.disk_opField))
                return false;
            if (!CompareBaseTypes(this.forceField, that.forceField))
                return false;
            if (!CompareBaseTypes(this.array_nameField, that.array_nameField))
                return false;
            if (!CompareBaseTypes(this.array_idField, that.array_idField))
                return false;
            if (!CompareBaseTypes(this.partial_response_okField, that.partial_response_okField))
                return false;

            // Reached only when all 32 fields matched.
            return true;
        }

    /// <summary>
    /// Reads the backing fields directly, so it never throws on unpopulated fields.
    /// The anonymous type combines its members' own hash codes, so the list contributes its item
    /// count.
    /// </summary>
    public override int GetHashCode() {
          // Any field added to Equals should also be added to this anonymous type. A field hashed
          // here but not compared in Equals would let equal objects get different hash codes. The
          // count member maps a null list and an empty list to the same value, 0.
          return new { idField , is_dfcField , serialField , pathField , shelf_serialField , shelf_locationField , shelf_idField , shelf_location_idField , vshelf_idField , slotField , bankField , modelField , vendorField , firmware_versionField , hbaField , portField , sizeField , stateField , typeField , block_typeField , raid_idField , raid_resync_percentField , raid_resync_current_speedField , raid_resync_average_speedField , raid_stateField , disk_internal_stat_1Field , smart_attribute_listCount = (smart_attribute_listField == null ? 0 : smart_attribute_listField.Count) , disk_opField , forceField , array_nameField , array_idField , partial_response_okField }.GetHashCode();
        }

        /// <summary>
        /// Uses a comma separator. appendFields does the work and returns the same builder.
        /// </summary>
        public override String ToString() {
            StringBuilder buf = new StringBuilder();
            // A separator follows every populated field except partial_response_ok. When that key
            // is not populated, the text therefore ends with a separator.
            appendFields(buf, StringConstants.STR_COMMA);
            return buf.ToString();
        }

        /// <summary>
        /// Walks the 32 keys in XML order. For each key IsPopulated accepts, it appends the key,
        /// the STR_equal constant, the value text and FieldSeparator. Worked trace with only id
        /// "d1" and is_dfc true populated: id, STR_equal, d1, separator, is_dfc, STR_equal, True,
        /// separator.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buf, String FieldSeparator) {
            // Each block tests IsPopulated before appending anything. An unpopulated key is left
            // out entirely rather than printed as STR_null.
            if (IsPopulated(Disk.ID)) {
            buf.Append(Disk.ID);
            buf.Append(StringConstants.STR_equal);
            // Convert.ToString returns null for a null string, so this explicit test is what puts
            // STR_null in the text.
            buf.Append((this.idField==null?StringConstants.STR_null:Convert.ToString(this.idField)));
            buf.Append(FieldSeparator);
            }
            if (IsPopulated(Disk.IS_DFC)) {
            buf.Append(Disk.IS_DFC);
            buf.Append(StringConstants.STR_equal);
            // Nullable<bool>.ToString prints True or False. A Nullable with no value would print
            // an empty string, which the test replaces with STR_null.
            buf.Append(this.is_dfcField==null?StringConstants.STR_null:this.is_dfcField.ToString());
            buf.Append(FieldSeparator);
            }
            if (IsPopulated(Disk.SERIAL)) {
            buf.Append(Disk.SERIAL);
            buf.Append(StringConstants.STR_equal);
            buf.Append((this.serialField==null?StringConstants.STR_null:Convert.ToString(this.serialField)));
            buf.Append(FieldSeparator);
            }
            if (IsPopulated(Disk.PATH)) {
            buf.Append(Disk.PATH);
            buf.Append(StringConstants.STR_equal);
            buf.Append((this.pathField==null?StringConstants.STR_null:Convert.ToString(this.pathField)));
            buf.Append(FieldSeparator);
            }
            if (IsPopulated(Disk.SHELF_SERIAL)) {
            buf.Append(Disk.SHELF_SERIAL);
            buf.Append(StringConstants.STR_equal);
            buf.Append((this.shelf_serialField==null?StringConstants.STR_null:Convert.ToString(this.shelf_serialField)));
            buf.Append(FieldSeparator);
            }
            if (IsPopulated(Disk.SHELF_LOCATION)) {
            buf.Append(Disk.SHELF_LOCATION);
            buf.Append(StringConstants.STR_equal);
            buf.Append((this.shelf_locationField==null?StringConstants.STR_null:Convert.ToString(this.shelf_locationField)));
            buf.Append(FieldSeparator);
            }
            if (IsPopulated(Disk.SHELF_ID)) {
            buf.Append(Disk.SHELF_ID);
            buf.Append(StringConstants.STR_equal);
            buf.Append((this.shelf_idField==null?StringConstants.STR_null:Convert.ToString(this.shelf_idField)));
            buf.Append(FieldSeparator);
            }
            if (IsPopulated(Disk.SHELF_LOCATION_ID)) {
            buf.Append(Disk.SHELF_LOCATION_ID);
            buf.Append(StringConstants.STR_equal);
            buf.Append(this.shelf_location_idField==null?StringConstants.STR_null:this.shelf_location_idField.ToString());
            buf.Append(FieldSeparator);
            }
            if (IsPopulated(Disk.VSHELF_ID)) {
            buf.Append(Disk.VSHELF_ID);
            buf.Append(StringConstants.STR_equal);
            buf.Append(this.vshelf_idField==null?StringConstants.STR_null:this.vshelf_idField.ToString());
            buf.Append(FieldSeparator);
            }
            if (IsPopulated(Disk.SLOT)) {
            buf.Append(Disk.SLOT);
            buf.Append(StringConstants.STR_equal);
            // A long prints through its own ToString; for example, slot 3 gives slot, STR_equal,
            // 3, separator.
            buf.Append(this.slotField==null?StringConstants.STR_null:this.slotField.ToString());
            buf.Append(FieldSeparator);
            }
            if (IsPopulated(Disk.BANK)) {
            buf.Append(Disk.BANK);
            buf.Append(StringConstants.STR_equal);
            buf.Append(this.bankField==null?StringConstants.STR_null:this.bankField.ToString());
            buf.Append(FieldSeparator);
            }
            if (IsPopulated(Disk.MODEL)) {
            buf.Append(Disk.MODEL);
            buf.Append(StringConstants.STR_equal);
            buf.Append((this.modelField==null?StringConstants.STR_null:Convert.ToString(this.modelField)));
            buf.Append(FieldSeparator);
            }
            if (IsPopulated(Disk.VENDOR)) {
            buf.Append(Disk.VENDOR);
            buf.Append(StringConstants.STR_equal);
            buf.Append((this.vendorField==null?StringConstants.STR_null:Convert.ToString(this.vendorField)));
            buf.Append(FieldSeparator);
            }
            if (IsPopulated(Disk.FIRMWARE_VERSION)) {
            buf.Append(Disk.FIRMWARE_VERSION);
            buf.Append(StringConstants.STR_equal);
            buf.Append((this.firmware_versionField==null?StringConstants.STR_null:Convert.ToString(this.firmware_versionField)));
            buf.Append(FieldSeparator);
            }
            if (IsPopulated(Disk.HBA)) {
            buf.Append(Disk.HBA);
            buf.Append(StringConstants.STR_equal);
            buf.Append(this.hbaField==null?StringConstants.STR_null:this.hbaField.ToString());
            buf.Append(FieldSeparator);
            }
            if (IsPopulated(Disk.PORT)) {
            buf.Append(Disk.PORT);
            buf.Append(StringConstants.STR_equal);
            buf.Append(this.portField==null?StringConstants.STR_null:this.portField.ToString());
            buf.Append(FieldSeparator);
            }
            if (IsPopulated(Disk.SIZE)) {
            buf.Append(Disk.SIZE);
            buf.Append(StringConstants.STR_equal);
            buf.Append(this.sizeField==null?StringConstants.STR_null:this.sizeField.ToString());
            buf.Append(FieldSeparator);
            }
            if (IsPopulated(Disk.STATE)) {
            buf.Append(Disk.STATE);
            buf.Append(StringConstants.STR_equal);
            // An enum value prints as its member name, and a value with no named member prints as
            // its number instead.
            buf.Append(this.stateField==null?StringConstants.STR_null:this.stateField.ToString());
            buf.Append(FieldSeparator);
            }
            if (IsPopulated(Disk.TYPE)) {
            buf.Append(Disk.TYPE);
            buf.Append(StringConstants.STR_equal);
            buf.Append(this.typeField==null?StringConstants.STR_null:this.typeField.ToString());
            buf.Append(FieldSeparator);
            }
            if (IsPopulated(Disk.BLOCK_TYPE)) {
            buf.Append(Disk.BLOCK_TYPE);
            buf.Append(StringConstants.STR_equal);
            buf.Append(this.block_typeField==null?StringConstants.STR_null:this.block_typeField.ToString());
            buf.Append(FieldSeparator);
            }
            if (IsPopulated(Disk.RAID_ID)) {
            buf.Append(Disk.RAID_ID);
            buf.Append(StringConstants.STR_equal);
            buf.Append(this.raid_idField==null?StringConstants.STR_null:this.raid_idField.ToString());
            buf.Append(FieldSeparator);
            }
            if (IsPopulated(Disk.RAID_RESYNC_PERCENT)) {
            buf.Append(Disk.RAID_RESYNC_PERCENT);
            buf.Append(StringConstants.STR_equal);
            buf.Append(this.raid_resync_percentField==null?StringConstants.STR_null:this.raid_resync_percentField.ToString());
            buf.Append(FieldSeparator);
            }
            if (IsPopulated(Disk.RAID_RESYNC_CURRENT_SPEED)) {
            buf.Append(Disk.RAID_RESYNC_CURRENT_SPEED);
            buf.Append(StringConstants.STR_equal);
            buf.Append(this.raid_resync_current_speedField==null?StringConstants.STR_null:this.raid_resync_current_speedField.ToString());
            buf.Append(FieldSeparator);
            }
            if (IsPopulated(Disk.RAID_RESYNC_AVERAGE_SPEED)) {
            buf.Append(Disk.RAID_RESYNC_AVERAGE_SPEED);
            buf.Append(StringConstants.STR_equal);
            buf.Append(this.raid_resync_average_speedField==null?StringConstants.STR_null:this.raid_resync_average_speedField.ToString());
            buf.Append(FieldSeparator);
            }
            if (IsPopulated(Disk.RAID_STATE)) {
            buf.Append(Disk.RAID_STATE);
            buf.Append(StringConstants.STR_equal);
            buf.Append(this.raid_stateField==null?StringConstants.STR_null:this.raid_stateField.ToString());
            buf.Append(FieldSeparator);
            }
            if (IsPopulated(Disk.DISK_INTERNAL_STAT_1)) {
            buf.Append(Disk.DISK_INTERNAL_STAT_1);
            buf.Append(StringConstants.STR_equal);
            buf.Append((this.disk_internal_stat_1Field==null?StringConstants.STR_null:Convert.ToString(this.disk_internal_stat_1Field)));
            buf.Append(FieldSeparator);
            }
            if (IsPopulated(Disk.SMART_ATTRIBUTE_LIST)) {
            buf.Append(Disk.SMART_ATTRIBUTE_LIST);
            buf.Append(StringConstants.STR_equal);
            // After the null test, the list is passed to Convert.ToString as a single object; its
            // items are not visited one by one here.
            buf.Append((this.smart_attribute_listField==null?StringConstants.STR_null:Convert.ToString(this.smart_attribute_listField)));
            buf.Append(FieldSeparator);
            }
            if (IsPopulated(Disk.DISK_OP)) {
            buf.Append(Disk.DISK_OP);
            buf.Append(StringConstants.STR_equal);
            buf.Append(this.disk_opField==null?StringConstants.STR_null:this.disk_opField.ToString());
            buf.Append(FieldSeparator);
            }
            if (IsPopulated(Disk.FORCE)) {
            buf.Append(Disk.FORCE);
            buf.Append(StringConstants.STR_equal);
            buf.Append(this.forceField==null?StringConstants.STR_null:this.forceField.ToString());
            buf.Append(FieldSeparator);
            }
            if (IsPopulated(Disk.ARRAY_NAME)) {
            buf.Append(Disk.ARRAY_NAME);
            buf.Append(StringConstants.STR_equal);
            buf.Append((this.array_nameField==null?StringConstants.STR_null:Convert.ToString(this.array_nameField)));
            buf.Append(FieldSeparator);
            }
            if (IsPopulated(Disk.ARRAY_ID)) {
            buf.Append(Disk.ARRAY_ID);
            buf.Append(StringConstants.STR_equal);
            buf.Append((this.array_idField==null?StringConstants.STR_null:Convert.ToString(this.array_idField)));
            buf.Append(FieldSeparator);
            }
            // No separator follows this last entry, unlike every block above it.
            if (IsPopulated(Disk.PARTIAL_RESPONSE_OK)) {
            buf.Append(Disk.PARTIAL_RESPONSE_OK);
            buf.Append(StringConstants.STR_equal);
            buf.Append(this.partial_response_okField==null?StringConstants.STR_null:this.partial_response_okField.ToString());
            }
            // Returning the builder lets a caller chain further appends. ToString ignores the
            // return value and reads buf directly.
            return buf;
        }
    }   
}
