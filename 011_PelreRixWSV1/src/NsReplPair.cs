/*
 * Holds a source name and a destination name as a pair of strings. Getters throw
 * MissingFieldException for keys that IsPopulated does not report, and setters throw
 * ImmutableObjectException on an immutable object. Equals, GetHashCode and ToString use the
 * backing fields.
 */
using System;
using System.Text;

namespace PelreRix.WS.V1
{[System.SerializableAttribute()]
public class NsReplPair : PelreRix.WS.GroupMgmtObject {
	
	#region Fields
	
	protected System.String src_nameField;
	
	protected System.String dst_nameField;
	#endregion
	
	#region Constructor(s)
	public NsReplPair()
	{
	}
	
	/// <summary>
	/// Source comes first and destination second. Both are strings, so swapped arguments compile
	/// and quietly swap the two roles.
	/// </summary>
	public NsReplPair(
	System.String src_nameField,
	System.String dst_nameField) 
	{
		this.src_nameField = src_nameField;
		this.dst_nameField = dst_nameField;
	}
	#endregion
	
	#region Properties
	[System.Xml.Serialization.XmlElement(ElementName = "src_name", IsNullable = true, Order = 0)]
	public System.String SrcName
	{
		    get
		    {
			    // Returns null for a populated key whose value is null, and throws only when the
			    // key is unpopulated.
			    if (!IsPopulated(NsReplPair.SRC_NAME))
			    throw new MissingFieldException(NsReplPair.SRC_NAME);
		        return this.src_nameField;
		    }

		    set
		    {
		        // The check runs before the store, so a rejected set changes nothing.
		        if (IsImmutable())
		        throw new ImmutableObjectException(typeof(NsReplPair).Name);

		        this.src_nameField = value;
		    }
	}
	
	[System.Xml.Serialization.XmlElement(ElementName = "dst_name", IsNullable = true, Order = 1)]
	public System.String DstName
	{
		    get
		    {
			    if (!IsPopulated(NsReplPair.DST_NAME))
			    throw new MissingFieldException(NsReplPair.DST_NAME);
		        return this.dst_nameField;
		    }

		    set
		    {
		        if (IsImmutable())
		        throw new ImmutableObjectException(typeof(NsReplPair).Name);

		        this.dst_nameField = value;
		    }
	}

	#endregion
	
	#region public Object utility functions
	public static readonly System.String SRC_NAME = "src_name";
	public static readonly System.String DST_NAME = "dst_name";

	/// <summary>
	/// The backing fields are read, so an unpopulated name on either side does not throw.
	/// </summary>
	public override bool Equals (Object thatobject)
	{
	    if (thatobject == null)
	        return false;

	    if (this.GetType() != thatobject.GetType())
	        return false;

	    // Safe because of the getClass check above
	    NsReplPair thisobject = (NsReplPair)thatobject;

	    // Source is compared before destination, so a pair and its reverse are unequal unless both
	    // names match. For example, (a, b) against (b, a) fails at this first comparison.
	    if (!CompareBaseTypes(this.src_nameField, thisobject.src_nameField))
	        return false;

	    if (!CompareBaseTypes(this.dst_nameField, thisobject.dst_nameField))
	        return false;

		
	    return true;
	}

	public override Int32 GetHashCode ()
	{
		// Uses the same two fields as Equals and accepts nulls.
		return new { this.src_nameField, this.dst_nameField }.GetHashCode();
	}
	
	/// <summary>
    /// Returns a string representation of this NsReplPair object.
    ///     <returns>                
    ///     a string representation of this NsReplPair object.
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
		 if (IsPopulated(NsReplPair.SRC_NAME))
		 {
		 	buffer.Append(NsReplPair.SRC_NAME);
		    buffer.Append(StringConstants.STR_equal);
		    buffer.Append(this.src_nameField != null ? this.src_nameField.ToString(): StringConstants.STR_null);
		    buffer.Append(FieldSeparator);
	     }

		 // No separator follows the last block. With only src_name populated, the output ends with
		 // STR_COMMA.
		 if (IsPopulated(NsReplPair.DST_NAME))
		 {
		 	buffer.Append(NsReplPair.DST_NAME);
		    buffer.Append(StringConstants.STR_equal);
		    buffer.Append(this.dst_nameField != null ? this.dst_nameField.ToString(): StringConstants.STR_null);
	     }


	    return buffer;
	 }

	#endregion
}
}
