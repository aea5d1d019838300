/*
 * Holds one record of encryption settings as six nullable values, each mapped to an XML element
 * and keyed by a name constant. Each property read first asks the base class whether that name is
 * populated and throws MissingFieldException if not. Each write throws ImmutableObjectException
 * once the base class reports the object immutable. The full constructor and the protected fields
 * skip both checks. Equals and GetHashCode work on the backing fields alone, while ToString goes
 * through appendFields, which writes only the populated names.
 */
namespace PelreRix.WS.V1 {
    using System;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;
    using Microsoft.CSharp;
    using PelreRix.WS;
    using PelreRix.WS.V1;

    /// <summary>
    /// The attribute is for runtime serializers that require it; XmlSerializer ignores it and reads
    /// the XmlElement attributes below instead.
    /// </summary>
    [System.SerializableAttribute()]
    public class NsEncryptionSettings: GroupMgmtObject{
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the object before it
        /// fills values from XML; every backing field starts as null.
        /// </summary>
        public NsEncryptionSettings() {}

        /// <summary>
        /// Stores the six arguments straight into the backing fields, so it neither checks
        /// IsImmutable nor makes any call that marks a field populated; a null argument is stored
        /// as null.
        /// </summary>
        public NsEncryptionSettings(Nullable<bool> master_key_setField, Nullable<NsEncryptionMode> modeField, Nullable<NsEncryptionScope> scopeField, Nullable<NsEncryptionCipher> cipherField, Nullable<bool> encryption_activeField, Nullable<NsEncryptionKeyManager> encryption_key_managerField) {
            this.master_key_setField = master_key_setField;
            this.modeField = modeField;
            this.scopeField = scopeField;
            this.cipherField = cipherField;
            this.encryption_activeField = encryption_activeField;
            this.encryption_key_managerField = encryption_key_managerField;
        }

        /// <summary>
        /// This constant is the key passed to IsPopulated, the argument to MissingFieldException
        /// and the label ToString prints. It repeats the ElementName text below as a separate
        /// literal, so renaming one does not rename the other.
        /// </summary>
        public readonly static string MASTER_KEY_SET = "master_key_set";
        /// <summary>
        /// IsNullable=true makes XmlSerializer write a null value as an element marked xsi:nil
        /// instead of leaving it out. Order=0 puts this element first. Once any member sets Order,
        /// XmlSerializer requires it on every serialized member, so a new property needs its own
        /// Order value.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="master_key_set", IsNullable=true, Order=0)]
        public Nullable<bool> MasterKeySet {
            get {
                // The populated check runs before the field is read. A populated field that holds
                // null returns null; an unpopulated field throws instead.
                if (!IsPopulated(MASTER_KEY_SET)) {
                    throw new MissingFieldException(MASTER_KEY_SET);
                }
                return this.master_key_setField;
            }
            set {
                // Immutability is the only guard on writes: the value itself is not checked, so
                // null is accepted.
                if (IsImmutable()) {
                    // typeof names this class rather than the runtime type, so a subclass instance
                    // still reports NsEncryptionSettings in the exception.
                    throw new ImmutableObjectException(typeof(NsEncryptionSettings).Name);
                }
                this.master_key_setField = value;
            }
        }
        /// <summary>
        /// Because the field is protected, subclasses can read and write it without the populated
        /// and immutability checks that the property applies.
        /// </summary>
        protected Nullable<bool> master_key_setField;

        public readonly static string MODE = "mode";
        [System.Xml.Serialization.XmlElementAttribute(ElementName="mode", IsNullable=true, Order=1)]
        public Nullable<NsEncryptionMode> Mode {
            get {
                if (!IsPopulated(MODE)) {
                    throw new MissingFieldException(MODE);
                }
                return this.modeField;
            }
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsEncryptionSettings).Name);
                }
                this.modeField = value;
            }
        }
        protected Nullable<NsEncryptionMode> modeField;

        public readonly static string SCOPE = "scope";
        [System.Xml.Serialization.XmlElementAttribute(ElementName="scope", IsNullable=true, Order=2)]
        public Nullable<NsEncryptionScope> Scope {
            get {
                if (!IsPopulated(SCOPE)) {
                    throw new MissingFieldException(SCOPE);
                }
                return this.scopeField;
            }
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsEncryptionSettings).Name);
                }
                this.scopeField = value;
            }
        }
        protected Nullable<NsEncryptionScope> scopeField;

        public readonly static string CIPHER = "cipher";
        [System.Xml.Serialization.XmlElementAttribute(ElementName="cipher", IsNullable=true, Order=3)]
        public Nullable<NsEncryptionCipher> Cipher {
            get {
                if (!IsPopulated(CIPHER)) {
                    throw new MissingFieldException(CIPHER);
                }
                return this.cipherField;
            }
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsEncryptionSettings).Name);
                }
                this.cipherField = value;
            }
        }
        protected Nullable<NsEncryptionCipher> cipherField;

        public readonly static string ENCRYPTION_ACTIVE = "encryption_active";
        /// <summary>
        /// This property follows the same pattern as MasterKeySet, at Order=4. Renumbering these
        /// values changes the order in which XmlSerializer writes the elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="encryption_active", IsNullable=true, Order=4)]
        public Nullable<bool> EncryptionActive {
            get {
                if (!IsPopulated(ENCRYPTION_ACTIVE)) {
                    throw new MissingFieldException(ENCRYPTION_ACTIVE);
                }
                return this.encryption_activeField;
            }
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsEncryptionSettings).Name);
                }
                this.encryption_activeField = value;
            }
        }
        protected Nullable<bool> encryption_activeField;

        public readonly static string ENCRYPTION_KEY_MANAGER = "encryption_key_manager";
        [System.Xml.Serialization.XmlElementAttribute(ElementName="encryption_key_manager", IsNullable=true, Order=5)]
        public Nullable<NsEncryptionKeyManager> EncryptionKeyManager {
            get {
                if (!IsPopulated(ENCRYPTION_KEY_MANAGER)) {
                    throw new MissingFieldException(ENCRYPTION_KEY_MANAGER);
                }
                return this.encryption_key_managerField;
            }
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsEncryptionSettings).Name);
                }
                this.encryption_key_managerField = value;
            }
        }
        protected Nullable<NsEncryptionKeyManager> encryption_key_managerField;

        /// <summary>
        /// Compares the backing fields, so comparing a record with an unpopulated field does not
        /// throw.
        /// </summary>
        public override Boolean Equals(object thatobject){
            // GetType() must match exactly, so a subclass instance never equals a base instance
            // even when all six fields agree. A null argument returns false before the cast is
            // reached.
            if(thatobject == null || GetType() != thatobject.GetType()) {
                return false;
            }
            NsEncryptionSettings that = (NsEncryptionSettings)thatobject;
            // Fields are checked in declaration order and the first mismatch returns false, so
            // later fields are not compared.
            if (!CompareBaseTypes(this.master_key_setField, that.master_key_setField)){
                return false;
            }
            if (!CompareBaseTypes(this.modeField, that.modeField)){
                return false;
            }
            if (!CompareBaseTypes(this.scopeField, that.scopeField)){
                return false;
            }
            if (!CompareBaseTypes(this.cipherField, that.cipherField)){
                return false;
            }
            if (!CompareBaseTypes(this.encryption_activeField, that.encryption_activeField)){
                return false;
            }
            if (!CompareBaseTypes(this.encryption_key_managerField, that.encryption_key_managerField)){
                return false;
            }
            return true;
        }

        /// <summary>
        /// Hashes the raw fields without the populated check, so it never throws.
        /// </summary>
        public override int GetHashCode() {
            // The anonymous type combines its members' hashes in order. Keep this member list
            // aligned with the fields that Equals compares: a field hashed here but left out of
            // Equals could give two equal records different hashes.
            return new { this.master_key_setField, this.modeField, this.scopeField, this.cipherField, this.encryption_activeField, this.encryption_key_managerField}.GetHashCode();
        }

        public override string ToString() {
            StringBuilder buffer = new StringBuilder();
            // STR_COMMA is the separator placed after each populated field except the last.
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// Each populated field is written as its name, STR_equal, the value text and
        /// FieldSeparator, except encryption_key_manager, which gets no separator. For example, if
        /// only master_key_set is populated and holds true, the output is master_key_set,
        /// STR_equal, True and one trailing separator, because that separator belongs to the first
        /// field.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator) {
            if (IsPopulated(MASTER_KEY_SET)) {
                buffer.Append(MASTER_KEY_SET);
                buffer.Append(StringConstants.STR_equal);
                // For Nullable<bool> the != null test checks HasValue. A populated field with no
                // value prints StringConstants.STR_null; otherwise it prints True or False.
                buffer.Append(master_key_setField != null ? master_key_setField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(MODE)) {
                buffer.Append(MODE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(modeField != null ? modeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(SCOPE)) {
                buffer.Append(SCOPE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(scopeField != null ? scopeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(CIPHER)) {
                buffer.Append(CIPHER);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(cipherField != null ? cipherField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(ENCRYPTION_ACTIVE)) {
                buffer.Append(ENCRYPTION_ACTIVE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(encryption_activeField != null ? encryption_activeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            // Unlike the five fields before it, this last field gets no separator after it.
            if (IsPopulated(ENCRYPTION_KEY_MANAGER)) {
                buffer.Append(ENCRYPTION_KEY_MANAGER);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(encryption_key_managerField != null ? encryption_key_managerField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }
    }
}
