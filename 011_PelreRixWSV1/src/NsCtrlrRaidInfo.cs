/*
 * Holds five optional RAID values for a controller as a GroupMgmtObject that XmlSerializer can
 * read and write in a fixed element order. Each public property guards its backing field in two
 * ways. A read throws MissingFieldException unless IsPopulated reports the field's key, and a
 * write throws ImmutableObjectException once IsImmutable is true. The static key strings tie those
 * checks, the XML element names and the ToString labels together. Equals and GetHashCode work on
 * the raw fields and skip both checks, while ToString lists only the fields IsPopulated reports.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Xml;

namespace PelreRix.WS.V1
{
    /// <summary>
    ///Class to model NsCtrlrRaidInfo 
    ///</summary>
    [Serializable]
    public class NsCtrlrRaidInfo:GroupMgmtObject
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the object before it
        /// sets properties; every field starts out null here.
        /// </summary>
        public NsCtrlrRaidInfo() {}
        
        /// <summary>
        /// Copies each argument straight into its backing field without going through the property
        /// setters, so no IsImmutable check runs during construction.
        /// </summary>
        public NsCtrlrRaidInfo(
            long? raid_idField, string raid_typeField, long? max_copiesField, long? cur_copiesField, bool? is_resyncingField           
        )
        {
            // Values are stored as given, null included.
            this.raid_idField = raid_idField;
            this.raid_typeField = raid_typeField;
            this.max_copiesField = max_copiesField;
            this.cur_copiesField = cur_copiesField;
            this.is_resyncingField = is_resyncingField;
         
         }
         
         /// <summary>
         /// <para>Field Name: raid_id</para>
         /// </summary>
         [XmlElement(ElementName = "raid_id", IsNullable=true, Order=0)]
         public  long? RaidId { 
             // Reading an unpopulated field throws instead of returning null, so a null result
             // means the field was populated with null. XmlSerializer calls this getter when it
             // serializes, so the same check applies there.
             get  {
                 if (!IsPopulated(RAID_ID))
                 {
                     // The single-string constructor makes the key the exception message, so the
                     // caller sees which field, for example "raid_id", was absent.
                     throw new MissingFieldException(RAID_ID);
                 }
                 else return raid_idField;
             } 
             // The setter only assigns the backing field; nothing in it records the key as
             // populated, so whether a later get succeeds depends on how IsPopulated decides.
             set  {
                if (IsImmutable())
                {
                    // typeof is fixed at compile time, so the message names NsCtrlrRaidInfo even
                    // when the instance is a subclass.
                    throw new ImmutableObjectException(typeof(NsCtrlrRaidInfo).Name);
                }
                raid_idField = value;
             }
         }
         /// <summary>
         /// <para>Field Name: raid_type</para>
         /// </summary>
         [XmlElement(ElementName = "raid_type", IsNullable=true, Order=1)]
         public  string RaidType { 
             get  {
                 if (!IsPopulated(RAID_TYPE))
                 {
                     throw new MissingFieldException(RAID_TYPE);
                 }
                 else return raid_typeField;
             } 
             set  {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsCtrlrRaidInfo).Name);
                }
                raid_typeField = value;
             }
         }
         /// <summary>
         /// <para>Field Name: max_copies</para>
         /// </summary>
         [XmlElement(ElementName = "max_copies", IsNullable=true, Order=2)]
         public  long? MaxCopies { 
             get  {
                 if (!IsPopulated(MAX_COPIES))
                 {
                     throw new MissingFieldException(MAX_COPIES);
                 }
                 else return max_copiesField;
             } 
             set  {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsCtrlrRaidInfo).Name);
                }
                max_copiesField = value;
             }
         }
         /// <summary>
         /// <para>Field Name: cur_copies</para>
         /// </summary>
         [XmlElement(ElementName = "cur_copies", IsNullable=true, Order=3)]
         public  long? CurCopies { 
             get  {
                 if (!IsPopulated(CUR_COPIES))
                 {
                     throw new MissingFieldException(CUR_COPIES);
                 }
                 else return cur_copiesField;
             } 
             set  {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsCtrlrRaidInfo).Name);
                }
                cur_copiesField = value;
             }
         }
         /// <summary>
         /// <para>Field Name: is_resyncing</para>
         /// </summary>
         [XmlElement(ElementName = "is_resyncing", IsNullable=true, Order=4)]
         public  bool? IsResyncing { 
             get  {
                 if (!IsPopulated(IS_RESYNCING))
                 {
                     throw new MissingFieldException(IS_RESYNCING);
                 }
                 else return is_resyncingField;
             } 
             set  {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsCtrlrRaidInfo).Name);
                }
                is_resyncingField = value;
             }
         }
         


        #region defaultOverrides

        /// <summary>
        /// Each key equals the ElementName of its property's XmlElement attribute and is also the
        /// label ToString prints; renaming one without the others pulls the populated check, the
        /// XML name and the output apart.
        /// </summary>
        public static readonly string RAID_ID = "raid_id";
        public static readonly string RAID_TYPE = "raid_type";
        public static readonly string MAX_COPIES = "max_copies";
        public static readonly string CUR_COPIES = "cur_copies";
        public static readonly string IS_RESYNCING = "is_resyncing";

        /// <summary>
        /// Field Declaration for raid_id
        /// </summary>
        protected long? raid_idField ;
        /// <summary>
        /// Field Declaration for raid_type
        /// </summary>
        protected string raid_typeField ;
        /// <summary>
        /// Field Declaration for max_copies
        /// </summary>
        protected long? max_copiesField ;
        /// <summary>
        /// Field Declaration for cur_copies
        /// </summary>
        protected long? cur_copiesField ;
        /// <summary>
        /// Field Declaration for is_resyncing
        /// </summary>
        protected bool? is_resyncingField ;


         /// <summary>
         /// Compares the backing fields, so comparing an object that has an unpopulated field does
         /// not throw. The exact type check means a subclass instance never equals a base instance.
         /// </summary>
         public override Boolean Equals(Object thatobject)
         {
             // Null or any other runtime type returns false here, so the cast below cannot fail.
             if (thatobject == null || (GetType() != thatobject.GetType()))
             {
                 return false;
             }
 
             NsCtrlrRaidInfo thatobj = (NsCtrlrRaidInfo)thatobject;
        
             // Fields are compared in declaration order and the first mismatch returns at once.
             if (!CompareBaseTypes(raid_idField, thatobj.raid_idField)) return false;
             if (!CompareBaseTypes(raid_typeField, thatobj.raid_typeField)) return false;
             if (!CompareBaseTypes(max_copiesField, thatobj.max_copiesField)) return false;
             if (!CompareBaseTypes(cur_copiesField, thatobj.cur_copiesField)) return false;
             if (!CompareBaseTypes(is_resyncingField, thatobj.is_resyncingField)) return false;

             return true;
         }

         public override int GetHashCode()
         {
             // The anonymous type's hash combines each member's default hash, so objects with the
             // same five field values hash alike; it never calls IsPopulated and so never throws.
             return new { this.raid_idField, this.raid_typeField, this.max_copiesField, this.cur_copiesField, this.is_resyncingField }.GetHashCode();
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
            // Fields are written in key order, each as key, STR_equal, value and then separator.
            // For example, with only raid_id populated as 5 the result is "raid_id", STR_equal,
            // "5", followed by the separator.
            if (IsPopulated(RAID_ID))
            {
                 buffer.Append(RAID_ID); 
                 buffer.Append(StringConstants.STR_equal); 
                 // A populated field holding null prints STR_null, which keeps it distinct from an
                 // unpopulated field, which prints nothing at all.
                 buffer.Append(raid_idField.HasValue ? this.raid_idField.ToString() : StringConstants.STR_null);
                 buffer.Append(FieldSeparator);
            }
            if (IsPopulated(RAID_TYPE))
            {
                 buffer.Append(RAID_TYPE); 
                 buffer.Append(StringConstants.STR_equal); 
                 buffer.Append(this.raid_typeField!= null ? this.raid_typeField.ToString() : StringConstants.STR_null);
                 buffer.Append(FieldSeparator);
            }
            if (IsPopulated(MAX_COPIES))
            {
                 buffer.Append(MAX_COPIES); 
                 buffer.Append(StringConstants.STR_equal); 
                 buffer.Append(max_copiesField.HasValue ? this.max_copiesField.ToString() : StringConstants.STR_null);
                 buffer.Append(FieldSeparator);
            }
            if (IsPopulated(CUR_COPIES))
            {
                 buffer.Append(CUR_COPIES); 
                 buffer.Append(StringConstants.STR_equal); 
                 buffer.Append(cur_copiesField.HasValue ? this.cur_copiesField.ToString() : StringConstants.STR_null);
                 buffer.Append(FieldSeparator);
            }
            if (IsPopulated(IS_RESYNCING))
            {
                 buffer.Append(IS_RESYNCING); 
                 buffer.Append(StringConstants.STR_equal); 
                 // The last field gets no separator, so the output ends with one only when
                 // is_resyncing is unpopulated; a bool? value prints as True or False.
                 buffer.Append(is_resyncingField.HasValue ? this.is_resyncingField.ToString() : StringConstants.STR_null);
            }
            
            return buffer;
        }

         #endregion
    }
}
