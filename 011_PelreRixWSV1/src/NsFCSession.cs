/*
 * Holds one record of eighteen values, each kept in a protected field and exposed through a
 * property that maps it to an XML element at a fixed position. Every getter first asks the
 * inherited IsPopulated about that property's key constant and throws MissingFieldException when
 * the key is not populated. Every setter asks IsImmutable and throws ImmutableObjectException when
 * it reports true, so state held by the base class decides both reads and writes. The
 * constructors, Equals, GetHashCode and appendFields reach the fields directly and skip both
 * checks, and ToString prints only populated keys. A schema change touches the fields, keys,
 * constructor, properties, Equals, GetHashCode and appendFields together.
 */
namespace PelreRix.WS.V1
{
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Text;

    /// <summary>
    /// Serializable marks the type for runtime serialization of its fields, including the protected
    /// ones below. That mapping is separate from the XmlSerializer mapping that the XmlElement
    /// attributes on the properties define.
    /// </summary>
    [Serializable()]
    public class NsFCSession : GroupMgmtObject
    {
        #region Fields

        /// <summary>
        /// The properties guard these backing fields, but anything that touches a field directly
        /// bypasses both the IsPopulated check and the IsImmutable check. That includes the
        /// constructor, Equals, GetHashCode, appendFields and any subclass.
        /// </summary>
        protected string idField;

        protected string session_idField;

        /// <summary>
        /// Nullable lets alua be absent as null. appendFields prints that null as STR_null rather
        /// than the empty text Nullable.ToString returns when there is no value.
        /// </summary>
        protected Nullable<NsALUA> aluaField;

        /// <summary>
        /// pr_key, like every long field here, is Nullable&lt;long&gt;, so null and 0 are different
        /// values and appendFields renders them differently.
        /// </summary>
        protected Nullable<long> pr_keyField;

        protected string initiator_aliasField;

        protected string initiator_wwpnField;

        protected string initiator_wwnnField;

        protected string initiator_switch_nameField;

        protected string initiator_switch_portField;

        protected string initiator_symbolic_portnameField;

        protected string initiator_symbolic_nodenameField;

        protected Nullable<long> initiator_fcidField;

        protected string target_port_array_nameField;

        protected Nullable<long> target_port_ctrlr_idField;

        protected string target_port_interface_nameField;

        protected string target_wwnnField;

        protected string target_wwpnField;

        /// <summary>
        /// target_fcid is the last field. Equals, GetHashCode, appendFields and the constructor's
        /// parameter list all follow this same field order, which makes a missing entry easy to
        /// spot when the lists are compared side by side.
        /// </summary>
        protected Nullable<long> target_fcidField;
        #endregion
        
        #region Constants
        


        //Start of section that requires attention after schema update
        public static readonly string ID = "id";
        /// <summary>
        /// Each key string is used three ways: as the argument to IsPopulated, as the argument to
        /// MissingFieldException, and as the label appendFields writes. Changing one string
        /// therefore changes all three uses at once.
        /// </summary>
        public static readonly string SESSION_ID = "session_id";
        public static readonly string ALUA = "alua";
        public static readonly string PR_KEY = "pr_key";
        public static readonly string INITIATOR_ALIAS = "initiator_alias";
        public static readonly string INITIATOR_WWPN = "initiator_wwpn";
        public static readonly string INITIATOR_WWNN = "initiator_wwnn";
        public static readonly string INITIATOR_SWITCH_NAME = "initiator_switch_name";
        public static readonly string INITIATOR_SWITCH_PORT = "initiator_switch_port";
        public static readonly string INITIATOR_SYMBOLIC_PORTNAME = "initiator_symbolic_portname";
        public static readonly string INITIATOR_SYMBOLIC_NODENAME = "initiator_symbolic_nodename";
        public static readonly string INITIATOR_FCID = "initiator_fcid";
        public static readonly string TARGET_PORT_ARRAY_NAME = "target_port_array_name";
        public static readonly string TARGET_PORT_CTRLR_ID = "target_port_ctrlr_id";
        public static readonly string TARGET_PORT_INTERFACE_NAME = "target_port_interface_name";
        public static readonly string TARGET_WWNN = "target_wwnn";
        public static readonly string TARGET_WWPN = "target_wwpn";
        /// <summary>
        /// TARGET_FCID is also the last key appendFields writes, and its entry is the only one
        /// written without a trailing separator.
        /// </summary>
        public static readonly string TARGET_FCID = "target_fcid";
        //End of section that requires attention after schema update
        
        #endregion

        #region Constructors
        public NsFCSession()
        {
        }
        

                /// <summary>
                /// Parameter names equal the field names, so each assignment needs "this." on the
                /// left; without it the parameter would be assigned to itself and the field would
                /// stay null. Values go straight into the fields, so IsImmutable is not consulted,
                /// and nothing here records which arguments were supplied. A null argument is
                /// stored as null.
                /// </summary>
                public NsFCSession(string idField, string session_idField, Nullable<NsALUA> aluaField, Nullable<long> pr_keyField, string initiator_aliasField, string initiator_wwpnField, string initiator_wwnnField, string initiator_switch_nameField, string initiator_switch_portField, string initiator_symbolic_portnameField, string initiator_symbolic_nodenameField, Nullable<long> initiator_fcidField, string target_port_array_nameField, Nullable<long> target_port_ctrlr_idField, string target_port_interface_nameField, string target_wwnnField, string target_wwpnField, Nullable<long> target_fcidField)  {
            this.idField = idField;
            this.session_idField = session_idField;
            this.aluaField = aluaField;
            this.pr_keyField = pr_keyField;
            this.initiator_aliasField = initiator_aliasField;
            this.initiator_wwpnField = initiator_wwpnField;
            this.initiator_wwnnField = initiator_wwnnField;
            this.initiator_switch_nameField = initiator_switch_nameField;
            this.initiator_switch_portField = initiator_switch_portField;
            this.initiator_symbolic_portnameField = initiator_symbolic_portnameField;
            this.initiator_symbolic_nodenameField = initiator_symbolic_nodenameField;
            // The three Nullable<long> arguments keep null distinct from 0. Passing 0 for
            // initiator_fcid stores a real value that appendFields prints as 0, while null prints
            // as STR_null.
            this.initiator_fcidField = initiator_fcidField;
            this.target_port_array_nameField = target_port_array_nameField;
            this.target_port_ctrlr_idField = target_port_ctrlr_idField;
            this.target_port_interface_nameField = target_port_interface_nameField;
            this.target_wwnnField = target_wwnnField;
            this.target_wwpnField = target_wwpnField;
            // The parameterless constructor above leaves every field null. It is the one
            // XmlSerializer needs when reading XML, and values then arrive through the property
            // setters, where the IsImmutable check applies.
            this.target_fcidField = target_fcidField;
        }
    
        #endregion
        

        #region Properties
        //Start of section that requires attention after schema update
        [XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
        public string Id
        {
            // The getter checks IsPopulated with the ID key before reading, so an unpopulated id
            // throws MissingFieldException instead of returning null. A null result can only come
            // back when the key counts as populated.
            get
            {
                if (!IsPopulated(ID))
                {
                    throw new MissingFieldException(ID);
                }

                return this.idField;
            }
            // The setter asks IsImmutable first and refuses the write with
            // ImmutableObjectException when it reports true, leaving the field unchanged. The
            // setter does not itself mark the key as populated.
            set
            {
                if (IsImmutable())
                {
                    // typeof(NsFCSession).Name is fixed at compile time, so the exception always
                    // names NsFCSession, even when the instance is a subclass; GetType().Name
                    // would report the subclass instead.
                    throw new ImmutableObjectException(typeof(NsFCSession).Name);
                }
                this.idField = value;
            }
        }

        /// <summary>
        /// Order values run from 0 to 17 in the same sequence as the fields, so XmlSerializer
        /// writes the elements in that sequence. IsNullable = true makes a null value appear as an
        /// element marked xsi:nil instead of being left out.
        /// </summary>
        [XmlElement(ElementName = "session_id", IsNullable = true, Order = 1)]
        public string SessionId
        {
            get
            {
                // The key passed to IsPopulated and to the exception must be this property's own
                // key; passing a neighbouring key would let another field's populated state decide
                // this read.
                if (!IsPopulated(SESSION_ID))
                {
                    throw new MissingFieldException(SESSION_ID);
                }

                return this.session_idField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsFCSession).Name);
                }
                this.session_idField = value;
            }
        }

        /// <summary>
        /// Alua wraps a value type in Nullable, so with IsNullable = true a null here is written as
        /// an xsi:nil element rather than omitted.
        /// </summary>
        [XmlElement(ElementName = "alua", IsNullable = true, Order = 2)]
        public Nullable<NsALUA> Alua
        {
            get
            {
                if (!IsPopulated(ALUA))
                {
                    throw new MissingFieldException(ALUA);
                }

                // The getter returns the Nullable itself, so callers still check HasValue before
                // reading Value, even after the populated check has passed.
                return this.aluaField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsFCSession).Name);
                }
                this.aluaField = value;
            }
        }

        /// <summary>
        /// PrKey follows the same guard pattern, with a numeric value where 0 is a real value
        /// distinct from null.
        /// </summary>
        [XmlElement(ElementName = "pr_key", IsNullable = true, Order = 3)]
        public Nullable<long> PrKey
        {
            get
            {
                if (!IsPopulated(PR_KEY))
                {
                    throw new MissingFieldException(PR_KEY);
                }

                return this.pr_keyField;
            }
            // Assigning null is accepted and stores null; only IsImmutable can refuse the write.
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsFCSession).Name);
                }
                this.pr_keyField = value;
            }
        }

        [XmlElement(ElementName = "initiator_alias", IsNullable = true, Order = 4)]
        public string InitiatorAlias
        {
            get
            {
                if (!IsPopulated(INITIATOR_ALIAS))
                {
                    throw new MissingFieldException(INITIATOR_ALIAS);
                }

                return this.initiator_aliasField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsFCSession).Name);
                }
                this.initiator_aliasField = value;
            }
        }

        /// <summary>
        /// The ElementName literal repeats the INITIATOR_WWPN string by hand, because attribute
        /// arguments must be compile-time constants and static readonly fields are not. If the two
        /// strings ever differ, the XML name and the populated key diverge.
        /// </summary>
        [XmlElement(ElementName = "initiator_wwpn", IsNullable = true, Order = 5)]
        public string InitiatorWwpn
        {
            get
            {
                if (!IsPopulated(INITIATOR_WWPN))
                {
                    throw new MissingFieldException(INITIATOR_WWPN);
                }

                return this.initiator_wwpnField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsFCSession).Name);
                }
                this.initiator_wwpnField = value;
            }
        }

        [XmlElement(ElementName = "initiator_wwnn", IsNullable = true, Order = 6)]
        public string InitiatorWwnn
        {
            get
            {
                if (!IsPopulated(INITIATOR_WWNN))
                {
                    throw new MissingFieldException(INITIATOR_WWNN);
                }

                return this.initiator_wwnnField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsFCSession).Name);
                }
                this.initiator_wwnnField = value;
            }
        }

        /// <summary>
        /// Every string property shares this shape: a populated check on read and an immutability
        /// check on write, with no validation of the text's content or length.
        /// </summary>
        [XmlElement(ElementName = "initiator_switch_name", IsNullable = true, Order = 7)]
        public string InitiatorSwitchName
        {
            get
            {
                if (!IsPopulated(INITIATOR_SWITCH_NAME))
                {
                    throw new MissingFieldException(INITIATOR_SWITCH_NAME);
                }

                return this.initiator_switch_nameField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsFCSession).Name);
                }
                this.initiator_switch_nameField = value;
            }
        }

        [XmlElement(ElementName = "initiator_switch_port", IsNullable = true, Order = 8)]
        public string InitiatorSwitchPort
        {
            get
            {
                if (!IsPopulated(INITIATOR_SWITCH_PORT))
                {
                    throw new MissingFieldException(INITIATOR_SWITCH_PORT);
                }

                return this.initiator_switch_portField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsFCSession).Name);
                }
                this.initiator_switch_portField = value;
            }
        }

        [XmlElement(ElementName = "initiator_symbolic_portname", IsNullable = true, Order = 9)]
        public string InitiatorSymbolicPortname
        {
            get
            {
                if (!IsPopulated(INITIATOR_SYMBOLIC_PORTNAME))
                {
                    throw new MissingFieldException(INITIATOR_SYMBOLIC_PORTNAME);
                }

                return this.initiator_symbolic_portnameField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsFCSession).Name);
                }
                this.initiator_symbolic_portnameField = value;
            }
        }

        [XmlElement(ElementName = "initiator_symbolic_nodename", IsNullable = true, Order = 10)]
        public string InitiatorSymbolicNodename
        {
            get
            {
                if (!IsPopulated(INITIATOR_SYMBOLIC_NODENAME))
                {
                    throw new MissingFieldException(INITIATOR_SYMBOLIC_NODENAME);
                }

                return this.initiator_symbolic_nodenameField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsFCSession).Name);
                }
                this.initiator_symbolic_nodenameField = value;
            }
        }

        /// <summary>
        /// initiator_fcid, target_port_ctrlr_id and target_fcid are Nullable&lt;long&gt; like
        /// pr_key. Their getters hand back the Nullable, and a missing key still throws rather than
        /// yielding null.
        /// </summary>
        [XmlElement(ElementName = "initiator_fcid", IsNullable = true, Order = 11)]
        public Nullable<long> InitiatorFcid
        {
            get
            {
                if (!IsPopulated(INITIATOR_FCID))
                {
                    throw new MissingFieldException(INITIATOR_FCID);
                }

                return this.initiator_fcidField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsFCSession).Name);
                }
                this.initiator_fcidField = value;
            }
        }

        [XmlElement(ElementName = "target_port_array_name", IsNullable = true, Order = 12)]
        public string TargetPortArrayName
        {
            get
            {
                if (!IsPopulated(TARGET_PORT_ARRAY_NAME))
                {
                    throw new MissingFieldException(TARGET_PORT_ARRAY_NAME);
                }

                return this.target_port_array_nameField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsFCSession).Name);
                }
                this.target_port_array_nameField = value;
            }
        }

        /// <summary>
        /// TargetPortCtrlrId is numeric while the neighbouring target port array and interface
        /// names are strings; its Order of 13 sits between them to match field order.
        /// </summary>
        [XmlElement(ElementName = "target_port_ctrlr_id", IsNullable = true, Order = 13)]
        public Nullable<long> TargetPortCtrlrId
        {
            get
            {
                if (!IsPopulated(TARGET_PORT_CTRLR_ID))
                {
                    throw new MissingFieldException(TARGET_PORT_CTRLR_ID);
                }

                return this.target_port_ctrlr_idField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsFCSession).Name);
                }
                this.target_port_ctrlr_idField = value;
            }
        }

        [XmlElement(ElementName = "target_port_interface_name", IsNullable = true, Order = 14)]
        public string TargetPortInterfaceName
        {
            get
            {
                if (!IsPopulated(TARGET_PORT_INTERFACE_NAME))
                {
                    throw new MissingFieldException(TARGET_PORT_INTERFACE_NAME);
                }

                return this.target_port_interface_nameField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsFCSession).Name);
                }
                this.target_port_interface_nameField = value;
            }
        }

        /// <summary>
        /// TargetWwnn and TargetWwpn keep their values as strings, so Equals and appendFields treat
        /// them as text and apply no numeric formatting.
        /// </summary>
        [XmlElement(ElementName = "target_wwnn", IsNullable = true, Order = 15)]
        public string TargetWwnn
        {
            get
            {
                if (!IsPopulated(TARGET_WWNN))
                {
                    throw new MissingFieldException(TARGET_WWNN);
                }

                return this.target_wwnnField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsFCSession).Name);
                }
                this.target_wwnnField = value;
            }
        }

        [XmlElement(ElementName = "target_wwpn", IsNullable = true, Order = 16)]
        public string TargetWwpn
        {
            get
            {
                if (!IsPopulated(TARGET_WWPN))
                {
                    throw new MissingFieldException(TARGET_WWPN);
                }

                return this.target_wwpnField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsFCSession).Name);
                }
                this.target_wwpnField = value;
            }
        }

        /// <summary>
        /// Order 17 is the last position; an element added after it takes 18 and needs a matching
        /// field, key and entries in the methods below.
        /// </summary>
        [XmlElement(ElementName = "target_fcid", IsNullable = true, Order = 17)]
        public Nullable<long> TargetFcid
        {
            get
            {
                if (!IsPopulated(TARGET_FCID))
                {
                    throw new MissingFieldException(TARGET_FCID);
                }

                return this.target_fcidField;
            }
            // As with every setter here, the throw happens before the assignment, so a refused set
            // leaves target_fcid exactly as it was.
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsFCSession).Name);
                }
                this.target_fcidField = value;
            }
        }
        //End of section that requires attention after schema update
    
        #endregion

        #region object methods

        public override bool Equals(Object thatobject)
        {
            // The runtime type must match exactly, so an NsFCSession never equals an instance of a
            // subclass, even with identical field values, and the cast below cannot fail.
            if ((thatobject == null) || (this.GetType() != thatobject.GetType()))
            {
                return false;
            }

            // Every comparison below reads the backing fields, so Equals does not throw if either
            // object lacks any of the eighteen fields.
            NsFCSession that = (NsFCSession)thatobject;

            //Start of section that requires attention after schema update

            if (!CompareBaseTypes(this.idField, that.idField)) return false;

            // Fields are compared one at a time in declaration order, and the first difference
            // returns false. Populated state is not part of this comparison, and no base-class
            // equality is called.
            if (!CompareBaseTypes(this.session_idField, that.session_idField)) return false;

            // The Nullable fields go through the same CompareBaseTypes call as the strings, so
            // both sides holding null counts as whatever CompareBaseTypes returns for two nulls.
            if (!CompareBaseTypes(this.aluaField, that.aluaField)) return false;

            if (!CompareBaseTypes(this.pr_keyField, that.pr_keyField)) return false;

            if (!CompareBaseTypes(this.initiator_aliasField, that.initiator_aliasField)) return false;

            if (!CompareBaseTypes(this.initiator_wwpnField, that.initiator_wwpnField)) return false;

            if (!CompareBaseTypes(this.initiator_wwnnField, that.initiator_wwnnField)) return false;

            if (!CompareBaseTypes(this.initiator_switch_nameField, that.initiator_switch_nameField)) return false;

            if (!CompareBaseTypes(this.initiator_switch_portField, that.initiator_switch_portField)) return false;

            if (!CompareBaseTypes(this.initiator_symbolic_portnameField, that.initiator_symbolic_portnameField)) return false;

            if (!CompareBaseTypes(this.initiator_symbolic_nodenameField, that.initiator_symbolic_nodenameField)) return false;

            if (!CompareBaseTypes(this.initiator_fcidField, that.initiator_fcidField)) return false;

            if (!CompareBaseTypes(this.target_port_array_nameField, that.target_port_array_nameField)) return false;

            if (!CompareBaseTypes(this.target_port_ctrlr_idField, that.target_port_ctrlr_idField)) return false;

            if (!CompareBaseTypes(this.target_port_interface_nameField, that.target_port_interface_nameField)) return false;

            if (!CompareBaseTypes(this.target_wwnnField, that.target_wwnnField)) return false;

            if (!CompareBaseTypes(this.target_wwpnField, that.target_wwpnField)) return false;

            // This list must cover every field the anonymous object in GetHashCode hashes. A field
            // hashed there but not compared here would let two equal objects get different hash
            // codes.
            if (!CompareBaseTypes(this.target_fcidField, that.target_fcidField)) return false;
            //End of section that requires attention after schema update


            return true;
        }

        /// <summary>
        /// GetHashCode builds an anonymous object from all eighteen fields and returns its hash,
        /// which the compiler-generated anonymous-type GetHashCode combines from each member and
        /// which accepts null members. A new object is allocated on every call. Any successful set
        /// changes the hash, so an instance must not be modified while it is stored in a hash-based
        /// collection.
        /// </summary>
        public override int GetHashCode()
        {
            //Start of section that requires attention after schema update
            return new
            {
               A = this.idField,
               B = this.session_idField,
               C = this.aluaField,
               D = this.pr_keyField,
               E = this.initiator_aliasField,
               F = this.initiator_wwpnField,
               G = this.initiator_wwnnField,
               H = this.initiator_switch_nameField,
               I = this.initiator_switch_portField,
               J = this.initiator_symbolic_portnameField,
               K = this.initiator_symbolic_nodenameField,
               L = this.initiator_fcidField,
               M = this.target_port_array_nameField,
               N = this.target_port_ctrlr_idField,
               O = this.target_port_interface_nameField,
               P = this.target_wwnnField,
               Q = this.target_wwpnField,
               R = this.target_fcidField
            }.GetHashCode();
            //End of section that requires attention after schema update
        }

        /// <summary>
        /// ToString delegates to appendFields with STR_COMMA as the separator, so the text lists
        /// only populated fields. It cannot throw MissingFieldException, because appendFields
        /// checks IsPopulated itself and then reads the fields directly.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            // appendFields returns the same builder it receives, so ignoring its return value here
            // loses nothing.
            this.appendFields(builder, StringConstants.STR_COMMA);
            return builder.ToString();
        }

        /// <summary>
        /// For each populated key in declaration order, appendFields writes the key, STR_equal, the
        /// value or STR_null, and then FieldSeparator; unpopulated keys leave no text at all.
        /// Traced with only id "a" and target_fcid 7 populated, the output is id, STR_equal, a,
        /// separator, target_fcid, STR_equal, 7, with nothing after the 7.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            //Start of section that requires attention after schema update

            if (IsPopulated(ID))
            {
                // The key constant serves as the label, so the printed name matches the string
                // used for IsPopulated.
                buffer.Append(ID);
                buffer.Append(StringConstants.STR_equal);
                // The null test guards the ToString call, so a populated null prints as the key,
                // STR_equal and STR_null instead of throwing.
                buffer.Append((this.idField != null) ? this.idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(SESSION_ID))
            {
                buffer.Append(SESSION_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((this.session_idField != null) ? this.session_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(ALUA))
            {
                buffer.Append(ALUA);
                buffer.Append(StringConstants.STR_equal);
                // For Nullable fields, the != null test is a HasValue check; without it,
                // Nullable.ToString would append empty text instead of STR_null.
                buffer.Append((this.aluaField != null) ? this.aluaField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(PR_KEY))
            {
                buffer.Append(PR_KEY);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((this.pr_keyField != null) ? this.pr_keyField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(INITIATOR_ALIAS))
            {
                buffer.Append(INITIATOR_ALIAS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((this.initiator_aliasField != null) ? this.initiator_aliasField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(INITIATOR_WWPN))
            {
                buffer.Append(INITIATOR_WWPN);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((this.initiator_wwpnField != null) ? this.initiator_wwpnField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(INITIATOR_WWNN))
            {
                buffer.Append(INITIATOR_WWNN);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((this.initiator_wwnnField != null) ? this.initiator_wwnnField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(INITIATOR_SWITCH_NAME))
            {
                buffer.Append(INITIATOR_SWITCH_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((this.initiator_switch_nameField != null) ? this.initiator_switch_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(INITIATOR_SWITCH_PORT))
            {
                buffer.Append(INITIATOR_SWITCH_PORT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((this.initiator_switch_portField != null) ? this.initiator_switch_portField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(INITIATOR_SYMBOLIC_PORTNAME))
            {
                buffer.Append(INITIATOR_SYMBOLIC_PORTNAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((this.initiator_symbolic_portnameField != null) ? this.initiator_symbolic_portnameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(INITIATOR_SYMBOLIC_NODENAME))
            {
                buffer.Append(INITIATOR_SYMBOLIC_NODENAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((this.initiator_symbolic_nodenameField != null) ? this.initiator_symbolic_nodenameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(INITIATOR_FCID))
            {
                buffer.Append(INITIATOR_FCID);
                buffer.Append(StringConstants.STR_equal);
                // A populated initiator_fcid of 0 prints as 0, while a populated null prints as
                // STR_null.
                buffer.Append((this.initiator_fcidField != null) ? this.initiator_fcidField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(TARGET_PORT_ARRAY_NAME))
            {
                buffer.Append(TARGET_PORT_ARRAY_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((this.target_port_array_nameField != null) ? this.target_port_array_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(TARGET_PORT_CTRLR_ID))
            {
                buffer.Append(TARGET_PORT_CTRLR_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((this.target_port_ctrlr_idField != null) ? this.target_port_ctrlr_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(TARGET_PORT_INTERFACE_NAME))
            {
                buffer.Append(TARGET_PORT_INTERFACE_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((this.target_port_interface_nameField != null) ? this.target_port_interface_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(TARGET_WWNN))
            {
                buffer.Append(TARGET_WWNN);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((this.target_wwnnField != null) ? this.target_wwnnField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(TARGET_WWPN))
            {
                buffer.Append(TARGET_WWPN);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((this.target_wwpnField != null) ? this.target_wwpnField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            // The target_fcid block appends no FieldSeparator. A field added after it needs a
            // separator appended at the end of this block, or the new entry's label would run
            // straight into target_fcid's value.
            if (IsPopulated(TARGET_FCID))
            {
                buffer.Append(TARGET_FCID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((this.target_fcidField != null) ? this.target_fcidField.ToString() : StringConstants.STR_null);
            }
            //End of section that requires attention after schema update
            return buffer;
        }
        
        #endregion
    }
}
