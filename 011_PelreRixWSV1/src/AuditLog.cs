/*
 * Models one audited operation as a serializable record of 21 values covering the acting user, the
 * source address, the target object, the time, the outcome and the activity classification. Each
 * public property wraps a protected backing field: its getter asks the inherited IsPopulated with
 * the field's name constant and throws MissingFieldException on false, and its setter throws
 * ImmutableObjectException while the inherited IsImmutable returns true. Equals, GetHashCode and
 * ToString read the backing fields directly, so they work on partly filled objects, and ToString
 * prints only populated fields through appendFields. XmlSerializer reads and writes through the
 * public properties, in the Order set on each.
 */
using System;
using System.Text;


namespace PelreRix.WS.V1
{
    /// <summary>
    /// [Serializable] concerns runtime serialization of the fields; XML serialization does not
    /// depend on it and is shaped by the XmlElementAttribute on each property instead.
    /// </summary>
    [System.Serializable]
    public class AuditLog : GroupMgmtObject
    {
        /// <summary>
        /// Field information generated.
        /// </summary>
        public static readonly String ID = "id";
        /// <summary>
        /// Each constant serves as the key the matching getter passes to IsPopulated and as the
        /// label appendFields writes; its text equals the XML ElementName of that property, so
        /// changing one string without the others makes key, label and element name disagree.
        /// </summary>
        public static readonly String TYPE = "type";
        public static readonly String OBJECT_ID = "object_id";
        public static readonly String OBJECT_NAME = "object_name";
        public static readonly String OBJECT_TYPE = "object_type";
        public static readonly String SCOPE = "scope";
        /// <summary>
        /// TIME guards Time, an Int64 whose unit is not fixed anywhere in this class; it is stored,
        /// compared and printed unchanged.
        /// </summary>
        public static readonly String TIME = "time";
        public static readonly String STATUS = "status";
        public static readonly String ERROR_CODE = "error_code";
        public static readonly String USER_ID = "user_id";
        public static readonly String USER_NAME = "user_name";
        public static readonly String USER_FULL_NAME = "user_full_name";
        public static readonly String SOURCE_IP = "source_ip";
        public static readonly String EXT_USER_ID = "ext_user_id";
        public static readonly String EXT_USER_GROUP_ID = "ext_user_group_id";
        public static readonly String EXT_USER_GROUP_NAME = "ext_user_group_name";
        public static readonly String APP_NAME = "app_name";
        public static readonly String ACCESS_TYPE = "access_type";
        public static readonly String CATEGORY = "category";
        public static readonly String ACTIVITY_TYPE = "activity_type";
        /// <summary>
        /// ACTIVITY is last in Order and is the only key that appendFields writes without a
        /// trailing separator.
        /// </summary>
        public static readonly String ACTIVITY = "activity";

        /// <summary>
        /// Field information generated.
        /// </summary>
        public AuditLog() : base()
        {
        }

        /// <summary>
        /// Field information generated.
        /// </summary>
        public AuditLog(
            String idField, 
            Nullable<Int64> typeField, 
            String object_idField, 
            String object_nameField, 
            Nullable<NsObjectType> object_typeField, 
            String scopeField, 
            Nullable<Int64> timeField, 
            Nullable<NsOperationStatus> statusField, 
            String error_codeField, 
            String user_idField, 
            String user_nameField, 
            String user_full_nameField, 
            String source_ipField, 
            String ext_user_idField, 
            String ext_user_group_idField, 
            String ext_user_group_nameField, 
            String app_nameField, 
            String access_typeField, 
            Nullable<NsAuditCategory> categoryField, 
            Nullable<NsAuditOperationType> activity_typeField, 
            String activityField) : base()
        {
            // The full constructor stores all 21 arguments straight into the backing fields,
            // bypassing the setters, so no IsImmutable check runs; it makes no call that records
            // which fields are populated, so whether the getters then succeed rests on IsPopulated
            // alone. Arguments bind by position and many neighbours share the type String, so
            // swapped arguments compile without warning.
            this.idField = idField;
            this.typeField = typeField;
            this.object_idField = object_idField;
            this.object_nameField = object_nameField;
            this.object_typeField = object_typeField;
            this.scopeField = scopeField;
            this.timeField = timeField;
            this.statusField = statusField;
            this.error_codeField = error_codeField;
            this.user_idField = user_idField;
            this.user_nameField = user_nameField;
            this.user_full_nameField = user_full_nameField;
            this.source_ipField = source_ipField;
            this.ext_user_idField = ext_user_idField;
            this.ext_user_group_idField = ext_user_group_idField;
            this.ext_user_group_nameField = ext_user_group_nameField;
            this.app_nameField = app_nameField;
            this.access_typeField = access_typeField;
            this.categoryField = categoryField;
            this.activity_typeField = activity_typeField;
            this.activityField = activityField;
        }

        /// <summary>
        /// Field information generated.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="id", IsNullable=true, Order=0)]
        public String Id
        {
            // Reading fails with MissingFieldException carrying the key ID whenever
            // IsPopulated(ID) is false; a populated field that holds null is returned as null.
            // Every getter below repeats this shape with its own key.
            get
            {
                if(!IsPopulated(ID))
                    throw new MissingFieldException(ID);
                return this.idField;
            }
            // Writing fails with ImmutableObjectException naming AuditLog while IsImmutable is
            // true; otherwise the value, null included, replaces the field. The setter makes no
            // call that marks the field populated. Every setter below repeats this shape.
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(AuditLog).Name);
                this.idField = value;
            }
        }
        /// <summary>
        /// Backing fields are protected and read directly by Equals, GetHashCode and appendFields,
        /// which is how those methods avoid the getter's population check.
        /// </summary>
        protected String idField;

        /// <summary>
        /// Field information generated.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="type", IsNullable=true, Order=1)]
        public Nullable<Int64> Type
        {
            // Type holds a Nullable<Int64>, so a populated but empty value comes back as null here
            // and appendFields prints STR_null for it.
            get
            {
                if(!IsPopulated(TYPE))
                    throw new MissingFieldException(TYPE);
                return this.typeField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(AuditLog).Name);
                this.typeField = value;
            }
        }
        /// <summary>
        /// Every backing field is a string or a Nullable, so after the parameterless constructor
        /// each one holds null until something assigns it.
        /// </summary>
        protected Nullable<Int64> typeField;

        /// <summary>
        /// Field information generated.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="object_id", IsNullable=true, Order=2)]
        public String ObjectId
        {
            // ObjectId, ObjectName and ObjectType are guarded by separate keys, so reading one can
            // succeed while another throws MissingFieldException.
            get
            {
                if(!IsPopulated(OBJECT_ID))
                    throw new MissingFieldException(OBJECT_ID);
                return this.object_idField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(AuditLog).Name);
                this.object_idField = value;
            }
        }
        protected String object_idField;

        /// <summary>
        /// Field information generated.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="object_name", IsNullable=true, Order=3)]
        public String ObjectName
        {
            get
            {
                if(!IsPopulated(OBJECT_NAME))
                    throw new MissingFieldException(OBJECT_NAME);
                return this.object_nameField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(AuditLog).Name);
                this.object_nameField = value;
            }
        }
        protected String object_nameField;

        /// <summary>
        /// Field information generated.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="object_type", IsNullable=true, Order=4)]
        public Nullable<NsObjectType> ObjectType
        {
            // IsNullable=true on the attribute makes XmlSerializer write a null value as an
            // element marked xsi:nil instead of leaving it out; every property in this class
            // carries that setting.
            get
            {
                if(!IsPopulated(OBJECT_TYPE))
                    throw new MissingFieldException(OBJECT_TYPE);
                return this.object_typeField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(AuditLog).Name);
                this.object_typeField = value;
            }
        }
        protected Nullable<NsObjectType> object_typeField;

        /// <summary>
        /// Field information generated.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="scope", IsNullable=true, Order=5)]
        public String Scope
        {
            get
            {
                if(!IsPopulated(SCOPE))
                    throw new MissingFieldException(SCOPE);
                return this.scopeField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(AuditLog).Name);
                this.scopeField = value;
            }
        }
        protected String scopeField;

        /// <summary>
        /// Field information generated.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="time", IsNullable=true, Order=6)]
        public Nullable<Int64> Time
        {
            get
            {
                if(!IsPopulated(TIME))
                    throw new MissingFieldException(TIME);
                // The stored Nullable<Int64> is returned as is; no conversion or range check
                // applies.
                return this.timeField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(AuditLog).Name);
                this.timeField = value;
            }
        }
        protected Nullable<Int64> timeField;

        /// <summary>
        /// Field information generated.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="status", IsNullable=true, Order=7)]
        public Nullable<NsOperationStatus> Status
        {
            // Status, like ObjectType, Category and ActivityType, is a nullable enum;
            // XmlSerializer maps it through the enum's XML names, and appendFields prints the
            // enum's ToString text.
            get
            {
                if(!IsPopulated(STATUS))
                    throw new MissingFieldException(STATUS);
                return this.statusField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(AuditLog).Name);
                this.statusField = value;
            }
        }
        protected Nullable<NsOperationStatus> statusField;

        /// <summary>
        /// Field information generated.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="error_code", IsNullable=true, Order=8)]
        public String ErrorCode
        {
            // Nothing in this class ties ErrorCode to Status; either may be populated, null or
            // unpopulated regardless of the other.
            get
            {
                if(!IsPopulated(ERROR_CODE))
                    throw new MissingFieldException(ERROR_CODE);
                return this.error_codeField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(AuditLog).Name);
                this.error_codeField = value;
            }
        }
        protected String error_codeField;

        /// <summary>
        /// Field information generated.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="user_id", IsNullable=true, Order=9)]
        public String UserId
        {
            // UserId, UserName and UserFullName are independent strings; the class checks no link
            // between them.
            get
            {
                if(!IsPopulated(USER_ID))
                    throw new MissingFieldException(USER_ID);
                return this.user_idField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(AuditLog).Name);
                this.user_idField = value;
            }
        }
        protected String user_idField;

        /// <summary>
        /// Field information generated.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="user_name", IsNullable=true, Order=10)]
        public String UserName
        {
            get
            {
                if(!IsPopulated(USER_NAME))
                    throw new MissingFieldException(USER_NAME);
                return this.user_nameField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(AuditLog).Name);
                this.user_nameField = value;
            }
        }
        protected String user_nameField;

        /// <summary>
        /// Field information generated.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="user_full_name", IsNullable=true, Order=11)]
        public String UserFullName
        {
            get
            {
                if(!IsPopulated(USER_FULL_NAME))
                    throw new MissingFieldException(USER_FULL_NAME);
                return this.user_full_nameField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(AuditLog).Name);
                this.user_full_nameField = value;
            }
        }
        protected String user_full_nameField;

        /// <summary>
        /// Field information generated.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="source_ip", IsNullable=true, Order=12)]
        public String SourceIp
        {
            // The setter stores the string as given; no address format is checked here, so any
            // text, empty or null included, is accepted.
            get
            {
                if(!IsPopulated(SOURCE_IP))
                    throw new MissingFieldException(SOURCE_IP);
                return this.source_ipField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(AuditLog).Name);
                this.source_ipField = value;
            }
        }
        protected String source_ipField;

        /// <summary>
        /// Field information generated.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="ext_user_id", IsNullable=true, Order=13)]
        public String ExtUserId
        {
            // The ext_user fields (Order 13 to 15) are plain strings kept apart from user_id and
            // user_name; setting one does not fill or clear another.
            get
            {
                if(!IsPopulated(EXT_USER_ID))
                    throw new MissingFieldException(EXT_USER_ID);
                return this.ext_user_idField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(AuditLog).Name);
                this.ext_user_idField = value;
            }
        }
        protected String ext_user_idField;

        /// <summary>
        /// Field information generated.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="ext_user_group_id", IsNullable=true, Order=14)]
        public String ExtUserGroupId
        {
            get
            {
                if(!IsPopulated(EXT_USER_GROUP_ID))
                    throw new MissingFieldException(EXT_USER_GROUP_ID);
                return this.ext_user_group_idField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(AuditLog).Name);
                this.ext_user_group_idField = value;
            }
        }
        protected String ext_user_group_idField;

        /// <summary>
        /// Field information generated.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="ext_user_group_name", IsNullable=true, Order=15)]
        public String ExtUserGroupName
        {
            get
            {
                if(!IsPopulated(EXT_USER_GROUP_NAME))
                    throw new MissingFieldException(EXT_USER_GROUP_NAME);
                return this.ext_user_group_nameField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(AuditLog).Name);
                this.ext_user_group_nameField = value;
            }
        }
        protected String ext_user_group_nameField;

        /// <summary>
        /// Field information generated.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="app_name", IsNullable=true, Order=16)]
        public String AppName
        {
            // AppName is a plain string with no format check in its setter.
            get
            {
                if(!IsPopulated(APP_NAME))
                    throw new MissingFieldException(APP_NAME);
                return this.app_nameField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(AuditLog).Name);
                this.app_nameField = value;
            }
        }
        protected String app_nameField;

        /// <summary>
        /// Field information generated.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="access_type", IsNullable=true, Order=17)]
        public String AccessType
        {
            // AccessType is free text, unlike the enum-typed Category and ActivityType that
            // follow.
            get
            {
                if(!IsPopulated(ACCESS_TYPE))
                    throw new MissingFieldException(ACCESS_TYPE);
                return this.access_typeField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(AuditLog).Name);
                this.access_typeField = value;
            }
        }
        protected String access_typeField;

        /// <summary>
        /// Field information generated.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="category", IsNullable=true, Order=18)]
        public Nullable<NsAuditCategory> Category
        {
            // Category is a Nullable<NsAuditCategory>; once populated, an empty value returns null
            // rather than throwing.
            get
            {
                if(!IsPopulated(CATEGORY))
                    throw new MissingFieldException(CATEGORY);
                return this.categoryField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(AuditLog).Name);
                this.categoryField = value;
            }
        }
        protected Nullable<NsAuditCategory> categoryField;

        /// <summary>
        /// Field information generated.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="activity_type", IsNullable=true, Order=19)]
        public Nullable<NsAuditOperationType> ActivityType
        {
            // ActivityType holds an enum value while Activity holds free text; they are stored,
            // compared and printed independently.
            get
            {
                if(!IsPopulated(ACTIVITY_TYPE))
                    throw new MissingFieldException(ACTIVITY_TYPE);
                return this.activity_typeField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(AuditLog).Name);
                this.activity_typeField = value;
            }
        }
        protected Nullable<NsAuditOperationType> activity_typeField;

        /// <summary>
        /// Field information generated.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="activity", IsNullable=true, Order=20)]
        public String Activity
        {
            // Activity has Order 20, the last element XmlSerializer writes for this class.
            get
            {
                if(!IsPopulated(ACTIVITY))
                    throw new MissingFieldException(ACTIVITY);
                return this.activityField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(AuditLog).Name);
                this.activityField = value;
            }
        }
        protected String activityField;

        /// <summary>
        /// Field information generated.
        /// </summary>
        public override bool Equals(object thatobject)
        {
            // A null argument or any other runtime type, a subclass of AuditLog included, gives
            // false; the exact type test also guarantees the cast below cannot fail.
            if(thatobject == null || (GetType() != thatobject.GetType()))
                return false;

            // thisObject simply aliases this so that each comparison below reads symmetrically.
            AuditLog thisObject = this;

            AuditLog thatObject = (AuditLog)thatobject;

            // Equals compares the fields, not the public properties, so an unpopulated field does
            // not throw.
            if (!CompareBaseTypes(thisObject.idField, thatObject.idField))
                return false;

            // Fields are compared in declaration order and the first mismatch returns false at
            // once, so later fields are not examined; nullable and enum fields go through the same
            // CompareBaseTypes as strings.
            if (!CompareBaseTypes(thisObject.typeField, thatObject.typeField))
                return false;

            if (!CompareBaseTypes(thisObject.object_idField, thatObject.object_idField))
                return false;

            if (!CompareBaseTypes(thisObject.object_nameField, thatObject.object_nameField))
                return false;

            if (!CompareBaseTypes(thisObject.object_typeField, thatObject.object_typeField))
                return false;

            if (!CompareBaseTypes(thisObject.scopeField, thatObject.scopeField))
                return false;

            if (!CompareBaseTypes(thisObject.timeField, thatObject.timeField))
                return false;

            if (!CompareBaseTypes(thisObject.statusField, thatObject.statusField))
                return false;

            if (!CompareBaseTypes(thisObject.error_codeField, thatObject.error_codeField))
                return false;

            if (!CompareBaseTypes(thisObject.user_idField, thatObject.user_idField))
                return false;

            if (!CompareBaseTypes(thisObject.user_nameField, thatObject.user_nameField))
                return false;

            if (!CompareBaseTypes(thisObject.user_full_nameField, thatObject.user_full_nameField))
                return false;

            if (!CompareBaseTypes(thisObject.source_ipField, thatObject.source_ipField))
                return false;

            if (!CompareBaseTypes(thisObject.ext_user_idField, thatObject.ext_user_idField))
                return false;

            if (!CompareBaseTypes(thisObject.ext_user_group_idField, thatObject.ext_user_group_idField))
                return false;

            if (!CompareBaseTypes(thisObject.ext_user_group_nameField, thatObject.ext_user_group_nameField))
                return false;

            if (!CompareBaseTypes(thisObject.app_nameField, thatObject.app_nameField))
                return false;

            if (!CompareBaseTypes(thisObject.access_typeField, thatObject.access_typeField))
                return false;

            if (!CompareBaseTypes(thisObject.categoryField, thatObject.categoryField))
                return false;

            if (!CompareBaseTypes(thisObject.activity_typeField, thatObject.activity_typeField))
                return false;

            // Activity is compared last; a field added to the class needs adding here, to the
            // anonymous type in GetHashCode and to appendFields, or equality, hashing and printing
            // stop covering the same fields.
            if (!CompareBaseTypes(thisObject.activityField, thatObject.activityField))
                return false;

            // Reached only when all 21 field pairs matched. Population state is never compared, so
            // two objects with equal field values but different populated keys count as equal.
            return true;
        }

        /// <summary>
        /// Field information generated.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash comes from an anonymous type built over the raw fields, so it never throws
            // for unpopulated fields. Field order in this initializer affects the
            // hash value.
            return new
            {
                idField,
                typeField,
                object_idField,
                object_nameField,
                object_typeField,
                scopeField,
                timeField,
                statusField,
                error_codeField,
                user_idField,
                user_nameField,
                user_full_nameField,
                source_ipField,
                ext_user_idField,
                ext_user_group_idField,
                ext_user_group_nameField,
                app_nameField,
                access_typeField,
                categoryField,
                activity_typeField,
                activityField
            }.GetHashCode();
        }

        /// <summary>
        /// Field information generated.
        /// </summary>
        public override String ToString()
        {
            // ToString writes populated fields only, separated by STR_COMMA; with nothing
            // populated the result is an empty string.
            StringBuilder buf = new StringBuilder();
            // Worked example: with only ID and TIME populated, holding a1 and 5, the buffer
            // receives id, STR_equal, a1, STR_COMMA, time, STR_equal, 5, STR_COMMA, ending on the
            // separator because only the ACTIVITY block omits it.
            appendFields(buf, StringConstants.STR_COMMA);
            return buf.ToString();
        }

        /// <summary>
        /// Field information generated.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            // Each block appends key, STR_equal, value and separator only when IsPopulated accepts
            // the key, so unpopulated fields are skipped rather than raising MissingFieldException
            // as the getters would.
            if (IsPopulated(ID))
            {
                buffer.Append(ID);
                buffer.Append(StringConstants.STR_equal);
                // String fields print themselves, and null prints as STR_null so a populated null
                // stays visible in the output.
                buffer.Append(this.idField != null ? this.idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(TYPE))
            {
                buffer.Append(TYPE);
                buffer.Append(StringConstants.STR_equal);
                // For nullable fields HasValue picks the branch: empty prints STR_null, otherwise
                // Nullable.ToString returns the value's own text, so the Int64 5 prints as 5 and a
                // defined enum value prints as its member name.
                buffer.Append(this.typeField.HasValue ? this.typeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(OBJECT_ID))
            {
                buffer.Append(OBJECT_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.object_idField != null ? this.object_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(OBJECT_NAME))
            {
                buffer.Append(OBJECT_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.object_nameField != null ? this.object_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(OBJECT_TYPE))
            {
                buffer.Append(OBJECT_TYPE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.object_typeField.HasValue ? this.object_typeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(SCOPE))
            {
                buffer.Append(SCOPE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.scopeField != null ? this.scopeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(TIME))
            {
                buffer.Append(TIME);
                buffer.Append(StringConstants.STR_equal);
                // Time prints as its raw Int64 digits, with no date formatting applied.
                buffer.Append(this.timeField.HasValue ? this.timeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(STATUS))
            {
                buffer.Append(STATUS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.statusField.HasValue ? this.statusField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(ERROR_CODE))
            {
                buffer.Append(ERROR_CODE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.error_codeField != null ? this.error_codeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(USER_ID))
            {
                buffer.Append(USER_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.user_idField != null ? this.user_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(USER_NAME))
            {
                buffer.Append(USER_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.user_nameField != null ? this.user_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(USER_FULL_NAME))
            {
                buffer.Append(USER_FULL_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.user_full_nameField != null ? this.user_full_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(SOURCE_IP))
            {
                buffer.Append(SOURCE_IP);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.source_ipField != null ? this.source_ipField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(EXT_USER_ID))
            {
                buffer.Append(EXT_USER_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.ext_user_idField != null ? this.ext_user_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(EXT_USER_GROUP_ID))
            {
                buffer.Append(EXT_USER_GROUP_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.ext_user_group_idField != null ? this.ext_user_group_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(EXT_USER_GROUP_NAME))
            {
                buffer.Append(EXT_USER_GROUP_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.ext_user_group_nameField != null ? this.ext_user_group_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(APP_NAME))
            {
                buffer.Append(APP_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.app_nameField != null ? this.app_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(ACCESS_TYPE))
            {
                buffer.Append(ACCESS_TYPE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.access_typeField != null ? this.access_typeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(CATEGORY))
            {
                buffer.Append(CATEGORY);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.categoryField.HasValue ? this.categoryField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(ACTIVITY_TYPE))
            {
                buffer.Append(ACTIVITY_TYPE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.activity_typeField.HasValue ? this.activity_typeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(ACTIVITY))
            {
                buffer.Append(ACTIVITY);
                buffer.Append(StringConstants.STR_equal);
                // No separator follows ACTIVITY, so output lacks a trailing separator only when
                // ACTIVITY is populated; with ID and ACTIVITY populated the result is id,
                // STR_equal, value, STR_COMMA, activity, STR_equal, value.
                buffer.Append(this.activityField != null ? this.activityField.ToString() : StringConstants.STR_null);
            }

            // Returns the same buffer it received, now extended, so a caller can keep appending to
            // it.
            return buffer;
       }
    }
}
