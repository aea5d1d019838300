/*
 * Holds a snapshot LUN entry (id, name and LUN number) as an XML-serializable GroupMgmtObject.
 * Getters throw MissingFieldException for fields that IsPopulated reports absent, and setters
 * throw once IsImmutable is true. Equals and GetHashCode use the three backing fields, and
 * ToString prints only the populated ones.
 */
namespace PelreRix.WS.V1
{
	using System;
	using System.Linq;
	using System.Text;
	[System.Serializable]
	public class NsSnapLunInfo : GroupMgmtObject
	{
		protected string idField;
		protected string nameField;
		protected Nullable<long> lunField;

		public NsSnapLunInfo()
		{
		}

		/// <summary>
		/// Sets the fields without going through the setters, so no immutability check happens
		/// here.
		/// </summary>
		public NsSnapLunInfo(string idField, string nameField, Nullable<long> lunField)
		{
			this.idField = idField;
			this.nameField = nameField;
			this.lunField = lunField;
		}

				/// <summary>
				/// Element order is id, name, lun. A null id is written as a nil element.
				/// </summary>
				[System.Xml.Serialization.XmlElement(ElementName="id", IsNullable=true, Order=0)]
		public string Id { get {
				// The getter throws when the field is not populated, whatever the stored value.
				if (!IsPopulated(ID))
            {
                throw new MissingFieldException(ID);
            }
            return this.idField; 
			} set {
				if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsSnapLunInfo).Name);
                }

				this.idField = value; 
			} }

		/// <summary>
		/// The same text serves as the XML element name, the populated key and the ToString label.
		/// </summary>
		public static readonly string ID = "id";
		[System.Xml.Serialization.XmlElement(ElementName="name", IsNullable=true, Order=1)]
		public string Name { get {
				if (!IsPopulated(NAME))
            {
                throw new MissingFieldException(NAME);
            }
            return this.nameField; 
			} set {
				if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsSnapLunInfo).Name);
                }

				this.nameField = value; 
			} }

		public static readonly string NAME = "name";
		[System.Xml.Serialization.XmlElement(ElementName="lun", IsNullable=true, Order=2)]
		public Nullable<long> Lun { get {
				if (!IsPopulated(LUN))
            {
                throw new MissingFieldException(LUN);
            }
            return this.lunField; 
			} set {
				if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsSnapLunInfo).Name);
                }

				this.lunField = value; 
			} }

		public static readonly string LUN = "lun";
		/// <summary>
		/// All three fields must match and the runtime types must be identical. The fields are read
		/// directly, so nothing throws for unpopulated values.
		/// </summary>
		public override bool Equals(Object thatobject)
        {
            if (thatobject == null || this.GetType() != thatobject.GetType())
            {
                return false;
            }

            NsSnapLunInfo thisobj = this;
            NsSnapLunInfo thatobj = (NsSnapLunInfo)thatobject;

            // Check base types for equality
            if ( !CompareBaseTypes(thisobj.idField, thatobj.idField))
			{
                return false;
			}
            if ( !CompareBaseTypes(thisobj.nameField, thatobj.nameField))
			{
                return false;
			}
            if ( !CompareBaseTypes(thisobj.lunField, thatobj.lunField))
			{
                return false;
			}

            return true;
        }

        /// <summary>
        /// Hash built from the same three fields Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return new
            {
                    idField,
                    nameField,
                    lunField
            }.GetHashCode();
        }

		public override string ToString()
        {
            StringBuilder buf = new StringBuilder();
            appendFields(buf, StringConstants.STR_COMMA);
            return buf.ToString();
        }

        /// <summary>
        /// For example, with only name = "a" and lun = 4 populated, the output is name, equal, a,
        /// separator, lun, equal, 4, and id is skipped.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
			if (IsPopulated(ID))
			{
            buffer.Append(ID);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(this.Id != null ? this.Id.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
			}
			if (IsPopulated(NAME))
			{
            buffer.Append(NAME);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(this.Name != null ? this.Name.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
			}
			if (IsPopulated(LUN))
			{
            buffer.Append(LUN);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(this.Lun != null ? this.Lun.ToString() : StringConstants.STR_null);
			}
            return buffer;
        }
	}
}
