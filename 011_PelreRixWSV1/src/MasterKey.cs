/*
 * Holds one master key record as a web-service data object: an id, a name, the current and new
 * passphrases, an active flag and a purge age. Each value sits in a protected field behind a
 * property placed in the XML by XmlElement. Getters throw MissingFieldException for any field the
 * base class does not report as populated. Setters throw ImmutableObjectException once the base
 * class reports the object immutable. Equals and GetHashCode use the raw fields, while ToString
 * lists only populated fields and hides both passphrases.
 */
using System;
using System.Text;
using RestSharp;
using Method = RestSharp.Method;
using System.Xml.Serialization;
using System.Xml;

namespace PelreRix.WS.V1
{
    ///////////////////////////////////////////////////////////////
    // MasterKey
    ///////////////////////////////////////////////////////////////

    [Serializable()]
    public class MasterKey : GroupMgmtObject

    {
        #region Constructors

        /// <summary>
        /// XmlSerializer creates instances through this public parameterless constructor, then
        /// fills them through the setters.
        /// </summary>
        public MasterKey()
        {
        }

        /// <summary>
        /// Sets all six fields directly, bypassing the setters and so their immutability check.
        /// </summary>
        public MasterKey(
            string idField,
            string nameField,
            string passphraseField,
            string new_passphraseField,
            System.Nullable<bool> activeField,
            System.Nullable<Int64> purge_ageField)
        {
            this.idField = idField;
            this.nameField = nameField;
            this.passphraseField = passphraseField;
            this.new_passphraseField = new_passphraseField;
            this.activeField = activeField;
            this.purge_ageField = purge_ageField;
        }

        #endregion

        #region Private Members
        protected string idField;
        protected string nameField;
        protected string passphraseField;
        protected string new_passphraseField;
        /// <summary>
        /// Nullable bool and Int64 let null stand for "not given", kept apart from false or 0.
        /// </summary>
        protected System.Nullable<bool> activeField;
        protected System.Nullable<Int64> purge_ageField;
        
        #endregion

        #region Public Members

        /// <summary>
        /// In each property here, reading checks IsPopulated with the field's name constant and
        /// writing checks IsImmutable. Element names equal those constants, and Order 0 to 5 fixes
        /// the element sequence.
        /// </summary>
        [XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
        public string Id
        {
            get
            {
                if (!IsPopulated(ID)) { throw new MissingFieldException(ID); }
                return idField;
            }
            set
            {
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(MasterKey).Name); }
                idField = value;
            }
        }

        [XmlElement(ElementName = "name", IsNullable = true, Order = 1)]
        public string Name
        {
            get
            {
                if (!IsPopulated(NAME)) { throw new MissingFieldException(NAME); }
                return nameField;
            }
            set
            {
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(MasterKey).Name); }
                nameField = value;
            }
        }

        /// <summary>
        /// The getter returns the passphrase as stored; only ToString masks it.
        /// </summary>
        [XmlElement(ElementName = "passphrase", IsNullable = true, Order = 2)]
        public string Passphrase
        {
            get
            {
                if (!IsPopulated(PASSPHRASE)) { throw new MissingFieldException(PASSPHRASE); }
                return passphraseField;
            }
            set
            {
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(MasterKey).Name); }
                passphraseField = value;
            }
        }

        [XmlElement(ElementName = "new_passphrase", IsNullable = true, Order = 3)]
        public string NewPassphrase
        {
            get
            {
                if (!IsPopulated(NEW_PASSPHRASE)) { throw new MissingFieldException(NEW_PASSPHRASE); }
                return new_passphraseField;
            }
            set
            {
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(MasterKey).Name); }
                new_passphraseField = value;
            }
        }

        [XmlElement(ElementName = "active", IsNullable = true, Order = 4)]
        public System.Nullable<bool> Active
        {
            get
            {
                if (!IsPopulated(ACTIVE)) { throw new MissingFieldException(ACTIVE); }
                return activeField;
            }
            set
            {
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(MasterKey).Name); }
                activeField = value;
            }
        }

        [XmlElement(ElementName = "purge_age", IsNullable = true, Order = 5)]
        public System.Nullable<Int64> PurgeAge
        {
            get
            {
                if (!IsPopulated(PURGE_AGE)) { throw new MissingFieldException(PURGE_AGE); }
                return purge_ageField;
            }
            set
            {
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(MasterKey).Name); }
                purge_ageField = value;
            }
        }
        #endregion

        #region Operators
             /// <summary>
             /// Rejects null and any object of a different runtime type, subclasses included.
             /// Otherwise it compares the six fields in order and returns false at the first
             /// difference.
             /// </summary>
             public override bool Equals(Object thatobject)
             {
                 if (thatobject == null || this.GetType() != thatobject.GetType()) return false;
                 MasterKey that = (MasterKey)thatobject;

                 // Each comparison reads the backing field directly, matching GetHashCode, so
                 // unset fields do not throw.
                 if (!CompareBaseTypes(this.idField, that.idField)) return false;
                 if (!CompareBaseTypes(this.nameField, that.nameField)) return false;
                 if (!CompareBaseTypes(this.passphraseField, that.passphraseField)) return false;
                 if (!CompareBaseTypes(this.new_passphraseField, that.new_passphraseField)) return false;
                 if (!CompareBaseTypes(this.activeField, that.activeField)) return false;
                 if (!CompareBaseTypes(this.purge_ageField, that.purge_ageField)) return false;

                 return true;
             }

             /// <summary>
             /// Mixes the six fields through an anonymous type's built-in hash. The value follows
             /// current field contents, so an instance must not be changed while it serves as a
             /// hash key.
             /// </summary>
             public override int GetHashCode()
             { 
                 return new
                 {
                     idField,
                     nameField,
                     passphraseField,
                     new_passphraseField,
                     activeField,
                     purge_ageField
                 }.GetHashCode();
             }

        
             /// <summary>
             /// Uses STR_COMMA between entries, so unpopulated fields simply do not appear.
             /// </summary>
             public override String ToString()
             {
                 StringBuilder buffer = new StringBuilder();
                 appendFields(buffer,StringConstants.STR_COMMA);
                 return buffer.ToString();
             }

             /// <summary>
             /// Each populated field adds its name constant, STR_equal, then the value, or STR_null
             /// when the value is null, then the separator. purge_age comes last and gets no
             /// separator. For example, with only active populated as false, the output is active,
             /// STR_equal, False, separator.
             /// </summary>
             private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator)
             {
                 if (this.IsPopulated(ID)) { buffer.Append(ID); buffer.Append(StringConstants.STR_equal); buffer.Append(this.idField != null ? this.idField.ToString() : StringConstants.STR_null); buffer.Append(FieldSeparator); }
                 if (this.IsPopulated(NAME)) { buffer.Append(NAME); buffer.Append(StringConstants.STR_equal); buffer.Append(this.nameField != null ? this.nameField.ToString() : StringConstants.STR_null); buffer.Append(FieldSeparator); }
                 // Both passphrases print as a fixed "****" when non-null, so ToString never
                 // reveals their text or length.
                 if (this.IsPopulated(PASSPHRASE)) { buffer.Append(PASSPHRASE); buffer.Append(StringConstants.STR_equal); buffer.Append(this.passphraseField != null ? "****" : StringConstants.STR_null); buffer.Append(FieldSeparator); }
                 if (this.IsPopulated(NEW_PASSPHRASE)) { buffer.Append(NEW_PASSPHRASE); buffer.Append(StringConstants.STR_equal); buffer.Append(this.new_passphraseField != null ? "****" : StringConstants.STR_null); buffer.Append(FieldSeparator); }
                 if (this.IsPopulated(ACTIVE)) { buffer.Append(ACTIVE); buffer.Append(StringConstants.STR_equal); buffer.Append(this.activeField.HasValue ? this.activeField.ToString() : StringConstants.STR_null); buffer.Append(FieldSeparator); }
                 if (this.IsPopulated(PURGE_AGE)) { buffer.Append(PURGE_AGE); buffer.Append(StringConstants.STR_equal); buffer.Append(this.purge_ageField.HasValue ? this.purge_ageField.ToString() : StringConstants.STR_null); }


                 return buffer;
             }
        #endregion

        #region Fieldname Constants

        /// <summary>
        /// These names are the keys passed to IsPopulated and the labels used in exceptions and in
        /// ToString, and they equal the XmlElement names. Being static readonly rather than const,
        /// they cannot appear in attribute arguments, so the attributes repeat the text.
        /// </summary>
        public static readonly string ID = "id";
        public static readonly string NAME = "name";
        public static readonly string PASSPHRASE = "passphrase";
        public static readonly string NEW_PASSPHRASE = "new_passphrase";
        public static readonly string ACTIVE = "active";
        public static readonly string PURGE_AGE = "purge_age";

        #endregion
    }

}
