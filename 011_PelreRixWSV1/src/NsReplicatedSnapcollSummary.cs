/*
 * Describes a snapshot collection by id, name, a nullable long creation time, a downstream partner
 * name and a list of volume id strings. Every getter first asks the base class IsPopulated whether
 * its key is set, and throws MissingFieldException if it is not. Every setter throws
 * ImmutableObjectException when IsImmutable reports true, and the field is left unchanged. Equals,
 * GetHashCode and appendFields read the five backing fields directly, so among them only
 * ToString's output depends on which keys are populated. The key constants are also the XmlElement
 * names, and Order 0 to 4 fixes the element sequence.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace PelreRix.WS.V1
{[System.SerializableAttribute()]
public class NsReplicatedSnapcollSummary : PelreRix.WS.GroupMgmtObject {
	
	#region Fields
	
	protected System.String snapcoll_idField;
	
	protected System.String snapcoll_nameField;
	
	/// <summary>
	/// Kept as a raw nullable long, and the class applies no conversion to it. Null means absent
	/// and is printed as STR_null.
	/// </summary>
	protected System.Nullable<long> snapcoll_creation_timeField;
	
	protected System.String downstream_partner_nameField;
	
	/// <summary>
	/// The getter returns this same list reference, so volume ids a caller adds or removes appear
	/// in this object without passing through the setter.
	/// </summary>
	protected System.Collections.Generic.List<System.String> vol_idsField;
	#endregion
	
	#region Constructor(s)
	/// <summary>
	/// Leaves all five fields null.
	/// </summary>
	public NsReplicatedSnapcollSummary()
	{
	}
	
	/// <summary>
	/// Arguments arrive in field order and are assigned directly, with no immutability check. The
	/// id and name parameters are both strings, so swapping them compiles without complaint.
	/// </summary>
	public NsReplicatedSnapcollSummary(
	System.String snapcoll_idField,
	System.String snapcoll_nameField,
	System.Nullable<long> snapcoll_creation_timeField,
	System.String downstream_partner_nameField,
	System.Collections.Generic.List<System.String> vol_idsField) 
	{
		this.snapcoll_idField = snapcoll_idField;
		this.snapcoll_nameField = snapcoll_nameField;
		this.snapcoll_creation_timeField = snapcoll_creation_timeField;
		this.downstream_partner_nameField = downstream_partner_nameField;
		this.vol_idsField = vol_idsField;
	}
	#endregion
	
	#region Properties
	[System.Xml.Serialization.XmlElement(ElementName = "snapcoll_id", IsNullable = true, Order = 0)]
	public System.String SnapcollId
	{
		    get
		    {
			    // Only the populated state is tested. A populated key holding null returns null.
			    if (!IsPopulated(NsReplicatedSnapcollSummary.SNAPCOLL_ID))
			    throw new MissingFieldException(NsReplicatedSnapcollSummary.SNAPCOLL_ID);
		        return this.snapcoll_idField;
		    }

		    set
		    {
		        // The exception is thrown before the store, so the old id stays in place.
		        if (IsImmutable())
		        throw new ImmutableObjectException(typeof(NsReplicatedSnapcollSummary).Name);

		        this.snapcoll_idField = value;
		    }
	}
	
	[System.Xml.Serialization.XmlElement(ElementName = "snapcoll_name", IsNullable = true, Order = 1)]
	public System.String SnapcollName
	{
		    get
		    {
			    if (!IsPopulated(NsReplicatedSnapcollSummary.SNAPCOLL_NAME))
			    throw new MissingFieldException(NsReplicatedSnapcollSummary.SNAPCOLL_NAME);
		        return this.snapcoll_nameField;
		    }

		    set
		    {
		        if (IsImmutable())
		        throw new ImmutableObjectException(typeof(NsReplicatedSnapcollSummary).Name);

		        this.snapcoll_nameField = value;
		    }
	}
	
	[System.Xml.Serialization.XmlElement(ElementName = "snapcoll_creation_time", IsNullable = true, Order = 2)]
	public System.Nullable<long> SnapcollCreationTime
	{
		    get
		    {
			    if (!IsPopulated(NsReplicatedSnapcollSummary.SNAPCOLL_CREATION_TIME))
			    throw new MissingFieldException(NsReplicatedSnapcollSummary.SNAPCOLL_CREATION_TIME);
		        // The nullable value is returned as is, and the getter applies no conversion.
		        return this.snapcoll_creation_timeField;
		    }

		    set
		    {
		        if (IsImmutable())
		        throw new ImmutableObjectException(typeof(NsReplicatedSnapcollSummary).Name);

		        this.snapcoll_creation_timeField = value;
		    }
	}
	
	[System.Xml.Serialization.XmlElement(ElementName = "downstream_partner_name", IsNullable = true, Order = 3)]
	public System.String DownstreamPartnerName
	{
		    get
		    {
			    if (!IsPopulated(NsReplicatedSnapcollSummary.DOWNSTREAM_PARTNER_NAME))
			    throw new MissingFieldException(NsReplicatedSnapcollSummary.DOWNSTREAM_PARTNER_NAME);
		        return this.downstream_partner_nameField;
		    }

		    set
		    {
		        if (IsImmutable())
		        throw new ImmutableObjectException(typeof(NsReplicatedSnapcollSummary).Name);

		        this.downstream_partner_nameField = value;
		    }
	}
	
	/// <summary>
	/// Because XmlElement is on a List property, each volume id is written as its own vol_ids
	/// element with no wrapper, and a null list is written as a nil element.
	/// </summary>
	[System.Xml.Serialization.XmlElement(ElementName = "vol_ids", IsNullable = true, Order = 4)]
	public System.Collections.Generic.List<System.String> VolIds
	{
		    get
		    {
			    if (!IsPopulated(NsReplicatedSnapcollSummary.VOL_IDS))
			    throw new MissingFieldException(NsReplicatedSnapcollSummary.VOL_IDS);
		        return this.vol_idsField;
		    }

		    set
		    {
		        if (IsImmutable())
		        throw new ImmutableObjectException(typeof(NsReplicatedSnapcollSummary).Name);

		        this.vol_idsField = value;
		    }
	}

	#endregion
	
	#region public Object utility functions
	/// <summary>
	/// Key constants used by the IsPopulated checks, by the exception messages and as labels in
	/// ToString. Each matches the ElementName of its property.
	/// </summary>
	public static readonly System.String SNAPCOLL_ID = "snapcoll_id";
	public static readonly System.String SNAPCOLL_NAME = "snapcoll_name";
	public static readonly System.String SNAPCOLL_CREATION_TIME = "snapcoll_creation_time";
	public static readonly System.String DOWNSTREAM_PARTNER_NAME = "downstream_partner_name";
	public static readonly System.String VOL_IDS = "vol_ids";

	/// <summary>
	/// The four scalar fields are compared first, then the list. Every read is of a backing field,
	/// so an unpopulated key on either object does not throw.
	/// </summary>
	public override bool Equals (Object thatobject)
	{
	    if (thatobject == null)
	        return false;

	    // Exact runtime type match, so an instance of a derived class never equals this one, even
	    // when the fields agree.
	    if (this.GetType() != thatobject.GetType())
	        return false;

	    // Safe because of the getClass check above
	    NsReplicatedSnapcollSummary thisobject = (NsReplicatedSnapcollSummary)thatobject;

	    // The id comes first, so two summaries with different ids fail here and no other field is
	    // read.
	    if (!CompareBaseTypes(this.snapcoll_idField, thisobject.snapcoll_idField))
	        return false;

	    if (!CompareBaseTypes(this.snapcoll_nameField, thisobject.snapcoll_nameField))
	        return false;

	    if (!CompareBaseTypes(this.snapcoll_creation_timeField, thisobject.snapcoll_creation_timeField))
	        return false;

	    if (!CompareBaseTypes(this.downstream_partner_nameField, thisobject.downstream_partner_nameField))
	        return false;

	   /*
	    * Compare Lists
	    */
	    if(!CompareListType<System.String>(this.vol_idsField, thisobject.vol_idsField))
	    	return false;
		
	    return true;
	}

	public override Int32 GetHashCode ()
	{
		// Combines the hashes of all five fields that Equals compares. Null fields are accepted.
		return new { this.snapcoll_idField, this.snapcoll_nameField, this.snapcoll_creation_timeField, this.downstream_partner_nameField, this.vol_idsField }.GetHashCode();
	}
	
	/// <summary>
    /// Returns a string representation of this NsReplicatedSnapcollSummary object.
    ///     <returns>                
    ///     a string representation of this NsReplicatedSnapcollSummary object.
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
		 // Each block appears only for a populated key and writes the key, STR_equal, the value
		 // and the separator. With only snapcoll_id and vol_ids populated, the text is
		 // snapcoll_id, STR_equal, the id, STR_COMMA, then vol_ids, STR_equal and the list's text.
		 if (IsPopulated(NsReplicatedSnapcollSummary.SNAPCOLL_ID))
		 {
		 	buffer.Append(NsReplicatedSnapcollSummary.SNAPCOLL_ID);
		    buffer.Append(StringConstants.STR_equal);
		    buffer.Append(this.snapcoll_idField != null ? this.snapcoll_idField.ToString(): StringConstants.STR_null);
		    buffer.Append(FieldSeparator);
	     }

		 if (IsPopulated(NsReplicatedSnapcollSummary.SNAPCOLL_NAME))
		 {
		 	buffer.Append(NsReplicatedSnapcollSummary.SNAPCOLL_NAME);
		    buffer.Append(StringConstants.STR_equal);
		    buffer.Append(this.snapcoll_nameField != null ? this.snapcoll_nameField.ToString(): StringConstants.STR_null);
		    buffer.Append(FieldSeparator);
	     }

		 if (IsPopulated(NsReplicatedSnapcollSummary.SNAPCOLL_CREATION_TIME))
		 {
		 	buffer.Append(NsReplicatedSnapcollSummary.SNAPCOLL_CREATION_TIME);
		    buffer.Append(StringConstants.STR_equal);
		    // HasValue decides between the number and STR_null. A creation time of 0 prints 0, not
		    // STR_null.
		    buffer.Append(this.snapcoll_creation_timeField.HasValue ? this.snapcoll_creation_timeField.ToString(): StringConstants.STR_null);
		    buffer.Append(FieldSeparator);
	     }

		 if (IsPopulated(NsReplicatedSnapcollSummary.DOWNSTREAM_PARTNER_NAME))
		 {
		 	buffer.Append(NsReplicatedSnapcollSummary.DOWNSTREAM_PARTNER_NAME);
		    buffer.Append(StringConstants.STR_equal);
		    // A populated key with a null partner name prints STR_null.
		    buffer.Append(this.downstream_partner_nameField != null ? this.downstream_partner_nameField.ToString(): StringConstants.STR_null);
		    buffer.Append(FieldSeparator);
	     }

		 // The vol_ids block adds no separator. If it is skipped, the output ends with the
		 // separator left by the last populated block before it.
		 if (IsPopulated(NsReplicatedSnapcollSummary.VOL_IDS))
		 {
		 	buffer.Append(NsReplicatedSnapcollSummary.VOL_IDS);
		    buffer.Append(StringConstants.STR_equal);
		    buffer.Append(this.vol_idsField != null ? this.vol_idsField.ToString(): StringConstants.STR_null);
	     }


	    return buffer;
	 }

	#endregion
}
}
