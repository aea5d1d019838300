/*
 * Holds one initiator record as a data object whose fourteen values map to XML elements with the
 * same names. Each value sits in a protected backing field behind a property. The getter first
 * passes the field's name constant to the inherited IsPopulated check and throws
 * MissingFieldException if that check fails. The setter refuses changes once the inherited
 * IsImmutable check is true. The full constructor writes the fields directly and skips both
 * checks. Equals and GetHashCode work on the raw fields, while ToString lists only the fields that
 * pass the populated check.
 */
using System;
using System.Xml.Serialization;

namespace PelreRix.WS.V1
{
	/// <summary>
	/// Marks the type for runtime serialization; the XML layout itself comes from the XmlElement
	/// attributes on the properties.
	/// </summary>
	[Serializable()]
	
	public class Initiator : GroupMgmtObject	{

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to create instances while reading
		/// XML; every field starts as null here.
		/// </summary>
		public Initiator()
		{
		}

		/// <summary>
		/// Parameters follow the same order as the XmlElement Order values, id first and
		/// override_existing_alias last. The body assigns the backing fields directly, so it never
		/// runs the immutability check the setters apply.
		/// </summary>
		public Initiator(string idField, NsAccessProtocol? access_protocolField, string initiator_group_idField, string initiator_group_nameField, string labelField, string iqnField, string ip_addressField, string aliasField, string chapuser_idField, string wwpnField, bool? vp_overrideField, long? creation_timeField, long? last_modifiedField, bool? override_existing_aliasField)
		{
			// Whether these values later count as populated is decided by the inherited
			// IsPopulated, not by anything this constructor calls.
			this.idField = idField;
			this.access_protocolField = access_protocolField;
			this.initiator_group_idField = initiator_group_idField;
			this.initiator_group_nameField = initiator_group_nameField;
			this.labelField = labelField;
			this.iqnField = iqnField;
			this.ip_addressField = ip_addressField;
			this.aliasField = aliasField;
			this.chapuser_idField = chapuser_idField;
			this.wwpnField = wwpnField;
			this.vp_overrideField = vp_overrideField;
			this.creation_timeField = creation_timeField;
			this.last_modifiedField = last_modifiedField;
			this.override_existing_aliasField = override_existing_aliasField;
		}

		/// <summary>
		/// Backing fields are protected, so a subclass writing them skips both the populated and
		/// the immutability checks. Equals, GetHashCode and appendFields read these fields directly
		/// rather than through the properties.
		/// </summary>
		protected string idField;
		protected NsAccessProtocol? access_protocolField;
		protected string initiator_group_idField;
		protected string initiator_group_nameField;
		protected string labelField;
		protected string iqnField;
		protected string ip_addressField;
		protected string aliasField;
		protected string chapuser_idField;
		protected string wwpnField;
		protected bool? vp_overrideField;
		protected long? creation_timeField;
		protected long? last_modifiedField;
		protected bool? override_existing_aliasField;

		/// <summary>
		/// Order gives id position 0 in the serialized element sequence. IsNullable=true makes a
		/// null value appear as a nil element instead of being left out. The same getter and setter
		/// pattern repeats for every property below.
		/// </summary>
		[XmlElement(ElementName="id", IsNullable=true, Order = 0)]
		public string Id
		{
			get
			{
				// The key passed in is the ID constant, which holds the same text as the element
				// name.
				if (!IsPopulated(ID))
				{
					throw new MissingFieldException(ID);
				}
				
				// A populated field can still return null; populated and non-null are separate
				// states.
				return idField;
			}
			set
			{
				// Once the object reports itself immutable, any setter throws before the field
				// changes.
				if (IsImmutable())
				{
					// typeof(Initiator).Name reports this class's name even when the instance is a
					// subclass.
					throw new ImmutableObjectException(typeof(Initiator).Name);
				}
				
				this.idField = value;
			}
		}

		/// <summary>
		/// This name serves as the IsPopulated key, the MissingFieldException argument and the
		/// ToString label, and it matches the XmlElement name. A rename has to keep all four in
		/// step.
		/// </summary>
		public static readonly string ID = "id";


		
		/// <summary>
		/// A nullable enum, so a missing protocol is written as a nil element at position 1.
		/// </summary>
		[XmlElement(ElementName="access_protocol", IsNullable=true, Order = 1)]
		public NsAccessProtocol? AccessProtocol
		{
			get
			{
				if (!IsPopulated(ACCESS_PROTOCOL))
				{
					throw new MissingFieldException(ACCESS_PROTOCOL);
				}
				
				return access_protocolField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Initiator).Name);
				}
				
				this.access_protocolField = value;
			}
		}

		public static readonly string ACCESS_PROTOCOL = "access_protocol";


		
		/// <summary>
		/// A plain string carried as given; nothing here checks that it names an existing group.
		/// </summary>
		[XmlElement(ElementName="initiator_group_id", IsNullable=true, Order = 2)]
		public string InitiatorGroupId
		{
			get
			{
				if (!IsPopulated(INITIATOR_GROUP_ID))
				{
					throw new MissingFieldException(INITIATOR_GROUP_ID);
				}
				
				return initiator_group_idField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Initiator).Name);
				}
				
				this.initiator_group_idField = value;
			}
		}

		public static readonly string INITIATOR_GROUP_ID = "initiator_group_id";


		
		[XmlElement(ElementName="initiator_group_name", IsNullable=true, Order = 3)]
		public string InitiatorGroupName
		{
			get
			{
				if (!IsPopulated(INITIATOR_GROUP_NAME))
				{
					throw new MissingFieldException(INITIATOR_GROUP_NAME);
				}
				
				return initiator_group_nameField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Initiator).Name);
				}
				
				this.initiator_group_nameField = value;
			}
		}

		public static readonly string INITIATOR_GROUP_NAME = "initiator_group_name";


		
		[XmlElement(ElementName="label", IsNullable=true, Order = 4)]
		public string Label
		{
			get
			{
				if (!IsPopulated(LABEL))
				{
					throw new MissingFieldException(LABEL);
				}
				
				return labelField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Initiator).Name);
				}
				
				this.labelField = value;
			}
		}

		public static readonly string LABEL = "label";


		
		/// <summary>
		/// The string is stored and returned unchanged; no format is checked on either path.
		/// </summary>
		[XmlElement(ElementName="iqn", IsNullable=true, Order = 5)]
		public string Iqn
		{
			get
			{
				if (!IsPopulated(IQN))
				{
					throw new MissingFieldException(IQN);
				}
				
				return iqnField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Initiator).Name);
				}
				
				this.iqnField = value;
			}
		}

		public static readonly string IQN = "iqn";


		
		[XmlElement(ElementName="ip_address", IsNullable=true, Order = 6)]
		public string IpAddress
		{
			get
			{
				if (!IsPopulated(IP_ADDRESS))
				{
					throw new MissingFieldException(IP_ADDRESS);
				}
				
				return ip_addressField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Initiator).Name);
				}
				
				this.ip_addressField = value;
			}
		}

		public static readonly string IP_ADDRESS = "ip_address";


		
		[XmlElement(ElementName="alias", IsNullable=true, Order = 7)]
		public string Alias
		{
			get
			{
				if (!IsPopulated(ALIAS))
				{
					throw new MissingFieldException(ALIAS);
				}
				
				return aliasField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Initiator).Name);
				}
				
				this.aliasField = value;
			}
		}

		public static readonly string ALIAS = "alias";


		
		[XmlElement(ElementName="chapuser_id", IsNullable=true, Order = 8)]
		public string ChapuserId
		{
			get
			{
				if (!IsPopulated(CHAPUSER_ID))
				{
					throw new MissingFieldException(CHAPUSER_ID);
				}
				
				return chapuser_idField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Initiator).Name);
				}
				
				this.chapuser_idField = value;
			}
		}

		public static readonly string CHAPUSER_ID = "chapuser_id";


		
		[XmlElement(ElementName="wwpn", IsNullable=true, Order = 9)]
		public string Wwpn
		{
			get
			{
				if (!IsPopulated(WWPN))
				{
					throw new MissingFieldException(WWPN);
				}
				
				return wwpnField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Initiator).Name);
				}
				
				this.wwpnField = value;
			}
		}

		public static readonly string WWPN = "wwpn";


		
		/// <summary>
		/// A nullable bool, so this has three states: true, false, or null.
		/// </summary>
		[XmlElement(ElementName="vp_override", IsNullable=true, Order = 10)]
		public bool? VpOverride
		{
			get
			{
				if (!IsPopulated(VP_OVERRIDE))
				{
					throw new MissingFieldException(VP_OVERRIDE);
				}
				
				return vp_overrideField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Initiator).Name);
				}
				
				this.vp_overrideField = value;
			}
		}

		public static readonly string VP_OVERRIDE = "vp_override";


		
		/// <summary>
		/// The number is passed through as a raw nullable long with no conversion on read or write.
		/// </summary>
		[XmlElement(ElementName="creation_time", IsNullable=true, Order = 11)]
		public long? CreationTime
		{
			get
			{
				if (!IsPopulated(CREATION_TIME))
				{
					throw new MissingFieldException(CREATION_TIME);
				}
				
				return creation_timeField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Initiator).Name);
				}
				
				this.creation_timeField = value;
			}
		}

		public static readonly string CREATION_TIME = "creation_time";


		
		[XmlElement(ElementName="last_modified", IsNullable=true, Order = 12)]
		public long? LastModified
		{
			get
			{
				if (!IsPopulated(LAST_MODIFIED))
				{
					throw new MissingFieldException(LAST_MODIFIED);
				}
				
				return last_modifiedField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Initiator).Name);
				}
				
				this.last_modifiedField = value;
			}
		}

		public static readonly string LAST_MODIFIED = "last_modified";


		
		/// <summary>
		/// This is the last element at Order 13, and ToString writes it without a trailing
		/// separator.
		/// </summary>
		[XmlElement(ElementName="override_existing_alias", IsNullable=true, Order = 13)]
		public bool? OverrideExistingAlias
		{
			get
			{
				if (!IsPopulated(OVERRIDE_EXISTING_ALIAS))
				{
					throw new MissingFieldException(OVERRIDE_EXISTING_ALIAS);
				}
				
				return override_existing_aliasField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Initiator).Name);
				}
				
				this.override_existing_aliasField = value;
			}
		}

		public static readonly string OVERRIDE_EXISTING_ALIAS = "override_existing_alias";
		/**
		 * Compares this object with another for equality
		 *
		 * @param thatobject Another object of the same type to compare with
		 * @return true if objects are equal, false otherwise
		 */		
		public override bool Equals(object thatobject)
		{
			// Comparing exact runtime types means a subclass instance never equals a plain
			// Initiator, even when every field matches. A null argument returns false.
			if (thatobject == null || this.GetType() != thatobject.GetType())
			{
				return false;
			}
			
			// The cast cannot fail because the runtime types were just found equal.
			Initiator otherObject = (Initiator) thatobject;
			
			// Fields are compared in declaration order through the inherited CompareBaseTypes, and
			// the first mismatch returns false. Reading the fields directly means unpopulated
			// fields take part without throwing.
			if (!CompareBaseTypes(this.idField, otherObject.idField))
			    return false;

			if (!CompareBaseTypes(this.access_protocolField, otherObject.access_protocolField))
			    return false;

			if (!CompareBaseTypes(this.initiator_group_idField, otherObject.initiator_group_idField))
			    return false;

			if (!CompareBaseTypes(this.initiator_group_nameField, otherObject.initiator_group_nameField))
			    return false;

			if (!CompareBaseTypes(this.labelField, otherObject.labelField))
			    return false;

			if (!CompareBaseTypes(this.iqnField, otherObject.iqnField))
			    return false;

			if (!CompareBaseTypes(this.ip_addressField, otherObject.ip_addressField))
			    return false;

			if (!CompareBaseTypes(this.aliasField, otherObject.aliasField))
			    return false;

			if (!CompareBaseTypes(this.chapuser_idField, otherObject.chapuser_idField))
			    return false;

			if (!CompareBaseTypes(this.wwpnField, otherObject.wwpnField))
			    return false;

			if (!CompareBaseTypes(this.vp_overrideField, otherObject.vp_overrideField))
			    return false;

			if (!CompareBaseTypes(this.creation_timeField, otherObject.creation_timeField))
			    return false;

			if (!CompareBaseTypes(this.last_modifiedField, otherObject.last_modifiedField))
			    return false;

			if (!CompareBaseTypes(this.override_existing_aliasField, otherObject.override_existing_aliasField))
			    return false;

			// Reached only when all fourteen field pairs matched.
			return true;
			    
		}
		
		/**
		 * Gets the hashcode for the object
		 *
		 * @return The hashcode
		 */		
		public override int GetHashCode()
		{
			// Like Equals, the hash reads the backing fields directly, so it never runs the
			// populated check and does not throw for fields that were never filled.
			return new { idField, access_protocolField, initiator_group_idField, initiator_group_nameField, labelField, iqnField, ip_addressField, aliasField, chapuser_idField, wwpnField, vp_overrideField, creation_timeField, last_modifiedField, override_existing_aliasField }.GetHashCode();
		}
		
		/**
		 * Gets the string representation for the object
		 *
		 * @return The string representation
		 */		
		public override string ToString()
		{
		    System.Text.StringBuilder buffer = new System.Text.StringBuilder();
		    // The comma constant is the separator placed after each written field except the last
		    // one.
		    appendFields(buffer, StringConstants.STR_COMMA);
		    return buffer.ToString();
		}
		
		/// <summary>
		/// Appends one name, equal-sign and value entry for each populated field, in declaration
		/// order. It returns the same buffer it was given.
		/// </summary>
		private System.Text.StringBuilder appendFields(System.Text.StringBuilder buffer, string FieldSeparator)
		{

			// A field that fails the populated check is left out entirely rather than written as
			// null.
			if (IsPopulated(ID))
			{
			    buffer.Append(ID);			   
			    buffer.Append(StringConstants.STR_equal);			   
			    // A populated but null value is written as the null constant, so it reads
			    // differently from an omitted field.
			    buffer.Append((this.idField != null) ? this.idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(ACCESS_PROTOCOL))
			{
			    buffer.Append(ACCESS_PROTOCOL);			   
			    buffer.Append(StringConstants.STR_equal);			   
			    // Nullable fields test HasValue instead of null. Calling ToString on a nullable
			    // enum gives the member name of the value it holds.
			    buffer.Append((this.access_protocolField.HasValue) ? this.access_protocolField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(INITIATOR_GROUP_ID))
			{
			    buffer.Append(INITIATOR_GROUP_ID);			   
			    buffer.Append(StringConstants.STR_equal);			   
			    buffer.Append((this.initiator_group_idField != null) ? this.initiator_group_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(INITIATOR_GROUP_NAME))
			{
			    buffer.Append(INITIATOR_GROUP_NAME);			   
			    buffer.Append(StringConstants.STR_equal);			   
			    buffer.Append((this.initiator_group_nameField != null) ? this.initiator_group_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(LABEL))
			{
			    buffer.Append(LABEL);			   
			    buffer.Append(StringConstants.STR_equal);			   
			    buffer.Append((this.labelField != null) ? this.labelField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(IQN))
			{
			    buffer.Append(IQN);			   
			    buffer.Append(StringConstants.STR_equal);			   
			    buffer.Append((this.iqnField != null) ? this.iqnField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(IP_ADDRESS))
			{
			    buffer.Append(IP_ADDRESS);			   
			    buffer.Append(StringConstants.STR_equal);			   
			    buffer.Append((this.ip_addressField != null) ? this.ip_addressField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(ALIAS))
			{
			    buffer.Append(ALIAS);			   
			    buffer.Append(StringConstants.STR_equal);			   
			    buffer.Append((this.aliasField != null) ? this.aliasField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(CHAPUSER_ID))
			{
			    buffer.Append(CHAPUSER_ID);			   
			    buffer.Append(StringConstants.STR_equal);			   
			    buffer.Append((this.chapuser_idField != null) ? this.chapuser_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(WWPN))
			{
			    buffer.Append(WWPN);			   
			    buffer.Append(StringConstants.STR_equal);			   
			    buffer.Append((this.wwpnField != null) ? this.wwpnField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(VP_OVERRIDE))
			{
			    buffer.Append(VP_OVERRIDE);			   
			    buffer.Append(StringConstants.STR_equal);			   
			    // Prints the bool's own text when a value is present, otherwise the null constant.
			    buffer.Append((this.vp_overrideField.HasValue) ? this.vp_overrideField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(CREATION_TIME))
			{
			    buffer.Append(CREATION_TIME);			   
			    buffer.Append(StringConstants.STR_equal);			   
			    buffer.Append((this.creation_timeField.HasValue) ? this.creation_timeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(LAST_MODIFIED))
			{
			    buffer.Append(LAST_MODIFIED);			   
			    buffer.Append(StringConstants.STR_equal);			   
			    buffer.Append((this.last_modifiedField.HasValue) ? this.last_modifiedField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			// Only this last entry omits the separator. If only id and label are populated, the
			// result is id, equal sign, value, separator, label, equal sign, value, separator, so
			// the output ends with a separator.
			if (IsPopulated(OVERRIDE_EXISTING_ALIAS))
			{
			    buffer.Append(OVERRIDE_EXISTING_ALIAS);			   
			    buffer.Append(StringConstants.STR_equal);			   
			    buffer.Append((this.override_existing_aliasField.HasValue) ? this.override_existing_aliasField.ToString() : StringConstants.STR_null);
			}
		    // Returning the buffer lets a caller keep appending; ToString only reads it back as a
		    // string.
		    return buffer;
		}
	}
}
