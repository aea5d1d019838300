/*
 * Holds a four-field record of two strings, a nullable bool and a nullable long, using the same
 * guarded-property pattern as the neighbouring types. Reads throw for keys the base class does not
 * report as populated, and writes throw on an immutable object. Equals and GetHashCode use the
 * four backing fields in one fixed order. ToString lists only the populated fields, each as key,
 * STR_equal and value.
 */
namespace PelreRix.WS.V1
{
    using System;
    using System.Xml.Serialization;
    using System.Web.Script.Serialization;
    using System.Text;

    [Serializable()]
    public class NsArrayMigStatus : GroupMgmtObject
    {
	#region Instance Variables
                protected string idField;
                protected string nameField;
                /// <summary>
                /// A nullable flag can be unpopulated (the getter throws), populated but null, or
                /// true or false.
                /// </summary>
                protected bool? is_data_sourceField;
                protected long? space_utilizationField;
        #endregion

        #region Constructors
        public NsArrayMigStatus()
	{
	}
	/// <summary>
	/// Sets the backing fields directly, skipping the IsImmutable check that the setters make.
	/// </summary>
	public NsArrayMigStatus(string idField, string nameField, bool? is_data_sourceField, long? space_utilizationField)
	{
                this.idField = idField;
                this.nameField = nameField;
                this.is_data_sourceField = is_data_sourceField;
                this.space_utilizationField = space_utilizationField;
        }
        #endregion

        #region Public Properties
                        /// <summary>
                        /// 
                        /// 	Array id
                        /// 
                        /// 	 
                        /// 
                        /// 
                        /// 
                        /// </summary>
                        [XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
                        public string Id
			{
				// Checks the ID key rather than idField, so a populated field can return null.
				get					
				{
					if (!IsPopulated(ID))
					{
						throw new MissingFieldException(ID);
					}
					return idField;
				}
                                
                                set
				{
					if (IsImmutable())
					{
                                                throw new ImmutableObjectException(typeof(NsArrayMigStatus).Name);
                                        }
					idField = value;
				}
			}

                        /// <summary>
                        /// 
                        /// 	Array name
                        /// 
                        /// 	 
                        /// 
                        /// 
                        /// 
                        /// </summary>
                        [XmlElement(ElementName = "name", IsNullable = true, Order = 1)]
                        public string Name
			{
				get					
				{
					if (!IsPopulated(NAME))
					{
						throw new MissingFieldException(NAME);
					}
					return nameField;
				}
                                
                                set
				{
					if (IsImmutable())
					{
                                                throw new ImmutableObjectException(typeof(NsArrayMigStatus).Name);
                                        }
					nameField = value;
				}
			}

                        /// <summary>
                        /// 
                        /// 	Valid if array is migration source
                        /// 
                        /// 	 
                        /// 
                        /// 
                        /// 
                        /// </summary>
                        [XmlElement(ElementName = "is_data_source", IsNullable = true, Order = 2)]
                        public bool? IsDataSource
			{
				// Passing the populated check can still return null, so callers need HasValue
				// before using the flag as a plain bool.
				get					
				{
					if (!IsPopulated(IS_DATA_SOURCE))
					{
						throw new MissingFieldException(IS_DATA_SOURCE);
					}
					return is_data_sourceField;
				}
                                
                                // Throws on an immutable object before assigning, which leaves the
                                // stored value unchanged.
                                set
				{
					if (IsImmutable())
					{
                                                throw new ImmutableObjectException(typeof(NsArrayMigStatus).Name);
                                        }
					is_data_sourceField = value;
				}
			}

                        /// <summary>
                        /// 
                        /// 	Bytes utilized by the volumes for migrations
                        /// 
                        /// 	 
                        /// 
                        /// 
                        /// 
                        /// </summary>
                        [XmlElement(ElementName = "space_utilization", IsNullable = true, Order = 3)]
                        public long? SpaceUtilization
			{
				get					
				{
					if (!IsPopulated(SPACE_UTILIZATION))
					{
						throw new MissingFieldException(SPACE_UTILIZATION);
					}
					return space_utilizationField;
				}
                                
                                set
				{
					if (IsImmutable())
					{
                                                throw new ImmutableObjectException(typeof(NsArrayMigStatus).Name);
                                        }
					space_utilizationField = value;
				}
			}

                #endregion

        #region Object Methods

		/// <summary>
		/// Reads the backing fields, so an unpopulated field on either object does not throw.
		/// </summary>
		public override bool Equals(object thatobject) 
        {
			// Exact type matching keeps a subclass instance from ever comparing equal to a plain
			// NsArrayMigStatus.
			if (thatobject == null || this.GetType() != thatobject.GetType())
				return false;

                        NsArrayMigStatus NsArrayMigStatusObj = (NsArrayMigStatus)thatobject;

                        // Returns at the first field that differs; which keys are populated is not
                        // compared.
                        if (!CompareBaseTypes(this.idField, NsArrayMigStatusObj.idField))
			{
				return false;
			}

                        if (!CompareBaseTypes(this.nameField, NsArrayMigStatusObj.nameField))
			{
				return false;
			}

                        if (!CompareBaseTypes(this.is_data_sourceField, NsArrayMigStatusObj.is_data_sourceField))
			{
				return false;
			}

                        if (!CompareBaseTypes(this.space_utilizationField, NsArrayMigStatusObj.space_utilizationField))
			{
				return false;
			}

			return true;
		}

		public override int GetHashCode() 
        {
			// Hashes the same four fields that Equals compares, so any new field needs adding both
			// here and there.
			return new {idField,nameField,is_data_sourceField,space_utilizationField}.GetHashCode();
		}

		public override string ToString() 
        {
			StringBuilder buffer = new StringBuilder();
			appendFields( buffer, StringConstants.STR_COMMA );

			return buffer.ToString();
		}

        /// <summary>
        /// Example: with id populated as x, name unpopulated, is_data_source false and
        /// space_utilization populated but null, the output is "id", STR_equal, x, the separator,
        /// "is_data_source", STR_equal, False, the separator, "space_utilization", STR_equal,
        /// STR_null.
        /// </summary>
        private StringBuilder appendFields( StringBuilder buffer, string FieldSeparator )
        {
			if( IsPopulated( ID ) )
			{
				buffer.Append(ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(	(this.idField != null) ? 
						this.idField.ToString() : 
						StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if( IsPopulated( NAME ) )
			{
				buffer.Append(NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(	(this.nameField != null) ? 
						this.nameField.ToString() : 
						StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if( IsPopulated( IS_DATA_SOURCE ) )
			{
				buffer.Append(IS_DATA_SOURCE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(	(this.is_data_sourceField.HasValue) ? 
						this.is_data_sourceField.ToString() : 
						StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			// This is the only block without a separator, so the text ends with one when
			// space_utilization is unpopulated.
			if( IsPopulated( SPACE_UTILIZATION ) )
			{
				buffer.Append(SPACE_UTILIZATION);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(	(this.space_utilizationField.HasValue) ? 
						this.space_utilizationField.ToString() : 
						StringConstants.STR_null);
			}

			return buffer;
		}
		#endregion
                #region fields
        /// <summary>
        /// Each key matches its property's XmlElement ElementName and is also the IsPopulated key
        /// and ToString label.
        /// </summary>
        public static readonly string ID = "id" ;
        public static readonly string NAME = "name" ;
        public static readonly string IS_DATA_SOURCE = "is_data_source" ;
        public static readonly string SPACE_UTILIZATION = "space_utilization" ;
            #endregion

    }
}
