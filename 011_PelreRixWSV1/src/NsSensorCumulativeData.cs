/*
 * Holds one reading of seven nullable values (a string name, four longs and two bools) as an
 * XML-serializable object built on GroupMgmtObject. Each property getter asks IsPopulated with the
 * matching string key before returning its backing field. Each setter asks IsImmutable before
 * writing, so the inherited population and immutability state governs every property access.
 * Equals and GetHashCode skip those checks by reading the backing fields directly. ToString goes
 * through appendFields, which lists only populated fields, using the same keys.
 */
using System;
using System.Text;
using System.Xml;
using System.Linq;
using System.Xml.Serialization;
using PelreRix.WS.V1;
 
namespace PelreRix.WS.V1
{
    [Serializable]
    public class NsSensorCumulativeData : GroupMgmtObject
    {
		/// <summary>
		/// Each key matches its property's XML element name and serves three roles: the IsPopulated
		/// lookup in getters and appendFields, the MissingFieldException argument, and the label
		/// written by ToString.
		/// </summary>
		public static readonly string NAME        = "name";
		public static readonly string INDEX       = "index";
		public static readonly string MSEC        = "msec";
		public static readonly string PREV_UNAVAIL = "prev_unavail";
		public static readonly string CURR_UNAVAIL = "curr_unavail";
		public static readonly string CURR        = "curr";
		public static readonly string PREV        = "prev";

        public NsSensorCumulativeData()
        {
        }

        /// <summary>
        /// Writes the backing fields directly rather than through the properties, so it does not
        /// run the IsImmutable check the setters make; any argument may be null.
        /// </summary>
        public NsSensorCumulativeData(string nameField, long? indexField, long? msecField, bool? prev_unavailField, bool? curr_unavailField, long? currField, long? prevField){
        this.nameField = nameField;
        this.indexField = indexField;
        this.msecField = msecField;
        this.prev_unavailField = prev_unavailField;
        this.curr_unavailField = curr_unavailField;
        this.currField = currField;
        this.prevField = prevField;
        }

        protected string nameField;

		/// <summary>
		/// Order 0 through 6 across the seven properties fixes the element sequence XmlSerializer
		/// writes and expects; IsNullable = true makes a null value appear as an element marked
		/// xsi:nil rather than being left out.
		/// </summary>
		[System.Xml.Serialization.XmlElement(ElementName = "name", IsNullable = true, Order = 0)]
		public string Name
		{
			get
			{

				// A populated field whose value is null is returned as null; only a key that
				// IsPopulated does not report throws, and the exception carries that key, here
				// NAME.
				if (!IsPopulated(NAME))
				{
					throw new MissingFieldException(NAME);
				}

				return this.nameField;
			}
			set
			{
				// The immutability check runs before assignment, so a rejected write leaves the
				// previous value in place.
				if (this.IsImmutable())
					throw new ImmutableObjectException(typeof(NsSensorCumulativeData).Name);
				this.nameField = value;
			}
		}
        
        protected long? indexField;

		[System.Xml.Serialization.XmlElement(ElementName = "index", IsNullable = true, Order = 1)]
		public long? Index
		{
			get
			{

				if (!IsPopulated(INDEX))
				{
					throw new MissingFieldException(INDEX);
				}

				return this.indexField;
			}
			set
			{
				if (this.IsImmutable())
					throw new ImmutableObjectException(typeof(NsSensorCumulativeData).Name);
				this.indexField = value;
			}
		}
        
        protected long? msecField;

		[System.Xml.Serialization.XmlElement(ElementName = "msec", IsNullable = true, Order = 2)]
		public long? Msec
		{
			get
			{

				if (!IsPopulated(MSEC))
				{
					throw new MissingFieldException(MSEC);
				}

				return this.msecField;
			}
			set
			{
				if (this.IsImmutable())
					throw new ImmutableObjectException(typeof(NsSensorCumulativeData).Name);
				this.msecField = value;
			}
		}
        
        /// <summary>
        /// A nullable bool has three states, and ToString prints them as True, False, or STR_null
        /// for the null case.
        /// </summary>
        protected bool? prev_unavailField;

		[System.Xml.Serialization.XmlElement(ElementName = "prev_unavail", IsNullable = true, Order = 3)]
		public bool? PrevUnavail
		{
			get
			{

				if (!IsPopulated(PREV_UNAVAIL))
				{
					throw new MissingFieldException(PREV_UNAVAIL);
				}

				return this.prev_unavailField;
			}
			set
			{
				if (this.IsImmutable())
					throw new ImmutableObjectException(typeof(NsSensorCumulativeData).Name);
				this.prev_unavailField = value;
			}
		}
        
        protected bool? curr_unavailField;

		[System.Xml.Serialization.XmlElement(ElementName = "curr_unavail", IsNullable = true, Order = 4)]
		public bool? CurrUnavail
		{
			get
			{

				if (!IsPopulated(CURR_UNAVAIL))
				{
					throw new MissingFieldException(CURR_UNAVAIL);
				}

				return this.curr_unavailField;
			}
			set
			{
				if (this.IsImmutable())
					throw new ImmutableObjectException(typeof(NsSensorCumulativeData).Name);
				this.curr_unavailField = value;
			}
		}
        
        protected long? currField;

        [System.Xml.Serialization.XmlElement(ElementName = "curr", IsNullable = true, Order = 5)]
        public long? Curr
        {
            get
            {

                if (!IsPopulated(CURR))
                {
                    throw new MissingFieldException(CURR);
                }

                return this.currField;
            }
            set
            {
                if (this.IsImmutable())
                    throw new ImmutableObjectException(typeof(NsSensorCumulativeData).Name);
                this.currField = value;
            }
        }
        
        protected long? prevField;

		[System.Xml.Serialization.XmlElement(ElementName = "prev", IsNullable = true, Order = 6)]
		public long? Prev
		{
			get
			{

				if (!IsPopulated(PREV))
				{
					throw new MissingFieldException(PREV);
				}

				return this.prevField;
			}
			set
			{
				if (this.IsImmutable())
					throw new ImmutableObjectException(typeof(NsSensorCumulativeData).Name);
				this.prevField = value;
			}
		}


        /// <summary>
        /// Compares the backing fields, so if either object has an unpopulated field, Equals does
        /// not throw.
        /// </summary>
        public override bool Equals(object thatobject)
        {
            // The exact-type check means an instance of a subclass never equals an
            // NsSensorCumulativeData, even with identical fields, which keeps the comparison
            // symmetric.
            if(thatobject == null)
				return false;
			if(this.GetType () != thatobject.GetType ())
				return false;

		    NsSensorCumulativeData that = (NsSensorCumulativeData) thatobject;

			// Fields are compared in declaration order and the method returns at the first
			// mismatch; a field added to the class without a check here and a member in
			// GetHashCode would let objects differing only in that field compare equal.
			if(!CompareBaseTypes(this.nameField, that.nameField))
				return false;
		
			if(!CompareBaseTypes(this.indexField, that.indexField))
				return false;
		
			if(!CompareBaseTypes(this.msecField, that.msecField))
				return false;
		
			if(!CompareBaseTypes(this.prev_unavailField, that.prev_unavailField))
				return false;
		
			if(!CompareBaseTypes(this.curr_unavailField, that.curr_unavailField))
				return false;
		
			if(!CompareBaseTypes(this.currField, that.currField))
				return false;
		
			if(!CompareBaseTypes(this.prevField, that.prevField))
				return false;
		return true;
		}
		
		/// <summary>
		/// Hashes the raw backing fields without checking IsPopulated, so it never throws for an
		/// unpopulated field.
		/// </summary>
		public override int GetHashCode()
        {
            // The anonymous type combines each member's hash through the default equality
            // comparer, so null fields hash without error and objects whose field values match get
            // the same code.
            return new { nameField, indexField, msecField, prev_unavailField, curr_unavailField, currField, prevField }.GetHashCode();
        }      
        
        public override string ToString()
        {
			StringBuilder sb = new StringBuilder();
			// STR_COMMA is passed as the separator; appendFields fills and returns the same
			// builder it was given.
			this.appendFields(sb, StringConstants.STR_COMMA);
			return sb.ToString();
        }


	    private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
	    {
			// Each block writes key, STR_equal, value and separator only when the key is
			// populated, so unpopulated fields are left out entirely rather than shown as
			// STR_null.
			if(this.IsPopulated(NAME))
			{
				buffer.Append(NAME); 
				buffer.Append(StringConstants.STR_equal);
				buffer.Append( nameField != null ? nameField.ToString() : StringConstants.STR_null ); 
				buffer.Append(FieldSeparator); 
			}
			if(this.IsPopulated(INDEX))
			{
				buffer.Append(INDEX); 
				buffer.Append(StringConstants.STR_equal);
				// HasValue separates a populated null from a number: an index of 7 appends 7,
				// while null appends STR_null.
				buffer.Append( indexField.HasValue ? indexField.ToString() : StringConstants.STR_null );
				buffer.Append(FieldSeparator); 
			}
			if(this.IsPopulated(MSEC))
			{
				buffer.Append(MSEC); 
				buffer.Append(StringConstants.STR_equal);
				buffer.Append( msecField.HasValue ? msecField.ToString() : StringConstants.STR_null );
				buffer.Append(FieldSeparator); 
			}
			if(this.IsPopulated(PREV_UNAVAIL))
			{
				buffer.Append(PREV_UNAVAIL); 
				buffer.Append(StringConstants.STR_equal);
				buffer.Append( prev_unavailField.HasValue ? prev_unavailField.ToString() : StringConstants.STR_null );
				buffer.Append(FieldSeparator); 
			}
			if(this.IsPopulated(CURR_UNAVAIL))
			{
				buffer.Append(CURR_UNAVAIL); 
				buffer.Append(StringConstants.STR_equal);
				buffer.Append( curr_unavailField.HasValue ? curr_unavailField.ToString() : StringConstants.STR_null );
				buffer.Append(FieldSeparator); 
			}
			if(this.IsPopulated(CURR))
			{
				buffer.Append(CURR); 
				buffer.Append(StringConstants.STR_equal);
				buffer.Append( currField.HasValue ? currField.ToString() : StringConstants.STR_null );
				buffer.Append(FieldSeparator); 
			}
			// Unlike the blocks above, this last one appends no separator, so the text ends
			// without one only when PREV is populated; with just name and index populated, the
			// result ends in the separator after the index value.
			if(this.IsPopulated(PREV))
			{
				buffer.Append(PREV); 
				buffer.Append(StringConstants.STR_equal);
				buffer.Append( prevField.HasValue ? prevField.ToString() : StringConstants.STR_null );
			}
			return buffer;
		}


    }
}
