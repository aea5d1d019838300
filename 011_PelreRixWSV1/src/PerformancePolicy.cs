/*
 * Holds one performance policy record as a set of nullable values. Each value is guarded by a
 * presence check on read and an immutability check on write. Every property pairs a protected
 * backing field with a string key. Its getter asks the inherited IsPopulated for that key and
 * throws MissingFieldException when the answer is false, and its setter throws
 * ImmutableObjectException when IsImmutable returns true. Equals and GetHashCode read the backing
 * fields directly, so they do not hit the getters' checks. ToString goes through appendFields and
 * prints only the keys that IsPopulated accepts, in declaration order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Linq.Expressions;
using System.Xml.Serialization;
using System.ComponentModel;

namespace PelreRix.WS.V1
{
    /// <summary>
    /// The Serializable attribute lets runtime serializers copy the protected fields directly,
    /// without the property guards. XmlSerializer instead reads and writes through the public
    /// properties, so any getter it reads for an unpopulated key throws during serialization.
    /// </summary>
    [Serializable()]
    public class PerformancePolicy : GroupMgmtObject
    {
        /// <summary>
        /// Each element name matches the static key of the same property. IsNullable = true makes
        /// XmlSerializer write a null value as an element marked xsi:nil rather than leaving it
        /// out. Order runs from 0 to 18 across the properties and each value must stay unique.
        /// Because one member uses Order, XmlSerializer requires every serialized member of the
        /// type to set it, including any property added later.
        /// </summary>
        [XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
        public string Id
        {
            // Reading an unpopulated field throws instead of returning null. Callers can therefore
            // tell "not supplied", which raises an exception, from "supplied as null", which
            // returns null.
            get
            {
                // The check uses the same ID constant that appendFields tests, so a property
                // counts as present for reading exactly when ToString prints it.
                if(!this.IsPopulated(PerformancePolicy.ID))
                {
                    // The exception is built from the key string, so its message names the element
                    // rather than the C# property.
                    throw new MissingFieldException(PerformancePolicy.ID);
                }            
                return this.idField;
            }
        
            // The immutability check runs before the assignment, so a rejected write leaves
            // idField as it was. This setter only assigns idField and does not itself change the
            // populated state the getter consults.
            set
            {
                if(this.IsImmutable())
                {
                    // The exception carries the class name, not the property name, so the message
                    // does not say which property was written.
                    throw new ImmutableObjectException(typeof(PerformancePolicy).Name);
                }            
                this.idField = value;
            }
        }

        /// <summary>
        /// Same read and write guards as Id, keyed by NAME. A null stored here reads back as null
        /// only while NAME counts as populated.
        /// </summary>
        [XmlElement(ElementName = "name", IsNullable = true, Order = 1)]
        public string Name
        {
            get
            {
                if(!this.IsPopulated(PerformancePolicy.NAME))
                {
                    throw new MissingFieldException(PerformancePolicy.NAME);
                }            
                return this.nameField;
            }
        
            set
            {
                if(this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(PerformancePolicy).Name);
                }            
                this.nameField = value;
            }
        }

        /// <summary>
        /// Guarded by the FULL_NAME key. Its element name uses an underscore while the C# property
        /// does not, so renaming one leaves the other untouched.
        /// </summary>
        [XmlElement(ElementName = "full_name", IsNullable = true, Order = 2)]
        public string FullName
        {
            get
            {
                if(!this.IsPopulated(PerformancePolicy.FULL_NAME))
                {
                    throw new MissingFieldException(PerformancePolicy.FULL_NAME);
                }            
                return this.full_nameField;
            }
        
            set
            {
                if(this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(PerformancePolicy).Name);
                }            
                this.full_nameField = value;
            }
        }

        /// <summary>
        /// Guarded by the SEARCH_NAME key. The stored text is returned exactly as set; this class
        /// does no normalisation.
        /// </summary>
        [XmlElement(ElementName = "search_name", IsNullable = true, Order = 3)]
        public string SearchName
        {
            get
            {
                if(!this.IsPopulated(PerformancePolicy.SEARCH_NAME))
                {
                    throw new MissingFieldException(PerformancePolicy.SEARCH_NAME);
                }            
                return this.search_nameField;
            }
        
            set
            {
                if(this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(PerformancePolicy).Name);
                }            
                this.search_nameField = value;
            }
        }

        /// <summary>
        /// Guarded by the DESCRIPTION key. Any string, including empty, passes through unchanged.
        /// </summary>
        [XmlElement(ElementName = "description", IsNullable = true, Order = 4)]
        public string Description
        {
            get
            {
                if(!this.IsPopulated(PerformancePolicy.DESCRIPTION))
                {
                    throw new MissingFieldException(PerformancePolicy.DESCRIPTION);
                }            
                return this.descriptionField;
            }
        
            set
            {
                if(this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(PerformancePolicy).Name);
                }            
                this.descriptionField = value;
            }
        }

        /// <summary>
        /// A nullable long, so a populated key can still hold no value. For example, a populated
        /// block_size set to null prints STR_null in ToString and serialises as nil.
        /// </summary>
        [XmlElement(ElementName = "block_size", IsNullable = true, Order = 5)]
        public long? BlockSize
        {
            get
            {
                if(!this.IsPopulated(PerformancePolicy.BLOCK_SIZE))
                {
                    throw new MissingFieldException(PerformancePolicy.BLOCK_SIZE);
                }            
                return this.block_sizeField;
            }
        
            set
            {
                if(this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(PerformancePolicy).Name);
                }            
                this.block_sizeField = value;
            }
        }

        /// <summary>
        /// A bool? carries three states to the wire: true, false and nil. In ToString the two
        /// non-null values appear as True or False, the .NET Boolean spellings.
        /// </summary>
        [XmlElement(ElementName = "compress", IsNullable = true, Order = 6)]
        public bool? Compress
        {
            get
            {
                if(!this.IsPopulated(PerformancePolicy.COMPRESS))
                {
                    throw new MissingFieldException(PerformancePolicy.COMPRESS);
                }            
                return this.compressField;
            }
        
            set
            {
                if(this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(PerformancePolicy).Name);
                }            
                this.compressField = value;
            }
        }

        /// <summary>
        /// Guarded by the CACHE key. This flag is independent of CachePolicy; nothing in this class
        /// links their values.
        /// </summary>
        [XmlElement(ElementName = "cache", IsNullable = true, Order = 7)]
        public bool? Cache
        {
            get
            {
                if(!this.IsPopulated(PerformancePolicy.CACHE))
                {
                    throw new MissingFieldException(PerformancePolicy.CACHE);
                }            
                return this.cacheField;
            }
        
            set
            {
                if(this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(PerformancePolicy).Name);
                }            
                this.cacheField = value;
            }
        }

        /// <summary>
        /// NsCachePolicy is a value type here, since it is wrapped in a nullable. appendFields
        /// prints it through the underlying value's own ToString.
        /// </summary>
        [XmlElement(ElementName = "cache_policy", IsNullable = true, Order = 8)]
        public NsCachePolicy? CachePolicy
        {
            get
            {
                if(!this.IsPopulated(PerformancePolicy.CACHE_POLICY))
                {
                    throw new MissingFieldException(PerformancePolicy.CACHE_POLICY);
                }            
                return this.cache_policyField;
            }
        
            set
            {
                if(this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(PerformancePolicy).Name);
                }            
                this.cache_policyField = value;
            }
        }

        /// <summary>
        /// Guarded by the SPACE_POLICY key and handled like CachePolicy: a nullable value type
        /// compared with CompareBaseTypes and printed through its own ToString.
        /// </summary>
        [XmlElement(ElementName = "space_policy", IsNullable = true, Order = 9)]
        public NsSpacePolicy? SpacePolicy
        {
            get
            {
                if(!this.IsPopulated(PerformancePolicy.SPACE_POLICY))
                {
                    throw new MissingFieldException(PerformancePolicy.SPACE_POLICY);
                }            
                return this.space_policyField;
            }
        
            set
            {
                if(this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(PerformancePolicy).Name);
                }            
                this.space_policyField = value;
            }
        }

        /// <summary>
        /// Guarded by the APP_CATEGORY key. The category is plain text, and this class applies no
        /// check against a set of allowed values.
        /// </summary>
        [XmlElement(ElementName = "app_category", IsNullable = true, Order = 10)]
        public string AppCategory
        {
            get
            {
                if(!this.IsPopulated(PerformancePolicy.APP_CATEGORY))
                {
                    throw new MissingFieldException(PerformancePolicy.APP_CATEGORY);
                }            
                return this.app_categoryField;
            }
        
            set
            {
                if(this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(PerformancePolicy).Name);
                }            
                this.app_categoryField = value;
            }
        }

        /// <summary>
        /// Guarded by the DEDUPE_ENABLED key. This class does not compare it with the contents of
        /// DedupeOverridePools; the two are stored and compared separately.
        /// </summary>
        [XmlElement(ElementName = "dedupe_enabled", IsNullable = true, Order = 11)]
        public bool? DedupeEnabled
        {
            get
            {
                if(!this.IsPopulated(PerformancePolicy.DEDUPE_ENABLED))
                {
                    throw new MissingFieldException(PerformancePolicy.DEDUPE_ENABLED);
                }            
                return this.dedupe_enabledField;
            }
        
            set
            {
                if(this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(PerformancePolicy).Name);
                }            
                this.dedupe_enabledField = value;
            }
        }

        /// <summary>
        /// Guarded by the DEPRECATED key. It is a stored value only; nothing here blocks reads or
        /// writes when it is true.
        /// </summary>
        [XmlElement(ElementName = "deprecated", IsNullable = true, Order = 12)]
        public bool? Deprecated
        {
            get
            {
                if(!this.IsPopulated(PerformancePolicy.DEPRECATED))
                {
                    throw new MissingFieldException(PerformancePolicy.DEPRECATED);
                }            
                return this.deprecatedField;
            }
        
            set
            {
                if(this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(PerformancePolicy).Name);
                }            
                this.deprecatedField = value;
            }
        }

        /// <summary>
        /// Guarded by the PREDEFINED key. Like Deprecated, it does not change how the setters or
        /// getters behave.
        /// </summary>
        [XmlElement(ElementName = "predefined", IsNullable = true, Order = 13)]
        public bool? Predefined
        {
            get
            {
                if(!this.IsPopulated(PerformancePolicy.PREDEFINED))
                {
                    throw new MissingFieldException(PerformancePolicy.PREDEFINED);
                }            
                return this.predefinedField;
            }
        
            set
            {
                if(this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(PerformancePolicy).Name);
                }            
                this.predefinedField = value;
            }
        }

        /// <summary>
        /// Stored as a raw long. This class applies no conversion or unit, and ToString prints the
        /// number as it is.
        /// </summary>
        [XmlElement(ElementName = "creation_time", IsNullable = true, Order = 14)]
        public long? CreationTime
        {
            get
            {
                if(!this.IsPopulated(PerformancePolicy.CREATION_TIME))
                {
                    throw new MissingFieldException(PerformancePolicy.CREATION_TIME);
                }            
                return this.creation_timeField;
            }
        
            set
            {
                if(this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(PerformancePolicy).Name);
                }            
                this.creation_timeField = value;
            }
        }

        /// <summary>
        /// Guarded by the LAST_MODIFIED key. It is not updated automatically when another setter
        /// runs; it changes only when assigned.
        /// </summary>
        [XmlElement(ElementName = "last_modified", IsNullable = true, Order = 15)]
        public long? LastModified
        {
            get
            {
                if(!this.IsPopulated(PerformancePolicy.LAST_MODIFIED))
                {
                    throw new MissingFieldException(PerformancePolicy.LAST_MODIFIED);
                }            
                return this.last_modifiedField;
            }
        
            set
            {
                if(this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(PerformancePolicy).Name);
                }            
                this.last_modifiedField = value;
            }
        }

        /// <summary>
        /// Guarded by the SAMPLE_RATE key. It is kept as an unconverted long, like the other
        /// numeric fields.
        /// </summary>
        [XmlElement(ElementName = "sample_rate", IsNullable = true, Order = 16)]
        public long? SampleRate
        {
            get
            {
                if(!this.IsPopulated(PerformancePolicy.SAMPLE_RATE))
                {
                    throw new MissingFieldException(PerformancePolicy.SAMPLE_RATE);
                }            
                return this.sample_rateField;
            }
        
            set
            {
                if(this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(PerformancePolicy).Name);
                }            
                this.sample_rateField = value;
            }
        }

        /// <summary>
        /// Guarded by the VOLUME_COUNT key. The count is whatever was stored; it is not derived
        /// from any list in this object.
        /// </summary>
        [XmlElement(ElementName = "volume_count", IsNullable = true, Order = 17)]
        public long? VolumeCount
        {
            get
            {
                if(!this.IsPopulated(PerformancePolicy.VOLUME_COUNT))
                {
                    throw new MissingFieldException(PerformancePolicy.VOLUME_COUNT);
                }            
                return this.volume_countField;
            }
        
            set
            {
                if(this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(PerformancePolicy).Name);
                }            
                this.volume_countField = value;
            }
        }

        /// <summary>
        /// The getter returns the stored list reference, not a copy. Changes made through that
        /// reference are seen by this object without passing the setter's immutability check.
        /// </summary>
        [XmlElement(ElementName = "dedupe_override_pools", IsNullable = true, Order = 18)]
        public List<NsPoolSummary> DedupeOverridePools
        {
            get
            {
                if(!this.IsPopulated(PerformancePolicy.DEDUPE_OVERRIDE_POOLS))
                {
                    throw new MissingFieldException(PerformancePolicy.DEDUPE_OVERRIDE_POOLS);
                }            
                return this.dedupe_override_poolsField;
            }
        
            set
            {
                if(this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(PerformancePolicy).Name);
                }            
                this.dedupe_override_poolsField = value;
            }
        }

        /// <summary>
        /// The backing fields are protected, so subclasses can read and write them without the
        /// populated or immutability checks the properties apply. Equals, GetHashCode and
        /// appendFields also read these fields directly.
        /// </summary>
        protected string idField;

        protected string nameField;

        protected string full_nameField;

        protected string search_nameField;

        protected string descriptionField;

        protected long? block_sizeField;

        protected bool? compressField;

        protected bool? cacheField;

        protected NsCachePolicy? cache_policyField;

        protected NsSpacePolicy? space_policyField;

        protected string app_categoryField;

        protected bool? dedupe_enabledField;

        protected bool? deprecatedField;

        protected bool? predefinedField;

        protected long? creation_timeField;

        protected long? last_modifiedField;

        protected long? sample_rateField;

        protected long? volume_countField;

        protected List<NsPoolSummary>dedupe_override_poolsField;


        /// <summary>
        /// Each key equals its property's XmlElement name. It is the token passed to IsPopulated,
        /// to MissingFieldException and to appendFields as the printed label. Changing a string
        /// here changes all three uses at once, but not the XML element name, which is written
        /// separately in the attribute.
        /// </summary>
        public static readonly string ID = "id";

        public static readonly string NAME = "name";

        public static readonly string FULL_NAME = "full_name";

        public static readonly string SEARCH_NAME = "search_name";

        public static readonly string DESCRIPTION = "description";

        public static readonly string BLOCK_SIZE = "block_size";

        public static readonly string COMPRESS = "compress";

        public static readonly string CACHE = "cache";

        public static readonly string CACHE_POLICY = "cache_policy";

        public static readonly string SPACE_POLICY = "space_policy";

        public static readonly string APP_CATEGORY = "app_category";

        public static readonly string DEDUPE_ENABLED = "dedupe_enabled";

        public static readonly string DEPRECATED = "deprecated";

        public static readonly string PREDEFINED = "predefined";

        public static readonly string CREATION_TIME = "creation_time";

        public static readonly string LAST_MODIFIED = "last_modified";

        public static readonly string SAMPLE_RATE = "sample_rate";

        public static readonly string VOLUME_COUNT = "volume_count";

        public static readonly string DEDUPE_OVERRIDE_POOLS = "dedupe_override_pools";


        /// <summary>
        /// XmlSerializer needs this public parameterless constructor: it creates the instance first
        /// and then assigns each element through the setters.
        /// </summary>
        public PerformancePolicy()
        {
        }
        

        /// <summary>
        /// Assigns all nineteen backing fields directly, bypassing the setters, so no IsImmutable
        /// check runs here. Whether the getters then succeed still depends on IsPopulated for each
        /// key. The list argument is stored as given, so the caller and this object share it.
        /// </summary>
        public PerformancePolicy(string idField, string nameField, string full_nameField, string search_nameField, string descriptionField, long? block_sizeField, bool? compressField, bool? cacheField, NsCachePolicy? cache_policyField, NsSpacePolicy? space_policyField, string app_categoryField, bool? dedupe_enabledField, bool? deprecatedField, bool? predefinedField, long? creation_timeField, long? last_modifiedField, long? sample_rateField, long? volume_countField, List<NsPoolSummary>dedupe_override_poolsField)
        {
            this.idField = idField;
            this.nameField = nameField;
            this.full_nameField = full_nameField;
            this.search_nameField = search_nameField;
            this.descriptionField = descriptionField;
            this.block_sizeField = block_sizeField;
            this.compressField = compressField;
            this.cacheField = cacheField;
            this.cache_policyField = cache_policyField;
            this.space_policyField = space_policyField;
            this.app_categoryField = app_categoryField;
            this.dedupe_enabledField = dedupe_enabledField;
            this.deprecatedField = deprecatedField;
            this.predefinedField = predefinedField;
            this.creation_timeField = creation_timeField;
            this.last_modifiedField = last_modifiedField;
            this.sample_rateField = sample_rateField;
            this.volume_countField = volume_countField;
            this.dedupe_override_poolsField = dedupe_override_poolsField;
        }


        /// <summary>
        /// Compares the backing fields, not the public getters, so an unpopulated field on either
        /// object does not make this throw.
        /// </summary>
        public override bool Equals(object thatobject)
        {
            // Comparing with GetType instead of an is check means a subclass instance never equals
            // a PerformancePolicy, even with identical fields. This keeps Equals symmetric between
            // the two types.
            if (thatobject == null || GetType() != thatobject.GetType()) 
            {
                return false;
            }
            
            // The cast cannot fail, because the exact runtime types were matched just above.
            PerformancePolicy that = (PerformancePolicy)thatobject;

            // The checks run in declaration order and stop at the first mismatch.
            if(!this.CompareBaseTypes(this.idField, that.idField))
            {
                return false;
            }
            if(!this.CompareBaseTypes(this.nameField, that.nameField))
            {
                return false;
            }
            if(!this.CompareBaseTypes(this.full_nameField, that.full_nameField))
            {
                return false;
            }
            if(!this.CompareBaseTypes(this.search_nameField, that.search_nameField))
            {
                return false;
            }
            if(!this.CompareBaseTypes(this.descriptionField, that.descriptionField))
            {
                return false;
            }
            if(!this.CompareBaseTypes(this.block_sizeField, that.block_sizeField))
            {
                return false;
            }
            if(!this.CompareBaseTypes(this.compressField, that.compressField))
            {
                return false;
            }
            if(!this.CompareBaseTypes(this.cacheField, that.cacheField))
            {
                return false;
            }
            if(!this.CompareBaseTypes(this.cache_policyField, that.cache_policyField))
            {
                return false;
            }
            if(!this.CompareBaseTypes(this.space_policyField, that.space_policyField))
            {
                return false;
            }
            if(!this.CompareBaseTypes(this.app_categoryField, that.app_categoryField))
            {
                return false;
            }
            if(!this.CompareBaseTypes(this.dedupe_enabledField, that.dedupe_enabledField))
            {
                return false;
            }
            if(!this.CompareBaseTypes(this.deprecatedField, that.deprecatedField))
            {
                return false;
            }
            if(!this.CompareBaseTypes(this.predefinedField, that.predefinedField))
            {
                return false;
            }
            if(!this.CompareBaseTypes(this.creation_timeField, that.creation_timeField))
            {
                return false;
            }
            if(!this.CompareBaseTypes(this.last_modifiedField, that.last_modifiedField))
            {
                return false;
            }
            if(!this.CompareBaseTypes(this.sample_rateField, that.sample_rateField))
            {
                return false;
            }
            if(!this.CompareBaseTypes(this.volume_countField, that.volume_countField))
            {
                return false;
            }
            // The list goes through CompareListType rather than CompareBaseTypes; it is the only
            // field compared this way.
            if(!this.CompareListType<NsPoolSummary>(this.dedupe_override_poolsField, that.dedupe_override_poolsField))
            {
                return false;
            }

            return true;
        }
        

        /// <summary>
        /// Hashes the backing fields directly, so like Equals this never throws for unpopulated
        /// fields. Objects that are equal under Equals have the same field values and therefore the
        /// same hash. The list contributes only its element count, so two equal objects holding
        /// different list instances still hash the same.
        /// </summary>
        public override int GetHashCode()
        {
            // The anonymous type's GetHashCode combines each member through its default equality
            // comparer, so null strings and empty nullables add to the hash without throwing. For
            // example, two objects that differ only in which single pool their list holds both
            // give a count of 1 and the same hash. That is allowed, because equal hashes do not
            // imply Equals.
            return new
            {
                idField,
                nameField,
                full_nameField,
                search_nameField,
                descriptionField,
                block_sizeField,
                compressField,
                cacheField,
                cache_policyField,
                space_policyField,
                app_categoryField,
                dedupe_enabledField,
                deprecatedField,
                predefinedField,
                creation_timeField,
                last_modifiedField,
                sample_rateField,
                volume_countField,
                dedupe_override_poolsCount = dedupe_override_poolsField != null ? dedupe_override_poolsField.Count : 0
            }.GetHashCode();
        }
        

        /// <summary>
        /// Output depends on populated state, unlike Equals. Two objects that compare equal can
        /// print differently if different keys are marked populated.
        /// </summary>
        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            // The separator is the StringConstants.STR_COMMA constant. The builder returned by
            // appendFields is ignored because it is the same buffer passed in.
            this.appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }
        

        /// <summary>
        /// For each populated key, in declaration order, appends the key, the STR_equal constant
        /// and the value, then the separator for every field except dedupe_override_pools. For
        /// example, with only ID populated as "42", the result is the ID key, STR_equal, 42 and a
        /// trailing separator. With only DEDUPE_OVERRIDE_POOLS populated, there is no trailing
        /// separator.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            // Unpopulated keys are skipped entirely, so building the text never calls the getters
            // and never raises MissingFieldException.
            if(this.IsPopulated(PerformancePolicy.ID))
            {
                buffer.Append(PerformancePolicy.ID);
                buffer.Append(StringConstants.STR_equal);
                // A populated key holding null prints StringConstants.STR_null instead of an empty
                // value, so "set to null" stays visible in the output.
                buffer.Append(this.idField!= null ? this.idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(this.IsPopulated(PerformancePolicy.NAME))
            {
                buffer.Append(PerformancePolicy.NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.nameField!= null ? this.nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(this.IsPopulated(PerformancePolicy.FULL_NAME))
            {
                buffer.Append(PerformancePolicy.FULL_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.full_nameField!= null ? this.full_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(this.IsPopulated(PerformancePolicy.SEARCH_NAME))
            {
                buffer.Append(PerformancePolicy.SEARCH_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.search_nameField!= null ? this.search_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(this.IsPopulated(PerformancePolicy.DESCRIPTION))
            {
                buffer.Append(PerformancePolicy.DESCRIPTION);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.descriptionField!= null ? this.descriptionField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(this.IsPopulated(PerformancePolicy.BLOCK_SIZE))
            {
                buffer.Append(PerformancePolicy.BLOCK_SIZE);
                buffer.Append(StringConstants.STR_equal);
                // The nullable is tested against null before ToString. For example, a populated
                // block_size of 4096 prints as 4096, and an empty one prints STR_null.
                buffer.Append(this.block_sizeField!= null ? this.block_sizeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(this.IsPopulated(PerformancePolicy.COMPRESS))
            {
                buffer.Append(PerformancePolicy.COMPRESS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.compressField!= null ? this.compressField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(this.IsPopulated(PerformancePolicy.CACHE))
            {
                buffer.Append(PerformancePolicy.CACHE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.cacheField!= null ? this.cacheField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(this.IsPopulated(PerformancePolicy.CACHE_POLICY))
            {
                buffer.Append(PerformancePolicy.CACHE_POLICY);
                buffer.Append(StringConstants.STR_equal);
                // For a nullable struct with a value, ToString gives the underlying value's own
                // text.
                buffer.Append(this.cache_policyField!= null ? this.cache_policyField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(this.IsPopulated(PerformancePolicy.SPACE_POLICY))
            {
                buffer.Append(PerformancePolicy.SPACE_POLICY);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.space_policyField!= null ? this.space_policyField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(this.IsPopulated(PerformancePolicy.APP_CATEGORY))
            {
                buffer.Append(PerformancePolicy.APP_CATEGORY);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.app_categoryField!= null ? this.app_categoryField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(this.IsPopulated(PerformancePolicy.DEDUPE_ENABLED))
            {
                buffer.Append(PerformancePolicy.DEDUPE_ENABLED);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.dedupe_enabledField!= null ? this.dedupe_enabledField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(this.IsPopulated(PerformancePolicy.DEPRECATED))
            {
                buffer.Append(PerformancePolicy.DEPRECATED);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.deprecatedField!= null ? this.deprecatedField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(this.IsPopulated(PerformancePolicy.PREDEFINED))
            {
                buffer.Append(PerformancePolicy.PREDEFINED);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.predefinedField!= null ? this.predefinedField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(this.IsPopulated(PerformancePolicy.CREATION_TIME))
            {
                buffer.Append(PerformancePolicy.CREATION_TIME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.creation_timeField!= null ? this.creation_timeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(this.IsPopulated(PerformancePolicy.LAST_MODIFIED))
            {
                buffer.Append(PerformancePolicy.LAST_MODIFIED);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.last_modifiedField!= null ? this.last_modifiedField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(this.IsPopulated(PerformancePolicy.SAMPLE_RATE))
            {
                buffer.Append(PerformancePolicy.SAMPLE_RATE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.sample_rateField!= null ? this.sample_rateField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(this.IsPopulated(PerformancePolicy.VOLUME_COUNT))
            {
                buffer.Append(PerformancePolicy.VOLUME_COUNT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.volume_countField!= null ? this.volume_countField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            // This last block appends no separator. The output therefore ends with a separator
            // only when this key is not populated and at least one earlier key is.
            if(this.IsPopulated(PerformancePolicy.DEDUPE_OVERRIDE_POOLS))
            {
                buffer.Append(PerformancePolicy.DEDUPE_OVERRIDE_POOLS);
                buffer.Append(StringConstants.STR_equal);
                // The list is printed through its own ToString as a single value, not element by
                // element.
                buffer.Append(this.dedupe_override_poolsField!= null ? this.dedupe_override_poolsField.ToString() : StringConstants.STR_null);
            }

            // Returns the same builder it received, so a caller could chain further appends;
            // ToString relies only on the writes made into its buffer.
            return buffer;
        }
    }
}
