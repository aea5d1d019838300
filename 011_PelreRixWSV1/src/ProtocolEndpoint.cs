/*
 * Holds the eighteen nullable fields of one protocol endpoint record and maps them to XML elements
 * through XmlSerializer attributes on public properties. Each field has a string key constant. A
 * property getter passes that key to the inherited IsPopulated and throws MissingFieldException
 * when it reports false. A setter throws ImmutableObjectException when the inherited IsImmutable
 * reports true. The constructors, Equals and GetHashCode work on the backing fields directly, so
 * none of them runs either check. ToString delegates to appendFields, which consults IsPopulated
 * only to decide which fields to print.
 */
namespace PelreRix.WS.V1 {
using System;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
	/// <summary>
	/// Marks the type for runtime serialization, which works on the protected backing fields.
	/// XmlSerializer, by contrast, goes through the public properties and their XmlElement
	/// attributes.
	/// </summary>
	[System.Serializable]
    public class ProtocolEndpoint : GroupMgmtObject {

    /// <summary>
    /// XmlSerializer needs a public parameterless constructor: it creates the instance here and
    /// then assigns each element through the property setters. Every field starts as null,
    /// including the three lists.
    /// </summary>
    public ProtocolEndpoint() {
    }
    /// <summary>
    /// Assigns every backing field directly, so no IsImmutable check runs here. Whether a getter
    /// later succeeds depends only on what IsPopulated reports for that key, not on this
    /// assignment.
    /// </summary>
    public ProtocolEndpoint(string idField, string nameField, string descriptionField, string pool_nameField, string pool_idField, NsPEOpStateType? stateField, string serial_numberField, string target_nameField, bool? group_specific_idsField, long? creation_timeField, long? last_modifiedField, long? num_connectionsField, long? num_iscsi_connectionsField, long? num_fc_connectionsField, List<NsAccessControlRecord> access_control_recordsField, List<NsISCSISession> iscsi_sessionsField, List<NsFCSession> fc_sessionsField, NsAccessProtocol? access_protocolField) {
        this.idField = idField;
        this.nameField = nameField;
        this.descriptionField = descriptionField;
        this.pool_nameField = pool_nameField;
        this.pool_idField = pool_idField;
        this.stateField = stateField;
        this.serial_numberField = serial_numberField;
        this.target_nameField = target_nameField;
        this.group_specific_idsField = group_specific_idsField;
        this.creation_timeField = creation_timeField;
        this.last_modifiedField = last_modifiedField;
        this.num_connectionsField = num_connectionsField;
        this.num_iscsi_connectionsField = num_iscsi_connectionsField;
        this.num_fc_connectionsField = num_fc_connectionsField;
        // The list arguments are stored by reference, not copied. Later changes the caller makes
        // to the same List instances are visible through the properties, Equals and GetHashCode.
        this.access_control_recordsField = access_control_recordsField;
        this.iscsi_sessionsField = iscsi_sessionsField;
        this.fc_sessionsField = fc_sessionsField;
        this.access_protocolField = access_protocolField;
}
/// <summary>
/// Equals, GetHashCode and appendFields read these protected backing fields directly, not the
/// checked getters. Renaming or adding a field means updating all three places.
/// </summary>
protected string idField;
protected string nameField;
protected string descriptionField;
protected string pool_nameField;
protected string pool_idField;
/// <summary>
/// Null here means no state value, which is distinct from every member of NsPEOpStateType.
/// appendFields prints STR_null for it through the HasValue test.
/// </summary>
protected NsPEOpStateType? stateField;
protected string serial_numberField;
protected string target_nameField;
protected bool? group_specific_idsField;
protected long? creation_timeField;
protected long? last_modifiedField;
protected long? num_connectionsField;
protected long? num_iscsi_connectionsField;
protected long? num_fc_connectionsField;
/// <summary>
/// The three list fields are handled differently from the scalar fields. Equals compares them with
/// CompareListType&lt;T&gt;, and GetHashCode passes them through ListCountHash instead of hashing
/// them as they are.
/// </summary>
protected List<NsAccessControlRecord> access_control_recordsField;
protected List<NsISCSISession> iscsi_sessionsField;
protected List<NsFCSession> fc_sessionsField;
protected NsAccessProtocol? access_protocolField;
/// <summary>
/// Each key does three jobs: it is the argument to IsPopulated, the MissingFieldException message,
/// and the label appendFields prints. These keys are static readonly rather than const, so they
/// cannot appear inside attribute arguments. That is why every XmlElement repeats the same text as
/// a literal, and renaming a key means changing both places.
/// </summary>
public static readonly string ID = "id";
public static readonly string NAME = "name";
public static readonly string DESCRIPTION = "description";
public static readonly string POOL_NAME = "pool_name";
public static readonly string POOL_ID = "pool_id";
public static readonly string STATE = "state";
public static readonly string SERIAL_NUMBER = "serial_number";
public static readonly string TARGET_NAME = "target_name";
public static readonly string GROUP_SPECIFIC_IDS = "group_specific_ids";
public static readonly string CREATION_TIME = "creation_time";
public static readonly string LAST_MODIFIED = "last_modified";
public static readonly string NUM_CONNECTIONS = "num_connections";
public static readonly string NUM_ISCSI_CONNECTIONS = "num_iscsi_connections";
public static readonly string NUM_FC_CONNECTIONS = "num_fc_connections";
public static readonly string ACCESS_CONTROL_RECORDS = "access_control_records";
public static readonly string ISCSI_SESSIONS = "iscsi_sessions";
public static readonly string FC_SESSIONS = "fc_sessions";
public static readonly string ACCESS_PROTOCOL = "access_protocol";


		/// <summary>
		/// Order values run from 0 to 17 in declaration order and fix the sequence XmlSerializer
		/// writes elements in. IsNullable = true makes a null value come out as an element marked
		/// xsi:nil instead of being left out.
		/// </summary>
		[XmlElement(ElementName="id", IsNullable = true, Order = 0)]
		public string Id {
			get {
                // The field may hold a value and still throw here: only IsPopulated decides
                // whether the value is readable.
                if (!IsPopulated(ID)) {
					throw new MissingFieldException(ID);
				}

				// A populated field can still return null, since nothing in the setter or
				// constructor rejects a null value.
				return this.idField;
			}
			set {
                // The check runs before the assignment, so a refused write leaves the old value in
                // place.
                if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtocolEndpoint).Name);
				}
                // The setter only stores the value. Whether Id becomes readable afterwards is left
                // to IsPopulated.
                this.idField = value;
			}
		}

		[XmlElement(ElementName="name", IsNullable = true, Order = 1)]
		public string Name {
			get {
                if (!IsPopulated(NAME)) {
					throw new MissingFieldException(NAME);
				}

				return this.nameField;
			}
			set {
                if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtocolEndpoint).Name);
				}
                this.nameField = value;
			}
		}

		[XmlElement(ElementName="description", IsNullable = true, Order = 2)]
		public string Description {
			get {
                if (!IsPopulated(DESCRIPTION)) {
					throw new MissingFieldException(DESCRIPTION);
				}

				return this.descriptionField;
			}
			set {
                if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtocolEndpoint).Name);
				}
                this.descriptionField = value;
			}
		}

		[XmlElement(ElementName="pool_name", IsNullable = true, Order = 3)]
		public string PoolName {
			get {
                if (!IsPopulated(POOL_NAME)) {
					throw new MissingFieldException(POOL_NAME);
				}

				return this.pool_nameField;
			}
			set {
                if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtocolEndpoint).Name);
				}
                this.pool_nameField = value;
			}
		}

		[XmlElement(ElementName="pool_id", IsNullable = true, Order = 4)]
		public string PoolId {
			get {
                if (!IsPopulated(POOL_ID)) {
					throw new MissingFieldException(POOL_ID);
				}

				return this.pool_idField;
			}
			set {
                if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtocolEndpoint).Name);
				}
                this.pool_idField = value;
			}
		}

		/// <summary>
		/// A nullable enum property, so state can be left unset or serialized as nil rather than
		/// forced to a default member.
		/// </summary>
		[XmlElement(ElementName="state", IsNullable = true, Order = 5)]
		public NsPEOpStateType? State {
			get {
                if (!IsPopulated(STATE)) {
					throw new MissingFieldException(STATE);
				}

				return this.stateField;
			}
			set {
                if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtocolEndpoint).Name);
				}
                this.stateField = value;
			}
		}

		[XmlElement(ElementName="serial_number", IsNullable = true, Order = 6)]
		public string SerialNumber {
			get {
                if (!IsPopulated(SERIAL_NUMBER)) {
					throw new MissingFieldException(SERIAL_NUMBER);
				}

				return this.serial_numberField;
			}
			set {
                if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtocolEndpoint).Name);
				}
                this.serial_numberField = value;
			}
		}

		[XmlElement(ElementName="target_name", IsNullable = true, Order = 7)]
		public string TargetName {
			get {
                if (!IsPopulated(TARGET_NAME)) {
					throw new MissingFieldException(TARGET_NAME);
				}

				return this.target_nameField;
			}
			set {
                if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtocolEndpoint).Name);
				}
                this.target_nameField = value;
			}
		}

		[XmlElement(ElementName="group_specific_ids", IsNullable = true, Order = 8)]
		public bool? GroupSpecificIds {
			get {
                if (!IsPopulated(GROUP_SPECIFIC_IDS)) {
					throw new MissingFieldException(GROUP_SPECIFIC_IDS);
				}

				return this.group_specific_idsField;
			}
			set {
                if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtocolEndpoint).Name);
				}
                this.group_specific_idsField = value;
			}
		}

		/// <summary>
		/// The raw long is stored and printed as given. Nothing in this class converts or checks
		/// its range.
		/// </summary>
		[XmlElement(ElementName="creation_time", IsNullable = true, Order = 9)]
		public long? CreationTime {
			get {
                if (!IsPopulated(CREATION_TIME)) {
					throw new MissingFieldException(CREATION_TIME);
				}

				return this.creation_timeField;
			}
			set {
                if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtocolEndpoint).Name);
				}
                this.creation_timeField = value;
			}
		}

		[XmlElement(ElementName="last_modified", IsNullable = true, Order = 10)]
		public long? LastModified {
			get {
                if (!IsPopulated(LAST_MODIFIED)) {
					throw new MissingFieldException(LAST_MODIFIED);
				}

				return this.last_modifiedField;
			}
			set {
                if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtocolEndpoint).Name);
				}
                this.last_modifiedField = value;
			}
		}

		/// <summary>
		/// The total and the two per-protocol counts on the following properties are stored
		/// independently. The code does not check that they add up.
		/// </summary>
		[XmlElement(ElementName="num_connections", IsNullable = true, Order = 11)]
		public long? NumConnections {
			get {
                if (!IsPopulated(NUM_CONNECTIONS)) {
					throw new MissingFieldException(NUM_CONNECTIONS);
				}

				return this.num_connectionsField;
			}
			set {
                if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtocolEndpoint).Name);
				}
                this.num_connectionsField = value;
			}
		}

		[XmlElement(ElementName="num_iscsi_connections", IsNullable = true, Order = 12)]
		public long? NumIscsiConnections {
			get {
                if (!IsPopulated(NUM_ISCSI_CONNECTIONS)) {
					throw new MissingFieldException(NUM_ISCSI_CONNECTIONS);
				}

				return this.num_iscsi_connectionsField;
			}
			set {
                if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtocolEndpoint).Name);
				}
                this.num_iscsi_connectionsField = value;
			}
		}

		[XmlElement(ElementName="num_fc_connections", IsNullable = true, Order = 13)]
		public long? NumFcConnections {
			get {
                if (!IsPopulated(NUM_FC_CONNECTIONS)) {
					throw new MissingFieldException(NUM_FC_CONNECTIONS);
				}

				return this.num_fc_connectionsField;
			}
			set {
                if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtocolEndpoint).Name);
				}
                this.num_fc_connectionsField = value;
			}
		}

		/// <summary>
		/// An XmlElement attribute on a List makes XmlSerializer write each record as its own
		/// sibling element named access_control_records, with no wrapping parent element.
		/// </summary>
		[XmlElement(ElementName="access_control_records", IsNullable = true, Order = 14)]
		public List<NsAccessControlRecord> AccessControlRecords {
			get {
                if (!IsPopulated(ACCESS_CONTROL_RECORDS)) {
					throw new MissingFieldException(ACCESS_CONTROL_RECORDS);
				}

				// This returns the stored List itself. Adding to or removing from it changes this
				// object without going through the setter, so the IsImmutable check is not
				// involved.
				return this.access_control_recordsField;
			}
			set {
                if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtocolEndpoint).Name);
				}
                this.access_control_recordsField = value;
			}
		}

		[XmlElement(ElementName="iscsi_sessions", IsNullable = true, Order = 15)]
		public List<NsISCSISession> IscsiSessions {
			get {
                if (!IsPopulated(ISCSI_SESSIONS)) {
					throw new MissingFieldException(ISCSI_SESSIONS);
				}

				return this.iscsi_sessionsField;
			}
			set {
                if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtocolEndpoint).Name);
				}
                this.iscsi_sessionsField = value;
			}
		}

		/// <summary>
		/// Serialized like the other list properties: one sibling fc_sessions element per item,
		/// with Order 16 placing the whole run between iscsi_sessions and access_protocol.
		/// </summary>
		[XmlElement(ElementName="fc_sessions", IsNullable = true, Order = 16)]
		public List<NsFCSession> FcSessions {
			get {
                if (!IsPopulated(FC_SESSIONS)) {
					throw new MissingFieldException(FC_SESSIONS);
				}

				return this.fc_sessionsField;
			}
			set {
                if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtocolEndpoint).Name);
				}
                this.fc_sessionsField = value;
			}
		}

		/// <summary>
		/// This is the last serialized element (Order 17) and the last field both Equals and
		/// appendFields visit.
		/// </summary>
		[XmlElement(ElementName="access_protocol", IsNullable = true, Order = 17)]
		public NsAccessProtocol? AccessProtocol {
			get {
                if (!IsPopulated(ACCESS_PROTOCOL)) {
					throw new MissingFieldException(ACCESS_PROTOCOL);
				}

				return this.access_protocolField;
			}
			set {
                if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtocolEndpoint).Name);
				}
                this.access_protocolField = value;
			}
		}


        /// <summary>
        /// Equals reads the backing fields, so it does not throw if any field is unpopulated on
        /// either object. It returns only after checking all eighteen fields.
        /// </summary>
        public override bool Equals(object thatobject) {
            // A null argument is never equal, even when every field of this object is null.
            if (thatobject == null)
                return false;

            // The runtime types must match exactly, so a subclass instance never equals a plain
            // ProtocolEndpoint with identical fields. The exact match also ensures the cast below
            // cannot fail.
            if (this.GetType() != thatobject.GetType())
                return false;

            // After this cast, every comparison reads the other object's protected fields directly
            // and never goes through its getters.
            ProtocolEndpoint thatItem = (ProtocolEndpoint)thatobject;

            // Fields are checked in declaration order, and the first mismatch returns false without
            // reading the rest.
            if (!CompareBaseTypes(this.idField, thatItem.idField)) return false;
            if (!CompareBaseTypes(this.nameField, thatItem.nameField)) return false;
            if (!CompareBaseTypes(this.descriptionField, thatItem.descriptionField)) return false;
            if (!CompareBaseTypes(this.pool_nameField, thatItem.pool_nameField)) return false;
            if (!CompareBaseTypes(this.pool_idField, thatItem.pool_idField)) return false;
            if (!CompareBaseTypes(this.stateField, thatItem.stateField)) return false;
            if (!CompareBaseTypes(this.serial_numberField, thatItem.serial_numberField)) return false;
            if (!CompareBaseTypes(this.target_nameField, thatItem.target_nameField)) return false;
            if (!CompareBaseTypes(this.group_specific_idsField, thatItem.group_specific_idsField)) return false;
            if (!CompareBaseTypes(this.creation_timeField, thatItem.creation_timeField)) return false;
            if (!CompareBaseTypes(this.last_modifiedField, thatItem.last_modifiedField)) return false;
            if (!CompareBaseTypes(this.num_connectionsField, thatItem.num_connectionsField)) return false;
            if (!CompareBaseTypes(this.num_iscsi_connectionsField, thatItem.num_iscsi_connectionsField)) return false;
            if (!CompareBaseTypes(this.num_fc_connectionsField, thatItem.num_fc_connectionsField)) return false;
            // List fields go to CompareListType<T> rather than CompareBaseTypes, so how lists
            // match (element by element or otherwise) is decided by that base method.
            if (!CompareListType<NsAccessControlRecord>(this.access_control_recordsField, thatItem.access_control_recordsField)) return false;
            if (!CompareListType<NsISCSISession>(this.iscsi_sessionsField, thatItem.iscsi_sessionsField)) return false;
            if (!CompareListType<NsFCSession>(this.fc_sessionsField, thatItem.fc_sessionsField)) return false;
            if (!CompareBaseTypes(this.access_protocolField, thatItem.access_protocolField)) return false;

            // Reached only if none of the eighteen comparisons above returned false.
            return true;
        }

        /// <summary>
        /// The hash reads the raw fields, so like Equals it never throws for an unpopulated
        /// field. An unpopulated field contributes whatever its field holds, null included.
        /// </summary>
        public override int GetHashCode() {
            // The anonymous type combines member hashes in declaration order. Each list
            // contributes its element count, not its reference identity.
            return new {
                    idField,
                    nameField,
                    descriptionField,
                    pool_nameField,
                    pool_idField,
                    stateField,
                    serial_numberField,
                    target_nameField,
                    group_specific_idsField,
                    creation_timeField,
                    last_modifiedField,
                    num_connectionsField,
                    num_iscsi_connectionsField,
                    num_fc_connectionsField,
                    access_control_recordsField = ListCountHash(access_control_recordsField),
                    iscsi_sessionsField = ListCountHash(iscsi_sessionsField),
                    fc_sessionsField = ListCountHash(fc_sessionsField),
                    access_protocolField,
            }.GetHashCode();
        }

        /// <summary>
        /// ToString prints only the populated fields. For example, if only id = "p1" and name =
        /// null are populated, the result is "id" STR_equal "p1" separator "name" STR_equal
        /// STR_null separator, and every other field is omitted.
        /// </summary>
        public override string ToString() {
            StringBuilder buffer = new StringBuilder();
            // appendFields fills the buffer in place. STR_COMMA is passed in as the separator
            // rather than fixed inside appendFields.
            this.appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// Returns the same StringBuilder it was given, after appending to it. Fields appear in
        /// declaration order. An unpopulated field is skipped entirely, while a populated null
        /// field prints STR_null, so the output keeps those two cases apart.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator) {
            // The population test comes first, so a field that would make its getter throw is left
            // out of the text instead of breaking ToString.
            if (IsPopulated(ID)) {
                    buffer.Append(ID);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(this.idField != null ? this.idField.ToString() : StringConstants.STR_null);
                    buffer.Append(FieldSeparator);
            }

            if (IsPopulated(NAME)) {
                    buffer.Append(NAME);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(this.nameField != null ? this.nameField.ToString() : StringConstants.STR_null);
                    buffer.Append(FieldSeparator);
            }

            if (IsPopulated(DESCRIPTION)) {
                    buffer.Append(DESCRIPTION);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(this.descriptionField != null ? this.descriptionField.ToString() : StringConstants.STR_null);
                    buffer.Append(FieldSeparator);
            }

            if (IsPopulated(POOL_NAME)) {
                    buffer.Append(POOL_NAME);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(this.pool_nameField != null ? this.pool_nameField.ToString() : StringConstants.STR_null);
                    buffer.Append(FieldSeparator);
            }

            if (IsPopulated(POOL_ID)) {
                    buffer.Append(POOL_ID);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(this.pool_idField != null ? this.pool_idField.ToString() : StringConstants.STR_null);
                    buffer.Append(FieldSeparator);
            }

            if (IsPopulated(STATE)) {
                    buffer.Append(STATE);
                    buffer.Append(StringConstants.STR_equal);
                    // For a nullable with a value, ToString gives the underlying value's text,
                    // here the enum member's name. For example, a populated bool? true prints as
                    // True on the line for group_specific_ids.
                    buffer.Append(this.stateField.HasValue ? this.stateField.ToString() : StringConstants.STR_null);
                    buffer.Append(FieldSeparator);
            }

            if (IsPopulated(SERIAL_NUMBER)) {
                    buffer.Append(SERIAL_NUMBER);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(this.serial_numberField != null ? this.serial_numberField.ToString() : StringConstants.STR_null);
                    buffer.Append(FieldSeparator);
            }

            if (IsPopulated(TARGET_NAME)) {
                    buffer.Append(TARGET_NAME);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(this.target_nameField != null ? this.target_nameField.ToString() : StringConstants.STR_null);
                    buffer.Append(FieldSeparator);
            }

            if (IsPopulated(GROUP_SPECIFIC_IDS)) {
                    buffer.Append(GROUP_SPECIFIC_IDS);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(this.group_specific_idsField.HasValue ? this.group_specific_idsField.ToString() : StringConstants.STR_null);
                    buffer.Append(FieldSeparator);
            }

            if (IsPopulated(CREATION_TIME)) {
                    buffer.Append(CREATION_TIME);
                    buffer.Append(StringConstants.STR_equal);
                    // A long? with a value prints as plain decimal digits. For example, 1500 gives
                    // creation_time, then STR_equal, then 1500.
                    buffer.Append(this.creation_timeField.HasValue ? this.creation_timeField.ToString() : StringConstants.STR_null);
                    buffer.Append(FieldSeparator);
            }

            if (IsPopulated(LAST_MODIFIED)) {
                    buffer.Append(LAST_MODIFIED);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(this.last_modifiedField.HasValue ? this.last_modifiedField.ToString() : StringConstants.STR_null);
                    buffer.Append(FieldSeparator);
            }

            if (IsPopulated(NUM_CONNECTIONS)) {
                    buffer.Append(NUM_CONNECTIONS);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(this.num_connectionsField.HasValue ? this.num_connectionsField.ToString() : StringConstants.STR_null);
                    buffer.Append(FieldSeparator);
            }

            if (IsPopulated(NUM_ISCSI_CONNECTIONS)) {
                    buffer.Append(NUM_ISCSI_CONNECTIONS);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(this.num_iscsi_connectionsField.HasValue ? this.num_iscsi_connectionsField.ToString() : StringConstants.STR_null);
                    buffer.Append(FieldSeparator);
            }

            if (IsPopulated(NUM_FC_CONNECTIONS)) {
                    buffer.Append(NUM_FC_CONNECTIONS);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(this.num_fc_connectionsField.HasValue ? this.num_fc_connectionsField.ToString() : StringConstants.STR_null);
                    buffer.Append(FieldSeparator);
            }

            if (IsPopulated(ACCESS_CONTROL_RECORDS)) {
                    buffer.Append(ACCESS_CONTROL_RECORDS);
                    buffer.Append(StringConstants.STR_equal);
                    // List<T> does not override ToString, so a non-null list prints its generic
                    // type name, not its elements or its count.
                    buffer.Append(this.access_control_recordsField != null ? this.access_control_recordsField.ToString() : StringConstants.STR_null);
                    buffer.Append(FieldSeparator);
            }

            if (IsPopulated(ISCSI_SESSIONS)) {
                    buffer.Append(ISCSI_SESSIONS);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(this.iscsi_sessionsField != null ? this.iscsi_sessionsField.ToString() : StringConstants.STR_null);
                    buffer.Append(FieldSeparator);
            }

            if (IsPopulated(FC_SESSIONS)) {
                    buffer.Append(FC_SESSIONS);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(this.fc_sessionsField != null ? this.fc_sessionsField.ToString() : StringConstants.STR_null);
                    buffer.Append(FieldSeparator);
            }

            // This is the only block that appends no separator. When access_protocol is
            // unpopulated, the text ends with the separator left by the last populated field
            // before it.
            if (IsPopulated(ACCESS_PROTOCOL)) {
                    buffer.Append(ACCESS_PROTOCOL);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(this.access_protocolField.HasValue ? this.access_protocolField.ToString() : StringConstants.STR_null);
            }

            // Returning the buffer lets a caller chain further appends. ToString uses only the
            // text.
            return buffer;
        }
    }
}
