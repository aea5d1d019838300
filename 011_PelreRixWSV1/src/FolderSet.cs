/*
 * FolderSet is an XML-serializable record of eleven folder-set values, kept in protected backing
 * fields and exposed through guarded properties. Each getter first asks the GroupMgmtObject base
 * whether that field's key is populated and throws MissingFieldException if not. Each setter first
 * asks the base whether the object is immutable and throws ImmutableObjectException if so. Equals,
 * GetHashCode and ToString read the backing fields directly, so they work on partly populated
 * objects. ToString lists only populated fields as key/value pairs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace PelreRix.WS.V1
{
	[Serializable]

	public class FolderSet : GroupMgmtObject
	{
		#region Private/Protected Members

		/// <summary>
		/// Backing fields for the eleven properties. Equals, GetHashCode and appendFields read
		/// these directly; every other reader goes through the population check in the property
		/// getters.
		/// </summary>
		protected string idField;
		protected string nameField;
		protected string full_nameField;
		protected string search_nameField;
		protected string descriptionField;
		protected Nullable<long> creation_timeField;
		protected Nullable<long> last_modifiedField;
		protected string app_uuidField;
		protected List<NsFolderSummary> folder_listField;
		protected string appserver_idField;
		protected string appserver_nameField;


		#endregion


		#region Fields

		/// <summary>
		/// Each key names one field. The same text is used as the XML element name, as the argument
		/// to IsPopulated, as the MissingFieldException message and as the label in ToString.
		/// </summary>
		public static readonly string ID = "id";
		public static readonly string NAME = "name";
		public static readonly string FULL_NAME = "full_name";
		public static readonly string SEARCH_NAME = "search_name";
		public static readonly string DESCRIPTION = "description";
		public static readonly string CREATION_TIME = "creation_time";
		public static readonly string LAST_MODIFIED = "last_modified";
		public static readonly string APP_UUID = "app_uuid";
		public static readonly string FOLDER_LIST = "folder_list";
		public static readonly string APPSERVER_ID = "appserver_id";
		public static readonly string APPSERVER_NAME = "appserver_name";

		#endregion

		#region Constructors

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to create instances when it reads
		/// XML.
		/// </summary>
		public FolderSet() { }

		/// <summary>
		/// Assigns every argument straight to its backing field, so the IsImmutable check in the
		/// setters is never applied here. The list is stored by reference, so later changes the
		/// caller makes to it show through this object.
		/// </summary>
		public FolderSet(string idField, string nameField, string full_nameField, string search_nameField, string descriptionField, Nullable<long> creation_timeField, Nullable<long> last_modifiedField, string app_uuidField, List<NsFolderSummary> folder_listField, string appserver_idField, string appserver_nameField)
		{
			this.idField = idField;
			this.nameField = nameField;
			this.full_nameField = full_nameField;
			this.search_nameField = search_nameField;
			this.descriptionField = descriptionField;
			this.creation_timeField = creation_timeField;
			this.last_modifiedField = last_modifiedField;
			this.app_uuidField = app_uuidField;
			this.folder_listField = folder_listField;
			this.appserver_idField = appserver_idField;
			this.appserver_nameField = appserver_nameField;
		}

		#endregion


		#region Properties

		/// <summary>
		/// Order values run from 0 to 10 across the eleven properties and fix the element sequence.
		/// IsNullable makes a null value appear as a nil element instead of being left out.
		/// </summary>
		[XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
		public string Id
		{
			get
			{
				// The same guard appears in every getter. A field that is populated but holds null
				// returns null without throwing; only an unpopulated key throws. XmlSerializer
				// also reads through these getters when it writes XML.
				if (!IsPopulated(ID))
				{
					throw new MissingFieldException(ID);
				}
				return idField;
			}
			set
			{
				// The same guard appears in every setter. Once the base reports the object as
				// immutable, every write through a property throws, and the exception carries the
				// class name.
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(FolderSet).Name);
				}
				this.idField = value;
			}
		}

		[XmlElement(ElementName = "name", IsNullable = true, Order = 1)]
		public string Name
		{
			get
			{
				if (!IsPopulated(NAME))
				{
					throw new MissingFieldException(NAME);
				}
				return nameField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(FolderSet).Name);
				}
				this.nameField = value;
			}
		}

		[XmlElement(ElementName = "full_name", IsNullable = true, Order = 2)]
		public string FullName
		{
			get
			{
				if (!IsPopulated(FULL_NAME))
				{
					throw new MissingFieldException(FULL_NAME);
				}
				return full_nameField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(FolderSet).Name);
				}
				this.full_nameField = value;
			}
		}

		[XmlElement(ElementName = "search_name", IsNullable = true, Order = 3)]
		public string SearchName
		{
			get
			{
				if (!IsPopulated(SEARCH_NAME))
				{
					throw new MissingFieldException(SEARCH_NAME);
				}
				return search_nameField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(FolderSet).Name);
				}
				this.search_nameField = value;
			}
		}

		[XmlElement(ElementName = "description", IsNullable = true, Order = 4)]
		public string Description
		{
			get
			{
				if (!IsPopulated(DESCRIPTION))
				{
					throw new MissingFieldException(DESCRIPTION);
				}
				return descriptionField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(FolderSet).Name);
				}
				this.descriptionField = value;
			}
		}

		[XmlElement(ElementName = "creation_time", IsNullable = true, Order = 5)]
		public Nullable<long> CreationTime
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
					throw new ImmutableObjectException(typeof(FolderSet).Name);
				}
				this.creation_timeField = value;
			}
		}

		[XmlElement(ElementName = "last_modified", IsNullable = true, Order = 6)]
		public Nullable<long> LastModified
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
					throw new ImmutableObjectException(typeof(FolderSet).Name);
				}
				this.last_modifiedField = value;
			}
		}

		[XmlElement(ElementName = "app_uuid", IsNullable = true, Order = 7)]
		public string AppUuid
		{
			get
			{
				if (!IsPopulated(APP_UUID))
				{
					throw new MissingFieldException(APP_UUID);
				}
				return app_uuidField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(FolderSet).Name);
				}
				this.app_uuidField = value;
			}
		}

		/// <summary>
		/// The getter returns the stored list itself. Adding or removing items through it changes
		/// this object without passing through the setter's immutability check.
		/// </summary>
		[XmlElement(ElementName = "folder_list", IsNullable = true, Order = 8)]
		public List<NsFolderSummary> FolderList
		{
			get
			{
				if (!IsPopulated(FOLDER_LIST))
				{
					throw new MissingFieldException(FOLDER_LIST);
				}
				return folder_listField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(FolderSet).Name);
				}
				this.folder_listField = value;
			}
		}

		[XmlElement(ElementName = "appserver_id", IsNullable = true, Order = 9)]
		public string AppserverId
		{
			get
			{
				if (!IsPopulated(APPSERVER_ID))
				{
					throw new MissingFieldException(APPSERVER_ID);
				}
				return appserver_idField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(FolderSet).Name);
				}
				this.appserver_idField = value;
			}
		}

		[XmlElement(ElementName = "appserver_name", IsNullable = true, Order = 10)]
		public string AppserverName
		{
			get
			{
				if (!IsPopulated(APPSERVER_NAME))
				{
					throw new MissingFieldException(APPSERVER_NAME);
				}
				return appserver_nameField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(FolderSet).Name);
				}
				this.appserver_nameField = value;
			}
		}


		#endregion


		#region Equals & HashCode Methods

		/// <summary>
		/// Reads every backing field, so an unpopulated field does not throw.
		/// </summary>
		public override bool Equals(object thatobject)
		{
			// The runtime types must match exactly. A FolderSet and an instance of a subclass are
			// therefore never equal, even when every field matches.
			if (thatobject == null || (this.GetType() != thatobject.GetType()))
			{
				return false;
			} // end if

			FolderSet thatFolderSet = (FolderSet)thatobject;
			// Fields are compared in declaration order, and the method returns false at the first
			// mismatch. All eleven must match for true.
			if (!CompareBaseTypes(this.idField, thatFolderSet.idField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.nameField, thatFolderSet.nameField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.full_nameField, thatFolderSet.full_nameField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.search_nameField, thatFolderSet.search_nameField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.descriptionField, thatFolderSet.descriptionField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.creation_timeField, thatFolderSet.creation_timeField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.last_modifiedField, thatFolderSet.last_modifiedField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.app_uuidField, thatFolderSet.app_uuidField))
			{
				return false;
			}
			// The folder list is the one field that goes through CompareListType<NsFolderSummary>
			// rather than CompareBaseTypes.
			if (!CompareListType<NsFolderSummary>(this.folder_listField, thatFolderSet.folder_listField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.appserver_idField, thatFolderSet.appserver_idField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.appserver_nameField, thatFolderSet.appserver_nameField))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Reads the backing fields directly, skipping the population checks, so it never throws.
		/// The anonymous type combines ten values in declaration order; the folder list, which
		/// Equals compares by its contents, is left out.
		/// </summary>
		public override int GetHashCode()
		{
			return new { idField, nameField, full_nameField, search_nameField, descriptionField, creation_timeField, last_modifiedField, app_uuidField, appserver_idField, appserver_nameField }.GetHashCode();
		}

		#endregion

		#region ToString Methods

		public override string ToString()
		{
			StringBuilder buffer = new StringBuilder();

			// Fields are separated with STR_COMMA. The returned builder is not needed because
			// appendFields writes into the same buffer.
			appendFields(buffer, StringConstants.STR_COMMA);

			return buffer.ToString();
		}

		private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator)
		{
			// Every block writes its key only when that key is populated, so an unpopulated field
			// is left out entirely rather than shown. A populated null field is written with
			// STR_null as its value.
			if (IsPopulated(ID))
			{
				buffer.Append(ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.idField != null) ? this.idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(NAME))
			{
				buffer.Append(NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.nameField != null) ? this.nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(FULL_NAME))
			{
				buffer.Append(FULL_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.full_nameField != null) ? this.full_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(SEARCH_NAME))
			{
				buffer.Append(SEARCH_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.search_nameField != null) ? this.search_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(DESCRIPTION))
			{
				buffer.Append(DESCRIPTION);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.descriptionField != null) ? this.descriptionField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(CREATION_TIME))
			{
				buffer.Append(CREATION_TIME);
				buffer.Append(StringConstants.STR_equal);
				// The Nullable<long> fields are checked with HasValue rather than against null.
				// When a value is present, ToString gives its decimal digits.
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

			if (IsPopulated(APP_UUID))
			{
				buffer.Append(APP_UUID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.app_uuidField != null) ? this.app_uuidField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(FOLDER_LIST))
			{
				buffer.Append(FOLDER_LIST);
				buffer.Append(StringConstants.STR_equal);
				// List<T> does not override ToString, so this writes the list's type name rather
				// than its elements.
				buffer.Append((this.folder_listField != null) ? this.folder_listField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(APPSERVER_ID))
			{
				buffer.Append(APPSERVER_ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.appserver_idField != null) ? this.appserver_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			// Only this last block omits the separator. With only ID and APPSERVER_NAME populated,
			// the output is id, STR_equal, the id, a comma, appserver_name, STR_equal, the name.
			// If APPSERVER_NAME is unpopulated, the output ends with the separator from the last
			// block that was written.
			if (IsPopulated(APPSERVER_NAME))
			{
				buffer.Append(APPSERVER_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.appserver_nameField != null) ? this.appserver_nameField.ToString() : StringConstants.STR_null);
			}

			// Returns the same builder that was passed in, so callers can keep appending to it.
			return buffer;
		}

		#endregion

	}

}
