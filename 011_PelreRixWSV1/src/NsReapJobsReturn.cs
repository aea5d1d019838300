/*
 * Carries two nullable long counts, reaped and remaining. Getters require their key to be
 * populated, and setters require the object to be mutable. Equals, GetHashCode and ToString read
 * the fields directly.
 */
using System;
using System.Text;

namespace PelreRix.WS.V1
{[System.SerializableAttribute()]
public class NsReapJobsReturn : PelreRix.WS.GroupMgmtObject {
	
	#region Fields
	
	/// <summary>
	/// Null means no count was given, while zero is a real value. In ToString, null prints STR_null
	/// and zero prints 0.
	/// </summary>
	protected System.Nullable<long> reapedField;
	
	protected System.Nullable<long> remainingField;
	#endregion
	
	#region Constructor(s)
	public NsReapJobsReturn()
	{
	}
	
	/// <summary>
	/// Assigns both counts directly, without the immutability check.
	/// </summary>
	public NsReapJobsReturn(
	System.Nullable<long> reapedField,
	System.Nullable<long> remainingField) 
	{
		this.reapedField = reapedField;
		this.remainingField = remainingField;
	}
	#endregion
	
	#region Properties
	[System.Xml.Serialization.XmlElement(ElementName = "reaped", IsNullable = true, Order = 0)]
	public System.Nullable<long> Reaped
	{
		    get
		    {
			    // A populated key can still return null, because the field is nullable.
			    if (!IsPopulated(NsReapJobsReturn.REAPED))
			    throw new MissingFieldException(NsReapJobsReturn.REAPED);
		        return this.reapedField;
		    }

		    set
		    {
		        // The check comes before the store, so an immutable object keeps its count.
		        if (IsImmutable())
		        throw new ImmutableObjectException(typeof(NsReapJobsReturn).Name);

		        this.reapedField = value;
		    }
	}
	
	[System.Xml.Serialization.XmlElement(ElementName = "remaining", IsNullable = true, Order = 1)]
	public System.Nullable<long> Remaining
	{
		    get
		    {
			    if (!IsPopulated(NsReapJobsReturn.REMAINING))
			    throw new MissingFieldException(NsReapJobsReturn.REMAINING);
		        return this.remainingField;
		    }

		    set
		    {
		        if (IsImmutable())
		        throw new ImmutableObjectException(typeof(NsReapJobsReturn).Name);

		        this.remainingField = value;
		    }
	}

	#endregion
	
	#region public Object utility functions
	public static readonly System.String REAPED = "reaped";
	public static readonly System.String REMAINING = "remaining";

	/// <summary>
	/// Reaped and Remaining are read from their backing fields, so an unpopulated key does not
	/// throw here.
	/// </summary>
	public override bool Equals (Object thatobject)
	{
	    if (thatobject == null)
	        return false;

	    if (this.GetType() != thatobject.GetType())
	        return false;

	    // Safe because of the getClass check above
	    NsReapJobsReturn thisobject = (NsReapJobsReturn)thatobject;

	    // Reaped is checked first, and a mismatch there returns before remaining is compared.
	    if (!CompareBaseTypes(this.reapedField, thisobject.reapedField))
	        return false;

	    if (!CompareBaseTypes(this.remainingField, thisobject.remainingField))
	        return false;

		
	    return true;
	}

	public override Int32 GetHashCode ()
	{
		// Hashes the two nullable fields together. A null count hashes without throwing.
		return new { this.reapedField, this.remainingField }.GetHashCode();
	}
	
	/// <summary>
    /// Returns a string representation of this NsReapJobsReturn object.
    ///     <returns>                
    ///     a string representation of this NsReapJobsReturn object.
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
		 if (IsPopulated(NsReapJobsReturn.REAPED))
		 {
		 	buffer.Append(NsReapJobsReturn.REAPED);
		    buffer.Append(StringConstants.STR_equal);
		    // HasValue chooses between the number and STR_null. For a reaped count of 5, this
		    // block appends reaped, STR_equal, 5 and the separator.
		    buffer.Append(this.reapedField.HasValue ? this.reapedField.ToString(): StringConstants.STR_null);
		    buffer.Append(FieldSeparator);
	     }

		 if (IsPopulated(NsReapJobsReturn.REMAINING))
		 {
		 	buffer.Append(NsReapJobsReturn.REMAINING);
		    buffer.Append(StringConstants.STR_equal);
		    // This block adds no separator. If remaining is unpopulated, the output ends with the
		    // separator left by the reaped block.
		    buffer.Append(this.remainingField.HasValue ? this.remainingField.ToString(): StringConstants.STR_null);
	     }


	    return buffer;
	 }

	#endregion
}
}
