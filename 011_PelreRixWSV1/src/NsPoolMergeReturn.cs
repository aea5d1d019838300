/*
 * Defines a serializable record of 35 values: counts, capacities, byte usages, ratios, flags,
 * names and four lists of array or volume summaries, each kept in a nullable backing field. Every
 * value is exposed through a property keyed by a snake_case string constant. Reads call
 * IsPopulated with that key and throw MissingFieldException when it fails. Writes call IsImmutable
 * and throw ImmutableObjectException when it holds. XmlSerializer maps each property to an element
 * of the same name in a fixed order from 0 to 34. Equals, GetHashCode and ToString read the
 * backing fields directly, so they work on partly populated objects, and ToString prints only
 * populated keys.
 */
namespace PelreRix.WS.V1
{
    using System;
    using System.Xml;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.Text;
    using System.Collections.Generic;
    using PelreRix.WS.V1;
    using Restsharp = RestSharp;


    /// <summary>
    /// Serializable lets runtime formatters copy the protected backing fields directly, which
    /// passes by the property checks. XmlSerializer instead works through the public properties, so
    /// it triggers the getter guard when writing and the setter guard when reading.
    /// </summary>
    [Serializable()]
    public class NsPoolMergeReturn : GroupMgmtObject
    {
        /// <summary>
        /// Each key serves three roles: it is the argument to IsPopulated in its getter, the
        /// MissingFieldException message, and the label ToString prints. Because these are static
        /// readonly and not const, they cannot appear in attribute arguments. Each XmlElement
        /// therefore repeats the same text as a literal, and renaming a key means changing both
        /// places.
        /// </summary>
        public static readonly string SNAPCOLL_COUNT = "snapcoll_count";
        public static readonly string ARRAY_LIST = "array_list";
        public static readonly string ARRAY_COUNT = "array_count";
        public static readonly string UNASSIGNED_ARRAY_LIST = "unassigned_array_list";
        public static readonly string ALL_FLASH = "all_flash";
        public static readonly string CACHE_CAPACITY = "cache_capacity";
        public static readonly string CAPACITY = "capacity";
        public static readonly string COMPRESSED_SNAP_USAGE_BYTES = "compressed_snap_usage_bytes";
        public static readonly string COMPRESSED_VOL_USAGE_BYTES = "compressed_vol_usage_bytes";
        public static readonly string COMPRESSION_RATIO = "compression_ratio";
        public static readonly string CREATION_TIME = "creation_time";
        public static readonly string DEDUPE_RATIO = "dedupe_ratio";
        public static readonly string DESCRIPTION = "description";
        public static readonly string FREE_SPACE = "free_space";
        public static readonly string FULL_NAME = "full_name";
        public static readonly string ID = "id";
        /// <summary>
        /// DEDUPE_ENABLED sits between ID and LAST_MODIFIED, not next to DEDUPE_RATIO. The field,
        /// the constructor parameter, XML Order 16, the Equals check and the ToString entry all use
        /// that same position.
        /// </summary>
        public static readonly string DEDUPE_ENABLED = "dedupe_enabled";
        public static readonly string LAST_MODIFIED = "last_modified";
        public static readonly string NAME = "name";
        public static readonly string PINNABLE_CACHE_CAPACITY = "pinnable_cache_capacity";
        public static readonly string PINNED_CACHE_CAPACITY = "pinned_cache_capacity";
        public static readonly string PINNED_VOL_LIST = "pinned_vol_list";
        public static readonly string SAVINGS_COMPRESSION = "savings_compression";
        public static readonly string SAVINGS_DEDUPE = "savings_dedupe";
        public static readonly string SEARCH_NAME = "search_name";
        public static readonly string SNAP_COMPRESSION_RATIO = "snap_compression_ratio";
        /// <summary>
        /// SNAP_COUNT is a separate key from SNAPCOLL_COUNT at the top. The two map to different
        /// fields and different XML elements, Order 26 and Order 0.
        /// </summary>
        public static readonly string SNAP_COUNT = "snap_count";
        public static readonly string UNCOMPRESSED_SNAP_USAGE_BYTES = "uncompressed_snap_usage_bytes";
        public static readonly string UNCOMPRESSED_VOL_USAGE_BYTES = "uncompressed_vol_usage_bytes";
        public static readonly string UNUSED_RESERVE = "unused_reserve";
        public static readonly string USAGE = "usage";
        public static readonly string USAGE_VALID = "usage_valid";
        public static readonly string VOL_COMPRESSION_RATIO = "vol_compression_ratio";
        public static readonly string VOL_COUNT = "vol_count";
        public static readonly string VOL_LIST = "vol_list";

        /// <summary>
        /// Every backing field is a reference type or a Nullable. A populated key can therefore
        /// still hold no value, and the getter then returns null without throwing. The fields are
        /// protected, so a derived class can assign them without going through the IsImmutable
        /// check in the setters.
        /// </summary>
        protected Nullable<long> snapcoll_countField;
        /// <summary>
        /// This holds NsArrayDetail elements, while unassigned_array_listField holds
        /// NsArraySummary. Like the other two list fields, it is compared through CompareListType
        /// in Equals and passed through ListCountHash in GetHashCode.
        /// </summary>
        protected List<PelreRix.WS.V1.NsArrayDetail> array_listField;
        protected Nullable<long> array_countField;
        protected List<PelreRix.WS.V1.NsArraySummary> unassigned_array_listField;
        protected Nullable<bool> all_flashField;
        protected Nullable<long> cache_capacityField;
        protected Nullable<long> capacityField;
        protected Nullable<long> compressed_snap_usage_bytesField;
        protected Nullable<long> compressed_vol_usage_bytesField;
        /// <summary>
        /// The ratio fields are double and the byte, capacity and count fields are long. None of
        /// them is computed from another field anywhere in this class.
        /// </summary>
        protected Nullable<double> compression_ratioField;
        /// <summary>
        /// The creation and modification times are plain long values, not DateTime, and ToString
        /// prints them as raw numbers.
        /// </summary>
        protected Nullable<long> creation_timeField;
        protected Nullable<double> dedupe_ratioField;
        /// <summary>
        /// The string fields use a null reference for no value. XmlSerializer with IsNullable
        /// writes null as an element marked xsi:nil and an empty string as an empty element, so the
        /// two stay distinct after a round trip.
        /// </summary>
        protected string descriptionField;
        protected Nullable<long> free_spaceField;
        protected string full_nameField;
        protected string idField;
        protected Nullable<bool> dedupe_enabledField;
        protected Nullable<long> last_modifiedField;
        protected string nameField;
        protected Nullable<long> pinnable_cache_capacityField;
        protected Nullable<long> pinned_cache_capacityField;
        /// <summary>
        /// pinned_vol_listField and vol_listField share the element type NsVolumeSummary but are
        /// independent lists. Nothing here keeps one a subset of the other.
        /// </summary>
        protected List<PelreRix.WS.V1.NsVolumeSummary> pinned_vol_listField;
        protected Nullable<long> savings_compressionField;
        protected Nullable<long> savings_dedupeField;
        protected string search_nameField;
        protected Nullable<double> snap_compression_ratioField;
        protected Nullable<long> snap_countField;
        protected Nullable<long> uncompressed_snap_usage_bytesField;
        protected Nullable<long> uncompressed_vol_usage_bytesField;
        protected Nullable<long> unused_reserveField;
        protected Nullable<long> usageField;
        protected Nullable<bool> usage_validField;
        protected Nullable<double> vol_compression_ratioField;
        protected Nullable<long> vol_countField;
        protected List<PelreRix.WS.V1.NsVolumeSummary> vol_listField;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor so it can create an instance
        /// before assigning properties. This one leaves every backing field null.
        /// </summary>
        public NsPoolMergeReturn()
        {
        }

        /// <summary>
        /// Takes one argument per backing field, in declaration order, so a caller passes 35
        /// positional arguments. Many share a type, such as Nullable&lt;long&gt;, so a shifted
        /// argument still compiles but lands in the wrong field. Adding a field means inserting a
        /// parameter at the matching position.
        /// </summary>
        public NsPoolMergeReturn(
                    Nullable<long> snapcoll_countField,
                    List<PelreRix.WS.V1.NsArrayDetail> array_listField,
                    Nullable<long> array_countField,
                    List<PelreRix.WS.V1.NsArraySummary> unassigned_array_listField,
                    Nullable<bool> all_flashField,
                    Nullable<long> cache_capacityField,
                    Nullable<long> capacityField,
                    Nullable<long> compressed_snap_usage_bytesField,
                    Nullable<long> compressed_vol_usage_bytesField,
                    Nullable<double> compression_ratioField,
                    Nullable<long> creation_timeField,
                    Nullable<double> dedupe_ratioField,
                    string descriptionField,
                    Nullable<long> free_spaceField,
                    string full_nameField,
                    string idField,
                    Nullable<bool> dedupe_enabledField,
                    Nullable<long> last_modifiedField,
                    string nameField,
                    Nullable<long> pinnable_cache_capacityField,
                    Nullable<long> pinned_cache_capacityField,
                    List<PelreRix.WS.V1.NsVolumeSummary> pinned_vol_listField,
                    Nullable<long> savings_compressionField,
                    Nullable<long> savings_dedupeField,
                    string search_nameField,
                    Nullable<double> snap_compression_ratioField,
                    Nullable<long> snap_countField,
                    Nullable<long> uncompressed_snap_usage_bytesField,
                    Nullable<long> uncompressed_vol_usage_bytesField,
                    Nullable<long> unused_reserveField,
                    Nullable<long> usageField,
                    Nullable<bool> usage_validField,
                    Nullable<double> vol_compression_ratioField,
                    Nullable<long> vol_countField,
                    List<PelreRix.WS.V1.NsVolumeSummary> vol_listField)
        {
              // The parameters carry the same names as the fields, so this. is needed to reach the
              // field. Without it, each statement would assign the parameter to itself and leave
              // the field null.
              this.snapcoll_countField = snapcoll_countField;
              // A List argument is stored by reference, so later changes the caller makes to that
              // list also show up in this object.
              this.array_listField = array_listField;
              this.array_countField = array_countField;
              this.unassigned_array_listField = unassigned_array_listField;
              this.all_flashField = all_flashField;
              this.cache_capacityField = cache_capacityField;
              this.capacityField = capacityField;
              this.compressed_snap_usage_bytesField = compressed_snap_usage_bytesField;
              this.compressed_vol_usage_bytesField = compressed_vol_usage_bytesField;
              this.compression_ratioField = compression_ratioField;
              this.creation_timeField = creation_timeField;
              this.dedupe_ratioField = dedupe_ratioField;
              this.descriptionField = descriptionField;
              this.free_spaceField = free_spaceField;
              this.full_nameField = full_nameField;
              // Unlike the setters, these assignments skip the IsImmutable check.
              this.idField = idField;
              this.dedupe_enabledField = dedupe_enabledField;
              this.last_modifiedField = last_modifiedField;
              this.nameField = nameField;
              this.pinnable_cache_capacityField = pinnable_cache_capacityField;
              this.pinned_cache_capacityField = pinned_cache_capacityField;
              this.pinned_vol_listField = pinned_vol_listField;
              this.savings_compressionField = savings_compressionField;
              this.savings_dedupeField = savings_dedupeField;
              this.search_nameField = search_nameField;
              this.snap_compression_ratioField = snap_compression_ratioField;
              this.snap_countField = snap_countField;
              this.uncompressed_snap_usage_bytesField = uncompressed_snap_usage_bytesField;
              this.uncompressed_vol_usage_bytesField = uncompressed_vol_usage_bytesField;
              this.unused_reserveField = unused_reserveField;
              this.usageField = usageField;
              this.usage_validField = usage_validField;
              this.vol_compression_ratioField = vol_compression_ratioField;
              this.vol_countField = vol_countField;
              // No key is marked populated here, so after construction every getter still depends
              // on what IsPopulated reports for its key.
              this.vol_listField = vol_listField;
        }

        /// <summary>
        /// IsNullable = true makes XmlSerializer write a null value as an element marked xsi:nil
        /// instead of leaving it out. Order 0 places snapcoll_count first in the element sequence.
        /// </summary>
        [XmlElement(ElementName = "snapcoll_count", IsNullable = true, Order = 0)]
        public Nullable<long> SnapcollCount
        {
            // A key that is not populated throws MissingFieldException with the key as its
            // message. A populated key holding null returns null, so an absent value and an empty
            // value reach the caller in different ways.
            get
            {
                if (!IsPopulated(SNAPCOLL_COUNT))
                {
                    throw new MissingFieldException(SNAPCOLL_COUNT);
                }

                return this.snapcoll_countField;
            }
            // The immutability check comes before the assignment, so a rejected write leaves the
            // old value in place. Nothing in this setter changes which keys count as populated.
            set
            {
                if (this.IsImmutable())
                {
                    // typeof is resolved at compile time, so an instance of a derived class still
                    // reports NsPoolMergeReturn as the type name.
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.snapcoll_countField = value;
            }
            
        }

        /// <summary>
        /// Once Order is set on one member, XmlSerializer requires it on every serialized member.
        /// Any new property needs an Order value too, and deserialization expects the elements in
        /// this order.
        /// </summary>
        [XmlElement(ElementName = "array_list", IsNullable = true, Order = 1)]
        public List<PelreRix.WS.V1.NsArrayDetail> ArrayList
        {
            // XmlSerializer calls getters when writing. Serializing an object whose array_list key
            // is not populated therefore throws, and the serializer wraps that in an
            // InvalidOperationException.
            get
            {
                if (!IsPopulated(ARRAY_LIST))
                {
                    throw new MissingFieldException(ARRAY_LIST);
                }

                // The stored list reference is returned, so adding or removing items through it
                // changes this object's state. The immutability check guards only the setter, not
                // the list contents.
                return this.array_listField;
            }
            // Replaces the whole list reference. A null value is accepted, and ToString later
            // prints it as StringConstants.STR_null.
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.array_listField = value;
            }
            
        }

        /// <summary>
        /// No code here ties ArrayCount to ArrayList.Count. For example, a count of 2 is accepted
        /// alongside a list of 3 items.
        /// </summary>
        [XmlElement(ElementName = "array_count", IsNullable = true, Order = 2)]
        public Nullable<long> ArrayCount
        {
            get
            {
                if (!IsPopulated(ARRAY_COUNT))
                {
                    throw new MissingFieldException(ARRAY_COUNT);
                }

                return this.array_countField;
            }
            // The same guard pattern as every other setter: IsImmutable is checked first, then the
            // backing field is overwritten.
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.array_countField = value;
            }
            
        }

        /// <summary>
        /// Order 3 places this element after array_count. Its element type is NsArraySummary, not
        /// the NsArrayDetail used by ArrayList.
        /// </summary>
        [XmlElement(ElementName = "unassigned_array_list", IsNullable = true, Order = 3)]
        public List<PelreRix.WS.V1.NsArraySummary> UnassignedArrayList
        {
            get
            {
                if (!IsPopulated(UNASSIGNED_ARRAY_LIST))
                {
                    throw new MissingFieldException(UNASSIGNED_ARRAY_LIST);
                }

                // Like ArrayList, this returns the live list reference, not a copy.
                return this.unassigned_array_listField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.unassigned_array_listField = value;
            }
            
        }

        /// <summary>
        /// As a Nullable&lt;bool&gt;, AllFlash has three distinct states: null, true and false.
        /// ToString prints True or False for a value and STR_null otherwise.
        /// </summary>
        [XmlElement(ElementName = "all_flash", IsNullable = true, Order = 4)]
        public Nullable<bool> AllFlash
        {
            get
            {
                if (!IsPopulated(ALL_FLASH))
                {
                    throw new MissingFieldException(ALL_FLASH);
                }

                return this.all_flashField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.all_flashField = value;
            }
            
        }

        /// <summary>
        /// CacheCapacity, PinnableCacheCapacity and PinnedCacheCapacity are separate stored longs.
        /// Setting one does not adjust or check the others.
        /// </summary>
        [XmlElement(ElementName = "cache_capacity", IsNullable = true, Order = 5)]
        public Nullable<long> CacheCapacity
        {
            get
            {
                if (!IsPopulated(CACHE_CAPACITY))
                {
                    throw new MissingFieldException(CACHE_CAPACITY);
                }

                return this.cache_capacityField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.cache_capacityField = value;
            }
            
        }

        /// <summary>
        /// Order 6 puts capacity between cache_capacity at 5 and compressed_snap_usage_bytes at 7.
        /// Capacity, FreeSpace, Usage and UnusedReserve are not checked against each other.
        /// </summary>
        [XmlElement(ElementName = "capacity", IsNullable = true, Order = 6)]
        public Nullable<long> Capacity
        {
            get
            {
                if (!IsPopulated(CAPACITY))
                {
                    throw new MissingFieldException(CAPACITY);
                }

                return this.capacityField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.capacityField = value;
            }
            
        }

        /// <summary>
        /// The compressed snapshot byte count pairs with the uncompressed one at Order 27, but each
        /// is stored as given.
        /// </summary>
        [XmlElement(ElementName = "compressed_snap_usage_bytes", IsNullable = true, Order = 7)]
        public Nullable<long> CompressedSnapUsageBytes
        {
            get
            {
                if (!IsPopulated(COMPRESSED_SNAP_USAGE_BYTES))
                {
                    throw new MissingFieldException(COMPRESSED_SNAP_USAGE_BYTES);
                }

                return this.compressed_snap_usage_bytesField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.compressed_snap_usage_bytesField = value;
            }
            
        }

        /// <summary>
        /// Same pattern as the snapshot byte count, for the compressed_vol_usage_bytes key at Order
        /// 8.
        /// </summary>
        [XmlElement(ElementName = "compressed_vol_usage_bytes", IsNullable = true, Order = 8)]
        public Nullable<long> CompressedVolUsageBytes
        {
            get
            {
                if (!IsPopulated(COMPRESSED_VOL_USAGE_BYTES))
                {
                    throw new MissingFieldException(COMPRESSED_VOL_USAGE_BYTES);
                }

                return this.compressed_vol_usage_bytesField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.compressed_vol_usage_bytesField = value;
            }
            
        }

        /// <summary>
        /// CompressionRatio is a stored value and is not derived from the byte-count fields.
        /// Changing the compressed or uncompressed byte counts leaves it as it was.
        /// </summary>
        [XmlElement(ElementName = "compression_ratio", IsNullable = true, Order = 9)]
        public Nullable<double> CompressionRatio
        {
            get
            {
                if (!IsPopulated(COMPRESSION_RATIO))
                {
                    throw new MissingFieldException(COMPRESSION_RATIO);
                }

                return this.compression_ratioField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.compression_ratioField = value;
            }
            
        }

        /// <summary>
        /// The getter returns the raw long; no conversion to a date happens in this class.
        /// </summary>
        [XmlElement(ElementName = "creation_time", IsNullable = true, Order = 10)]
        public Nullable<long> CreationTime
        {
            get
            {
                if (!IsPopulated(CREATION_TIME))
                {
                    throw new MissingFieldException(CREATION_TIME);
                }

                return this.creation_timeField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.creation_timeField = value;
            }
            
        }

        /// <summary>
        /// DedupeRatio is a stored double, independent of DedupeEnabled and SavingsDedupe.
        /// </summary>
        [XmlElement(ElementName = "dedupe_ratio", IsNullable = true, Order = 11)]
        public Nullable<double> DedupeRatio
        {
            get
            {
                if (!IsPopulated(DEDUPE_RATIO))
                {
                    throw new MissingFieldException(DEDUPE_RATIO);
                }

                return this.dedupe_ratioField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.dedupe_ratioField = value;
            }
            
        }

        /// <summary>
        /// For a string, IsNullable = true keeps null distinct from "" when serialized. Null is
        /// written as an xsi:nil element, and "" as an empty element that reads back as "".
        /// </summary>
        [XmlElement(ElementName = "description", IsNullable = true, Order = 12)]
        public string Description
        {
            get
            {
                if (!IsPopulated(DESCRIPTION))
                {
                    throw new MissingFieldException(DESCRIPTION);
                }

                return this.descriptionField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.descriptionField = value;
            }
            
        }

        /// <summary>
        /// FreeSpace is stored as given; it is not computed from Capacity and Usage.
        /// </summary>
        [XmlElement(ElementName = "free_space", IsNullable = true, Order = 13)]
        public Nullable<long> FreeSpace
        {
            get
            {
                if (!IsPopulated(FREE_SPACE))
                {
                    throw new MissingFieldException(FREE_SPACE);
                }

                return this.free_spaceField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.free_spaceField = value;
            }
            
        }

        /// <summary>
        /// FullName is an independent string; it is neither built from Name nor checked against it.
        /// </summary>
        [XmlElement(ElementName = "full_name", IsNullable = true, Order = 14)]
        public string FullName
        {
            get
            {
                if (!IsPopulated(FULL_NAME))
                {
                    throw new MissingFieldException(FULL_NAME);
                }

                return this.full_nameField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.full_nameField = value;
            }
            
        }

        /// <summary>
        /// Id is compared in Equals like any other field. Two objects with the same Id but any
        /// other differing field are not equal.
        /// </summary>
        [XmlElement(ElementName = "id", IsNullable = true, Order = 15)]
        public string Id
        {
            get
            {
                if (!IsPopulated(ID))
                {
                    throw new MissingFieldException(ID);
                }

                return this.idField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.idField = value;
            }
            
        }

        /// <summary>
        /// This XML position, Order 16, matches DEDUPE_ENABLED's place in the constant and field
        /// lists, not its place beside the other dedupe values.
        /// </summary>
        [XmlElement(ElementName = "dedupe_enabled", IsNullable = true, Order = 16)]
        public Nullable<bool> DedupeEnabled
        {
            get
            {
                if (!IsPopulated(DEDUPE_ENABLED))
                {
                    throw new MissingFieldException(DEDUPE_ENABLED);
                }

                return this.dedupe_enabledField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.dedupe_enabledField = value;
            }
            
        }

        /// <summary>
        /// Order 17 puts last_modified right after dedupe_enabled.
        /// </summary>
        [XmlElement(ElementName = "last_modified", IsNullable = true, Order = 17)]
        public Nullable<long> LastModified
        {
            get
            {
                if (!IsPopulated(LAST_MODIFIED))
                {
                    throw new MissingFieldException(LAST_MODIFIED);
                }

                return this.last_modifiedField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.last_modifiedField = value;
            }
            
        }

        /// <summary>
        /// Name, FullName and SearchName are separate stored strings. Setting one does not update
        /// the others.
        /// </summary>
        [XmlElement(ElementName = "name", IsNullable = true, Order = 18)]
        public string Name
        {
            get
            {
                if (!IsPopulated(NAME))
                {
                    throw new MissingFieldException(NAME);
                }

                return this.nameField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.nameField = value;
            }
            
        }

        /// <summary>
        /// Order 19, the first of two adjacent cache-capacity values that the class keeps without
        /// comparing.
        /// </summary>
        [XmlElement(ElementName = "pinnable_cache_capacity", IsNullable = true, Order = 19)]
        public Nullable<long> PinnableCacheCapacity
        {
            get
            {
                if (!IsPopulated(PINNABLE_CACHE_CAPACITY))
                {
                    throw new MissingFieldException(PINNABLE_CACHE_CAPACITY);
                }

                return this.pinnable_cache_capacityField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.pinnable_cache_capacityField = value;
            }
            
        }

        /// <summary>
        /// Nothing here keeps PinnedCacheCapacity at or below PinnableCacheCapacity. Any pair of
        /// longs is accepted.
        /// </summary>
        [XmlElement(ElementName = "pinned_cache_capacity", IsNullable = true, Order = 20)]
        public Nullable<long> PinnedCacheCapacity
        {
            get
            {
                if (!IsPopulated(PINNED_CACHE_CAPACITY))
                {
                    throw new MissingFieldException(PINNED_CACHE_CAPACITY);
                }

                return this.pinned_cache_capacityField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.pinned_cache_capacityField = value;
            }
            
        }

        /// <summary>
        /// Shares the NsVolumeSummary element type with VolList, but XML, Equals and ToString treat
        /// the two lists separately.
        /// </summary>
        [XmlElement(ElementName = "pinned_vol_list", IsNullable = true, Order = 21)]
        public List<PelreRix.WS.V1.NsVolumeSummary> PinnedVolList
        {
            get
            {
                if (!IsPopulated(PINNED_VOL_LIST))
                {
                    throw new MissingFieldException(PINNED_VOL_LIST);
                }

                return this.pinned_vol_listField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.pinned_vol_listField = value;
            }
            
        }

        /// <summary>
        /// SavingsCompression is a stored long and is not computed from the compressed and
        /// uncompressed byte fields.
        /// </summary>
        [XmlElement(ElementName = "savings_compression", IsNullable = true, Order = 22)]
        public Nullable<long> SavingsCompression
        {
            get
            {
                if (!IsPopulated(SAVINGS_COMPRESSION))
                {
                    throw new MissingFieldException(SAVINGS_COMPRESSION);
                }

                return this.savings_compressionField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.savings_compressionField = value;
            }
            
        }

        /// <summary>
        /// Order 23, directly after savings_compression.
        /// </summary>
        [XmlElement(ElementName = "savings_dedupe", IsNullable = true, Order = 23)]
        public Nullable<long> SavingsDedupe
        {
            get
            {
                if (!IsPopulated(SAVINGS_DEDUPE))
                {
                    throw new MissingFieldException(SAVINGS_DEDUPE);
                }

                return this.savings_dedupeField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.savings_dedupeField = value;
            }
            
        }

        /// <summary>
        /// Order 24. Like the other strings, it accepts null and prints STR_null for it in
        /// ToString.
        /// </summary>
        [XmlElement(ElementName = "search_name", IsNullable = true, Order = 24)]
        public string SearchName
        {
            get
            {
                if (!IsPopulated(SEARCH_NAME))
                {
                    throw new MissingFieldException(SEARCH_NAME);
                }

                return this.search_nameField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.search_nameField = value;
            }
            
        }

        /// <summary>
        /// The snapshot and volume compression ratios are stored separately from CompressionRatio.
        /// None of the three is derived from the others here.
        /// </summary>
        [XmlElement(ElementName = "snap_compression_ratio", IsNullable = true, Order = 25)]
        public Nullable<double> SnapCompressionRatio
        {
            get
            {
                if (!IsPopulated(SNAP_COMPRESSION_RATIO))
                {
                    throw new MissingFieldException(SNAP_COMPRESSION_RATIO);
                }

                return this.snap_compression_ratioField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.snap_compression_ratioField = value;
            }
            
        }

        /// <summary>
        /// SnapCount maps to snap_count at Order 26; it is unrelated to SnapcollCount at Order 0.
        /// </summary>
        [XmlElement(ElementName = "snap_count", IsNullable = true, Order = 26)]
        public Nullable<long> SnapCount
        {
            get
            {
                if (!IsPopulated(SNAP_COUNT))
                {
                    throw new MissingFieldException(SNAP_COUNT);
                }

                return this.snap_countField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.snap_countField = value;
            }
            
        }

        /// <summary>
        /// Order 27, the uncompressed partner of compressed_snap_usage_bytes at Order 7.
        /// </summary>
        [XmlElement(ElementName = "uncompressed_snap_usage_bytes", IsNullable = true, Order = 27)]
        public Nullable<long> UncompressedSnapUsageBytes
        {
            get
            {
                if (!IsPopulated(UNCOMPRESSED_SNAP_USAGE_BYTES))
                {
                    throw new MissingFieldException(UNCOMPRESSED_SNAP_USAGE_BYTES);
                }

                return this.uncompressed_snap_usage_bytesField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.uncompressed_snap_usage_bytesField = value;
            }
            
        }

        /// <summary>
        /// Order 28, the uncompressed partner of compressed_vol_usage_bytes at Order 8.
        /// </summary>
        [XmlElement(ElementName = "uncompressed_vol_usage_bytes", IsNullable = true, Order = 28)]
        public Nullable<long> UncompressedVolUsageBytes
        {
            get
            {
                if (!IsPopulated(UNCOMPRESSED_VOL_USAGE_BYTES))
                {
                    throw new MissingFieldException(UNCOMPRESSED_VOL_USAGE_BYTES);
                }

                return this.uncompressed_vol_usage_bytesField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.uncompressed_vol_usage_bytesField = value;
            }
            
        }

        /// <summary>
        /// UnusedReserve is stored as given, with no relation to Capacity or Usage enforced here.
        /// </summary>
        [XmlElement(ElementName = "unused_reserve", IsNullable = true, Order = 29)]
        public Nullable<long> UnusedReserve
        {
            get
            {
                if (!IsPopulated(UNUSED_RESERVE))
                {
                    throw new MissingFieldException(UNUSED_RESERVE);
                }

                return this.unused_reserveField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.unused_reserveField = value;
            }
            
        }

        /// <summary>
        /// The Usage getter does not consult UsageValid. It returns the stored value whatever that
        /// flag holds.
        /// </summary>
        [XmlElement(ElementName = "usage", IsNullable = true, Order = 30)]
        public Nullable<long> Usage
        {
            get
            {
                if (!IsPopulated(USAGE))
                {
                    throw new MissingFieldException(USAGE);
                }

                return this.usageField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.usageField = value;
            }
            
        }

        /// <summary>
        /// UsageValid is a separate three-state flag, written and read independently of Usage.
        /// </summary>
        [XmlElement(ElementName = "usage_valid", IsNullable = true, Order = 31)]
        public Nullable<bool> UsageValid
        {
            get
            {
                if (!IsPopulated(USAGE_VALID))
                {
                    throw new MissingFieldException(USAGE_VALID);
                }

                return this.usage_validField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.usage_validField = value;
            }
            
        }

        /// <summary>
        /// Order 32, a double printed with the current culture's decimal separator by ToString.
        /// </summary>
        [XmlElement(ElementName = "vol_compression_ratio", IsNullable = true, Order = 32)]
        public Nullable<double> VolCompressionRatio
        {
            get
            {
                if (!IsPopulated(VOL_COMPRESSION_RATIO))
                {
                    throw new MissingFieldException(VOL_COMPRESSION_RATIO);
                }

                return this.vol_compression_ratioField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.vol_compression_ratioField = value;
            }
            
        }

        /// <summary>
        /// No code here ties VolCount to VolList.Count.
        /// </summary>
        [XmlElement(ElementName = "vol_count", IsNullable = true, Order = 33)]
        public Nullable<long> VolCount
        {
            get
            {
                if (!IsPopulated(VOL_COUNT))
                {
                    throw new MissingFieldException(VOL_COUNT);
                }

                return this.vol_countField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.vol_countField = value;
            }
            
        }

        /// <summary>
        /// Order 34 makes vol_list the last element. It is also the last entry in Equals,
        /// GetHashCode and ToString.
        /// </summary>
        [XmlElement(ElementName = "vol_list", IsNullable = true, Order = 34)]
        public List<PelreRix.WS.V1.NsVolumeSummary> VolList
        {
            // As with the other list getters, an unpopulated key throws, and a populated one
            // returns the live list.
            get
            {
                if (!IsPopulated(VOL_LIST))
                {
                    throw new MissingFieldException(VOL_LIST);
                }

                return this.vol_listField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsPoolMergeReturn).Name);
                }

                this.vol_listField = value;
            }
            
        }

        /// <summary>
        /// Compares the backing fields, so Equals does not throw if any field is unpopulated on
        /// either object. Returns false for null and for any other runtime type, including
        /// subclasses.
        /// </summary>
        public override bool Equals(Object thatobject) 
        {
            if (thatobject == null || this.GetType() != thatobject.GetType()) 
            {
                return false;
            }

            // The cast cannot fail, because the exact runtime types were already matched above.
            NsPoolMergeReturn thatobj = (NsPoolMergeReturn)thatobject;
            // Fields are compared in declaration order, and the first mismatch returns false
            // without evaluating the remaining fields.
            if (!CompareBaseTypes(this.snapcoll_countField, thatobj.snapcoll_countField)) 
            {
                return false;
            }
            // The four list fields go through CompareListType; every other field, including the
            // strings, goes through CompareBaseTypes.
            if (!this.CompareListType(this.array_listField, thatobj.array_listField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.array_countField, thatobj.array_countField)) 
            {
                return false;
            }
            if (!this.CompareListType(this.unassigned_array_listField, thatobj.unassigned_array_listField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.all_flashField, thatobj.all_flashField)) 
            {
                return false;
            }
            if (!CompareBaseTypes(this.cache_capacityField, thatobj.cache_capacityField)) 
            {
                return false;
            }
            if (!CompareBaseTypes(this.capacityField, thatobj.capacityField)) 
            {
                return false;
            }
            if (!CompareBaseTypes(this.compressed_snap_usage_bytesField, thatobj.compressed_snap_usage_bytesField)) 
            {
                return false;
            }
            if (!CompareBaseTypes(this.compressed_vol_usage_bytesField, thatobj.compressed_vol_usage_bytesField)) 
            {
                return false;
            }
            if (!CompareBaseTypes(this.compression_ratioField, thatobj.compression_ratioField)) 
            {
                return false;
            }
            if (!CompareBaseTypes(this.creation_timeField, thatobj.creation_timeField)) 
            {
                return false;
            }
            if (!CompareBaseTypes(this.dedupe_ratioField, thatobj.dedupe_ratioField)) 
            {
                return false;
            }
            // Strings are passed to the same CompareBaseTypes helper as the nullable numbers and
            // flags.
            if (!CompareBaseTypes(this.descriptionField, thatobj.descriptionField)) 
            {
                return false;
            }
            if (!CompareBaseTypes(this.free_spaceField, thatobj.free_spaceField)) 
            {
                return false;
            }
            if (!CompareBaseTypes(this.full_nameField, thatobj.full_nameField)) 
            {
                return false;
            }
            if (!CompareBaseTypes(this.idField, thatobj.idField)) 
            {
                return false;
            }
            if (!CompareBaseTypes(this.dedupe_enabledField, thatobj.dedupe_enabledField)) 
            {
                return false;
            }
            if (!CompareBaseTypes(this.last_modifiedField, thatobj.last_modifiedField)) 
            {
                return false;
            }
            if (!CompareBaseTypes(this.nameField, thatobj.nameField)) 
            {
                return false;
            }
            if (!CompareBaseTypes(this.pinnable_cache_capacityField, thatobj.pinnable_cache_capacityField)) 
            {
                return false;
            }
            if (!CompareBaseTypes(this.pinned_cache_capacityField, thatobj.pinned_cache_capacityField)) 
            {
                return false;
            }
            // pinned_vol_listField and vol_listField are compared separately, so swapping their
            // contents between two objects makes them unequal.
            if (!this.CompareListType(this.pinned_vol_listField, thatobj.pinned_vol_listField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.savings_compressionField, thatobj.savings_compressionField)) 
            {
                return false;
            }
            if (!CompareBaseTypes(this.savings_dedupeField, thatobj.savings_dedupeField)) 
            {
                return false;
            }
            if (!CompareBaseTypes(this.search_nameField, thatobj.search_nameField)) 
            {
                return false;
            }
            if (!CompareBaseTypes(this.snap_compression_ratioField, thatobj.snap_compression_ratioField)) 
            {
                return false;
            }
            if (!CompareBaseTypes(this.snap_countField, thatobj.snap_countField)) 
            {
                return false;
            }
            if (!CompareBaseTypes(this.uncompressed_snap_usage_bytesField, thatobj.uncompressed_snap_usage_bytesField)) 
            {
                return false;
            }
            if (!CompareBaseTypes(this.uncompressed_vol_usage_bytesField, thatobj.uncompressed_vol_usage_bytesField)) 
            {
                return false;
            }
            if (!CompareBaseTypes(this.unused_reserveField, thatobj.unused_reserveField)) 
            {
                return false;
            }
            if (!CompareBaseTypes(this.usageField, thatobj.usageField)) 
            {
                return false;
            }
            if (!CompareBaseTypes(this.usage_validField, thatobj.usage_validField)) 
            {
                return false;
            }
            if (!CompareBaseTypes(this.vol_compression_ratioField, thatobj.vol_compression_ratioField)) 
            {
                return false;
            }
            if (!CompareBaseTypes(this.vol_countField, thatobj.vol_countField)) 
            {
                return false;
            }
            if (!this.CompareListType(this.vol_listField, thatobj.vol_listField))
            {
                return false;
            }
            // Reached only when all 35 comparisons match. Populated state and immutability are not
            // compared, so two objects that differ only in which keys are populated are equal.
            return true;
        }

        /// <summary>
        /// Reads the backing fields, not the getters, so this never throws MissingFieldException.
        /// The values stay in the same order as the field declarations.
        /// </summary>
        public override int GetHashCode() 
        {
            // An anonymous type's GetHashCode combines the default hash of each member. List<T>
            // hashes by reference, so each list is first passed through ListCountHash. Objects
            // that Equals treats as equal must yield equal member values here. A new field
            // therefore has to be added to Equals and to this list together, with lists handled
            // the same way in both.
            return new { this.snapcoll_countField,
                    array_listField = ListCountHash(this.array_listField),
                    this.array_countField,
                    unassigned_array_listField = ListCountHash(this.unassigned_array_listField),
                    this.all_flashField,
                    this.cache_capacityField,
                    this.capacityField,
                    this.compressed_snap_usage_bytesField,
                    this.compressed_vol_usage_bytesField,
                    this.compression_ratioField,
                    this.creation_timeField,
                    this.dedupe_ratioField,
                    this.descriptionField,
                    this.free_spaceField,
                    this.full_nameField,
                    this.idField,
                    this.dedupe_enabledField,
                    this.last_modifiedField,
                    this.nameField,
                    this.pinnable_cache_capacityField,
                    this.pinned_cache_capacityField,
                    pinned_vol_listField = ListCountHash(this.pinned_vol_listField),
                    this.savings_compressionField,
                    this.savings_dedupeField,
                    this.search_nameField,
                    this.snap_compression_ratioField,
                    this.snap_countField,
                    this.uncompressed_snap_usage_bytesField,
                    this.uncompressed_vol_usage_bytesField,
                    this.unused_reserveField,
                    this.usageField,
                    this.usage_validField,
                    this.vol_compression_ratioField,
                    this.vol_countField,
                    vol_listField = ListCountHash(this.vol_listField) }.GetHashCode();     
        }

        /// <summary>
        /// Produces text from populated keys only, so unlike the getters it never throws
        /// MissingFieldException.
        /// </summary>
        public override String ToString() 
        {
            StringBuilder sb = new StringBuilder();
            // The separator is StringConstants.STR_comma. The returned builder is the same
            // instance as sb, so its return value is not needed.
            appendFields(sb, StringConstants.STR_COMMA); 

            return sb.ToString();
        }

        /// <summary>
        /// For each populated key, in declaration order, writes the key, StringConstants.STR_equal,
        /// the value and the separator, reading the backing fields directly. For example, with only
        /// snapcoll_count populated as 5 and vol_count populated as null, the output is
        /// snapcoll_count, STR_equal, 5, separator, then vol_count, STR_equal, STR_null.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator)
        {

            if (this.IsPopulated(SNAPCOLL_COUNT)) 
            {
                buffer.Append(SNAPCOLL_COUNT);
                buffer.Append(StringConstants.STR_equal);
                // HasValue is tested because Nullable.ToString returns an empty string when there
                // is no value. This branch writes StringConstants.STR_null instead.
                buffer.Append(this.snapcoll_countField.HasValue ? this.snapcoll_countField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(ARRAY_LIST)) 
            {
                buffer.Append(ARRAY_LIST);
                buffer.Append(StringConstants.STR_equal);
                // List<T> does not override ToString, so this writes the list's type name rather
                // than its elements.
                buffer.Append(this.array_listField != null ? this.array_listField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(ARRAY_COUNT)) 
            {
                buffer.Append(ARRAY_COUNT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.array_countField.HasValue ? this.array_countField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(UNASSIGNED_ARRAY_LIST)) 
            {
                buffer.Append(UNASSIGNED_ARRAY_LIST);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.unassigned_array_listField != null ? this.unassigned_array_listField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(ALL_FLASH)) 
            {
                buffer.Append(ALL_FLASH);
                buffer.Append(StringConstants.STR_equal);
                // A bool value prints as True or False.
                buffer.Append(this.all_flashField.HasValue ? this.all_flashField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(CACHE_CAPACITY)) 
            {
                buffer.Append(CACHE_CAPACITY);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.cache_capacityField.HasValue ? this.cache_capacityField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(CAPACITY)) 
            {
                buffer.Append(CAPACITY);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.capacityField.HasValue ? this.capacityField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(COMPRESSED_SNAP_USAGE_BYTES)) 
            {
                buffer.Append(COMPRESSED_SNAP_USAGE_BYTES);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.compressed_snap_usage_bytesField.HasValue ? this.compressed_snap_usage_bytesField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(COMPRESSED_VOL_USAGE_BYTES)) 
            {
                buffer.Append(COMPRESSED_VOL_USAGE_BYTES);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.compressed_vol_usage_bytesField.HasValue ? this.compressed_vol_usage_bytesField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(COMPRESSION_RATIO)) 
            {
                buffer.Append(COMPRESSION_RATIO);
                buffer.Append(StringConstants.STR_equal);
                // double.ToString uses the current culture. For example, 2.5 prints as 2,5 under a
                // culture whose decimal separator is a comma.
                buffer.Append(this.compression_ratioField.HasValue ? this.compression_ratioField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(CREATION_TIME)) 
            {
                buffer.Append(CREATION_TIME);
                buffer.Append(StringConstants.STR_equal);
                // The long is printed as a raw number, without formatting as a date.
                buffer.Append(this.creation_timeField.HasValue ? this.creation_timeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(DEDUPE_RATIO)) 
            {
                buffer.Append(DEDUPE_RATIO);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.dedupe_ratioField.HasValue ? this.dedupe_ratioField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(DESCRIPTION)) 
            {
                buffer.Append(DESCRIPTION);
                buffer.Append(StringConstants.STR_equal);
                // The null check is needed because calling ToString on a null string reference
                // would throw NullReferenceException.
                buffer.Append(this.descriptionField != null ? this.descriptionField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(FREE_SPACE)) 
            {
                buffer.Append(FREE_SPACE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.free_spaceField.HasValue ? this.free_spaceField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(FULL_NAME)) 
            {
                buffer.Append(FULL_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.full_nameField != null ? this.full_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(ID)) 
            {
                buffer.Append(ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.idField != null ? this.idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(DEDUPE_ENABLED)) 
            {
                buffer.Append(DEDUPE_ENABLED);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.dedupe_enabledField.HasValue ? this.dedupe_enabledField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(LAST_MODIFIED)) 
            {
                buffer.Append(LAST_MODIFIED);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.last_modifiedField.HasValue ? this.last_modifiedField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(NAME)) 
            {
                buffer.Append(NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.nameField != null ? this.nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(PINNABLE_CACHE_CAPACITY)) 
            {
                buffer.Append(PINNABLE_CACHE_CAPACITY);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.pinnable_cache_capacityField.HasValue ? this.pinnable_cache_capacityField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(PINNED_CACHE_CAPACITY)) 
            {
                buffer.Append(PINNED_CACHE_CAPACITY);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.pinned_cache_capacityField.HasValue ? this.pinned_cache_capacityField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(PINNED_VOL_LIST)) 
            {
                buffer.Append(PINNED_VOL_LIST);
                buffer.Append(StringConstants.STR_equal);
                // Like the other list entries, this prints the type name of pinned_vol_listField
                // when the list exists.
                buffer.Append(this.pinned_vol_listField != null ? this.pinned_vol_listField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(SAVINGS_COMPRESSION)) 
            {
                buffer.Append(SAVINGS_COMPRESSION);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.savings_compressionField.HasValue ? this.savings_compressionField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(SAVINGS_DEDUPE)) 
            {
                buffer.Append(SAVINGS_DEDUPE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.savings_dedupeField.HasValue ? this.savings_dedupeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(SEARCH_NAME)) 
            {
                buffer.Append(SEARCH_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.search_nameField != null ? this.search_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(SNAP_COMPRESSION_RATIO)) 
            {
                buffer.Append(SNAP_COMPRESSION_RATIO);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.snap_compression_ratioField.HasValue ? this.snap_compression_ratioField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(SNAP_COUNT)) 
            {
                buffer.Append(SNAP_COUNT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.snap_countField.HasValue ? this.snap_countField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(UNCOMPRESSED_SNAP_USAGE_BYTES)) 
            {
                buffer.Append(UNCOMPRESSED_SNAP_USAGE_BYTES);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.uncompressed_snap_usage_bytesField.HasValue ? this.uncompressed_snap_usage_bytesField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(UNCOMPRESSED_VOL_USAGE_BYTES)) 
            {
                buffer.Append(UNCOMPRESSED_VOL_USAGE_BYTES);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.uncompressed_vol_usage_bytesField.HasValue ? this.uncompressed_vol_usage_bytesField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(UNUSED_RESERVE)) 
            {
                buffer.Append(UNUSED_RESERVE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.unused_reserveField.HasValue ? this.unused_reserveField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(USAGE)) 
            {
                buffer.Append(USAGE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.usageField.HasValue ? this.usageField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(USAGE_VALID)) 
            {
                buffer.Append(USAGE_VALID);
                buffer.Append(StringConstants.STR_equal);
                // Prints True or False when usage_validField has a value, whatever Usage holds.
                buffer.Append(this.usage_validField.HasValue ? this.usage_validField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(VOL_COMPRESSION_RATIO)) 
            {
                buffer.Append(VOL_COMPRESSION_RATIO);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.vol_compression_ratioField.HasValue ? this.vol_compression_ratioField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(VOL_COUNT)) 
            {
                buffer.Append(VOL_COUNT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.vol_countField.HasValue ? this.vol_countField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }



            if (this.IsPopulated(VOL_LIST)) 
            {
                buffer.Append(VOL_LIST);
                buffer.Append(StringConstants.STR_equal);
                // This last entry appends no separator after itself.
                buffer.Append(this.vol_listField != null ? this.vol_listField.ToString() : StringConstants.STR_null);
            }
  
            // Returns the same builder it was given, so a caller can chain further appends.
            return buffer;
        }


    }
}
