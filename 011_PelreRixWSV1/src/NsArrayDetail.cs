/*
 * Carries one record of twelve optional values (strings, nullable longs, a nullable bool and a
 * nullable NsPoolMigrate) behind properties that guard every read and write. A getter returns its
 * backing field only when the base class reports that field's key as populated, and throws
 * otherwise. A setter stores the value only while the base class reports the object as mutable.
 * The static key strings at the end tie together the populated checks, the exception arguments,
 * the ToString labels and the XML element names. Equals, GetHashCode and ToString read the backing
 * fields directly, so they also work on a partly populated object.
 */
namespace PelreRix.WS.V1
{
    using System;
    using System.Xml.Serialization;
    using System.Web.Script.Serialization;
    using System.Text;

    /// <summary>
    /// Runtime serialization of a [Serializable] type stores the protected backing fields
    /// themselves, so it bypasses the populated and immutability checks made in the properties.
    /// </summary>
    [Serializable()]
    public class NsArrayDetail : GroupMgmtObject
    {
	#region Instance Variables
                /// <summary>
                /// The backing fields are protected, so subclasses can read and write them without
                /// the populated and immutability guards that the public properties apply.
                /// </summary>
                protected string idField;
                protected string array_idField;
                protected string nameField;
                protected string array_nameField;
                /// <summary>
                /// A null here is a value in its own right, separate from the field being
                /// unpopulated. When populated but null, the getter returns null and ToString
                /// prints STR_null; when unpopulated, the getter throws.
                /// </summary>
                protected long? evac_timeField;
                protected long? evac_usageField;
                protected long? usable_capacityField;
                protected long? usageField;
                protected long? vol_usage_compressed_bytesField;
                protected long? snap_usage_compressed_bytesField;
                protected bool? usage_validField;
                /// <summary>
                /// NsPoolMigrate must be a value type, since it is wrapped in Nullable;
                /// appendFields tests HasValue on it rather than comparing it to null.
                /// </summary>
                protected NsPoolMigrate? migrateField;
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves every field at its default of null. XmlSerializer needs a public parameterless
        /// constructor like this one to create the object before it sets the properties.
        /// </summary>
        public NsArrayDetail()
	{
	}
	/// <summary>
	/// Assigns straight to the backing fields, so it skips the IsImmutable check that each setter
	/// makes. Whether these fields then count as populated is decided only by what IsPopulated
	/// reports for their keys, not by anything done here.
	/// </summary>
	public NsArrayDetail(string idField, string array_idField, string nameField, string array_nameField, long? evac_timeField, long? evac_usageField, long? usable_capacityField, long? usageField, long? vol_usage_compressed_bytesField, long? snap_usage_compressed_bytesField, bool? usage_validField, NsPoolMigrate? migrateField)
	{
                this.idField = idField;
                this.array_idField = array_idField;
                this.nameField = nameField;
                this.array_nameField = array_nameField;
                this.evac_timeField = evac_timeField;
                this.evac_usageField = evac_usageField;
                this.usable_capacityField = usable_capacityField;
                this.usageField = usageField;
                this.vol_usage_compressed_bytesField = vol_usage_compressed_bytesField;
                this.snap_usage_compressed_bytesField = snap_usage_compressed_bytesField;
                this.usage_validField = usage_validField;
                this.migrateField = migrateField;
        }
        #endregion

        #region Public Properties
                        /// <summary>
                        /// 
                        /// 	Volume id
                        /// 
                        /// 	 
                        /// 
                        /// 
                        /// 
                        /// </summary>
                        [XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
                        public string Id
			{
				// Populated state is looked up by the key string ID, not inferred from the value.
				// A populated field that holds null returns null, while an unpopulated one throws
				// whatever idField holds.
				get					
				{
					if (!IsPopulated(ID))
					{
						throw new MissingFieldException(ID);
					}
					return idField;
				}
                                
                                // The guard runs before the assignment, so on an immutable object
                                // the old value stays and the caller gets an
                                // ImmutableObjectException carrying the type name. The setter body
                                // only stores the value.
                                set
				{
					if (IsImmutable())
					{
                                                throw new ImmutableObjectException(typeof(NsArrayDetail).Name);
                                        }
					idField = value;
				}
			}

                        /// <summary>
                        /// 
                        /// 	Array id
                        /// 
                        /// 	 
                        /// 
                        /// 
                        /// 
                        /// </summary>
                        [XmlElement(ElementName = "array_id", IsNullable = true, Order = 1)]
                        public string ArrayId
			{
				// Same rule as Id, keyed by ARRAY_ID; any code reading this property, including an
				// XmlSerializer writing the object, reaches the throw when the key is not
				// populated.
				get					
				{
					if (!IsPopulated(ARRAY_ID))
					{
						throw new MissingFieldException(ARRAY_ID);
					}
					return array_idField;
				}
                                
                                set
				{
					if (IsImmutable())
					{
                                                throw new ImmutableObjectException(typeof(NsArrayDetail).Name);
                                        }
					array_idField = value;
				}
			}

                        /// <summary>
                        /// 
                        /// 	Volume name
                        /// 
                        /// 	 
                        /// 
                        /// 
                        /// 
                        /// </summary>
                        [XmlElement(ElementName = "name", IsNullable = true, Order = 2)]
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
                                                throw new ImmutableObjectException(typeof(NsArrayDetail).Name);
                                        }
					nameField = value;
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
                        [XmlElement(ElementName = "array_name", IsNullable = true, Order = 3)]
                        public string ArrayName
			{
				get					
				{
					if (!IsPopulated(ARRAY_NAME))
					{
						throw new MissingFieldException(ARRAY_NAME);
					}
					return array_nameField;
				}
                                
                                set
				{
					if (IsImmutable())
					{
                                                throw new ImmutableObjectException(typeof(NsArrayDetail).Name);
                                        }
					array_nameField = value;
				}
			}

                        /// <summary>
                        /// 
                        /// 	The estimated time of completion of evacuation in seconds
                        /// 
                        /// 	 
                        /// 
                        /// 
                        /// 
                        /// </summary>
                        [XmlElement(ElementName = "evac_time", IsNullable = true, Order = 4)]
                        public long? EvacTime
			{
				// Passing the populated check does not guarantee a number: the getter returns the
				// nullable as stored, so callers still need HasValue before using .Value.
				get					
				{
					if (!IsPopulated(EVAC_TIME))
					{
						throw new MissingFieldException(EVAC_TIME);
					}
					return evac_timeField;
				}
                                
                                set
				{
					if (IsImmutable())
					{
                                                throw new ImmutableObjectException(typeof(NsArrayDetail).Name);
                                        }
					evac_timeField = value;
				}
			}

                        /// <summary>
                        /// 
                        /// 	Data usage on this array during evacuation
                        /// 
                        /// 	 
                        /// 
                        /// 
                        /// 
                        /// </summary>
                        [XmlElement(ElementName = "evac_usage", IsNullable = true, Order = 5)]
                        public long? EvacUsage
			{
				get					
				{
					if (!IsPopulated(EVAC_USAGE))
					{
						throw new MissingFieldException(EVAC_USAGE);
					}
					return evac_usageField;
				}
                                
                                set
				{
					if (IsImmutable())
					{
                                                throw new ImmutableObjectException(typeof(NsArrayDetail).Name);
                                        }
					evac_usageField = value;
				}
			}

                        /// <summary>
                        /// 
                        /// 	Usable capacity in bytes on array
                        /// 
                        /// 	 
                        /// 
                        /// 
                        /// 
                        /// </summary>
                        [XmlElement(ElementName = "usable_capacity", IsNullable = true, Order = 6)]
                        public long? UsableCapacity
			{
				// Same guard pattern, keyed by USABLE_CAPACITY; a populated field can still hold
				// null.
				get					
				{
					if (!IsPopulated(USABLE_CAPACITY))
					{
						throw new MissingFieldException(USABLE_CAPACITY);
					}
					return usable_capacityField;
				}
                                
                                set
				{
					if (IsImmutable())
					{
                                                throw new ImmutableObjectException(typeof(NsArrayDetail).Name);
                                        }
					usable_capacityField = value;
				}
			}

                        /// <summary>
                        /// 
                        /// 	Current data usage on this array in bytes
                        /// 
                        /// 	 
                        /// 
                        /// 
                        /// 
                        /// </summary>
                        [XmlElement(ElementName = "usage", IsNullable = true, Order = 7)]
                        public long? Usage
			{
				get					
				{
					if (!IsPopulated(USAGE))
					{
						throw new MissingFieldException(USAGE);
					}
					return usageField;
				}
                                
                                set
				{
					if (IsImmutable())
					{
                                                throw new ImmutableObjectException(typeof(NsArrayDetail).Name);
                                        }
					usageField = value;
				}
			}

                        /// <summary>
                        /// 
                        /// 	Data usage of volume and its children on array in bytes
                        /// 
                        /// 	 
                        /// 
                        /// 
                        /// 
                        /// </summary>
                        [XmlElement(ElementName = "vol_usage_compressed_bytes", IsNullable = true, Order = 8)]
                        public long? VolUsageCompressedBytes
			{
				get					
				{
					if (!IsPopulated(VOL_USAGE_COMPRESSED_BYTES))
					{
						throw new MissingFieldException(VOL_USAGE_COMPRESSED_BYTES);
					}
					return vol_usage_compressed_bytesField;
				}
                                
                                set
				{
					if (IsImmutable())
					{
                                                throw new ImmutableObjectException(typeof(NsArrayDetail).Name);
                                        }
					vol_usage_compressed_bytesField = value;
				}
			}

                        /// <summary>
                        /// 
                        /// 	Data usage of snapshot on array
                        /// 
                        /// 	 
                        /// 
                        /// 
                        /// 
                        /// </summary>
                        [XmlElement(ElementName = "snap_usage_compressed_bytes", IsNullable = true, Order = 9)]
                        public long? SnapUsageCompressedBytes
			{
				get					
				{
					if (!IsPopulated(SNAP_USAGE_COMPRESSED_BYTES))
					{
						throw new MissingFieldException(SNAP_USAGE_COMPRESSED_BYTES);
					}
					return snap_usage_compressed_bytesField;
				}
                                
                                set
				{
					if (IsImmutable())
					{
                                                throw new ImmutableObjectException(typeof(NsArrayDetail).Name);
                                        }
					snap_usage_compressed_bytesField = value;
				}
			}

                        /// <summary>
                        /// 
                        /// 	indicates if usages are valid or not
                        /// 
                        /// 	 
                        /// 
                        /// 
                        /// 
                        /// </summary>
                        [XmlElement(ElementName = "usage_valid", IsNullable = true, Order = 10)]
                        public bool? UsageValid
			{
				// Gives callers three outcomes: a throw when USAGE_VALID is unpopulated, null when
				// it is populated without a value, and otherwise true or false.
				get					
				{
					if (!IsPopulated(USAGE_VALID))
					{
						throw new MissingFieldException(USAGE_VALID);
					}
					return usage_validField;
				}
                                
                                set
				{
					if (IsImmutable())
					{
                                                throw new ImmutableObjectException(typeof(NsArrayDetail).Name);
                                        }
					usage_validField = value;
				}
			}

                        /// <summary>
                        /// 
                        /// 	pool migrate source/destination
                        /// 
                        /// 	 
                        /// 
                        /// 
                        /// 
                        /// </summary>
                        [XmlElement(ElementName = "migrate", IsNullable = true, Order = 11)]
                        public NsPoolMigrate? Migrate
			{
				// Returns a copy of the nullable struct, so changing the result cannot alter
				// migrateField; only the setter can.
				get					
				{
					if (!IsPopulated(MIGRATE))
					{
						throw new MissingFieldException(MIGRATE);
					}
					return migrateField;
				}
                                
                                // The immutability check is per object, not per field: once
                                // IsImmutable is true, none of the setters, this one included, can
                                // change a value.
                                set
				{
					if (IsImmutable())
					{
                                                throw new ImmutableObjectException(typeof(NsArrayDetail).Name);
                                        }
					migrateField = value;
				}
			}

                #endregion

        #region Object Methods

		/// <summary>
		/// Compares the backing fields, so calling Equals on an object with any unpopulated field
		/// does not throw. Keep the order of the checks in step with the property order if you add
		/// fields.
		/// </summary>
		public override bool Equals(object thatobject) 
        {
			// Comparing exact runtime types, rather than using an is-check, means a subclass
			// instance never equals a plain NsArrayDetail, and the answer stays the same whichever
			// side Equals is called on.
			if (thatobject == null || this.GetType() != thatobject.GetType())
				return false;

                        // This cast cannot fail, because the exact types matched above.
                        NsArrayDetail NsArrayDetailObj = (NsArrayDetail)thatobject;

                        // The checks stop at the first differing field. Populated state is not
                        // compared, so two objects whose field values match are equal even if
                        // different keys are populated on each.
                        if (!CompareBaseTypes(this.idField, NsArrayDetailObj.idField))
			{
				return false;
			}

                        if (!CompareBaseTypes(this.array_idField, NsArrayDetailObj.array_idField))
			{
				return false;
			}

                        if (!CompareBaseTypes(this.nameField, NsArrayDetailObj.nameField))
			{
				return false;
			}

                        if (!CompareBaseTypes(this.array_nameField, NsArrayDetailObj.array_nameField))
			{
				return false;
			}

                        if (!CompareBaseTypes(this.evac_timeField, NsArrayDetailObj.evac_timeField))
			{
				return false;
			}

                        if (!CompareBaseTypes(this.evac_usageField, NsArrayDetailObj.evac_usageField))
			{
				return false;
			}

                        if (!CompareBaseTypes(this.usable_capacityField, NsArrayDetailObj.usable_capacityField))
			{
				return false;
			}

                        if (!CompareBaseTypes(this.usageField, NsArrayDetailObj.usageField))
			{
				return false;
			}

                        if (!CompareBaseTypes(this.vol_usage_compressed_bytesField, NsArrayDetailObj.vol_usage_compressed_bytesField))
			{
				return false;
			}

                        if (!CompareBaseTypes(this.snap_usage_compressed_bytesField, NsArrayDetailObj.snap_usage_compressed_bytesField))
			{
				return false;
			}

                        if (!CompareBaseTypes(this.usage_validField, NsArrayDetailObj.usage_validField))
			{
				return false;
			}

                        if (!CompareBaseTypes(this.migrateField, NsArrayDetailObj.migrateField))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Builds an anonymous object over the same twelve fields that Equals compares. Anonymous
		/// types hash each member with its default equality comparer and accept null members, so a
		/// field added to Equals must also be added to this list for equal objects to keep equal
		/// hashes.
		/// </summary>
		public override int GetHashCode() 
        {
			return new {idField,array_idField,nameField,array_nameField,evac_timeField,evac_usageField,usable_capacityField,usageField,vol_usage_compressed_bytesField,snap_usage_compressed_bytesField,usage_validField,migrateField}.GetHashCode();
		}

		public override string ToString() 
        {
			StringBuilder buffer = new StringBuilder();
			// The buffer passed in is the one that gets filled; the return value of appendFields
			// is not needed here.
			appendFields( buffer, StringConstants.STR_COMMA );

			return buffer.ToString();
		}

        /// <summary>
        /// For each populated field, in property order, writes the key, STR_equal and the value or
        /// STR_null, followed by FieldSeparator. Unpopulated fields are left out entirely. For
        /// example, with only id and usage populated and usage null, the output is "id", STR_equal,
        /// the id, the separator, "usage", STR_equal, STR_null, and the separator.
        /// </summary>
        private StringBuilder appendFields( StringBuilder buffer, string FieldSeparator )
        {
			if( IsPopulated( ID ) )
			{
				buffer.Append(ID);
				buffer.Append(StringConstants.STR_equal);
				// Reference fields are null-tested to choose STR_null; calling ToString on a
				// string returns the same text.
				buffer.Append(	(this.idField != null) ? 
						this.idField.ToString() : 
						StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if( IsPopulated( ARRAY_ID ) )
			{
				buffer.Append(ARRAY_ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(	(this.array_idField != null) ? 
						this.array_idField.ToString() : 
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

			if( IsPopulated( ARRAY_NAME ) )
			{
				buffer.Append(ARRAY_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(	(this.array_nameField != null) ? 
						this.array_nameField.ToString() : 
						StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if( IsPopulated( EVAC_TIME ) )
			{
				buffer.Append(EVAC_TIME);
				buffer.Append(StringConstants.STR_equal);
				// Nullable value fields are tested with HasValue instead. A long? holding 42
				// prints as the digits 42.
				buffer.Append(	(this.evac_timeField.HasValue) ? 
						this.evac_timeField.ToString() : 
						StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if( IsPopulated( EVAC_USAGE ) )
			{
				buffer.Append(EVAC_USAGE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(	(this.evac_usageField.HasValue) ? 
						this.evac_usageField.ToString() : 
						StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if( IsPopulated( USABLE_CAPACITY ) )
			{
				buffer.Append(USABLE_CAPACITY);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(	(this.usable_capacityField.HasValue) ? 
						this.usable_capacityField.ToString() : 
						StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if( IsPopulated( USAGE ) )
			{
				buffer.Append(USAGE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(	(this.usageField.HasValue) ? 
						this.usageField.ToString() : 
						StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if( IsPopulated( VOL_USAGE_COMPRESSED_BYTES ) )
			{
				buffer.Append(VOL_USAGE_COMPRESSED_BYTES);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(	(this.vol_usage_compressed_bytesField.HasValue) ? 
						this.vol_usage_compressed_bytesField.ToString() : 
						StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if( IsPopulated( SNAP_USAGE_COMPRESSED_BYTES ) )
			{
				buffer.Append(SNAP_USAGE_COMPRESSED_BYTES);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(	(this.snap_usage_compressed_bytesField.HasValue) ? 
						this.snap_usage_compressed_bytesField.ToString() : 
						StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if( IsPopulated( USAGE_VALID ) )
			{
				buffer.Append(USAGE_VALID);
				buffer.Append(StringConstants.STR_equal);
				// A bool? prints through bool.ToString, so true appears as True, with a capital
				// letter.
				buffer.Append(	(this.usage_validField.HasValue) ? 
						this.usage_validField.ToString() : 
						StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			// This is the one block with no separator after it, so the text ends without a
			// trailing separator only when migrate is populated.
			if( IsPopulated( MIGRATE ) )
			{
				buffer.Append(MIGRATE);
				buffer.Append(StringConstants.STR_equal);
				// A nullable holding a value prints whatever the underlying NsPoolMigrate value's
				// ToString returns.
				buffer.Append(	(this.migrateField.HasValue) ? 
						this.migrateField.ToString() : 
						StringConstants.STR_null);
			}

			// Returning the same buffer lets a caller chain further appends onto it.
			return buffer;
		}
		#endregion
                #region fields
        /// <summary>
        /// Each key equals the ElementName of its property's XmlElement attribute, and is also the
        /// key passed to IsPopulated and printed by appendFields. Changing one string without its
        /// attribute would separate the XML name from the populated and display name.
        /// </summary>
        public static readonly string ID = "id" ;
        public static readonly string ARRAY_ID = "array_id" ;
        public static readonly string NAME = "name" ;
        public static readonly string ARRAY_NAME = "array_name" ;
        public static readonly string EVAC_TIME = "evac_time" ;
        public static readonly string EVAC_USAGE = "evac_usage" ;
        public static readonly string USABLE_CAPACITY = "usable_capacity" ;
        public static readonly string USAGE = "usage" ;
        public static readonly string VOL_USAGE_COMPRESSED_BYTES = "vol_usage_compressed_bytes" ;
        public static readonly string SNAP_USAGE_COMPRESSED_BYTES = "snap_usage_compressed_bytes" ;
        public static readonly string USAGE_VALID = "usage_valid" ;
        public static readonly string MIGRATE = "migrate" ;
            #endregion

    }
}
