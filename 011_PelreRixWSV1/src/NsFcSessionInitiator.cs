/*
 * Carries eight string values for one initiator record and exposes each through a property that
 * guards both reading and writing. Each getter passes the field's name constant to the inherited
 * IsPopulated and throws MissingFieldException when that check fails. Each setter throws
 * ImmutableObjectException once IsImmutable reports true. Equals and GetHashCode work on the raw
 * backing fields, while ToString goes through appendFields, which prints only the fields
 * IsPopulated accepts. The name constants at the end are the shared keys for IsPopulated, the
 * exception messages and the ToString labels, and they match the XML element names.
 */
namespace PelreRix.WS.V1
{
    using System;
    using System.Text;
    [System.SerializableAttribute()]
    public class NsFcSessionInitiator : GroupMgmtObject
    {
        /// <summary>
        /// Backing field for InitiatorAlias. Equals, GetHashCode and appendFields read it directly,
        /// so it may hold a value while the getter still throws; the other seven fields follow the
        /// same pattern.
        /// </summary>
        protected string initiator_aliasField;

        protected string initiator_wwpnField;

        protected string initiator_wwnnField;

        protected string initiator_switch_nameField;

        protected string initiator_switch_portField;

        protected string initiator_symbolic_portnameField;

        protected string initiator_symbolic_nodenameField;

        protected string initiator_fcidField;

        /// <summary>
        /// Leaves every field null; XmlSerializer needs a public parameterless constructor to
        /// create instances when it deserializes.
        /// </summary>
        public NsFcSessionInitiator()
        {
        }

        /// <summary>
        /// Assigns the fields straight away, bypassing the setters, so no IsImmutable check is made
        /// and nothing here calls IsPopulated. All eight parameters are strings taken by position,
        /// so two swapped arguments still compile and silently land in the wrong fields.
        /// </summary>
        public NsFcSessionInitiator(string initiator_aliasField, string initiator_wwpnField, string initiator_wwnnField, string initiator_switch_nameField, string initiator_switch_portField, string initiator_symbolic_portnameField, string initiator_symbolic_nodenameField, string initiator_fcidField)
        {
            this.initiator_aliasField = initiator_aliasField;
            this.initiator_wwpnField = initiator_wwpnField;
            this.initiator_wwnnField = initiator_wwnnField;
            this.initiator_switch_nameField = initiator_switch_nameField;
            this.initiator_switch_portField = initiator_switch_portField;
            this.initiator_symbolic_portnameField = initiator_symbolic_portnameField;
            this.initiator_symbolic_nodenameField = initiator_symbolic_nodenameField;
            this.initiator_fcidField = initiator_fcidField;
        }


        /// <summary>
        /// ElementName repeats INITIATOR_ALIAS as a literal because attribute arguments must be
        /// compile-time constants and a static readonly field is not one, so a rename has to change
        /// both. Order 0 to 7 fixes the element sequence, and IsNullable makes XmlSerializer write
        /// a null value as an element marked nil instead of leaving it out.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "initiator_alias", IsNullable = true, Order = 0)]
        public string InitiatorAlias
        {
            get
            {
                // The guard is keyed by the name constant, not by the field value: an unpopulated
                // field throws even if the backing field holds text, and a populated null is
                // returned as null.
                if (!IsPopulated(INITIATOR_ALIAS))
                    throw new MissingFieldException(INITIATOR_ALIAS);
                return this.initiator_aliasField;
            }
            set
            {
                // The setter makes no call besides IsImmutable, so IsPopulated alone decides
                // whether the new value is then visible through the getter and ToString. The
                // exception carries the class name, not the property name.
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsFcSessionInitiator).Name);
                this.initiator_aliasField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "initiator_wwpn", IsNullable = true, Order = 1)]
        public string InitiatorWwpn
        {
            get
            {
                if (!IsPopulated(INITIATOR_WWPN))
                    throw new MissingFieldException(INITIATOR_WWPN);
                return this.initiator_wwpnField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsFcSessionInitiator).Name);
                this.initiator_wwpnField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "initiator_wwnn", IsNullable = true, Order = 2)]
        public string InitiatorWwnn
        {
            get
            {
                if (!IsPopulated(INITIATOR_WWNN))
                    throw new MissingFieldException(INITIATOR_WWNN);
                return this.initiator_wwnnField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsFcSessionInitiator).Name);
                this.initiator_wwnnField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "initiator_switch_name", IsNullable = true, Order = 3)]
        public string InitiatorSwitchName
        {
            get
            {
                if (!IsPopulated(INITIATOR_SWITCH_NAME))
                    throw new MissingFieldException(INITIATOR_SWITCH_NAME);
                return this.initiator_switch_nameField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsFcSessionInitiator).Name);
                this.initiator_switch_nameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "initiator_switch_port", IsNullable = true, Order = 4)]
        public string InitiatorSwitchPort
        {
            get
            {
                if (!IsPopulated(INITIATOR_SWITCH_PORT))
                    throw new MissingFieldException(INITIATOR_SWITCH_PORT);
                return this.initiator_switch_portField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsFcSessionInitiator).Name);
                this.initiator_switch_portField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "initiator_symbolic_portname", IsNullable = true, Order = 5)]
        public string InitiatorSymbolicPortname
        {
            get
            {
                if (!IsPopulated(INITIATOR_SYMBOLIC_PORTNAME))
                    throw new MissingFieldException(INITIATOR_SYMBOLIC_PORTNAME);
                return this.initiator_symbolic_portnameField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsFcSessionInitiator).Name);
                this.initiator_symbolic_portnameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "initiator_symbolic_nodename", IsNullable = true, Order = 6)]
        public string InitiatorSymbolicNodename
        {
            get
            {
                if (!IsPopulated(INITIATOR_SYMBOLIC_NODENAME))
                    throw new MissingFieldException(INITIATOR_SYMBOLIC_NODENAME);
                return this.initiator_symbolic_nodenameField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsFcSessionInitiator).Name);
                this.initiator_symbolic_nodenameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "initiator_fcid", IsNullable = true, Order = 7)]
        public string InitiatorFcid
        {
            get
            {
                if (!IsPopulated(INITIATOR_FCID))
                    throw new MissingFieldException(INITIATOR_FCID);
                return this.initiator_fcidField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsFcSessionInitiator).Name);
                this.initiator_fcidField = value;
            }
        }

        /// <summary>
        /// Equality reads the backing fields, so comparing an object with any unpopulated field
        /// does not throw.
        /// </summary>
        public override bool Equals(object thatobject)
        {
            // Comparing GetType results rather than using a type test means a derived-class
            // instance never equals a plain NsFcSessionInitiator, even with identical fields.
            if ((thatobject == null) || (this.GetType() != thatobject.GetType()))
            {
                return false;
            }

            // The cast cannot fail, since the GetType check above has already matched the exact
            // type.
            NsFcSessionInitiator objNsFcSessionInitiator = (NsFcSessionInitiator)thatobject;

            // Fields are compared in declaration order and the first mismatch returns false.
            // Populated state is not compared, so two objects with the same values but different
            // populated fields count as equal.
            if (!CompareBaseTypes(this.initiator_aliasField, objNsFcSessionInitiator.initiator_aliasField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.initiator_wwpnField, objNsFcSessionInitiator.initiator_wwpnField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.initiator_wwnnField, objNsFcSessionInitiator.initiator_wwnnField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.initiator_switch_nameField, objNsFcSessionInitiator.initiator_switch_nameField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.initiator_switch_portField, objNsFcSessionInitiator.initiator_switch_portField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.initiator_symbolic_portnameField, objNsFcSessionInitiator.initiator_symbolic_portnameField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.initiator_symbolic_nodenameField, objNsFcSessionInitiator.initiator_symbolic_nodenameField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.initiator_fcidField, objNsFcSessionInitiator.initiator_fcidField))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The hash reads the backing fields directly and ignores populated state, so it never
        /// throws.
        /// </summary>
        public override int GetHashCode()
        {
            // The anonymous type hashes the same eight fields Equals compares; a new field must be
            // added to Equals, GetHashCode and appendFields together. Because setters change these
            // fields, the hash changes too, so an instance must not be modified while it is a key
            // in a hash-based collection.
            return new
            {
                initiator_aliasField,
                initiator_wwpnField,
                initiator_wwnnField,
                initiator_switch_nameField,
                initiator_switch_portField,
                initiator_symbolic_portnameField,
                initiator_symbolic_nodenameField,
                initiator_fcidField
            }.GetHashCode();
        }

        /// <summary>
        /// Separates fields with the STR_COMMA constant; an object with no populated field yields
        /// an empty string.
        /// </summary>
        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// Writes each field that IsPopulated accepts as its name constant, the STR_equal constant
        /// and its value, in declaration order. A separator follows every field but the last. So
        /// the text ends with a separator when initiator_fcid is unpopulated but an earlier field
        /// is: with only the alias populated as a, the parts are initiator_alias, STR_equal, a,
        /// FieldSeparator.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            if (IsPopulated(INITIATOR_ALIAS))
            {
                buffer.Append(INITIATOR_ALIAS);
                buffer.Append(StringConstants.STR_equal);
                // The null test keeps a populated but null field from throwing on ToString; such a
                // field prints as the STR_null constant.
                buffer.Append(((this.initiator_aliasField != null) ? this.initiator_aliasField.ToString() : StringConstants.STR_null));
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(INITIATOR_WWPN))
            {
                buffer.Append(INITIATOR_WWPN);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(((this.initiator_wwpnField != null) ? this.initiator_wwpnField.ToString() : StringConstants.STR_null));
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(INITIATOR_WWNN))
            {
                buffer.Append(INITIATOR_WWNN);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(((this.initiator_wwnnField != null) ? this.initiator_wwnnField.ToString() : StringConstants.STR_null));
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(INITIATOR_SWITCH_NAME))
            {
                buffer.Append(INITIATOR_SWITCH_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(((this.initiator_switch_nameField != null) ? this.initiator_switch_nameField.ToString() : StringConstants.STR_null));
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(INITIATOR_SWITCH_PORT))
            {
                buffer.Append(INITIATOR_SWITCH_PORT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(((this.initiator_switch_portField != null) ? this.initiator_switch_portField.ToString() : StringConstants.STR_null));
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(INITIATOR_SYMBOLIC_PORTNAME))
            {
                buffer.Append(INITIATOR_SYMBOLIC_PORTNAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(((this.initiator_symbolic_portnameField != null) ? this.initiator_symbolic_portnameField.ToString() : StringConstants.STR_null));
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(INITIATOR_SYMBOLIC_NODENAME))
            {
                buffer.Append(INITIATOR_SYMBOLIC_NODENAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(((this.initiator_symbolic_nodenameField != null) ? this.initiator_symbolic_nodenameField.ToString() : StringConstants.STR_null));
                buffer.Append(FieldSeparator);
            }

            // The last field is the only one with no separator after it.
            if (IsPopulated(INITIATOR_FCID))
            {
                buffer.Append(INITIATOR_FCID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(((this.initiator_fcidField != null) ? this.initiator_fcidField.ToString() : StringConstants.STR_null));
            }

            // Returns the same buffer it received; ToString ignores the return value.
            return buffer;
        }

        /// <summary>
        /// Keys for IsPopulated, MissingFieldException messages and ToString labels, each equal to
        /// its property's ElementName literal. Being static readonly rather than const, they cannot
        /// be used inside the attributes above.
        /// </summary>
        public static readonly string INITIATOR_ALIAS = "initiator_alias";
        public static readonly string INITIATOR_WWPN = "initiator_wwpn";
        public static readonly string INITIATOR_WWNN = "initiator_wwnn";
        public static readonly string INITIATOR_SWITCH_NAME = "initiator_switch_name";
        public static readonly string INITIATOR_SWITCH_PORT = "initiator_switch_port";
        public static readonly string INITIATOR_SYMBOLIC_PORTNAME = "initiator_symbolic_portname";
        public static readonly string INITIATOR_SYMBOLIC_NODENAME = "initiator_symbolic_nodename";
        public static readonly string INITIATOR_FCID = "initiator_fcid";
    }
}
