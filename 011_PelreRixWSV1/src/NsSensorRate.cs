/*
 * Stores a named rate as a string and a nullable double in an XML-serializable GroupMgmtObject.
 * Its getters throw MissingFieldException for keys IsPopulated does not report, and its setters
 * refuse writes once IsImmutable is true. Equals and GetHashCode read the two backing fields
 * directly, and ToString prints only the populated fields.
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
    public class NsSensorRate : GroupMgmtObject
    {
		public static readonly string NAME        = "name";
		public static readonly string RATE        = "rate";

        public NsSensorRate()
        {
        }

        /// <summary>
        /// Both values are written straight to the fields, skipping the setters' immutability
        /// check.
        /// </summary>
        public NsSensorRate(string nameField, double? rateField){
        this.nameField = nameField;
        this.rateField = rateField;
        }

        protected string nameField;

		[System.Xml.Serialization.XmlElement(ElementName = "name", IsNullable = true, Order = 0)]
		public string Name
		{
			get
			{

				if (!IsPopulated(NAME))
				{
					throw new MissingFieldException(NAME);
				}

				return this.nameField;
			}
			set
			{
				if (this.IsImmutable())
					throw new ImmutableObjectException(typeof(NsSensorRate).Name);
				this.nameField = value;
			}
		}
        
        /// <summary>
        /// A double? allows NaN and infinities as well as null; the setter passes all of them
        /// through unchanged.
        /// </summary>
        protected double? rateField;

		[System.Xml.Serialization.XmlElement(ElementName = "rate", IsNullable = true, Order = 1)]
		public double? Rate
		{
			get
			{

				if (!IsPopulated(RATE))
				{
					throw new MissingFieldException(RATE);
				}

				return this.rateField;
			}
			set
			{
				if (this.IsImmutable())
					throw new ImmutableObjectException(typeof(NsSensorRate).Name);
				this.rateField = value;
			}
		}


        /// <summary>
        /// Field access means comparing two objects with an unpopulated name or rate does not
        /// throw.
        /// </summary>
        public override bool Equals(object thatobject)
        {
            if(thatobject == null)
				return false;
			if(this.GetType () != thatobject.GetType ())
				return false;

		    NsSensorRate that = (NsSensorRate) thatobject;

			if(!CompareBaseTypes(this.nameField, that.nameField))
				return false;
		
			if(!CompareBaseTypes(this.rateField, that.rateField))
				return false;
		return true;
		}
		
		public override int GetHashCode()
        {
            // Both fields feed one anonymous-type hash, so a null name or rate hashes without
            // throwing, and pairs of equal values yield equal codes.
            return new { nameField, rateField }.GetHashCode();
        }      
        
        public override string ToString()
        {
			StringBuilder sb = new StringBuilder();
			this.appendFields(sb, StringConstants.STR_COMMA);
			return sb.ToString();
        }


	    private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
	    {
			if(this.IsPopulated(NAME))
			{
				buffer.Append(NAME); 
				buffer.Append(StringConstants.STR_equal);
				buffer.Append( nameField != null ? nameField.ToString() : StringConstants.STR_null ); 
				buffer.Append(FieldSeparator); 
			}
			if(this.IsPopulated(RATE))
			{
				buffer.Append(RATE); 
				buffer.Append(StringConstants.STR_equal);
				// Formatting the double uses the current culture, so the decimal separator in the
				// output, for example 2.5 versus 2,5, depends on the thread's culture; no
				// separator follows this final field.
				buffer.Append( rateField.HasValue ? rateField.ToString() : StringConstants.STR_null );
			}
			return buffer;
		}


    }
}
