/*
 * Holds a pool's rebalance migration status: an id, a name, a nullable long average space
 * utilization and a list of NsArrayMigStatus entries. Each property getter asks the base class
 * IsPopulated with the matching key constant before it returns its backing field. Each setter asks
 * IsImmutable before it stores a value, so populated state and immutability both live in
 * GroupMgmtObject. Equals and GetHashCode read the backing fields directly, and only ToString
 * consults IsPopulated, through appendFields. The XmlElement names equal the key constants, so the
 * serialized element names and the keys used for populated checks stay the same strings.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace PelreRix.WS.V1
{[System.SerializableAttribute()]
public class NsPoolRebalanceMigStatus : PelreRix.WS.GroupMgmtObject {
	
	#region Fields
	
	/// <summary>
	/// Backing fields are protected and are read directly by Equals, GetHashCode and appendFields,
	/// so those members skip the populated checks that the properties make.
	/// </summary>
	protected System.String idField;
	
	protected System.String nameField;
	
	/// <summary>
	/// Nullable, so a missing utilization is null rather than zero, and appendFields prints
	/// STR_null for it.
	/// </summary>
	protected System.Nullable<long> pool_avg_space_utilizationField;
	
	/// <summary>
	/// The getter hands out this same list reference, so changes a caller makes to the list show up
	/// in this object.
	/// </summary>
	protected System.Collections.Generic.List<NsArrayMigStatus> array_data_migration_statusField;
	#endregion
	
	#region Constructor(s)
	/// <summary>
	/// Leaves every field null.
	/// </summary>
	public NsPoolRebalanceMigStatus()
	{
	}
	
	/// <summary>
	/// Assigns the fields directly, so no IsImmutable check runs here. The parameters share the
	/// field names, which is why each assignment needs this.
	/// </summary>
	public NsPoolRebalanceMigStatus(
	System.String idField,
	System.String nameField,
	System.Nullable<long> pool_avg_space_utilizationField,
	System.Collections.Generic.List<NsArrayMigStatus> array_data_migration_statusField) 
	{
		this.idField = idField;
		this.nameField = nameField;
		this.pool_avg_space_utilizationField = pool_avg_space_utilizationField;
		this.array_data_migration_statusField = array_data_migration_statusField;
	}
	#endregion
	
	#region Properties
	/// <summary>
	/// Order values 0 to 3 fix the XML element sequence, and IsNullable lets a null id be written
	/// as an explicit nil element instead of being left out.
	/// </summary>
	[System.Xml.Serialization.XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
	public System.String Id
	{
		    get
		    {
			    // A populated key with a null idField still returns null. MissingFieldException
			    // means the key is unpopulated, not that the value is null.
			    if (!IsPopulated(NsPoolRebalanceMigStatus.ID))
			    throw new MissingFieldException(NsPoolRebalanceMigStatus.ID);
		        return this.idField;
		    }

		    set
		    {
		        // The check runs before the assignment, so an immutable object keeps its old value
		        // when the exception is thrown.
		        if (IsImmutable())
		        throw new ImmutableObjectException(typeof(NsPoolRebalanceMigStatus).Name);

		        this.idField = value;
		    }
	}
	
	[System.Xml.Serialization.XmlElement(ElementName = "name", IsNullable = true, Order = 1)]
	public System.String Name
	{
		    get
		    {
			    if (!IsPopulated(NsPoolRebalanceMigStatus.NAME))
			    throw new MissingFieldException(NsPoolRebalanceMigStatus.NAME);
		        return this.nameField;
		    }

		    set
		    {
		        if (IsImmutable())
		        throw new ImmutableObjectException(typeof(NsPoolRebalanceMigStatus).Name);

		        this.nameField = value;
		    }
	}
	
	[System.Xml.Serialization.XmlElement(ElementName = "pool_avg_space_utilization", IsNullable = true, Order = 2)]
	public System.Nullable<long> PoolAvgSpaceUtilization
	{
		    get
		    {
			    if (!IsPopulated(NsPoolRebalanceMigStatus.POOL_AVG_SPACE_UTILIZATION))
			    throw new MissingFieldException(NsPoolRebalanceMigStatus.POOL_AVG_SPACE_UTILIZATION);
		        return this.pool_avg_space_utilizationField;
		    }

		    set
		    {
		        if (IsImmutable())
		        throw new ImmutableObjectException(typeof(NsPoolRebalanceMigStatus).Name);

		        this.pool_avg_space_utilizationField = value;
		    }
	}
	
	[System.Xml.Serialization.XmlElement(ElementName = "array_data_migration_status", IsNullable = true, Order = 3)]
	public System.Collections.Generic.List<NsArrayMigStatus> ArrayDataMigrationStatus
	{
		    get
		    {
			    if (!IsPopulated(NsPoolRebalanceMigStatus.ARRAY_DATA_MIGRATION_STATUS))
			    throw new MissingFieldException(NsPoolRebalanceMigStatus.ARRAY_DATA_MIGRATION_STATUS);
		        return this.array_data_migration_statusField;
		    }

		    set
		    {
		        if (IsImmutable())
		        throw new ImmutableObjectException(typeof(NsPoolRebalanceMigStatus).Name);

		        this.array_data_migration_statusField = value;
		    }
	}

	#endregion
	
	#region public Object utility functions
	/// <summary>
	/// Key constants used by the IsPopulated checks, by the exception messages and as labels in
	/// ToString. Each equals the XmlElement name of its property.
	/// </summary>
	public static readonly System.String ID = "id";
	public static readonly System.String NAME = "name";
	public static readonly System.String POOL_AVG_SPACE_UTILIZATION = "pool_avg_space_utilization";
	public static readonly System.String ARRAY_DATA_MIGRATION_STATUS = "array_data_migration_status";

	/// <summary>
	/// The comparison reads the backing fields, so it does not throw if either object lacks a
	/// populated key. Fields are compared in declaration order and the first mismatch returns
	/// false.
	/// </summary>
	public override bool Equals (Object thatobject)
	{
	    if (thatobject == null)
	        return false;

	    // Exact runtime type match: an instance of a class derived from this one never equals a
	    // plain instance, even when the field values agree.
	    if (this.GetType() != thatobject.GetType())
	        return false;

	    // Safe because of the getClass check above
	    NsPoolRebalanceMigStatus thisobject = (NsPoolRebalanceMigStatus)thatobject;

	    if (!CompareBaseTypes(this.idField, thisobject.idField))
	        return false;

	    if (!CompareBaseTypes(this.nameField, thisobject.nameField))
	        return false;

	    if (!CompareBaseTypes(this.pool_avg_space_utilizationField, thisobject.pool_avg_space_utilizationField))
	        return false;

	   /*
	    * Compare Lists
	    */
	    if(!CompareListType<NsArrayMigStatus>(this.array_data_migration_statusField, thisobject.array_data_migration_statusField))
	    	return false;
		
	    return true;
	}

	/// <summary>
	/// The hash reads the raw fields and, like Equals, ignores the populated state.
	/// </summary>
	public override Int32 GetHashCode ()
	{
		// The anonymous type combines the hashes of the same four fields that Equals compares, and
		// it accepts null fields without throwing.
		return new { this.idField, this.nameField, this.pool_avg_space_utilizationField, this.array_data_migration_statusField }.GetHashCode();
	}
	
	/// <summary>
    /// Returns a string representation of this NsPoolRebalanceMigStatus object.
    ///     <returns>                
    ///     a string representation of this NsPoolRebalanceMigStatus object.
    ///     </returns>
    /// </summary>
	public override String ToString() 
	{
	    StringBuilder ret_buf = new StringBuilder();

	    // STR_COMMA separates the fields in the output.
	    appendFields(ret_buf, StringConstants.STR_COMMA);

	    return ret_buf.ToString();
	}

	private StringBuilder appendFields (StringBuilder buffer, String FieldSeparator)
	{ 
		 // Each block appends the key, STR_equal, the value and the separator, and only for a
		 // populated key, so unpopulated fields are left out entirely.
		 if (IsPopulated(NsPoolRebalanceMigStatus.ID))
		 {
		 	buffer.Append(NsPoolRebalanceMigStatus.ID);
		    buffer.Append(StringConstants.STR_equal);
		    buffer.Append(this.idField != null ? this.idField.ToString(): StringConstants.STR_null);
		    buffer.Append(FieldSeparator);
	     }

		 if (IsPopulated(NsPoolRebalanceMigStatus.NAME))
		 {
		 	buffer.Append(NsPoolRebalanceMigStatus.NAME);
		    buffer.Append(StringConstants.STR_equal);
		    buffer.Append(this.nameField != null ? this.nameField.ToString(): StringConstants.STR_null);
		    buffer.Append(FieldSeparator);
	     }

		 if (IsPopulated(NsPoolRebalanceMigStatus.POOL_AVG_SPACE_UTILIZATION))
		 {
		 	buffer.Append(NsPoolRebalanceMigStatus.POOL_AVG_SPACE_UTILIZATION);
		    buffer.Append(StringConstants.STR_equal);
		    buffer.Append(this.pool_avg_space_utilizationField.HasValue ? this.pool_avg_space_utilizationField.ToString(): StringConstants.STR_null);
		    buffer.Append(FieldSeparator);
	     }

		 // The last block adds no separator. When this block is skipped, the text ends with the
		 // separator from the previous populated block. With only id and name populated, it ends
		 // with name, STR_equal, the name value and STR_COMMA.
		 if (IsPopulated(NsPoolRebalanceMigStatus.ARRAY_DATA_MIGRATION_STATUS))
		 {
		 	buffer.Append(NsPoolRebalanceMigStatus.ARRAY_DATA_MIGRATION_STATUS);
		    buffer.Append(StringConstants.STR_equal);
		    buffer.Append(this.array_data_migration_statusField != null ? this.array_data_migration_statusField.ToString(): StringConstants.STR_null);
	     }


	    return buffer;
	 }

	#endregion
}
}
