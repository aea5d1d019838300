/*
 * Carries a pool's id and name as two strings. Getters throw MissingFieldException unless
 * IsPopulated reports their key, and setters throw ImmutableObjectException when IsImmutable is
 * true. Equals, GetHashCode and ToString read the two backing fields directly.
 */
using System;
using System.Text;

namespace PelreRix.WS.V1
{[System.SerializableAttribute()]
public class NsPoolSummary : PelreRix.WS.GroupMgmtObject {
	
	#region Fields
	
	protected System.String idField;
	
	protected System.String nameField;
	#endregion
	
	#region Constructor(s)
	public NsPoolSummary()
	{
	}
	
	/// <summary>
	/// Stores both values without the immutability check. The this qualifier is needed because the
	/// parameters share the field names.
	/// </summary>
	public NsPoolSummary(
	System.String idField,
	System.String nameField) 
	{
		this.idField = idField;
		this.nameField = nameField;
	}
	#endregion
	
	#region Properties
	[System.Xml.Serialization.XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
	public System.String Id
	{
		    get
		    {
			    // Only the populated state is checked, so a populated key holding null returns
			    // null.
			    if (!IsPopulated(NsPoolSummary.ID))
			    throw new MissingFieldException(NsPoolSummary.ID);
		        return this.idField;
		    }

		    set
		    {
		        // The check comes before the store, so a rejected set leaves the field unchanged.
		        if (IsImmutable())
		        throw new ImmutableObjectException(typeof(NsPoolSummary).Name);

		        this.idField = value;
		    }
	}
	
	[System.Xml.Serialization.XmlElement(ElementName = "name", IsNullable = true, Order = 1)]
	public System.String Name
	{
		    get
		    {
			    if (!IsPopulated(NsPoolSummary.NAME))
			    throw new MissingFieldException(NsPoolSummary.NAME);
		        return this.nameField;
		    }

		    set
		    {
		        if (IsImmutable())
		        throw new ImmutableObjectException(typeof(NsPoolSummary).Name);

		        this.nameField = value;
		    }
	}

	#endregion
	
	#region public Object utility functions
	public static readonly System.String ID = "id";
	public static readonly System.String NAME = "name";

	/// <summary>
	/// Equals reads the backing fields, so an unpopulated Id or Name does not make it throw.
	/// </summary>
	public override bool Equals (Object thatobject)
	{
	    if (thatobject == null)
	        return false;

	    // Exact runtime type comparison, so an instance of a derived class never equals an
	    // NsPoolSummary.
	    if (this.GetType() != thatobject.GetType())
	        return false;

	    // Safe because of the getClass check above
	    NsPoolSummary thisobject = (NsPoolSummary)thatobject;

	    if (!CompareBaseTypes(this.idField, thisobject.idField))
	        return false;

	    if (!CompareBaseTypes(this.nameField, thisobject.nameField))
	        return false;

		
	    return true;
	}

	public override Int32 GetHashCode ()
	{
		// Built from the same two fields that Equals compares. Null values are accepted and hash
		// without throwing.
		return new { this.idField, this.nameField }.GetHashCode();
	}
	
	/// <summary>
    /// Returns a string representation of this NsPoolSummary object.
    ///     <returns>                
    ///     a string representation of this NsPoolSummary object.
    ///     </returns>
    /// </summary>
	public override String ToString() 
	{
	    StringBuilder ret_buf = new StringBuilder();

	    appendFields(ret_buf, StringConstants.STR_COMMA);

	    return ret_buf.ToString();
	}

	private StringBuilder appendFields (StringBuilder buffer, String FieldSeparator)
	{ 
		 // Only populated keys are printed, and each one appears as the key, STR_equal and the
		 // value.
		 if (IsPopulated(NsPoolSummary.ID))
		 {
		 	buffer.Append(NsPoolSummary.ID);
		    buffer.Append(StringConstants.STR_equal);
		    buffer.Append(this.idField != null ? this.idField.ToString(): StringConstants.STR_null);
		    buffer.Append(FieldSeparator);
	     }

		 // The name block appends no separator. If only id is populated, the text ends with the
		 // separator left by the id block.
		 if (IsPopulated(NsPoolSummary.NAME))
		 {
		 	buffer.Append(NsPoolSummary.NAME);
		    buffer.Append(StringConstants.STR_equal);
		    buffer.Append(this.nameField != null ? this.nameField.ToString(): StringConstants.STR_null);
	     }


	    return buffer;
	 }

	#endregion
}
}
