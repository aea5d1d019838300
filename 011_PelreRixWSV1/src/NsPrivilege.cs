/*
 * Pairs an object type string with a list of operation strings. Each getter checks IsPopulated
 * with its key before it returns, and each setter checks IsImmutable before it stores; both rules
 * come from GroupMgmtObject. Equals compares the type with CompareBaseTypes and then the list with
 * CompareListType. GetHashCode and appendFields read the same two fields.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace PelreRix.WS.V1
{[System.SerializableAttribute()]
public class NsPrivilege : PelreRix.WS.GroupMgmtObject {
	
	#region Fields
	
	protected System.String object_typeField;
	
	/// <summary>
	/// The getter returns this same list reference, so edits a caller makes to the list appear in
	/// this object without going through the setter.
	/// </summary>
	protected System.Collections.Generic.List<System.String> operationsField;
	#endregion
	
	#region Constructor(s)
	public NsPrivilege()
	{
	}
	
	/// <summary>
	/// Assigns directly and skips the IsImmutable check. The this qualifier separates each field
	/// from its same-named parameter.
	/// </summary>
	public NsPrivilege(
	System.String object_typeField,
	System.Collections.Generic.List<System.String> operationsField) 
	{
		this.object_typeField = object_typeField;
		this.operationsField = operationsField;
	}
	#endregion
	
	#region Properties
	[System.Xml.Serialization.XmlElement(ElementName = "object_type", IsNullable = true, Order = 0)]
	public System.String ObjectType
	{
		    get
		    {
			    // A populated key whose list is null returns null and does not throw.
			    if (!IsPopulated(NsPrivilege.OBJECT_TYPE))
			    throw new MissingFieldException(NsPrivilege.OBJECT_TYPE);
		        return this.object_typeField;
		    }

		    set
		    {
		        if (IsImmutable())
		        throw new ImmutableObjectException(typeof(NsPrivilege).Name);

		        this.object_typeField = value;
		    }
	}
	
	/// <summary>
	/// Because XmlElement is on a List property, a non-null list is written as one operations
	/// element per entry with no wrapper element. A null list is written as a nil element.
	/// </summary>
	[System.Xml.Serialization.XmlElement(ElementName = "operations", IsNullable = true, Order = 1)]
	public System.Collections.Generic.List<System.String> Operations
	{
		    get
		    {
			    if (!IsPopulated(NsPrivilege.OPERATIONS))
			    throw new MissingFieldException(NsPrivilege.OPERATIONS);
		        return this.operationsField;
		    }

		    set
		    {
		        if (IsImmutable())
		        throw new ImmutableObjectException(typeof(NsPrivilege).Name);

		        this.operationsField = value;
		    }
	}

	#endregion
	
	#region public Object utility functions
	public static readonly System.String OBJECT_TYPE = "object_type";
	public static readonly System.String OPERATIONS = "operations";

	/// <summary>
	/// The backing fields are read here, so an unpopulated key on either side does not throw. The
	/// lists are compared with CompareListType.
	/// </summary>
	public override bool Equals (Object thatobject)
	{
	    if (thatobject == null)
	        return false;

	    if (this.GetType() != thatobject.GetType())
	        return false;

	    // Safe because of the getClass check above
	    NsPrivilege thisobject = (NsPrivilege)thatobject;

	    // The type string is compared before the list, so a type mismatch returns false without
	    // looking at the list.
	    if (!CompareBaseTypes(this.object_typeField, thisobject.object_typeField))
	        return false;

	   /*
	    * Compare Lists
	    */
	    if(!CompareListType<System.String>(this.operationsField, thisobject.operationsField))
	    	return false;
		
	    return true;
	}

	public override Int32 GetHashCode ()
	{
		// Combines the hashes of the type string and the list reference, and accepts null for
		// either one.
		return new { this.object_typeField, this.operationsField }.GetHashCode();
	}
	
	/// <summary>
    /// Returns a string representation of this NsPrivilege object.
    ///     <returns>                
    ///     a string representation of this NsPrivilege object.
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
		 if (IsPopulated(NsPrivilege.OBJECT_TYPE))
		 {
		 	buffer.Append(NsPrivilege.OBJECT_TYPE);
		    buffer.Append(StringConstants.STR_equal);
		    buffer.Append(this.object_typeField != null ? this.object_typeField.ToString(): StringConstants.STR_null);
		    buffer.Append(FieldSeparator);
	     }

		 // The last block adds no separator. With only object_type populated, the text ends with
		 // STR_COMMA.
		 if (IsPopulated(NsPrivilege.OPERATIONS))
		 {
		 	buffer.Append(NsPrivilege.OPERATIONS);
		    buffer.Append(StringConstants.STR_equal);
		    buffer.Append(this.operationsField != null ? this.operationsField.ToString(): StringConstants.STR_null);
	     }


	    return buffer;
	 }

	#endregion
}
}
