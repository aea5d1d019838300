/*
 * Groups a list of NsReplPair entries under a nullable NsObjectType value. Property access follows
 * the base class rules: a getter needs IsPopulated for its key, and a setter needs IsImmutable to
 * be false. Equals compares the type value and then the list, leaving the element comparison to
 * CompareListType. ToString lists only the populated keys, through appendFields.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace PelreRix.WS.V1
{[System.SerializableAttribute()]
public class NsReplPairListWithObjectType : PelreRix.WS.GroupMgmtObject {
	
	#region Fields
	
	/// <summary>
	/// Nullable, so an absent type is null, and appendFields prints STR_null for it instead of
	/// calling ToString.
	/// </summary>
	protected System.Nullable<NsObjectType> obj_typeField;
	
	/// <summary>
	/// The getter returns this same list reference, so entries a caller adds or removes show up in
	/// this object.
	/// </summary>
	protected System.Collections.Generic.List<NsReplPair> repl_listField;
	#endregion
	
	#region Constructor(s)
	public NsReplPairListWithObjectType()
	{
	}
	
	/// <summary>
	/// Stores both arguments directly, without the immutability check. The this qualifier is needed
	/// because the parameters share the field names.
	/// </summary>
	public NsReplPairListWithObjectType(
	System.Nullable<NsObjectType> obj_typeField,
	System.Collections.Generic.List<NsReplPair> repl_listField) 
	{
		this.obj_typeField = obj_typeField;
		this.repl_listField = repl_listField;
	}
	#endregion
	
	#region Properties
	[System.Xml.Serialization.XmlElement(ElementName = "obj_type", IsNullable = true, Order = 0)]
	public System.Nullable<NsObjectType> ObjType
	{
		    get
		    {
			    // Throws only on an unpopulated key. A populated key that holds null returns null.
			    if (!IsPopulated(NsReplPairListWithObjectType.OBJ_TYPE))
			    throw new MissingFieldException(NsReplPairListWithObjectType.OBJ_TYPE);
		        return this.obj_typeField;
		    }

		    set
		    {
		        if (IsImmutable())
		        throw new ImmutableObjectException(typeof(NsReplPairListWithObjectType).Name);

		        this.obj_typeField = value;
		    }
	}
	
	/// <summary>
	/// With XmlElement on a List property, each NsReplPair entry is written as its own repl_list
	/// element, and no wrapper element is added.
	/// </summary>
	[System.Xml.Serialization.XmlElement(ElementName = "repl_list", IsNullable = true, Order = 1)]
	public System.Collections.Generic.List<NsReplPair> ReplList
	{
		    get
		    {
			    if (!IsPopulated(NsReplPairListWithObjectType.REPL_LIST))
			    throw new MissingFieldException(NsReplPairListWithObjectType.REPL_LIST);
		        return this.repl_listField;
		    }

		    set
		    {
		        if (IsImmutable())
		        throw new ImmutableObjectException(typeof(NsReplPairListWithObjectType).Name);

		        this.repl_listField = value;
		    }
	}

	#endregion
	
	#region public Object utility functions
	public static readonly System.String OBJ_TYPE = "obj_type";
	public static readonly System.String REPL_LIST = "repl_list";

	/// <summary>
	/// The object type is compared first, then the pair list through CompareListType. Both are read
	/// from their backing fields, so neither throws when unpopulated.
	/// </summary>
	public override bool Equals (Object thatobject)
	{
	    if (thatobject == null)
	        return false;

	    if (this.GetType() != thatobject.GetType())
	        return false;

	    // Safe because of the getClass check above
	    NsReplPairListWithObjectType thisobject = (NsReplPairListWithObjectType)thatobject;

	    // The type is compared first, so a mismatch returns false before the list is examined.
	    if (!CompareBaseTypes(this.obj_typeField, thisobject.obj_typeField))
	        return false;

	   /*
	    * Compare Lists
	    */
	    if(!CompareListType<NsReplPair>(this.repl_listField, thisobject.repl_listField))
	    	return false;
		
	    return true;
	}

	public override Int32 GetHashCode ()
	{
		// Combines the nullable type value and the list reference into one hash, and accepts
		// nulls.
		return new { this.obj_typeField, this.repl_listField }.GetHashCode();
	}
	
	/// <summary>
    /// Returns a string representation of this NsReplPairListWithObjectType object.
    ///     <returns>                
    ///     a string representation of this NsReplPairListWithObjectType object.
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
		 if (IsPopulated(NsReplPairListWithObjectType.OBJ_TYPE))
		 {
		 	buffer.Append(NsReplPairListWithObjectType.OBJ_TYPE);
		    buffer.Append(StringConstants.STR_equal);
		    // HasValue picks between the value's own ToString and STR_null.
		    buffer.Append(this.obj_typeField.HasValue ? this.obj_typeField.ToString(): StringConstants.STR_null);
		    buffer.Append(FieldSeparator);
	     }

		 // The last block adds no separator. With only obj_type populated, the output ends with
		 // STR_COMMA.
		 if (IsPopulated(NsReplPairListWithObjectType.REPL_LIST))
		 {
		 	buffer.Append(NsReplPairListWithObjectType.REPL_LIST);
		    buffer.Append(StringConstants.STR_equal);
		    buffer.Append(this.repl_listField != null ? this.repl_listField.ToString(): StringConstants.STR_null);
	     }


	    return buffer;
	 }

	#endregion
}
}
