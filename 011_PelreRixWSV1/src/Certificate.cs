/*
 * Holds the attributes of a management certificate as a data object that serializes to XML
 * elements named after its key constants, in the sequence fixed by each Order value. Each property
 * getter asks the base class IsPopulated whether its key is set, and throws MissingFieldException
 * with that key when it is not. Each setter refuses changes once the base IsImmutable reports
 * true. Equals and GetHashCode skip those checks and read the backing fields directly. ToString
 * passes a comma separator to appendFields, which walks the populated keys in declaration order
 * and masks the password.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Web.Script.Serialization;
using System.Linq;
using System.Text;
using System.Xml;
using PelreRix.WS.V1;

namespace PelreRix.WS.V1
{
    /**
	* Management cert object encapsulates the attributes of the management certificate of PelreRix's
	* Certificate object is exchanged between NS-API clients and the PelreRix API server.
	*/
	[Serializable]
    public class Certificate : GroupMgmtObject
    {
        /**
        * Attribute key field definitions.
        */
        public static readonly string ID = "id";
        /// <summary>
        /// Each key string serves three purposes: it is the argument to IsPopulated, the
        /// MissingFieldException message and the label in ToString. It also matches the XmlElement
        /// name of its property, so renaming one copy without the others breaks that link.
        /// </summary>
        public static readonly string NAME = "name";
        public static readonly string SUBJECT = "subject";
        public static readonly string DNSLIST = "dnslist";
        public static readonly string IPLIST = "iplist";
        public static readonly string CERT_LIST = "cert_list";
        public static readonly string CSR = "csr";
        public static readonly string VALID_DAYS = "valid_days";
        public static readonly string INPUT = "input";
        public static readonly string PASSWORD = "password";
        public static readonly string HTTPS = "https";
        public static readonly string APIS = "apis";
        public static readonly string FORCE = "force";
        public static readonly string CHECK = "check";
        public static readonly string PKCS12 = "pkcs12";
        public static readonly string TRUSTED = "trusted";
        public static readonly string RELOAD_HTTPS = "reload_https";
        public static readonly string RELOAD_APIS = "reload_apis";




        /// <summary>
        /// The backing fields are protected, so subclasses can read or write them without the
        /// populated and immutable checks that the public properties apply.
        /// </summary>
        protected string idField;
    
        protected string nameField;
    
        protected string subjectField;
    
        protected string dnslistField;
    
        protected string iplistField;
    
        /// <summary>
        /// The list is held by reference: both the all-args constructor and the CertList setter
        /// store the caller's list, so later changes the caller makes to that list show through
        /// this object.
        /// </summary>
        protected List<NsCertData> cert_listField;
    
        protected NsCertData csrField;
    
        /// <summary>
        /// Nullable, so an absent day count stays distinct from zero; ToString prints the null
        /// marker for null and the digits otherwise, for example 365 as 365.
        /// </summary>
        protected Nullable<long> valid_daysField;
    
        protected string inputField;
    
        /// <summary>
        /// Kept as given; only ToString masks it, while the Password getter and XML serialization
        /// hand back the stored text.
        /// </summary>
        protected string passwordField;
    
        /// <summary>
        /// The Nullable&lt;bool&gt; fields from here down share one pattern: null means no value,
        /// and otherwise ToString prints True or False through Nullable&lt;bool&gt;.ToString.
        /// </summary>
        protected Nullable<bool> httpsField;
    
        protected Nullable<bool> apisField;
    
        protected Nullable<bool> forceField;
    
        protected Nullable<bool> checkField;
    
        protected Nullable<bool> pkcs12Field;
    
        protected Nullable<bool> trustedField;
    
        protected Nullable<bool> reload_httpsField;
    
        protected Nullable<bool> reload_apisField;

    
        
        /**
         * Default cstr for deserialization
         */
        public Certificate() {
        }
        /**
         * All args cstr.
         */
        public Certificate(string idField, string nameField, string subjectField, string dnslistField, string iplistField, List<NsCertData> cert_listField, NsCertData csrField, Nullable<long> valid_daysField, string inputField, string passwordField, Nullable<bool> httpsField, Nullable<bool> apisField, Nullable<bool> forceField, Nullable<bool> checkField, Nullable<bool> pkcs12Field, Nullable<bool> trustedField, Nullable<bool> reload_httpsField, Nullable<bool> reload_apisField) 
		{
            // Assigns every backing field directly instead of going through the setters, so it
            // skips the IsImmutable check and makes no call into the base class.
            this.idField = idField;
            this.nameField = nameField;
            this.subjectField = subjectField;
            this.dnslistField = dnslistField;
            this.iplistField = iplistField;
            // The list and the csr object are stored by reference, not copied.
            this.cert_listField = cert_listField;
            this.csrField = csrField;
            this.valid_daysField = valid_daysField;
            this.inputField = inputField;
            this.passwordField = passwordField;
            this.httpsField = httpsField;
            this.apisField = apisField;
            this.forceField = forceField;
            this.checkField = checkField;
            this.pkcs12Field = pkcs12Field;
            this.trustedField = trustedField;
            this.reload_httpsField = reload_httpsField;
            this.reload_apisField = reload_apisField;
		}
        

		/// <summary>
		/// XmlSerializer requires Order on all serialized members or on none, so a new property
		/// needs the next free number after 17. With IsNullable=true a null value is written as an
		/// element marked xsi:nil instead of being dropped.
		/// </summary>
		[XmlElement(ElementName ="id",IsNullable =true,Order = 0)]
        public string Id
        {
            get
            {
                // The getter never falls back to null for an unset key; a caller must know the key
                // is populated or catch MissingFieldException, whose message is the key string.
                if ( !IsPopulated(Certificate.ID) )
                {
                    throw new MissingFieldException( Certificate.ID );
                }
                return idField;
            }
            set
            {
                // The exception names the class, not the property, so the message does not say
                // which setter was refused.
                if (IsImmutable())
                    throw new  ImmutableObjectException(typeof(Certificate).Name);
                idField = value;
            }
        }

		[XmlElement(ElementName ="name",IsNullable =true,Order = 1)]
        public string Name
        {
            get
            {
                if ( !IsPopulated(Certificate.NAME) )
                {
                    throw new MissingFieldException( Certificate.NAME );
                }
                return nameField;
            }
            set
            {
                if (IsImmutable())
                    throw new  ImmutableObjectException(typeof(Certificate).Name);
                nameField = value;
            }
        }

		/// <summary>
		/// Same populated and immutable pattern as Id, keyed by SUBJECT.
		/// </summary>
		[XmlElement(ElementName ="subject",IsNullable =true,Order = 2)]
        public string Subject
        {
            get
            {
                if ( !IsPopulated(Certificate.SUBJECT) )
                {
                    throw new MissingFieldException( Certificate.SUBJECT );
                }
                return subjectField;
            }
            set
            {
                if (IsImmutable())
                    throw new  ImmutableObjectException(typeof(Certificate).Name);
                subjectField = value;
            }
        }

		/// <summary>
		/// Stored and serialized as a single string, not as a list of entries.
		/// </summary>
		[XmlElement(ElementName ="dnslist",IsNullable =true,Order = 3)]
        public string Dnslist
        {
            get
            {
                if ( !IsPopulated(Certificate.DNSLIST) )
                {
                    throw new MissingFieldException( Certificate.DNSLIST );
                }
                return dnslistField;
            }
            set
            {
                if (IsImmutable())
                    throw new  ImmutableObjectException(typeof(Certificate).Name);
                dnslistField = value;
            }
        }

		/// <summary>
		/// Also a single string, handled exactly like Dnslist.
		/// </summary>
		[XmlElement(ElementName ="iplist",IsNullable =true,Order = 4)]
        public string Iplist
        {
            get
            {
                if ( !IsPopulated(Certificate.IPLIST) )
                {
                    throw new MissingFieldException( Certificate.IPLIST );
                }
                return iplistField;
            }
            set
            {
                if (IsImmutable())
                    throw new  ImmutableObjectException(typeof(Certificate).Name);
                iplistField = value;
            }
        }

		/// <summary>
		/// The getter returns the stored list itself, so edits made to it go around this setter and
		/// its IsImmutable check.
		/// </summary>
		[XmlElement( ElementName ="cert_list", IsNullable =true, Order = 5)]
        public List<NsCertData> CertList
        {
            get
            {
                if ( !IsPopulated(Certificate.CERT_LIST) )
                {
                    throw new MissingFieldException( Certificate.CERT_LIST );
                }
                return cert_listField;
            }
            set
            {
                if (IsImmutable())
                    throw new  ImmutableObjectException(typeof(Certificate).Name);
                cert_listField = value;
            }
        }

		/// <summary>
		/// Holds one NsCertData, while CertList holds a list of the same type.
		/// </summary>
		[XmlElement(ElementName ="csr",IsNullable =true,Order = 6)]
        public NsCertData Csr
        {
            get
            {
                if ( !IsPopulated(Certificate.CSR) )
                {
                    throw new MissingFieldException( Certificate.CSR );
                }
                return csrField;
            }
            set
            {
                if (IsImmutable())
                    throw new  ImmutableObjectException(typeof(Certificate).Name);
                csrField = value;
            }
        }

		/// <summary>
		/// Even when the key is populated the value can be null, so callers should test HasValue
		/// before reading Value.
		/// </summary>
		[XmlElement(ElementName ="valid_days",IsNullable =true,Order = 7)]
        public Nullable<long> ValidDays
        {
            get
            {
                if ( !IsPopulated(Certificate.VALID_DAYS) )
                {
                    throw new MissingFieldException( Certificate.VALID_DAYS );
                }
                return valid_daysField;
            }
            set
            {
                if (IsImmutable())
                    throw new  ImmutableObjectException(typeof(Certificate).Name);
                valid_daysField = value;
            }
        }

		/// <summary>
		/// A plain string with the same getter and setter checks as the other string properties.
		/// </summary>
		[XmlElement(ElementName ="input",IsNullable =true,Order = 8)]
        public string Input
        {
            get
            {
                if ( !IsPopulated(Certificate.INPUT) )
                {
                    throw new MissingFieldException( Certificate.INPUT );
                }
                return inputField;
            }
            set
            {
                if (IsImmutable())
                    throw new  ImmutableObjectException(typeof(Certificate).Name);
                inputField = value;
            }
        }

		/// <summary>
		/// The getter returns the password unmasked; masking happens only in appendFields.
		/// </summary>
		[XmlElement(ElementName ="password",IsNullable =true,Order = 9)]
        public string Password
        {
            get
            {
                if ( !IsPopulated(Certificate.PASSWORD) )
                {
                    throw new MissingFieldException( Certificate.PASSWORD );
                }
                return passwordField;
            }
            set
            {
                if (IsImmutable())
                    throw new  ImmutableObjectException(typeof(Certificate).Name);
                passwordField = value;
            }
        }

		/// <summary>
		/// Three states reach the caller: an exception when the key is unset, null when the key is
		/// set with no value, and true or false otherwise.
		/// </summary>
		[XmlElement(ElementName ="https",IsNullable =true,Order = 10)]
        public Nullable<bool> Https
        {
            get
            {
                if ( !IsPopulated(Certificate.HTTPS) )
                {
                    throw new MissingFieldException( Certificate.HTTPS );
                }
                return httpsField;
            }
            set
            {
                if (IsImmutable())
                    throw new  ImmutableObjectException(typeof(Certificate).Name);
                httpsField = value;
            }
        }

		/// <summary>
		/// Same three-state behaviour as Https.
		/// </summary>
		[XmlElement(ElementName ="apis",IsNullable =true,Order = 11)]
        public Nullable<bool> Apis
        {
            get
            {
                if ( !IsPopulated(Certificate.APIS) )
                {
                    throw new MissingFieldException( Certificate.APIS );
                }
                return apisField;
            }
            set
            {
                if (IsImmutable())
                    throw new  ImmutableObjectException(typeof(Certificate).Name);
                apisField = value;
            }
        }

		/// <summary>
		/// Same three-state behaviour as Https.
		/// </summary>
		[XmlElement(ElementName ="force",IsNullable =true,Order = 12)]
        public Nullable<bool> Force
        {
            get
            {
                if ( !IsPopulated(Certificate.FORCE) )
                {
                    throw new MissingFieldException( Certificate.FORCE );
                }
                return forceField;
            }
            set
            {
                if (IsImmutable())
                    throw new  ImmutableObjectException(typeof(Certificate).Name);
                forceField = value;
            }
        }

		[XmlElement(ElementName ="check",IsNullable =true,Order = 13)]
        public Nullable<bool> Check
        {
            get
            {
                if ( !IsPopulated(Certificate.CHECK) )
                {
                    throw new MissingFieldException( Certificate.CHECK );
                }
                return checkField;
            }
            set
            {
                if (IsImmutable())
                    throw new  ImmutableObjectException(typeof(Certificate).Name);
                checkField = value;
            }
        }

		/// <summary>
		/// Same three-state behaviour as Https, keyed by PKCS12.
		/// </summary>
		[XmlElement(ElementName ="pkcs12",IsNullable =true,Order = 14)]
        public Nullable<bool> Pkcs12
        {
            get
            {
                if ( !IsPopulated(Certificate.PKCS12) )
                {
                    throw new MissingFieldException( Certificate.PKCS12 );
                }
                return pkcs12Field;
            }
            set
            {
                if (IsImmutable())
                    throw new  ImmutableObjectException(typeof(Certificate).Name);
                pkcs12Field = value;
            }
        }

		[XmlElement(ElementName ="trusted",IsNullable =true,Order = 15)]
        public Nullable<bool> Trusted
        {
            get
            {
                if ( !IsPopulated(Certificate.TRUSTED) )
                {
                    throw new MissingFieldException( Certificate.TRUSTED );
                }
                return trustedField;
            }
            set
            {
                if (IsImmutable())
                    throw new  ImmutableObjectException(typeof(Certificate).Name);
                trustedField = value;
            }
        }

		/// <summary>
		/// Same three-state behaviour as Https.
		/// </summary>
		[XmlElement(ElementName ="reload_https",IsNullable =true,Order = 16)]
        public Nullable<bool> ReloadHttps
        {
            get
            {
                if ( !IsPopulated(Certificate.RELOAD_HTTPS) )
                {
                    throw new MissingFieldException( Certificate.RELOAD_HTTPS );
                }
                return reload_httpsField;
            }
            set
            {
                if (IsImmutable())
                    throw new  ImmutableObjectException(typeof(Certificate).Name);
                reload_httpsField = value;
            }
        }

		[XmlElement(ElementName ="reload_apis",IsNullable =true,Order = 17)]
        public Nullable<bool> ReloadApis
        {
            get
            {
                if ( !IsPopulated(Certificate.RELOAD_APIS) )
                {
                    throw new MissingFieldException( Certificate.RELOAD_APIS );
                }
                return reload_apisField;
            }
            set
            {
                if (IsImmutable())
                    throw new  ImmutableObjectException(typeof(Certificate).Name);
                reload_apisField = value;
            }
        }


        
        /// <summary>
        /// Equality reads the fields, not the public getters, so an unpopulated field does not
        /// throw.
        /// </summary>
        public override bool Equals (object thatobject)
        {
            // Requiring the exact runtime type means a subclass instance never equals a plain
            // Certificate, which keeps the comparison symmetric in both directions.
            if ( thatobject == null || (! this.GetType().Equals(thatobject.GetType()))) return false;
            Certificate that = (Certificate)thatobject;

            // The fields are compared in declaration order, and the first mismatch returns false.
            if (! CompareBaseTypes(idField, that.idField) ) return false;
            if (! CompareBaseTypes(nameField, that.nameField) ) return false;
            if (! CompareBaseTypes(subjectField, that.subjectField) ) return false;
            if (! CompareBaseTypes(dnslistField, that.dnslistField) ) return false;
            if (! CompareBaseTypes(iplistField, that.iplistField) ) return false;
            // The list goes through CompareListType instead of CompareBaseTypes; how element order
            // and null lists count is decided by that base method.
            if (! CompareListType< NsCertData >(cert_listField, that.cert_listField) )return false;
            if (! CompareBaseTypes(csrField, that.csrField) ) return false;
            if (! CompareBaseTypes(valid_daysField, that.valid_daysField) ) return false;
            if (! CompareBaseTypes(inputField, that.inputField) ) return false;
            // The password takes part in equality, so two objects that differ only in password are
            // unequal.
            if (! CompareBaseTypes(passwordField, that.passwordField) ) return false;
            if (! CompareBaseTypes(httpsField, that.httpsField) ) return false;
            if (! CompareBaseTypes(apisField, that.apisField) ) return false;
            if (! CompareBaseTypes(forceField, that.forceField) ) return false;
            if (! CompareBaseTypes(checkField, that.checkField) ) return false;
            if (! CompareBaseTypes(pkcs12Field, that.pkcs12Field) ) return false;
            if (! CompareBaseTypes(trustedField, that.trustedField) ) return false;
            if (! CompareBaseTypes(reload_httpsField, that.reload_httpsField) ) return false;
            if (! CompareBaseTypes(reload_apisField, that.reload_apisField) ) return false;

            // Population state is not compared, so two objects with the same field values are
            // equal even if different keys are marked populated.
            return true;
        }
        
        /// <summary>
        /// The hash reads the raw fields without the populated check, so it never throws for
        /// missing keys. Equals uses the same values and the certificate list, which it compares by
        /// its contents.
        /// </summary>
        public override int GetHashCode()
        {
            // The anonymous type combines the hashes of the listed fields, so objects that Equals
            // calls equal get equal hashes. Leaving cert_listField out only makes more unequal
            // objects share a hash, for example two objects that differ only in their lists.
            return new { idField ,nameField ,subjectField ,dnslistField ,iplistField ,csrField ,valid_daysField ,inputField ,passwordField ,httpsField ,apisField ,forceField ,checkField ,pkcs12Field ,trustedField ,reload_httpsField ,reload_apisField }.GetHashCode();
        }
        
        public override String ToString()
        {
            // For example, with only id and password populated and a non-null password, the text
            // is id, the equal constant, the id value, a comma, password, the equal constant, four
            // asterisks and a trailing comma.
            StringBuilder buffer = new StringBuilder ();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// Returns the buffer it was given. Each populated key adds its name, STR_equal, its value
        /// and the separator, but reload_apis adds no separator. The text therefore ends with a
        /// separator whenever some key is populated and reload_apis is not, and it is empty when no
        /// key is populated.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            // Only the key check decides inclusion: a populated field holding null still appears,
            // with the STR_null constant as its value, while an unpopulated one is left out
            // entirely.
            if ( IsPopulated(Certificate.ID) )
            {
                buffer.Append(Certificate.ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(idField != null ? idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if ( IsPopulated(Certificate.NAME) )
            {
                buffer.Append(Certificate.NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(nameField != null ? nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if ( IsPopulated(Certificate.SUBJECT) )
            {
                buffer.Append(Certificate.SUBJECT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(subjectField != null ? subjectField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if ( IsPopulated(Certificate.DNSLIST) )
            {
                buffer.Append(Certificate.DNSLIST);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(dnslistField != null ? dnslistField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if ( IsPopulated(Certificate.IPLIST) )
            {
                buffer.Append(Certificate.IPLIST);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(iplistField != null ? iplistField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if ( IsPopulated(Certificate.CERT_LIST) )
            {
                buffer.Append(Certificate.CERT_LIST);
                buffer.Append(StringConstants.STR_equal);
                // List<T> keeps object.ToString, so this appends the list's type name, not its
                // elements.
                buffer.Append(cert_listField != null ? cert_listField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if ( IsPopulated(Certificate.CSR) )
            {
                buffer.Append(Certificate.CSR);
                buffer.Append(StringConstants.STR_equal);
                // The csr text comes from NsCertData's own ToString.
                buffer.Append(csrField != null ? csrField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if ( IsPopulated(Certificate.VALID_DAYS) )
            {
                buffer.Append(Certificate.VALID_DAYS);
                buffer.Append(StringConstants.STR_equal);
                // Nullable fields are tested with HasValue instead of a null check; a set value
                // prints through Nullable.ToString, for example 30 as 30.
                buffer.Append(valid_daysField.HasValue ? valid_daysField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if ( IsPopulated(Certificate.INPUT) )
            {
                buffer.Append(Certificate.INPUT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(inputField != null ? inputField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if ( IsPopulated(Certificate.PASSWORD) )
            {
                buffer.Append(Certificate.PASSWORD);
                buffer.Append(StringConstants.STR_equal);
                // The password text is never appended: any non-null value, empty or long, becomes
                // the same four asterisks.
                buffer.Append(passwordField != null ? "****" : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if ( IsPopulated(Certificate.HTTPS) )
            {
                buffer.Append(Certificate.HTTPS);
                buffer.Append(StringConstants.STR_equal);
                // A set flag prints as True or False.
                buffer.Append(httpsField.HasValue ? httpsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if ( IsPopulated(Certificate.APIS) )
            {
                buffer.Append(Certificate.APIS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(apisField.HasValue ? apisField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if ( IsPopulated(Certificate.FORCE) )
            {
                buffer.Append(Certificate.FORCE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(forceField.HasValue ? forceField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if ( IsPopulated(Certificate.CHECK) )
            {
                buffer.Append(Certificate.CHECK);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(checkField.HasValue ? checkField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if ( IsPopulated(Certificate.PKCS12) )
            {
                buffer.Append(Certificate.PKCS12);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(pkcs12Field.HasValue ? pkcs12Field.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if ( IsPopulated(Certificate.TRUSTED) )
            {
                buffer.Append(Certificate.TRUSTED);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(trustedField.HasValue ? trustedField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if ( IsPopulated(Certificate.RELOAD_HTTPS) )
            {
                buffer.Append(Certificate.RELOAD_HTTPS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(reload_httpsField.HasValue ? reload_httpsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if ( IsPopulated(Certificate.RELOAD_APIS) )
            {
                buffer.Append(Certificate.RELOAD_APIS);
                buffer.Append(StringConstants.STR_equal);
                // The final key appends no separator after its value.
                buffer.Append(reload_apisField.HasValue ? reload_apisField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }
    }
}
