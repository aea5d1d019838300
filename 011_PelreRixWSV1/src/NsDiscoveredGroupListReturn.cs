using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Xml;

namespace PelreRix.WS.V1
{
    /// <summary>
    ///Class to model NsDiscoveredGroupListReturn 
    ///</summary>
    [Serializable]
    public class NsDiscoveredGroupListReturn:GroupMgmtObject
    {
        public NsDiscoveredGroupListReturn() {}
        
        /// <summary>
        /// The list is kept by reference, so freezing does not stop changes to its contents.
        /// </summary>
        public NsDiscoveredGroupListReturn(
            List<NsDiscoveredGroupInfo> discovered_group_listField           
        )
        {
            this.discovered_group_listField = discovered_group_listField;
         
         }
         
         /// <summary>
         /// <para>Field Name: discovered_group_list</para>
         /// </summary>
         [XmlElement(ElementName = "discovered_group_list", IsNullable=true, Order=0)]
         public  List<NsDiscoveredGroupInfo> DiscoveredGroupList { 
             // Throws MissingFieldException when the list was never populated. A populated null
             // list is returned as null.
             get  {
                 if (!IsPopulated(DISCOVERED_GROUP_LIST))
                 {
                     throw new MissingFieldException(DISCOVERED_GROUP_LIST);
                 }
                 else return discovered_group_listField;
             } 
             set  {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsDiscoveredGroupListReturn).Name);
                }
                discovered_group_listField = value;
             }
         }
         


        #region defaultOverrides

        /// <summary>
        /// This name is used as the XML element name, the IsPopulated key and the ToString label.
        /// </summary>
        public static readonly string DISCOVERED_GROUP_LIST = "discovered_group_list";

        /// <summary>
        /// Field Declaration for discovered_group_list
        /// </summary>
        protected List<NsDiscoveredGroupInfo> discovered_group_listField ;


         /// <summary>
         /// Reads the backing field, so an unpopulated list on either side does not throw. The
         /// lists are compared through CompareListType.
         /// </summary>
         public override Boolean Equals(Object thatobject)
         {
             if (thatobject == null || (GetType() != thatobject.GetType()))
             {
                 return false;
             }
 
             NsDiscoveredGroupListReturn thatobj = (NsDiscoveredGroupListReturn)thatobject;
        
             if (!this.CompareListType(discovered_group_listField, thatobj.discovered_group_listField)) return false;

             return true;
         }

         /// <summary>
         /// Hashes the list's element count, so two lists that CompareListType treats as equal
         /// hash alike.
         /// </summary>
         public override int GetHashCode()
         {
             return new { discovered_group_listField = ListCountHash(this.discovered_group_listField) }.GetHashCode();
        }

         public override String ToString()
         {
             StringBuilder output = new StringBuilder();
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
            // Prints List.ToString, which gives the type name rather than the groups. The output
            // is empty when the list is unpopulated.
            if (IsPopulated(DISCOVERED_GROUP_LIST))
            {
                 buffer.Append(DISCOVERED_GROUP_LIST); 
                 buffer.Append(StringConstants.STR_equal); 
                 buffer.Append(discovered_group_listField!= null ? this.discovered_group_listField.ToString() : StringConstants.STR_null);
            }
            
            return buffer;
        }

         #endregion
    }
}
