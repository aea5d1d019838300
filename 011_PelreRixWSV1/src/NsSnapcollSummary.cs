/*
 * Summarises a snapshot collection (id, name and creation time) as an XML-serializable
 * GroupMgmtObject. Reading a property that IsPopulated does not confirm throws
 * MissingFieldException, and writing one after IsImmutable turns true throws
 * ImmutableObjectException. The field name constants link the XML element names, the populated
 * checks and the ToString labels. Equals, GetHashCode and ToString follow the same three fields in
 * the same order.
 */
namespace PelreRix.WS.V1
{
	using System;
	using System.Linq;
	using System.Text;
	// Complex Type: NsSnapcollSummary
	[System.Serializable]
	public class NsSnapcollSummary : GroupMgmtObject
	{
		protected string snapcoll_idField;
		protected string snapcoll_nameField;
		/// <summary>
		/// The creation time is kept as a nullable long, with no conversion to a date type anywhere
		/// in this class.
		/// </summary>
		protected Nullable<long> snapcoll_creation_timeField;

		public NsSnapcollSummary()
		{
		}

		/// <summary>
		/// Fills the fields directly and bypasses the setter guards.
		/// </summary>
		public NsSnapcollSummary(string snapcoll_idField, string snapcoll_nameField, Nullable<long> snapcoll_creation_timeField)
		{
			this.snapcoll_idField = snapcoll_idField;
			this.snapcoll_nameField = snapcoll_nameField;
			this.snapcoll_creation_timeField = snapcoll_creation_timeField;
		}

				/// <summary>
				/// Order 0 to 2 gives the XML sequence snapcoll_id, snapcoll_name,
				/// snapcoll_creation_time, with nulls written as nil elements.
				/// </summary>
				[System.Xml.Serialization.XmlElement(ElementName="snapcoll_id", IsNullable=true, Order=0)]
		public string SnapcollId { get {
				// The getter throws when the field is unpopulated, even if the backing value is
				// non-null.
				if (!IsPopulated(SNAPCOLL_ID))
            {
                throw new MissingFieldException(SNAPCOLL_ID);
            }
            return this.snapcoll_idField; 
			} set {
				// The exception text is always NsSnapcollSummary, even for a subclass instance.
				if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsSnapcollSummary).Name);
                }

				this.snapcoll_idField = value; 
			} }

		/// <summary>
		/// Keep this equal to the ElementName, since IsPopulated and ToString both use it as the
		/// key.
		/// </summary>
		public static readonly string SNAPCOLL_ID = "snapcoll_id";
		[System.Xml.Serialization.XmlElement(ElementName="snapcoll_name", IsNullable=true, Order=1)]
		public string SnapcollName { get {
				if (!IsPopulated(SNAPCOLL_NAME))
            {
                throw new MissingFieldException(SNAPCOLL_NAME);
            }
            return this.snapcoll_nameField; 
			} set {
				if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsSnapcollSummary).Name);
                }

				this.snapcoll_nameField = value; 
			} }

		public static readonly string SNAPCOLL_NAME = "snapcoll_name";
		[System.Xml.Serialization.XmlElement(ElementName="snapcoll_creation_time", IsNullable=true, Order=2)]
		public Nullable<long> SnapcollCreationTime { get {
				if (!IsPopulated(SNAPCOLL_CREATION_TIME))
            {
                throw new MissingFieldException(SNAPCOLL_CREATION_TIME);
            }
            return this.snapcoll_creation_timeField; 
			} set {
				if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsSnapcollSummary).Name);
                }

				this.snapcoll_creation_timeField = value; 
			} }

		public static readonly string SNAPCOLL_CREATION_TIME = "snapcoll_creation_time";
		/// <summary>
		/// Requires identical runtime types, then compares the three backing fields in order and
		/// returns false at the first that differs.
		/// </summary>
		public override bool Equals(Object thatobject)
        {
            if (thatobject == null || this.GetType() != thatobject.GetType())
            {
                return false;
            }

            NsSnapcollSummary thisobj = this;
            NsSnapcollSummary thatobj = (NsSnapcollSummary)thatobject;

            // Check base types for equality
            if ( !CompareBaseTypes(thisobj.snapcoll_idField, thatobj.snapcoll_idField))
			{
                return false;
			}
            if ( !CompareBaseTypes(thisobj.snapcoll_nameField, thatobj.snapcoll_nameField))
			{
                return false;
			}
            if ( !CompareBaseTypes(thisobj.snapcoll_creation_timeField, thatobj.snapcoll_creation_timeField))
			{
                return false;
			}

            return true;
        }

        /// <summary>
        /// Combines the same three fields through an anonymous object, null values included.
        /// </summary>
        public override int GetHashCode()
        {
            return new
            {
                    snapcoll_idField,
                    snapcoll_nameField,
                    snapcoll_creation_timeField
            }.GetHashCode();
        }

		public override string ToString()
        {
            StringBuilder buf = new StringBuilder();
            appendFields(buf, StringConstants.STR_COMMA);
            return buf.ToString();
        }

        /// <summary>
        /// Only populated fields are written. Each one is written as its name, the equal constant
        /// and its value, and a populated null value is written as the STR_null constant.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
			if (IsPopulated(SNAPCOLL_ID))
			{
            buffer.Append(SNAPCOLL_ID);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(this.SnapcollId != null ? this.SnapcollId.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SNAPCOLL_NAME))
			{
            buffer.Append(SNAPCOLL_NAME);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(this.SnapcollName != null ? this.SnapcollName.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SNAPCOLL_CREATION_TIME))
			{
            // The creation time comes last, so no separator follows it.
            buffer.Append(SNAPCOLL_CREATION_TIME);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(this.SnapcollCreationTime != null ? this.SnapcollCreationTime.ToString() : StringConstants.STR_null);
			}
            return buffer;
        }
	}
}
