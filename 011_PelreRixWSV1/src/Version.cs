/*
 * Holds a name and a software version string as one record for XML serialization, guarded the same
 * way as UserPolicy. Each getter throws MissingFieldException when IsPopulated rejects the field's
 * key, and each setter throws ImmutableObjectException when IsImmutable is true. Equals,
 * GetHashCode and ToString work on the two backing fields and skip those guards.
 */
using System;
using System.Text;

namespace PelreRix.WS.V1
{
    [Serializable]
    public class Version : PelreRix.WS.GroupMgmtObject
    {
              
        /// <summary>
        /// XmlSerializer uses this parameterless constructor; both fields start as null.
        /// </summary>
        public Version()
        {}

        /// <summary>
        /// Sets both fields directly, so the setters' immutability check does not run during
        /// construction.
        /// </summary>
        public Version(
             string nameField
            , string software_versionField
            )
        {
            this.nameField = nameField;
            this.software_versionField = software_versionField;
        }


        protected string nameField;

        /// <summary>
        /// Key shared by IsPopulated, MissingFieldException and the ToString label, equal to the
        /// XML element name.
        /// </summary>
        public static readonly string NAME = "name";
        [System.Xml.Serialization.XmlElement(ElementName = "name", IsNullable = true, Order = 0)]
        public string Name
        {
            get
            {
                                // Only an unpopulated name throws; a populated null is returned as
                                // null.
                                if (!IsPopulated(NAME))
                {
                    throw new MissingFieldException(NAME);
                }

                return nameField;
            }
            set
            {
                // Checked before assignment, so a rejected set leaves nameField unchanged.
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(PelreRix.WS.V1.Version).Name);
                }
               
               
                   
                nameField = value;
                               
            }
        }
        protected string software_versionField;

        public static readonly string SOFTWARE_VERSION = "software_version";
        [System.Xml.Serialization.XmlElement(ElementName = "software_version", IsNullable = true, Order = 1)]
        public string SoftwareVersion
        {
            get
            {
                                if (!IsPopulated(SOFTWARE_VERSION))
                {
                    throw new MissingFieldException(SOFTWARE_VERSION);
                }

                return software_versionField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(PelreRix.WS.V1.Version).Name);
                }
               
               
                   
                software_versionField = value;
                               
            }
        }        

        /// <summary>
        /// Uses the backing fields, so an unpopulated name or software_version does not make this
        /// throw.
        /// </summary>
        public override bool Equals(System.Object thatobject)
        {
            // Exact type match, so a subclass instance is never equal to a plain Version.
            if (thatobject == null || this.GetType() != thatobject.GetType())
            {
                return false;
            }


            PelreRix.WS.V1.Version myobj = (PelreRix.WS.V1.Version)thatobject;

                        
            // CompareBaseTypes in the base class decides how strings, including nulls, match.
            if (!CompareBaseTypes( nameField, myobj.nameField ))
            {                
                return false;
            }                       
            if (!CompareBaseTypes( this.software_versionField, myobj.software_versionField ))
            {                
                return false;
            }                
                        
            return true;
        }
 
        /// <summary>
        /// Built from the raw fields, so it works even when fields are unpopulated.
        /// </summary>
        public override int GetHashCode()
        {
            // Combines both string hashes through an anonymous type, so two objects with equal
            // strings in both fields hash alike.
            return new
            {
                 nameField
                , software_versionField
            }.GetHashCode();
        }

        public override System.String ToString()
        {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// The name entry is followed by the separator and software_version is not, so with only
        /// name populated the text ends with a separator.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {            
            if (IsPopulated(NAME))
            {
                buffer.Append(NAME);
                buffer.Append(StringConstants.STR_equal);
                // A populated null name prints as STR_null, while an unpopulated name is left out.
                buffer.Append( this.nameField != null ? this.nameField.ToString() : StringConstants.STR_null );
                buffer.Append(FieldSeparator);
            }                        
            if (IsPopulated(SOFTWARE_VERSION))
            {
                buffer.Append(SOFTWARE_VERSION);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append( this.software_versionField != null ? this.software_versionField.ToString() : StringConstants.STR_null );
            }            
            return buffer;
        }
    }
}
