/*
 * Holds one protection template record that XmlSerializer reads and writes as twenty elements in a
 * fixed order, with each field kept in a protected backing field. Each property getter first asks
 * the base class whether that field's name constant is populated and throws MissingFieldException
 * if it is not. Each setter first asks whether the object is immutable and throws
 * ImmutableObjectException if it is. Equals and GetHashCode work on the raw backing fields, so
 * neither one consults the populated flags. ToString lists only the populated fields and masks the
 * two password values.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace PelreRix.WS.V1
{
    [System.Serializable]
    public class ProtectionTemplate : GroupMgmtObject
    {
        /// <summary>
        /// Each backing field is protected and has no populated check of its own, so subclasses and
        /// the full constructor can write it directly without going through the setter's
        /// immutability guard.
        /// </summary>
        protected string idField;

        /// <summary>
        /// The name strings below (name, full_name, search_name, description) are stored exactly as
        /// given; nothing here trims, validates or checks them against each other.
        /// </summary>
        protected string nameField;

        protected string full_nameField;

        protected string search_nameField;

        protected string descriptionField;

        /// <summary>
        /// Nullable enums such as this one use null to mean "no value"; ToString tests HasValue and
        /// prints StringConstants.STR_null for that case.
        /// </summary>
        protected System.Nullable<NsReplPriorityType> repl_priorityField;

        protected System.Nullable<NsAppSyncType> app_syncField;

        /// <summary>
        /// The app_server, app_cluster_name and app_service_name strings sit next to the nullable
        /// app_id and app_sync enums, but nothing in this class links or checks them together.
        /// </summary>
        protected string app_serverField;

        protected System.Nullable<NsAppIdType> app_idField;

        protected string app_cluster_nameField;

        protected string app_service_nameField;

        protected string vcenter_hostnameField;

        protected string vcenter_usernameField;

        /// <summary>
        /// Kept as a plain string, and the getter returns it unchanged; only appendFields replaces
        /// it with "****".
        /// </summary>
        protected string vcenter_passwordField;

        protected string agent_hostnameField;

        protected string agent_usernameField;

        /// <summary>
        /// Handled the same way as vcenter_passwordField: returned unchanged by the getter and
        /// masked only in ToString output.
        /// </summary>
        protected string agent_passwordField;

        /// <summary>
        /// Nullable long whose units this class does not interpret; ToString prints the raw number.
        /// </summary>
        protected System.Nullable<long> creation_timeField;

        protected System.Nullable<long> last_modifiedField;

        /// <summary>
        /// Holds a list reference rather than a copy; Equals compares it with CompareListType and
        /// GetHashCode hashes it through ListCountHash.
        /// </summary>
        protected List<NsSchedule> schedule_listField;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the object before it
        /// fills the properties during deserialization.
        /// </summary>
        public ProtectionTemplate() { }

        /// <summary>
        /// Each parameter has the same name as the field it fills, so every assignment below needs
        /// the this. qualifier to reach the field rather than the parameter.
        /// </summary>
        public ProtectionTemplate(
                 System.String idField,
                 System.String nameField,
                 System.String full_nameField,
                 System.String search_nameField,
                 System.String descriptionField,
                 System.Nullable<NsReplPriorityType> repl_priorityField,
                 System.Nullable<NsAppSyncType> app_syncField,
                 System.String app_serverField,
                 System.Nullable<NsAppIdType> app_idField,
                 System.String app_cluster_nameField,
                 System.String app_service_nameField,
                 System.String vcenter_hostnameField,
                 System.String vcenter_usernameField,
                 System.String vcenter_passwordField,
                 System.String agent_hostnameField,
                 System.String agent_usernameField,
                 System.String agent_passwordField,
                 System.Nullable<long> creation_timeField,
                 System.Nullable<long> last_modifiedField,
                 List<NsSchedule> schedule_listField
      )
      {
         // The assignments write the backing fields directly, so the IsImmutable check in the
         // setters does not run here, and this constructor does not mark any field as populated.
         this.idField = idField;
         this.nameField = nameField;
         this.full_nameField = full_nameField;
         this.search_nameField = search_nameField;
         this.descriptionField = descriptionField;
         this.repl_priorityField = repl_priorityField;
         this.app_syncField = app_syncField;
         this.app_serverField = app_serverField;
         this.app_idField = app_idField;
         this.app_cluster_nameField = app_cluster_nameField;
         this.app_service_nameField = app_service_nameField;
         this.vcenter_hostnameField = vcenter_hostnameField;
         this.vcenter_usernameField = vcenter_usernameField;
         this.vcenter_passwordField = vcenter_passwordField;
         this.agent_hostnameField = agent_hostnameField;
         this.agent_usernameField = agent_usernameField;
         this.agent_passwordField = agent_passwordField;
         this.creation_timeField = creation_timeField;
         this.last_modifiedField = last_modifiedField;
         // The caller's list reference is stored, so later changes the caller makes to that list
         // show up in this object.
         this.schedule_listField = schedule_listField;

      }


      /// <summary>
      /// Order 0 through 19 fixes the element order for XmlSerializer, and IsNullable = true writes
      /// a null value as an element with xsi:nil rather than leaving it out. The literal repeats
      /// the ID constant because attribute arguments must be compile-time constants and static
      /// readonly fields are not.
      /// </summary>
      [System.Xml.Serialization.XmlElement(ElementName = "id", IsNullable = true,  Order = 0)]
      public System.String Id
      {
          get
          {
              // An unpopulated field throws here rather than returning null, so a null result
              // always means the field was populated with null. XmlSerializer reads values through
              // these getters, so the same check also applies while serializing.
              if (!IsPopulated(ID)) throw new MissingFieldException(ID);
              return this.idField;
          }
          set
          {
              // The exception is built from typeof(ProtectionTemplate).Name, so a subclass
              // instance still reports "ProtectionTemplate".
              if (IsImmutable()) throw new ImmutableObjectException(typeof(ProtectionTemplate).Name);
              this.idField = value;
          }
      }

      [System.Xml.Serialization.XmlElement(ElementName = "name", IsNullable = true,  Order = 1)]
      public System.String Name
      {
          get
          {
              if (!IsPopulated(NAME)) throw new MissingFieldException(NAME);
              return this.nameField;
          }
          set
          {
              if (IsImmutable()) throw new ImmutableObjectException(typeof(ProtectionTemplate).Name);
              this.nameField = value;
          }
      }

      /// <summary>
      /// FullName follows the same pattern as Id: guarded by FULL_NAME on read and by IsImmutable
      /// on write, and serialized third (Order 2).
      /// </summary>
      [System.Xml.Serialization.XmlElement(ElementName = "full_name", IsNullable = true,  Order = 2)]
      public System.String FullName
      {
          get
          {
              if (!IsPopulated(FULL_NAME)) throw new MissingFieldException(FULL_NAME);
              return this.full_nameField;
          }
          set
          {
              if (IsImmutable()) throw new ImmutableObjectException(typeof(ProtectionTemplate).Name);
              this.full_nameField = value;
          }
      }

      [System.Xml.Serialization.XmlElement(ElementName = "search_name", IsNullable = true,  Order = 3)]
      public System.String SearchName
      {
          get
          {
              if (!IsPopulated(SEARCH_NAME)) throw new MissingFieldException(SEARCH_NAME);
              return this.search_nameField;
          }
          set
          {
              if (IsImmutable()) throw new ImmutableObjectException(typeof(ProtectionTemplate).Name);
              this.search_nameField = value;
          }
      }

      [System.Xml.Serialization.XmlElement(ElementName = "description", IsNullable = true,  Order = 4)]
      public System.String Description
      {
          get
          {
              if (!IsPopulated(DESCRIPTION)) throw new MissingFieldException(DESCRIPTION);
              return this.descriptionField;
          }
          set
          {
              if (IsImmutable()) throw new ImmutableObjectException(typeof(ProtectionTemplate).Name);
              this.descriptionField = value;
          }
      }

      /// <summary>
      /// The element value comes from NsReplPriorityType; a null value is written as a nil element
      /// because IsNullable is true.
      /// </summary>
      [System.Xml.Serialization.XmlElement(ElementName = "repl_priority", IsNullable = true,  Order = 5)]
      public System.Nullable<NsReplPriorityType> ReplPriority
      {
          get
          {
              if (!IsPopulated(REPL_PRIORITY)) throw new MissingFieldException(REPL_PRIORITY);
              return this.repl_priorityField;
          }
          set
          {
              // The setter sets no populated flag itself, so whether a later read of ReplPriority
              // passes its IsPopulated check depends only on the base class.
              if (IsImmutable()) throw new ImmutableObjectException(typeof(ProtectionTemplate).Name);
              this.repl_priorityField = value;
          }
      }

      [System.Xml.Serialization.XmlElement(ElementName = "app_sync", IsNullable = true,  Order = 6)]
      public System.Nullable<NsAppSyncType> AppSync
      {
          get
          {
              if (!IsPopulated(APP_SYNC)) throw new MissingFieldException(APP_SYNC);
              return this.app_syncField;
          }
          set
          {
              if (IsImmutable()) throw new ImmutableObjectException(typeof(ProtectionTemplate).Name);
              this.app_syncField = value;
          }
      }

      [System.Xml.Serialization.XmlElement(ElementName = "app_server", IsNullable = true,  Order = 7)]
      public System.String AppServer
      {
          get
          {
              if (!IsPopulated(APP_SERVER)) throw new MissingFieldException(APP_SERVER);
              return this.app_serverField;
          }
          set
          {
              if (IsImmutable()) throw new ImmutableObjectException(typeof(ProtectionTemplate).Name);
              this.app_serverField = value;
          }
      }

      /// <summary>
      /// AppId holds an NsAppIdType value; its getter and setter follow the same guard pattern as
      /// the string properties.
      /// </summary>
      [System.Xml.Serialization.XmlElement(ElementName = "app_id", IsNullable = true,  Order = 8)]
      public System.Nullable<NsAppIdType> AppId
      {
          get
          {
              if (!IsPopulated(APP_ID)) throw new MissingFieldException(APP_ID);
              return this.app_idField;
          }
          set
          {
              if (IsImmutable()) throw new ImmutableObjectException(typeof(ProtectionTemplate).Name);
              this.app_idField = value;
          }
      }

      [System.Xml.Serialization.XmlElement(ElementName = "app_cluster_name", IsNullable = true,  Order = 9)]
      public System.String AppClusterName
      {
          get
          {
              if (!IsPopulated(APP_CLUSTER_NAME)) throw new MissingFieldException(APP_CLUSTER_NAME);
              return this.app_cluster_nameField;
          }
          set
          {
              if (IsImmutable()) throw new ImmutableObjectException(typeof(ProtectionTemplate).Name);
              this.app_cluster_nameField = value;
          }
      }

      [System.Xml.Serialization.XmlElement(ElementName = "app_service_name", IsNullable = true,  Order = 10)]
      public System.String AppServiceName
      {
          get
          {
              if (!IsPopulated(APP_SERVICE_NAME)) throw new MissingFieldException(APP_SERVICE_NAME);
              return this.app_service_nameField;
          }
          set
          {
              if (IsImmutable()) throw new ImmutableObjectException(typeof(ProtectionTemplate).Name);
              this.app_service_nameField = value;
          }
      }

      /// <summary>
      /// VcenterHostname, VcenterUsername and VcenterPassword take Orders 11 to 13, so they
      /// serialize as a consecutive group of elements.
      /// </summary>
      [System.Xml.Serialization.XmlElement(ElementName = "vcenter_hostname", IsNullable = true,  Order = 11)]
      public System.String VcenterHostname
      {
          get
          {
              if (!IsPopulated(VCENTER_HOSTNAME)) throw new MissingFieldException(VCENTER_HOSTNAME);
              return this.vcenter_hostnameField;
          }
          set
          {
              if (IsImmutable()) throw new ImmutableObjectException(typeof(ProtectionTemplate).Name);
              this.vcenter_hostnameField = value;
          }
      }

      [System.Xml.Serialization.XmlElement(ElementName = "vcenter_username", IsNullable = true,  Order = 12)]
      public System.String VcenterUsername
      {
          get
          {
              if (!IsPopulated(VCENTER_USERNAME)) throw new MissingFieldException(VCENTER_USERNAME);
              return this.vcenter_usernameField;
          }
          set
          {
              if (IsImmutable()) throw new ImmutableObjectException(typeof(ProtectionTemplate).Name);
              this.vcenter_usernameField = value;
          }
      }

      /// <summary>
      /// The getter returns the stored text unchanged; masking happens only when the object is
      /// turned into a string.
      /// </summary>
      [System.Xml.Serialization.XmlElement(ElementName = "vcenter_password", IsNullable = true,  Order = 13)]
      public System.String VcenterPassword
      {
          get
          {
              if (!IsPopulated(VCENTER_PASSWORD)) throw new MissingFieldException(VCENTER_PASSWORD);
              return this.vcenter_passwordField;
          }
          set
          {
              if (IsImmutable()) throw new ImmutableObjectException(typeof(ProtectionTemplate).Name);
              this.vcenter_passwordField = value;
          }
      }

      [System.Xml.Serialization.XmlElement(ElementName = "agent_hostname", IsNullable = true,  Order = 14)]
      public System.String AgentHostname
      {
          get
          {
              if (!IsPopulated(AGENT_HOSTNAME)) throw new MissingFieldException(AGENT_HOSTNAME);
              return this.agent_hostnameField;
          }
          set
          {
              if (IsImmutable()) throw new ImmutableObjectException(typeof(ProtectionTemplate).Name);
              this.agent_hostnameField = value;
          }
      }

      [System.Xml.Serialization.XmlElement(ElementName = "agent_username", IsNullable = true,  Order = 15)]
      public System.String AgentUsername
      {
          get
          {
              if (!IsPopulated(AGENT_USERNAME)) throw new MissingFieldException(AGENT_USERNAME);
              return this.agent_usernameField;
          }
          set
          {
              if (IsImmutable()) throw new ImmutableObjectException(typeof(ProtectionTemplate).Name);
              this.agent_usernameField = value;
          }
      }

      /// <summary>
      /// AgentPassword works like VcenterPassword: the getter returns the text unchanged, and only
      /// appendFields masks it.
      /// </summary>
      [System.Xml.Serialization.XmlElement(ElementName = "agent_password", IsNullable = true,  Order = 16)]
      public System.String AgentPassword
      {
          get
          {
              if (!IsPopulated(AGENT_PASSWORD)) throw new MissingFieldException(AGENT_PASSWORD);
              return this.agent_passwordField;
          }
          set
          {
              if (IsImmutable()) throw new ImmutableObjectException(typeof(ProtectionTemplate).Name);
              this.agent_passwordField = value;
          }
      }

      /// <summary>
      /// CreationTime and LastModified carry the raw long values; no conversion happens in these
      /// accessors.
      /// </summary>
      [System.Xml.Serialization.XmlElement(ElementName = "creation_time", IsNullable = true,  Order = 17)]
      public System.Nullable<long> CreationTime
      {
          get
          {
              if (!IsPopulated(CREATION_TIME)) throw new MissingFieldException(CREATION_TIME);
              return this.creation_timeField;
          }
          set
          {
              if (IsImmutable()) throw new ImmutableObjectException(typeof(ProtectionTemplate).Name);
              this.creation_timeField = value;
          }
      }

      [System.Xml.Serialization.XmlElement(ElementName = "last_modified", IsNullable = true,  Order = 18)]
      public System.Nullable<long> LastModified
      {
          get
          {
              if (!IsPopulated(LAST_MODIFIED)) throw new MissingFieldException(LAST_MODIFIED);
              return this.last_modifiedField;
          }
          set
          {
              if (IsImmutable()) throw new ImmutableObjectException(typeof(ProtectionTemplate).Name);
              this.last_modifiedField = value;
          }
      }

      /// <summary>
      /// The getter returns the stored list itself, so a caller can add or remove schedules without
      /// going through the setter and its immutability check.
      /// </summary>
      [System.Xml.Serialization.XmlElement(ElementName = "schedule_list", IsNullable = true,  Order = 19)]
      public List<NsSchedule> ScheduleList
      {
          get
          {
              if (!IsPopulated(SCHEDULE_LIST)) throw new MissingFieldException(SCHEDULE_LIST);
              return this.schedule_listField;
          }
          set
          {
              if (IsImmutable()) throw new ImmutableObjectException(typeof(ProtectionTemplate).Name);
              this.schedule_listField = value;
          }
      }

      #region field name constants
      /// <summary>
      /// Each constant does three jobs: it is the key passed to IsPopulated, the message of
      /// MissingFieldException, and the label written by appendFields. Each value matches the
      /// matching XmlElement name, and the two must be kept equal by hand if one changes.
      /// </summary>
      public static readonly string ID = "id";
      public static readonly string NAME = "name";
      public static readonly string FULL_NAME = "full_name";
      public static readonly string SEARCH_NAME = "search_name";
      public static readonly string DESCRIPTION = "description";
      public static readonly string REPL_PRIORITY = "repl_priority";
      public static readonly string APP_SYNC = "app_sync";
      public static readonly string APP_SERVER = "app_server";
      public static readonly string APP_ID = "app_id";
      public static readonly string APP_CLUSTER_NAME = "app_cluster_name";
      public static readonly string APP_SERVICE_NAME = "app_service_name";
      public static readonly string VCENTER_HOSTNAME = "vcenter_hostname";
      public static readonly string VCENTER_USERNAME = "vcenter_username";
      public static readonly string VCENTER_PASSWORD = "vcenter_password";
      public static readonly string AGENT_HOSTNAME = "agent_hostname";
      public static readonly string AGENT_USERNAME = "agent_username";
      public static readonly string AGENT_PASSWORD = "agent_password";
      /// <summary>
      /// CREATION_TIME and LAST_MODIFIED label the two nullable long fields in ToString output.
      /// </summary>
      public static readonly string CREATION_TIME = "creation_time";
      public static readonly string LAST_MODIFIED = "last_modified";
      /// <summary>
      /// SCHEDULE_LIST is the key for the only list-typed field and the last label appendFields can
      /// write.
      /// </summary>
      public static readonly string SCHEDULE_LIST = "schedule_list";
		#endregion

         /// <summary>
         /// The exact GetType comparison means an instance of a subclass never equals a plain
         /// ProtectionTemplate, even when every field matches, and a null argument returns false.
         /// </summary>
         public override bool Equals(object thatobject)
      {
         if(thatobject == null || this.GetType() != thatobject.GetType())
            return false;

         // The cast cannot fail here, because the GetType check above has already confirmed the
         // exact type.
         ProtectionTemplate thatobj = (ProtectionTemplate) thatobject;
         // Each comparison reads the backing fields, so comparing records in which any field was
         // not loaded does not raise MissingFieldException. The first mismatch returns at once.
         if(!this.CompareBaseTypes(this.idField, thatobj.idField)) return false;
         if(!this.CompareBaseTypes(this.nameField, thatobj.nameField)) return false;
         if(!this.CompareBaseTypes(this.full_nameField, thatobj.full_nameField)) return false;
         if(!this.CompareBaseTypes(this.search_nameField, thatobj.search_nameField)) return false;
         if(!this.CompareBaseTypes(this.descriptionField, thatobj.descriptionField)) return false;
         // Nullable enum and long fields go through the same CompareBaseTypes helper as the
         // strings.
         if(!this.CompareBaseTypes(this.repl_priorityField, thatobj.repl_priorityField)) return false;
         if(!this.CompareBaseTypes(this.app_syncField, thatobj.app_syncField)) return false;
         if(!this.CompareBaseTypes(this.app_serverField, thatobj.app_serverField)) return false;
         if(!this.CompareBaseTypes(this.app_idField, thatobj.app_idField)) return false;
         if(!this.CompareBaseTypes(this.app_cluster_nameField, thatobj.app_cluster_nameField)) return false;
         if(!this.CompareBaseTypes(this.app_service_nameField, thatobj.app_service_nameField)) return false;
         if(!this.CompareBaseTypes(this.vcenter_hostnameField, thatobj.vcenter_hostnameField)) return false;
         if(!this.CompareBaseTypes(this.vcenter_usernameField, thatobj.vcenter_usernameField)) return false;
         // Password fields are compared like any other field, so two records that differ only in a
         // password are not equal.
         if(!this.CompareBaseTypes(this.vcenter_passwordField, thatobj.vcenter_passwordField)) return false;
         if(!this.CompareBaseTypes(this.agent_hostnameField, thatobj.agent_hostnameField)) return false;
         if(!this.CompareBaseTypes(this.agent_usernameField, thatobj.agent_usernameField)) return false;
         if(!this.CompareBaseTypes(this.agent_passwordField, thatobj.agent_passwordField)) return false;
         if(!this.CompareBaseTypes(this.creation_timeField, thatobj.creation_timeField)) return false;
         if(!this.CompareBaseTypes(this.last_modifiedField, thatobj.last_modifiedField)) return false;
         // The list is the only field that uses CompareListType<NsSchedule> instead of
         // CompareBaseTypes, and it is checked last.
         if(!this.CompareListType<NsSchedule>(this.schedule_listField, thatobj.schedule_listField)) return false;
         // Reaching this line means all twenty field comparisons succeeded.
         return true;
      }

         /// <summary>
         /// An anonymous type's GetHashCode combines the hashes of all its members, so equal field
         /// values give equal hashes. The list is passed through ListCountHash because
         /// List&lt;T&gt; does not override GetHashCode and would otherwise hash by reference, not
         /// by content.
         /// </summary>
         public override int GetHashCode() {
            // The explicit member name schedule_listField is needed because a method call result
            // cannot serve as an inferred anonymous member name.
            return new { this.idField, this.nameField, this.full_nameField, this.search_nameField, this.descriptionField, this.repl_priorityField, this.app_syncField, this.app_serverField, this.app_idField, this.app_cluster_nameField, this.app_service_nameField, this.vcenter_hostnameField, this.vcenter_usernameField, this.vcenter_passwordField, this.agent_hostnameField, this.agent_usernameField, this.agent_passwordField, this.creation_timeField, this.last_modifiedField, schedule_listField = ListCountHash(this.schedule_listField) }.GetHashCode() ;
            } 

      /// <summary>
      /// The comma separator comes from StringConstants.STR_COMMA; the exact output depends on
      /// those constants.
      /// </summary>
      public override System.String ToString() {
            System.Text.StringBuilder buffer = new System.Text.StringBuilder();
            // The buffer returned by appendFields is ignored because it is the same buffer created
            // just above.
            appendFields(buffer,StringConstants.STR_COMMA);
            return buffer.ToString();
      }

            /// <summary>
            /// Walks the fields in the same order as their XmlElement Order values. Each populated
            /// field adds its label, STR_equal, its value and the separator, and unpopulated fields
            /// are left out entirely. For example, with only id populated as "a" and name populated
            /// as null, the output is "id", STR_equal, "a", STR_COMMA, "name", STR_equal, STR_null,
            /// STR_COMMA.
            /// </summary>
            private System.Text.StringBuilder appendFields(
                 System.Text.StringBuilder buffer, 
                 System.String FieldSeparator
      )
      {
         // IsPopulated is tested before the value is read, so building the string never raises
         // MissingFieldException the way the property getters would.
         if (IsPopulated(ID)) {
            buffer.Append(ID);
            buffer.Append(StringConstants.STR_equal);
            // The field is read directly rather than through Id, which avoids a second IsPopulated
            // call; null becomes STR_null instead of causing an exception.
            buffer.Append(this.idField == null ? StringConstants.STR_null : this.idField.ToString());
            buffer.Append(FieldSeparator);
         }
         if (IsPopulated(NAME)) {
            buffer.Append(NAME);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.nameField == null ? StringConstants.STR_null : this.nameField.ToString());
            buffer.Append(FieldSeparator);
         }
         if (IsPopulated(FULL_NAME)) {
            buffer.Append(FULL_NAME);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.full_nameField == null ? StringConstants.STR_null : this.full_nameField.ToString());
            buffer.Append(FieldSeparator);
         }
         if (IsPopulated(SEARCH_NAME)) {
            buffer.Append(SEARCH_NAME);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.search_nameField == null ? StringConstants.STR_null : this.search_nameField.ToString());
            buffer.Append(FieldSeparator);
         }
         if (IsPopulated(DESCRIPTION)) {
            buffer.Append(DESCRIPTION);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.descriptionField == null ? StringConstants.STR_null : this.descriptionField.ToString());
            buffer.Append(FieldSeparator);
         }
         if (IsPopulated(REPL_PRIORITY)) {
            buffer.Append(REPL_PRIORITY);
            buffer.Append(StringConstants.STR_equal);
            // For nullable fields HasValue replaces the null test, and a present value prints
            // through Nullable<T>.ToString, which gives the enum name.
            buffer.Append(!this.repl_priorityField.HasValue ? StringConstants.STR_null : this.repl_priorityField.ToString());
            buffer.Append(FieldSeparator);
         }
         if (IsPopulated(APP_SYNC)) {
            buffer.Append(APP_SYNC);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(!this.app_syncField.HasValue ? StringConstants.STR_null : this.app_syncField.ToString());
            buffer.Append(FieldSeparator);
         }
         if (IsPopulated(APP_SERVER)) {
            buffer.Append(APP_SERVER);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.app_serverField == null ? StringConstants.STR_null : this.app_serverField.ToString());
            buffer.Append(FieldSeparator);
         }
         if (IsPopulated(APP_ID)) {
            buffer.Append(APP_ID);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(!this.app_idField.HasValue ? StringConstants.STR_null : this.app_idField.ToString());
            buffer.Append(FieldSeparator);
         }
         if (IsPopulated(APP_CLUSTER_NAME)) {
            buffer.Append(APP_CLUSTER_NAME);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.app_cluster_nameField == null ? StringConstants.STR_null : this.app_cluster_nameField.ToString());
            buffer.Append(FieldSeparator);
         }
         if (IsPopulated(APP_SERVICE_NAME)) {
            buffer.Append(APP_SERVICE_NAME);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.app_service_nameField == null ? StringConstants.STR_null : this.app_service_nameField.ToString());
            buffer.Append(FieldSeparator);
         }
         if (IsPopulated(VCENTER_HOSTNAME)) {
            buffer.Append(VCENTER_HOSTNAME);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.vcenter_hostnameField == null ? StringConstants.STR_null : this.vcenter_hostnameField.ToString());
            buffer.Append(FieldSeparator);
         }
         if (IsPopulated(VCENTER_USERNAME)) {
            buffer.Append(VCENTER_USERNAME);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.vcenter_usernameField == null ? StringConstants.STR_null : this.vcenter_usernameField.ToString());
            buffer.Append(FieldSeparator);
         }
         if (IsPopulated(VCENTER_PASSWORD)) {
            buffer.Append(VCENTER_PASSWORD);
            buffer.Append(StringConstants.STR_equal);
            // A non-null password prints as "****", while null still prints STR_null, so the
            // output shows whether a password was set but not its text.
            buffer.Append(this.vcenter_passwordField == null ? StringConstants.STR_null : "****");
            buffer.Append(FieldSeparator);
         }
         if (IsPopulated(AGENT_HOSTNAME)) {
            buffer.Append(AGENT_HOSTNAME);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.agent_hostnameField == null ? StringConstants.STR_null : this.agent_hostnameField.ToString());
            buffer.Append(FieldSeparator);
         }
         if (IsPopulated(AGENT_USERNAME)) {
            buffer.Append(AGENT_USERNAME);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.agent_usernameField == null ? StringConstants.STR_null : this.agent_usernameField.ToString());
            buffer.Append(FieldSeparator);
         }
         if (IsPopulated(AGENT_PASSWORD)) {
            buffer.Append(AGENT_PASSWORD);
            buffer.Append(StringConstants.STR_equal);
            // Masked the same way as the vcenter password.
            buffer.Append(this.agent_passwordField == null ? StringConstants.STR_null : "****");
            buffer.Append(FieldSeparator);
         }
         if (IsPopulated(CREATION_TIME)) {
            buffer.Append(CREATION_TIME);
            buffer.Append(StringConstants.STR_equal);
            // A present value prints as the raw long number, with no date formatting.
            buffer.Append(!this.creation_timeField.HasValue ? StringConstants.STR_null : this.creation_timeField.ToString());
            buffer.Append(FieldSeparator);
         }
         if (IsPopulated(LAST_MODIFIED)) {
            buffer.Append(LAST_MODIFIED);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(!this.last_modifiedField.HasValue ? StringConstants.STR_null : this.last_modifiedField.ToString());
            buffer.Append(FieldSeparator);
         }
         // Unlike every earlier block, this one adds no separator after its value, so the output
         // ends without a trailing separator only when schedule_list is populated.
         if (IsPopulated(SCHEDULE_LIST)) {
            buffer.Append(SCHEDULE_LIST);
            buffer.Append(StringConstants.STR_equal);
            // List<T> does not override ToString, so this prints the list's type name rather than
            // the schedules in it.
            buffer.Append(this.schedule_listField == null ? StringConstants.STR_null : this.schedule_listField.ToString());
         }

         // Returns the same buffer that was passed in, so calls can be chained.
         return buffer;
      }
   }
}
