/*
 * Describes one discovered group as a GroupMgmtObject that XmlSerializer reads and writes in a
 * fixed element order. The group has an id, name, version, member count, two IP strings, two
 * protocol flags and a list of NsArraySummaryInfo. Every property returns its backing field only
 * after IsPopulated confirms the field's key, and otherwise throws MissingFieldException. It
 * assigns the field only while IsImmutable is false, and otherwise throws
 * ImmutableObjectException. The static key strings bind these checks, the XML element names and
 * the ToString labels. Equals and GetHashCode bypass both checks by using the fields directly,
 * comparing the list through CompareListType, while ToString prints only populated fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Xml;

namespace PelreRix.WS.V1
{
    /// <summary>
    ///Class to model NsDiscoveredGroupInfo 
    ///</summary>
    [Serializable]
    public class NsDiscoveredGroupInfo:GroupMgmtObject
    {
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor; every field, the list
        /// included, starts out null.
        /// </summary>
        public NsDiscoveredGroupInfo() {}
        
        /// <summary>
        /// Assigns all nine arguments straight to the backing fields without the setters, so no
        /// IsImmutable check runs during construction.
        /// </summary>
        public NsDiscoveredGroupInfo(
            string idField, string nameField, string version_currentField, long? count_of_membersField, string management_ipField, string discovery_ipField, bool? iscsi_enabledField, bool? fc_enabledField, List<NsArraySummaryInfo> array_member_listField           
        )
        {
            this.idField = idField;
            this.nameField = nameField;
            this.version_currentField = version_currentField;
            this.count_of_membersField = count_of_membersField;
            this.management_ipField = management_ipField;
            this.discovery_ipField = discovery_ipField;
            this.iscsi_enabledField = iscsi_enabledField;
            this.fc_enabledField = fc_enabledField;
            // The caller's list reference is stored, not a copy, so later changes made through
            // that reference show through ArrayMemberList.
            this.array_member_listField = array_member_listField;
         
         }
         
         /// <summary>
         /// <para>Field Name: id</para>
         /// </summary>
         [XmlElement(ElementName = "id", IsNullable=true, Order=0)]
         public  string Id { 
             // A populated field holding null returns null while an unpopulated one throws, so
             // absent and null stay distinguishable to callers.
             get  {
                 if (!IsPopulated(ID))
                 {
                     // The single-string constructor makes the key the exception message, so the
                     // caller sees which field, for example "id", was absent.
                     throw new MissingFieldException(ID);
                 }
                 else return idField;
             } 
             // Only assigns the field; nothing in this setter records the key as populated.
             set  {
                if (IsImmutable())
                {
                    // typeof is fixed at compile time, so the message names NsDiscoveredGroupInfo
                    // even when the instance is a subclass.
                    throw new ImmutableObjectException(typeof(NsDiscoveredGroupInfo).Name);
                }
                idField = value;
             }
         }
         /// <summary>
         /// <para>Field Name: name</para>
         /// </summary>
         [XmlElement(ElementName = "name", IsNullable=true, Order=1)]
         public  string Name { 
             get  {
                 if (!IsPopulated(NAME))
                 {
                     throw new MissingFieldException(NAME);
                 }
                 else return nameField;
             } 
             set  {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsDiscoveredGroupInfo).Name);
                }
                nameField = value;
             }
         }
         /// <summary>
         /// <para>Field Name: version_current</para>
         /// </summary>
         [XmlElement(ElementName = "version_current", IsNullable=true, Order=2)]
         public  string VersionCurrent { 
             // The version is kept as an opaque string; nothing here parses or compares it.
             get  {
                 if (!IsPopulated(VERSION_CURRENT))
                 {
                     throw new MissingFieldException(VERSION_CURRENT);
                 }
                 else return version_currentField;
             } 
             set  {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsDiscoveredGroupInfo).Name);
                }
                version_currentField = value;
             }
         }
         /// <summary>
         /// <para>Field Name: count_of_members</para>
         /// </summary>
         [XmlElement(ElementName = "count_of_members", IsNullable=true, Order=3)]
         public  long? CountOfMembers { 
             // count_of_members is stored separately from array_member_list, and nothing in this
             // class keeps it equal to the list's Count.
             get  {
                 if (!IsPopulated(COUNT_OF_MEMBERS))
                 {
                     throw new MissingFieldException(COUNT_OF_MEMBERS);
                 }
                 else return count_of_membersField;
             } 
             set  {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsDiscoveredGroupInfo).Name);
                }
                count_of_membersField = value;
             }
         }
         /// <summary>
         /// <para>Field Name: management_ip</para>
         /// </summary>
         [XmlElement(ElementName = "management_ip", IsNullable=true, Order=4)]
         public  string ManagementIp { 
             // Both IP properties hold plain strings with no format check on either get or set.
             get  {
                 if (!IsPopulated(MANAGEMENT_IP))
                 {
                     throw new MissingFieldException(MANAGEMENT_IP);
                 }
                 else return management_ipField;
             } 
             set  {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsDiscoveredGroupInfo).Name);
                }
                management_ipField = value;
             }
         }
         /// <summary>
         /// <para>Field Name: discovery_ip</para>
         /// </summary>
         [XmlElement(ElementName = "discovery_ip", IsNullable=true, Order=5)]
         public  string DiscoveryIp { 
             get  {
                 if (!IsPopulated(DISCOVERY_IP))
                 {
                     throw new MissingFieldException(DISCOVERY_IP);
                 }
                 else return discovery_ipField;
             } 
             set  {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsDiscoveredGroupInfo).Name);
                }
                discovery_ipField = value;
             }
         }
         /// <summary>
         /// <para>Field Name: iscsi_enabled</para>
         /// </summary>
         [XmlElement(ElementName = "iscsi_enabled", IsNullable=true, Order=6)]
         public  bool? IscsiEnabled { 
             // IscsiEnabled and FcEnabled are independent bool? values; a populated null reads
             // back as null, neither true nor false.
             get  {
                 if (!IsPopulated(ISCSI_ENABLED))
                 {
                     throw new MissingFieldException(ISCSI_ENABLED);
                 }
                 else return iscsi_enabledField;
             } 
             set  {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsDiscoveredGroupInfo).Name);
                }
                iscsi_enabledField = value;
             }
         }
         /// <summary>
         /// <para>Field Name: fc_enabled</para>
         /// </summary>
         [XmlElement(ElementName = "fc_enabled", IsNullable=true, Order=7)]
         public  bool? FcEnabled { 
             get  {
                 if (!IsPopulated(FC_ENABLED))
                 {
                     throw new MissingFieldException(FC_ENABLED);
                 }
                 else return fc_enabledField;
             } 
             set  {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsDiscoveredGroupInfo).Name);
                }
                fc_enabledField = value;
             }
         }
         /// <summary>
         /// <para>Field Name: array_member_list</para>
         /// </summary>
         [XmlElement(ElementName = "array_member_list", IsNullable=true, Order=8)]
         public  List<NsArraySummaryInfo> ArrayMemberList { 
             // Returns the stored list itself, so callers can add or remove elements without
             // passing through the setter and its IsImmutable check.
             get  {
                 if (!IsPopulated(ARRAY_MEMBER_LIST))
                 {
                     throw new MissingFieldException(ARRAY_MEMBER_LIST);
                 }
                 else return array_member_listField;
             } 
             set  {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsDiscoveredGroupInfo).Name);
                }
                // Replacing the list is guarded, but the reference is stored as given, null
                // included.
                array_member_listField = value;
             }
         }
         


        #region defaultOverrides

        /// <summary>
        /// Each key equals the ElementName of its property's XmlElement attribute and is the label
        /// ToString prints; changing one without the others pulls the populated check, the XML name
        /// and the output apart.
        /// </summary>
        public static readonly string ID = "id";
        public static readonly string NAME = "name";
        public static readonly string VERSION_CURRENT = "version_current";
        public static readonly string COUNT_OF_MEMBERS = "count_of_members";
        public static readonly string MANAGEMENT_IP = "management_ip";
        public static readonly string DISCOVERY_IP = "discovery_ip";
        public static readonly string ISCSI_ENABLED = "iscsi_enabled";
        public static readonly string FC_ENABLED = "fc_enabled";
        public static readonly string ARRAY_MEMBER_LIST = "array_member_list";

        /// <summary>
        /// Field Declaration for id
        /// </summary>
        protected string idField ;
        /// <summary>
        /// Field Declaration for name
        /// </summary>
        protected string nameField ;
        /// <summary>
        /// Field Declaration for version_current
        /// </summary>
        protected string version_currentField ;
        /// <summary>
        /// Field Declaration for count_of_members
        /// </summary>
        protected long? count_of_membersField ;
        /// <summary>
        /// Field Declaration for management_ip
        /// </summary>
        protected string management_ipField ;
        /// <summary>
        /// Field Declaration for discovery_ip
        /// </summary>
        protected string discovery_ipField ;
        /// <summary>
        /// Field Declaration for iscsi_enabled
        /// </summary>
        protected bool? iscsi_enabledField ;
        /// <summary>
        /// Field Declaration for fc_enabled
        /// </summary>
        protected bool? fc_enabledField ;
        /// <summary>
        /// Field Declaration for array_member_list
        /// </summary>
        protected List<NsArraySummaryInfo> array_member_listField ;


         /// <summary>
         /// Uses the backing fields, so an unpopulated field in either object does not throw.
         /// Scalars are checked before the list, and the first mismatch stops the comparison.
         /// </summary>
         public override Boolean Equals(Object thatobject)
         {
             // Null or a different runtime type returns false here, so the cast below cannot fail.
             if (thatobject == null || (GetType() != thatobject.GetType()))
             {
                 return false;
             }
 
             NsDiscoveredGroupInfo thatobj = (NsDiscoveredGroupInfo)thatobject;
        
             // Each scalar pair goes through CompareBaseTypes in declaration order. For example,
             // with equal ids but different names, the method returns false at the name check and
             // never compares the remaining fields.
             if (!CompareBaseTypes(idField, thatobj.idField)) return false;
             if (!CompareBaseTypes(nameField, thatobj.nameField)) return false;
             if (!CompareBaseTypes(version_currentField, thatobj.version_currentField)) return false;
             if (!CompareBaseTypes(count_of_membersField, thatobj.count_of_membersField)) return false;
             if (!CompareBaseTypes(management_ipField, thatobj.management_ipField)) return false;
             if (!CompareBaseTypes(discovery_ipField, thatobj.discovery_ipField)) return false;
             if (!CompareBaseTypes(iscsi_enabledField, thatobj.iscsi_enabledField)) return false;
             if (!CompareBaseTypes(fc_enabledField, thatobj.fc_enabledField)) return false;
             // The list comparison runs last and only when all eight scalar pairs matched.
             if (!this.CompareListType(array_member_listField, thatobj.array_member_listField)) return false;

             return true;
         }

         /// <summary>
         /// Hashes the raw fields without the populated check, so it never throws. The list
         /// contributes its element count, so two lists CompareListType treats as equal hash alike.
         /// </summary>
         public override int GetHashCode()
         {
             // The anonymous type's hash combines each member's hash; its member named
             // array_member_listField holds the result of ListCountHash rather than the list
             // itself.
             return new { this.idField, this.nameField, this.version_currentField, this.count_of_membersField, this.management_ipField, this.discovery_ipField, this.iscsi_enabledField, this.fc_enabledField, array_member_listField = ListCountHash(this.array_member_listField) }.GetHashCode();
        }

         public override String ToString()
         {
             StringBuilder output = new StringBuilder();
             // Passes the comma constant as separator; appendFields fills and returns the same
             // buffer.
             appendFields(output, StringConstants.STR_COMMA);
             return output.ToString();
         }

         /// <summary>
         /// append the set fields in a given string format
         /// </summary>
         /// <param name="buffer">buffer</param>
         /// <param name="FieldSeparator">separator</param>
         /// <returns>the string with all the set fields appended</returns>

        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            // Fields are written in key order, each as key, STR_equal, value and separator. For
            // example, with id populated as "g1" and name populated as null, the output starts
            // "id", STR_equal, "g1", separator, "name", STR_equal, STR_null, separator.
            if (IsPopulated(ID))
            {
                 buffer.Append(ID); 
                 buffer.Append(StringConstants.STR_equal); 
                 // String.ToString returns the same string, so the id prints unchanged.
                 buffer.Append(this.idField!= null ? this.idField.ToString() : StringConstants.STR_null);
                 buffer.Append(FieldSeparator);
            }
            if (IsPopulated(NAME))
            {
                 buffer.Append(NAME); 
                 buffer.Append(StringConstants.STR_equal); 
                 buffer.Append(this.nameField!= null ? this.nameField.ToString() : StringConstants.STR_null);
                 buffer.Append(FieldSeparator);
            }
            if (IsPopulated(VERSION_CURRENT))
            {
                 buffer.Append(VERSION_CURRENT); 
                 buffer.Append(StringConstants.STR_equal); 
                 buffer.Append(this.version_currentField!= null ? this.version_currentField.ToString() : StringConstants.STR_null);
                 buffer.Append(FieldSeparator);
            }
            if (IsPopulated(COUNT_OF_MEMBERS))
            {
                 buffer.Append(COUNT_OF_MEMBERS); 
                 buffer.Append(StringConstants.STR_equal); 
                 // The long? is tested with HasValue and printed through its own ToString.
                 buffer.Append(count_of_membersField.HasValue ? this.count_of_membersField.ToString() : StringConstants.STR_null);
                 buffer.Append(FieldSeparator);
            }
            if (IsPopulated(MANAGEMENT_IP))
            {
                 buffer.Append(MANAGEMENT_IP); 
                 buffer.Append(StringConstants.STR_equal); 
                 buffer.Append(this.management_ipField!= null ? this.management_ipField.ToString() : StringConstants.STR_null);
                 buffer.Append(FieldSeparator);
            }
            if (IsPopulated(DISCOVERY_IP))
            {
                 buffer.Append(DISCOVERY_IP); 
                 buffer.Append(StringConstants.STR_equal); 
                 buffer.Append(this.discovery_ipField!= null ? this.discovery_ipField.ToString() : StringConstants.STR_null);
                 buffer.Append(FieldSeparator);
            }
            if (IsPopulated(ISCSI_ENABLED))
            {
                 buffer.Append(ISCSI_ENABLED); 
                 buffer.Append(StringConstants.STR_equal); 
                 // A bool? value prints as True or False.
                 buffer.Append(iscsi_enabledField.HasValue ? this.iscsi_enabledField.ToString() : StringConstants.STR_null);
                 buffer.Append(FieldSeparator);
            }
            if (IsPopulated(FC_ENABLED))
            {
                 buffer.Append(FC_ENABLED); 
                 buffer.Append(StringConstants.STR_equal); 
                 buffer.Append(fc_enabledField.HasValue ? this.fc_enabledField.ToString() : StringConstants.STR_null);
                 buffer.Append(FieldSeparator);
            }
            if (IsPopulated(ARRAY_MEMBER_LIST))
            {
                 buffer.Append(ARRAY_MEMBER_LIST); 
                 buffer.Append(StringConstants.STR_equal); 
                 // List<T>.ToString returns the type name, so the output shows the list's type
                 // rather than its elements. As the last field it gets no separator, so the output
                 // ends with one only when array_member_list is unpopulated.
                 buffer.Append(array_member_listField!= null ? this.array_member_listField.ToString() : StringConstants.STR_null);
            }
            
            return buffer;
        }

         #endregion
    }
}
