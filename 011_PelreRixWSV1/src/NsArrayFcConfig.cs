/*
 * Holds four identifying strings and two nested NsCtrlrFcConfig objects behind guarded properties.
 * A getter throws unless the base class reports its key as populated, and a setter throws once the
 * object is immutable. The nested configs are stored by reference and are hashed and printed
 * through their own GetHashCode and ToString, so the results of GetHashCode and ToString here also
 * depend on NsCtrlrFcConfig. The key strings at the bottom serve as the populated keys, the
 * ToString labels and the XML element names.
 */
namespace PelreRix.WS.V1
{
    using System;
    using System.Xml.Serialization;
    using System.Web.Script.Serialization;
    using System.Text;

    [Serializable()]
    public class NsArrayFcConfig : GroupMgmtObject
    {
	#region Instance Variables
                protected string nameField;
                protected string array_nameField;
                /// <summary>
                /// In this class, name comes before id. That order is kept alike by the constructor
                /// parameters, the XML Order values, Equals and ToString.
                /// </summary>
                protected string idField;
                protected string array_idField;
                /// <summary>
                /// These are reference fields: the constructor and setters keep the caller's own
                /// instance, so later changes to that NsCtrlrFcConfig show through this object, and
                /// this object's IsImmutable check only guards replacing the reference.
                /// </summary>
                protected NsCtrlrFcConfig ctrlr_a_fc_configField;
                protected NsCtrlrFcConfig ctrlr_b_fc_configField;
        #endregion

        #region Constructors
        public NsArrayFcConfig()
	{
	}
	/// <summary>
	/// Arguments are positional and name comes before id, so swapping the two pairs of string
	/// arguments still compiles and stores the values in the wrong fields.
	/// </summary>
	public NsArrayFcConfig(string nameField, string array_nameField, string idField, string array_idField, NsCtrlrFcConfig ctrlr_a_fc_configField, NsCtrlrFcConfig ctrlr_b_fc_configField)
	{
                this.nameField = nameField;
                this.array_nameField = array_nameField;
                this.idField = idField;
                this.array_idField = array_idField;
                this.ctrlr_a_fc_configField = ctrlr_a_fc_configField;
                this.ctrlr_b_fc_configField = ctrlr_b_fc_configField;
        }
        #endregion

        #region Public Properties
                        /// <summary>
                        /// 
                        /// 	The name of the group.
                        /// 
                        /// 	 
                        /// 
                        /// 
                        /// 
                        /// </summary>
                        [XmlElement(ElementName = "name", IsNullable = true, Order = 0)]
                        public string Name
			{
				// Populated state is looked up by the NAME key, not by whether nameField is null;
				// a populated null returns null.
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
                                                // Throws before the assignment, so the stored value
                                                // is left unchanged on an immutable object.
                                                throw new ImmutableObjectException(typeof(NsArrayFcConfig).Name);
                                        }
					nameField = value;
				}
			}

                        /// <summary>
                        /// 
                        /// 	Array on which this is seen.
                        /// 
                        /// 	 
                        /// 
                        /// 
                        /// 
                        /// </summary>
                        [XmlElement(ElementName = "array_name", IsNullable = true, Order = 1)]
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
                                                throw new ImmutableObjectException(typeof(NsArrayFcConfig).Name);
                                        }
					array_nameField = value;
				}
			}

                        /// <summary>
                        /// 
                        /// 	The id of the group.
                        /// 
                        /// 	 
                        /// 
                        /// 
                        /// 
                        /// </summary>
                        [XmlElement(ElementName = "id", IsNullable = true, Order = 2)]
                        public string Id
			{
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
                                                throw new ImmutableObjectException(typeof(NsArrayFcConfig).Name);
                                        }
					idField = value;
				}
			}

                        /// <summary>
                        /// 
                        /// 	Array on which this is seen.
                        /// 
                        /// 	 
                        /// 
                        /// 
                        /// 
                        /// </summary>
                        [XmlElement(ElementName = "array_id", IsNullable = true, Order = 3)]
                        public string ArrayId
			{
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
                                                throw new ImmutableObjectException(typeof(NsArrayFcConfig).Name);
                                        }
					array_idField = value;
				}
			}

                        [XmlElement(ElementName = "ctrlr_a_fc_config", IsNullable = true, Order = 4)]
                        public NsCtrlrFcConfig CtrlrAFcConfig
			{
				// Returns the stored reference itself, so whoever receives it can change the
				// nested config in place without going through this object's setter or its
				// immutability check.
				get					
				{
					if (!IsPopulated(CTRLR_A_FC_CONFIG))
					{
						throw new MissingFieldException(CTRLR_A_FC_CONFIG);
					}
					return ctrlr_a_fc_configField;
				}
                                
                                // Accepts null as well; ToString then prints STR_null for it,
                                // provided the key is populated.
                                set
				{
					if (IsImmutable())
					{
                                                throw new ImmutableObjectException(typeof(NsArrayFcConfig).Name);
                                        }
					ctrlr_a_fc_configField = value;
				}
			}

                        [XmlElement(ElementName = "ctrlr_b_fc_config", IsNullable = true, Order = 5)]
                        public NsCtrlrFcConfig CtrlrBFcConfig
			{
				get					
				{
					if (!IsPopulated(CTRLR_B_FC_CONFIG))
					{
						throw new MissingFieldException(CTRLR_B_FC_CONFIG);
					}
					return ctrlr_b_fc_configField;
				}
                                
                                set
				{
					if (IsImmutable())
					{
                                                throw new ImmutableObjectException(typeof(NsArrayFcConfig).Name);
                                        }
					ctrlr_b_fc_configField = value;
				}
			}

                #endregion

        #region Object Methods

		/// <summary>
		/// Reads the backing fields, so it does not throw when any field on either side is
		/// unpopulated. The controller configs are compared through CompareBaseTypes, whose
		/// handling depends on the base class.
		/// </summary>
		public override bool Equals(object thatobject) 
        {
			// Exact type matching means a subclass instance is never equal to a plain
			// NsArrayFcConfig.
			if (thatobject == null || this.GetType() != thatobject.GetType())
				return false;

                        NsArrayFcConfig NsArrayFcConfigObj = (NsArrayFcConfig)thatobject;

                        // Returns at the first field that differs; populated state is not part of
                        // the comparison.
                        if (!CompareBaseTypes(this.nameField, NsArrayFcConfigObj.nameField))
			{
				return false;
			}

                        if (!CompareBaseTypes(this.array_nameField, NsArrayFcConfigObj.array_nameField))
			{
				return false;
			}

                        if (!CompareBaseTypes(this.idField, NsArrayFcConfigObj.idField))
			{
				return false;
			}

                        if (!CompareBaseTypes(this.array_idField, NsArrayFcConfigObj.array_idField))
			{
				return false;
			}

                        if (!CompareBaseTypes(this.ctrlr_a_fc_configField, NsArrayFcConfigObj.ctrlr_a_fc_configField))
			{
				return false;
			}

                        if (!CompareBaseTypes(this.ctrlr_b_fc_configField, NsArrayFcConfigObj.ctrlr_b_fc_configField))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Anonymous-type hashing calls NsCtrlrFcConfig.GetHashCode on each non-null nested config,
		/// so the hash can change if a nested config is modified after this object is used as a
		/// dictionary key or stored in a hash set.
		/// </summary>
		public override int GetHashCode() 
        {
			return new {nameField,array_nameField,idField,array_idField,ctrlr_a_fc_configField,ctrlr_b_fc_configField}.GetHashCode();
		}

		public override string ToString() 
        {
			StringBuilder buffer = new StringBuilder();
			appendFields( buffer, StringConstants.STR_COMMA );

			return buffer.ToString();
		}

        /// <summary>
        /// Writes the populated fields in declaration order as key, STR_equal and value, followed
        /// by the separator. A nested config's text is inserted exactly as its ToString returns it,
        /// with nothing marking where it starts or ends.
        /// </summary>
        private StringBuilder appendFields( StringBuilder buffer, string FieldSeparator )
        {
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

			if( IsPopulated( ID ) )
			{
				buffer.Append(ID);
				buffer.Append(StringConstants.STR_equal);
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

			if( IsPopulated( CTRLR_A_FC_CONFIG ) )
			{
				buffer.Append(CTRLR_A_FC_CONFIG);
				buffer.Append(StringConstants.STR_equal);
				// The null test avoids calling ToString on a missing nested config and prints
				// STR_null in its place.
				buffer.Append(	(this.ctrlr_a_fc_configField != null) ? 
						this.ctrlr_a_fc_configField.ToString() : 
						StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			// The last block adds no separator, so output ends with one whenever ctrlr_b_fc_config
			// is unpopulated.
			if( IsPopulated( CTRLR_B_FC_CONFIG ) )
			{
				buffer.Append(CTRLR_B_FC_CONFIG);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(	(this.ctrlr_b_fc_configField != null) ? 
						this.ctrlr_b_fc_configField.ToString() : 
						StringConstants.STR_null);
			}

			return buffer;
		}
		#endregion
                #region fields
        /// <summary>
        /// Each key equals the ElementName on its property's XmlElement attribute and also serves
        /// as its IsPopulated key, so the two must change together.
        /// </summary>
        public static readonly string NAME = "name" ;
        public static readonly string ARRAY_NAME = "array_name" ;
        public static readonly string ID = "id" ;
        public static readonly string ARRAY_ID = "array_id" ;
        public static readonly string CTRLR_A_FC_CONFIG = "ctrlr_a_fc_config" ;
        public static readonly string CTRLR_B_FC_CONFIG = "ctrlr_b_fc_config" ;
            #endregion

    }
}
