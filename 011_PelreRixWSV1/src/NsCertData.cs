/*
 * Holds six optional values, five strings and one nullable flag, each behind a getter and a
 * setter. The getter throws MissingFieldException for an unpopulated key, and the setter throws
 * ImmutableObjectException once the object is immutable. XML serialization writes them in the
 * fixed order description, subject, dnslist, iplist, trusted, pem_text. ToString lists only the
 * populated values, while Equals and GetHashCode compare and hash all six raw fields regardless of
 * populated state.
 */
using System;
using System.Text;
using System.Xml.Serialization;
namespace PelreRix.WS.V1
{
    [Serializable]
    public class NsCertData:GroupMgmtObject
    {
        /// <summary>
        /// Each name constant has the same text as its property's ElementName. It doubles as the
        /// IsPopulated key, the exception message and the ToString label, so the three stay in step
        /// only while the spellings match.
        /// </summary>
        public static readonly string DESCRIPTION = "description";
        protected string descriptionField;
        public static readonly string SUBJECT = "subject";
        protected string subjectField;
        /// <summary>
        /// dnslist and iplist are each held as one string, not a collection. Nothing here splits or
        /// checks their contents.
        /// </summary>
        public static readonly string DNSLIST = "dnslist";
        protected string dnslistField;
        public static readonly string IPLIST = "iplist";
        protected string iplistField;
        public static readonly string TRUSTED = "trusted";
        /// <summary>
        /// Nullable bool gives three states: true, false or no value. Once TRUSTED is populated,
        /// the getter can return any of them.
        /// </summary>
        protected System.Nullable<bool>  trustedField;
        public static readonly string PEM_TEXT = "pem_text";
        /// <summary>
        /// pem_text is kept as an unparsed string. Nothing in this class decodes or validates it.
        /// </summary>
        protected string pem_textField;

        public NsCertData() { }
        /// <summary>
        /// Assigns the six fields directly, bypassing the setters and their immutability check. The
        /// four adjacent string parameters mean swapped arguments still compile, so callers must
        /// follow the declared order, which matches Order 0 to 5.
        /// </summary>
        public NsCertData(string descriptionField, 
                 string subjectField, 
                 string dnslistField, 
                 string iplistField, 
                 System.Nullable< bool>  trustedField, 
                 string pem_textField)
        {
            this.descriptionField = descriptionField;
            this.subjectField = subjectField;
            this.dnslistField = dnslistField;
            this.iplistField = iplistField;
            this.trustedField = trustedField;
            this.pem_textField = pem_textField;
        }
        /// <summary>
        /// Order places description first in the serialized XML. IsNullable = true writes a null
        /// string as an xsi:nil element rather than omitting it.
        /// </summary>
        [XmlElement(ElementName = "description", IsNullable = true, Order = 0)]
         public  string Description
        {
            get
            {
                if (!IsPopulated(DESCRIPTION))
                {
                    throw new MissingFieldException(DESCRIPTION);
                }
                return descriptionField ;
            }
            
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsCertData).Name);
                }
                this.descriptionField = value;
            }
        }
        
        [XmlElement(ElementName = "subject", IsNullable = true, Order = 1)]
         public  string Subject
        {
            get
            {
                if (!IsPopulated(SUBJECT))
                {
                    throw new MissingFieldException(SUBJECT);
                }
                return subjectField ;
            }
            
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsCertData).Name);
                }
                this.subjectField = value;
            }
        }
        
        [XmlElement(ElementName = "dnslist", IsNullable = true, Order = 2)]
         public  string Dnslist
        {
            get
            {
                if (!IsPopulated(DNSLIST))
                {
                    throw new MissingFieldException(DNSLIST);
                }
                return dnslistField ;
            }
            
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsCertData).Name);
                }
                this.dnslistField = value;
            }
        }
        
        [XmlElement(ElementName = "iplist", IsNullable = true, Order = 3)]
         public  string Iplist
        {
            get
            {
                if (!IsPopulated(IPLIST))
                {
                    throw new MissingFieldException(IPLIST);
                }
                return iplistField ;
            }
            
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsCertData).Name);
                }
                this.iplistField = value;
            }
        }
        
        [XmlElement(ElementName = "trusted", IsNullable = true, Order = 4)]
         public  System.Nullable< bool>  Trusted
        {
            get
            {
                // A populated TRUSTED with no value returns null. A caller that casts the result
                // straight to bool would then get an InvalidOperationException.
                if (!IsPopulated(TRUSTED))
                {
                    throw new MissingFieldException(TRUSTED);
                }
                return trustedField ;
            }
            
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsCertData).Name);
                }
                this.trustedField = value;
            }
        }
        
        [XmlElement(ElementName = "pem_text", IsNullable = true, Order = 5)]
         public  string PemText
        {
            get
            {
                if (!IsPopulated(PEM_TEXT))
                {
                    throw new MissingFieldException(PEM_TEXT);
                }
                return pem_textField ;
            }
            
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsCertData).Name);
                }
                this.pem_textField = value;
            }
        }


        /// <summary>
        /// Requires the exact runtime type, so a subclass instance with the same six values is
        /// still unequal. Fields are checked in declaration order and the first mismatch returns
        /// false.
        /// </summary>
        public override bool Equals(Object thatobject)
        {
            if (thatobject == null ||
                this.GetType() != thatobject.GetType())
            {
                return false;
            }
            NsCertData that = (NsCertData) thatobject;
            // All six fields are read directly, so an unpopulated field on either side does not
            // throw out of Equals.
            if (!(CompareBaseTypes( (Object) this.descriptionField , (Object) that.descriptionField))) 
            { 
                return false;
            }
            if (!(CompareBaseTypes( (Object) this.subjectField , (Object) that.subjectField))) 
            { 
                return false;
            }
            if (!(CompareBaseTypes( (Object) this.dnslistField , (Object) that.dnslistField))) 
            { 
                return false;
            }
            if (!(CompareBaseTypes( (Object) this.iplistField , (Object) that.iplistField))) 
            { 
                return false;
            }
            // The nullable flag is boxed before comparison. When it has no value it becomes null,
            // so two unset trusted fields are compared as null against null.
            if (!(CompareBaseTypes( (Object) this.trustedField , (Object) that.trustedField))) 
            { 
                return false;
            }
            if (!(CompareBaseTypes( (Object) this.pem_textField , (Object) that.pem_textField))) 
            { 
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// The six fields become members of an anonymous object whose hash combines each member's
        /// value hash. A long pem_text string is therefore hashed in full on every call, and any
        /// setter call changes the result.
        /// </summary>
        public override int GetHashCode()
        {
            return new { descriptionField, 
                        subjectField, 
                        dnslistField, 
                        iplistField, 
                        trustedField, 
                        pem_textField }.GetHashCode();
        }
        
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder();
            appendFields(sb, StringConstants.STR_COMMA);
            return sb.ToString();
        }
        
        /// <summary>
        /// Appends name, STR_equal and value for each populated field in declaration order, with a
        /// separator after every entry except pem_text. Example: only description = "a" and trusted
        /// = true populated gives description, STR_equal, a, separator, trusted, STR_equal, True,
        /// separator, ending on a separator because pem_text is skipped.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            
            if (IsPopulated(DESCRIPTION))
            {
                buffer.Append(DESCRIPTION);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(descriptionField != null ? descriptionField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(SUBJECT))
            {
                buffer.Append(SUBJECT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(subjectField != null ? subjectField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(DNSLIST))
            {
                buffer.Append(DNSLIST);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(dnslistField != null ? dnslistField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(IPLIST))
            {
                buffer.Append(IPLIST);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(iplistField != null ? iplistField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(TRUSTED))
            {
                buffer.Append(TRUSTED);
                buffer.Append(StringConstants.STR_equal);
                // Nullable<bool> prints through bool.ToString as True or False with a capital
                // first letter. A populated field with no value prints STR_null instead.
                buffer.Append(trustedField != null ? trustedField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(PEM_TEXT))
            {
                buffer.Append(PEM_TEXT);
                buffer.Append(StringConstants.STR_equal);
                // pem_text is appended as it stands, so any line breaks it holds appear unchanged
                // in the ToString output.
                buffer.Append(pem_textField != null ? pem_textField.ToString() : StringConstants.STR_null);
            }
            
            return buffer;
        }
    }
}
