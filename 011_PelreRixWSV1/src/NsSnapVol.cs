/*
 * Holds nine fields describing a volume snapshot (volume id, snapshot name and description,
 * cookie, online and writable flags, app uuid, agent type and a key/value metadata list) as an
 * XML-serializable GroupMgmtObject. Every getter throws MissingFieldException unless IsPopulated
 * reports its name constant, and every setter throws ImmutableObjectException when IsImmutable is
 * true. Equals, GetHashCode and ToString read the backing fields directly, so unpopulated fields
 * never make them throw. ToString writes out only the fields IsPopulated reports.
 */
using System;
using System.Xml.Serialization;
using System.Text;
using System.Collections.Generic;

namespace PelreRix.WS.V1 {
    [Serializable]
    public class NsSnapVol : GroupMgmtObject {
        protected String vol_idField;
        protected String snap_nameField;
        protected String snap_descriptionField;
        protected String cookieField;
        protected System.Nullable<Boolean> onlineField;
        protected System.Nullable<Boolean> writableField;
        protected String app_uuidField;
        /// <summary>
        /// Nullable, so an absent agent type can be held and serialized as nil instead of
        /// collapsing to the enum's default value.
        /// </summary>
        protected System.Nullable<NsAgentType> agent_typeField;
        /// <summary>
        /// Held by reference: the constructor and setter store the caller's list without copying
        /// it, so later changes to that list show through Metadata.
        /// </summary>
        protected List<NsKeyValue> metadataField;

         /// <summary>
         /// Each constant is the key passed to IsPopulated, the MissingFieldException message and
         /// the label in ToString. Each one equals the matching XmlElement name, so the two must
         /// change together.
         /// </summary>
         public static readonly string VOL_ID = "vol_id";  public static readonly string SNAP_NAME = "snap_name";  public static readonly string SNAP_DESCRIPTION = "snap_description";  public static readonly string COOKIE = "cookie";  public static readonly string ONLINE = "online";  public static readonly string WRITABLE = "writable";  public static readonly string APP_UUID = "app_uuid";  public static readonly string AGENT_TYPE = "agent_type";  public static readonly string METADATA = "metadata";

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create instances while
        /// reading XML.
        /// </summary>
        public NsSnapVol() : base() { }
        /// <summary>
        /// Takes all nine fields in XML element order and assigns them without going through the
        /// setters, so no IsImmutable check happens here.
        /// </summary>
        public NsSnapVol(String vol_idField, String snap_nameField, String snap_descriptionField, String cookieField, System.Nullable<Boolean> onlineField, System.Nullable<Boolean> writableField, String app_uuidField, System.Nullable<NsAgentType> agent_typeField, List<NsKeyValue> metadataField) {
            this.vol_idField = vol_idField;
            this.snap_nameField = snap_nameField;
            this.snap_descriptionField = snap_descriptionField;
            this.cookieField = cookieField;
            this.onlineField = onlineField;
            this.writableField = writableField;
            this.app_uuidField = app_uuidField;
            this.agent_typeField = agent_typeField;
            this.metadataField = metadataField;
        }

        /// <summary>
        /// Orders 0 to 8 across the nine properties set the XML element sequence and follow the
        /// constructor's parameter order. Every member needs an Order once any member has one.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "vol_id", IsNullable = true, Order = 0)]
        public String VolId {
            get { if (IsPopulated(VOL_ID)) return vol_idField; else throw new MissingFieldException(VOL_ID);  }
            set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsSnapVol).Name);  vol_idField = value; }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "snap_name", IsNullable = true, Order = 1)]
        public String SnapName {
            get { if (IsPopulated(SNAP_NAME)) return snap_nameField; else throw new MissingFieldException(SNAP_NAME);  }
            set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsSnapVol).Name);  snap_nameField = value; }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "snap_description", IsNullable = true, Order = 2)]
        public String SnapDescription {
            get { if (IsPopulated(SNAP_DESCRIPTION)) return snap_descriptionField; else throw new MissingFieldException(SNAP_DESCRIPTION);  }
            set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsSnapVol).Name);  snap_descriptionField = value; }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "cookie", IsNullable = true, Order = 3)]
        public String Cookie {
            get { if (IsPopulated(COOKIE)) return cookieField; else throw new MissingFieldException(COOKIE);  }
            set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsSnapVol).Name);  cookieField = value; }
        }

        /// <summary>
        /// Because the type is Nullable&lt;Boolean&gt;, a populated Online can still be null, and
        /// that differs from unpopulated. The getter returns null in the first case and throws in
        /// the second.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "online", IsNullable = true, Order = 4)]
        public System.Nullable<Boolean> Online {
            get { if (IsPopulated(ONLINE)) return onlineField; else throw new MissingFieldException(ONLINE);  }
            set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsSnapVol).Name);  onlineField = value; }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "writable", IsNullable = true, Order = 5)]
        public System.Nullable<Boolean> Writable {
            get { if (IsPopulated(WRITABLE)) return writableField; else throw new MissingFieldException(WRITABLE);  }
            set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsSnapVol).Name);  writableField = value; }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "app_uuid", IsNullable = true, Order = 6)]
        public String AppUuid {
            get { if (IsPopulated(APP_UUID)) return app_uuidField; else throw new MissingFieldException(APP_UUID);  }
            set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsSnapVol).Name);  app_uuidField = value; }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "agent_type", IsNullable = true, Order = 7)]
        public System.Nullable<NsAgentType> AgentType {
            get { if (IsPopulated(AGENT_TYPE)) return agent_typeField; else throw new MissingFieldException(AGENT_TYPE);  }
            set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsSnapVol).Name);  agent_typeField = value; }
        }

        /// <summary>
        /// XmlElement on a List makes each entry a repeated metadata element directly under the
        /// parent, with no wrapping array element.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "metadata", IsNullable = true, Order = 8)]
        public List<NsKeyValue> Metadata {
            get { if (IsPopulated(METADATA)) return metadataField; else throw new MissingFieldException(METADATA);  }
            set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsSnapVol).Name);  metadataField = value; }
        }

        /// <summary>
        /// Scalars compare through CompareBaseTypes and the metadata list through CompareListType;
        /// all read the backing fields, so an unpopulated field does not make this throw.
        /// </summary>
        public override bool Equals(Object thatobject) {
            // Requiring the exact runtime type means a subclass instance never equals an
            // NsSnapVol, which keeps Equals symmetric.
            if (thatobject == null || this.GetType() != thatobject.GetType()) return false;
            NsSnapVol thatinstance = (NsSnapVol)thatobject;
            if (!CompareBaseTypes(this.vol_idField, thatinstance.vol_idField)) return false;
            if (!CompareBaseTypes(this.snap_nameField, thatinstance.snap_nameField)) return false;
            if (!CompareBaseTypes(this.snap_descriptionField, thatinstance.snap_descriptionField)) return false;
            if (!CompareBaseTypes(this.cookieField, thatinstance.cookieField)) return false;
            if (!CompareBaseTypes(this.onlineField, thatinstance.onlineField)) return false;
            if (!CompareBaseTypes(this.writableField, thatinstance.writableField)) return false;
            if (!CompareBaseTypes(this.app_uuidField, thatinstance.app_uuidField)) return false;
            if (!CompareBaseTypes(this.agent_typeField, thatinstance.agent_typeField)) return false;
            if (!this.CompareListType<NsKeyValue>(this.metadataField, thatinstance.metadataField)) return false;
            return true;
        }

        public override int GetHashCode() {
            // The metadata list adds its element count, so two equal instances holding different
            // but equal lists hash alike.
            return new { vol_idField, snap_nameField, snap_descriptionField, cookieField, onlineField, writableField, app_uuidField, agent_typeField, metadataField = ListCountHash(metadataField) }.GetHashCode();
        }
        
        public override string ToString() {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }
			
        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator) {            
            // Fields are written in declaration order, each as its name, STR_equal and value, or
            // STR_null when the value is null. Metadata is last and has no trailing separator, and
            // it prints through List<T>.ToString, which gives the list's type name rather than its
            // entries. For example, with only vol_id "v1" and writable false populated, the output
            // is vol_id, STR_equal, v1, STR_COMMA, writable, STR_equal, False, STR_COMMA.
            if (IsPopulated(VOL_ID)) { buffer.Append(VOL_ID); buffer.Append(StringConstants.STR_equal); buffer.Append(vol_idField != null ? vol_idField.ToString() : StringConstants.STR_null); buffer.Append(FieldSeparator); }  if (IsPopulated(SNAP_NAME)) { buffer.Append(SNAP_NAME); buffer.Append(StringConstants.STR_equal); buffer.Append(snap_nameField != null ? snap_nameField.ToString() : StringConstants.STR_null); buffer.Append(FieldSeparator); }  if (IsPopulated(SNAP_DESCRIPTION)) { buffer.Append(SNAP_DESCRIPTION); buffer.Append(StringConstants.STR_equal); buffer.Append(snap_descriptionField != null ? snap_descriptionField.ToString() : StringConstants.STR_null); buffer.Append(FieldSeparator); }  if (IsPopulated(COOKIE)) { buffer.Append(COOKIE); buffer.Append(StringConstants.STR_equal); buffer.Append(cookieField != null ? cookieField.ToString() : StringConstants.STR_null); buffer.Append(FieldSeparator); }  if (IsPopulated(ONLINE)) { buffer.Append(ONLINE); buffer.Append(StringConstants.STR_equal); buffer.Append(onlineField != null ? onlineField.ToString() : StringConstants.STR_null); buffer.Append(FieldSeparator); }  if (IsPopulated(WRITABLE)) { buffer.Append(WRITABLE); buffer.Append(StringConstants.STR_equal); buffer.Append(writableField != null ? writableField.ToString() : StringConstants.STR_null); buffer.Append(FieldSeparator); }  if (IsPopulated(APP_UUID)) { buffer.Append(APP_UUID); buffer.Append(StringConstants.STR_equal); buffer.Append(app_uuidField != null ? app_uuidField.ToString() : StringConstants.STR_null); buffer.Append(FieldSeparator); }  if (IsPopulated(AGENT_TYPE)) { buffer.Append(AGENT_TYPE); buffer.Append(StringConstants.STR_equal); buffer.Append(agent_typeField != null ? agent_typeField.ToString() : StringConstants.STR_null); buffer.Append(FieldSeparator); }  if (IsPopulated(METADATA)) { buffer.Append(METADATA); buffer.Append(StringConstants.STR_equal); buffer.Append(metadataField != null ? metadataField.ToString() : StringConstants.STR_null); }
            return buffer;
        }
			
    }
}
