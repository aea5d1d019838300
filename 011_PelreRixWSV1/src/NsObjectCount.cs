using System;
using System.Text;
using System.Xml.Serialization;

namespace PelreRix.WS.V1 {
    /// <summary>
    /// The auto generated (DTO class)
    /// 
    /// <para>Count of objects for a given scope, along with override values for
    /// threshold/warning levels.</para>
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
    public class NsObjectCount : GroupMgmtObject {
        ///<summary>Cannot be null unless previously checked using FieldBitmask.</summary>
        public static readonly string SCOPE_NAME = "scope_name";
        ///<summary>Cannot be null unless previously checked using FieldBitmask.</summary>
        public static readonly string OBJECT_COUNT = "object_count";
        ///<summary>Cannot be null unless previously checked using FieldBitmask.</summary>
        public static readonly string MAX_LIMIT_OVERRIDE = "max_limit_override";
        ///<summary>Cannot be null unless previously checked using FieldBitmask.</summary>
        public static readonly string WARNING_THRESHOLD_OVERRIDE = "warning_threshold_override";

        
        protected string scope_nameField;
        
        protected long? object_countField;
        
        protected long? max_limit_overrideField;
        
        protected long? warning_threshold_overrideField;

        
        /// <summary>
        /// All four fields start unset. The class text says omitted fields receive a server-side
        /// default.
        /// </summary>
        public NsObjectCount () {
        }

        /// <summary>
        /// Direct assignment of all four values, with no IsImmutable check.
        /// </summary>
        public NsObjectCount(string scope_nameField, long? object_countField, long? max_limit_overrideField, long? warning_threshold_overrideField) {
            this.scope_nameField = scope_nameField;
            this.object_countField = object_countField;
            this.max_limit_overrideField = max_limit_overrideField;
            this.warning_threshold_overrideField = warning_threshold_overrideField;
        }

        /// <summary>
        /// "Reference of which object count and max_limit/warning_threshold override
        /// is being sent; typically and array.group.bucket"
        /// scope name, should be array.group.bucket
        /// </summary>
        [XmlElement(ElementName="scope_name", IsNullable=true, Order=0)]
        public string ScopeName {
            get {
                // The scope name is described as typically array.group.bucket. The getter throws
                // MissingFieldException while the field is unpopulated.
                if (!this.IsPopulated(SCOPE_NAME))
                {
                    throw new MissingFieldException(SCOPE_NAME);
                }
                return this.scope_nameField;
            }

            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsObjectCount).Name);
                }
                this.scope_nameField = value;
            }
        }

        /// <summary>
        /// "Count of object for this scope"
        /// Total count of objects for the given scope.
        /// </summary>
        [XmlElement(ElementName="object_count", IsNullable=true, Order=1)]
        public long? ObjectCount {
            // Reading an unset count throws. A populated count may still be null because the type
            // is long?.
            get {
                if (!this.IsPopulated(OBJECT_COUNT))
                {
                    throw new MissingFieldException(OBJECT_COUNT);
                }
                return this.object_countField;
            }

            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsObjectCount).Name);
                }
                this.object_countField = value;
            }
        }

        /// <summary>
        /// "Max limit override"
        /// </summary>
        [XmlElement(ElementName="max_limit_override", IsNullable=true, Order=2)]
        public long? MaxLimitOverride {
            get {
                if (!this.IsPopulated(MAX_LIMIT_OVERRIDE))
                {
                    throw new MissingFieldException(MAX_LIMIT_OVERRIDE);
                }
                return this.max_limit_overrideField;
            }

            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsObjectCount).Name);
                }
                this.max_limit_overrideField = value;
            }
        }

        /// <summary>
        /// "Warning threshold override"
        /// </summary>
        [XmlElement(ElementName="warning_threshold_override", IsNullable=true, Order=3)]
        public long? WarningThresholdOverride {
            get {
                if (!this.IsPopulated(WARNING_THRESHOLD_OVERRIDE))
                {
                    throw new MissingFieldException(WARNING_THRESHOLD_OVERRIDE);
                }
                return this.warning_threshold_overrideField;
            }

            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsObjectCount).Name);
                }
                this.warning_threshold_overrideField = value;
            }
        }

        /// <summary>
        /// <seealso cref="GroupMgmtObject.CompareBaseTypes"/>
        /// </summary>
        /// <returns>'true' if equal, else 'false'</returns>
        public override bool Equals(object thatobject) {
            // Exact type match first, then scope, count, max limit and warning threshold from their
            // backing fields, so one that is unpopulated on either side does not throw.
            if ((thatobject == null) || (GetType() != thatobject.GetType()))
                return false;

            NsObjectCount that = (NsObjectCount)thatobject;
            if (!CompareBaseTypes(scope_nameField, that.scope_nameField))
                return false;

            if (!CompareBaseTypes(object_countField, that.object_countField))
                return false;

            if (!CompareBaseTypes(max_limit_overrideField, that.max_limit_overrideField))
                return false;

            if (!CompareBaseTypes(warning_threshold_overrideField, that.warning_threshold_overrideField))
                return false;


            return true;
        }

        /// <summary>
        /// The raw fields are hashed, so null overrides and unset overrides both hash as null.
        /// </summary>
        public override int GetHashCode() {
            return new {
                            this.scope_nameField, 
                            this.object_countField, 
                            this.max_limit_overrideField, 
                            this.warning_threshold_overrideField
                            }.GetHashCode();
        }

        /// <returns>string representation of this class (all fields).</returns>
         public override string ToString() {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// Entries appear in declaration order and only when populated. The separator follows all
        /// but warning_threshold_override. For example, scope "a.b.c" with count 3 gives
        /// scope_name, equal, a.b.c, separator, object_count, equal, 3, then a trailing separator.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator) {
            if (this.IsPopulated(SCOPE_NAME)) {
                buffer.Append(SCOPE_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(  this.scope_nameField!=null? this.scope_nameField.ToString(): StringConstants.STR_null    );
                buffer.Append(FieldSeparator);
            }

            if (this.IsPopulated(OBJECT_COUNT)) {
                buffer.Append(OBJECT_COUNT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(  this.object_countField.HasValue? this.object_countField.ToString(): StringConstants.STR_null    );
                buffer.Append(FieldSeparator);
            }

            if (this.IsPopulated(MAX_LIMIT_OVERRIDE)) {
                buffer.Append(MAX_LIMIT_OVERRIDE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(  this.max_limit_overrideField.HasValue? this.max_limit_overrideField.ToString(): StringConstants.STR_null    );
                buffer.Append(FieldSeparator);
            }

            if (this.IsPopulated(WARNING_THRESHOLD_OVERRIDE)) {
                buffer.Append(WARNING_THRESHOLD_OVERRIDE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(  this.warning_threshold_overrideField.HasValue? this.warning_threshold_overrideField.ToString(): StringConstants.STR_null    );
            }


            return buffer;
        }
    } // end of class definition NsObjectCount
} //end of namespace 
