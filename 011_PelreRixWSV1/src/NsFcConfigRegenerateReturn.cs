/*
 * Holds a list of NsArrayFcConfig entries plus two strings, group_leader_array and id, each mapped
 * to an XML element in that order. Getters throw MissingFieldException for fields the base class
 * does not report as populated. Setters throw ImmutableObjectException once the object is
 * immutable. Equals compares the list through CompareListType and the strings through
 * CompareBaseTypes, GetHashCode reduces the list through ListCountHash, and ToString prints only
 * populated fields.
 */
namespace PelreRix.WS.V1 {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;
    using Microsoft.CSharp;
    using PelreRix.WS;
    using PelreRix.WS.V1;

    [System.SerializableAttribute()]
    public class NsFcConfigRegenerateReturn: GroupMgmtObject{
        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create the object before reading
        /// its elements.
        /// </summary>
        public NsFcConfigRegenerateReturn() {}

        /// <summary>
        /// Keeps the caller's list reference rather than a copy, so later changes the caller makes
        /// to that list appear in this record.
        /// </summary>
        public NsFcConfigRegenerateReturn(List<NsArrayFcConfig> array_listField, String group_leader_arrayField, String idField) {
            this.array_listField = array_listField;
            this.group_leader_arrayField = group_leader_arrayField;
            this.idField = idField;
        }

        public readonly static string ARRAY_LIST = "array_list";
        /// <summary>
        /// On a List property, XmlElement makes XmlSerializer write each item as its own array_list
        /// element, with no wrapping element around them.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="array_list", IsNullable=true, Order=0)]
        public List<NsArrayFcConfig> ArrayList {
            get {
                if (!IsPopulated(ARRAY_LIST)) {
                    throw new MissingFieldException(ARRAY_LIST);
                }
                // The stored list itself is returned, so adding or removing items through it
                // changes this record without passing through the setter's immutability check.
                return this.array_listField;
            }
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsFcConfigRegenerateReturn).Name);
                }
                // A null list is accepted here, and ToString later prints it as STR_null.
                this.array_listField = value;
            }
        }
        protected List<NsArrayFcConfig> array_listField;

        public readonly static string GROUP_LEADER_ARRAY = "group_leader_array";
        [System.Xml.Serialization.XmlElementAttribute(ElementName="group_leader_array", IsNullable=true, Order=1)]
        public String GroupLeaderArray {
            get {
                if (!IsPopulated(GROUP_LEADER_ARRAY)) {
                    throw new MissingFieldException(GROUP_LEADER_ARRAY);
                }
                return this.group_leader_arrayField;
            }
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsFcConfigRegenerateReturn).Name);
                }
                this.group_leader_arrayField = value;
            }
        }
        protected String group_leader_arrayField;

        public readonly static string ID = "id";
        [System.Xml.Serialization.XmlElementAttribute(ElementName="id", IsNullable=true, Order=2)]
        public String Id {
            get {
                if (!IsPopulated(ID)) {
                    throw new MissingFieldException(ID);
                }
                return this.idField;
            }
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsFcConfigRegenerateReturn).Name);
                }
                this.idField = value;
            }
        }
        protected String idField;

        public override Boolean Equals(object thatobject){
            // An exact runtime type match is required; a null argument or a subclass instance
            // returns false.
            if(thatobject == null || GetType() != thatobject.GetType()) {
                return false;
            }
            NsFcConfigRegenerateReturn that = (NsFcConfigRegenerateReturn)thatobject;
            // Lists are compared with CompareListType rather than CompareBaseTypes; the fields are
            // read, so an unpopulated list does not throw.
            if (!CompareListType<NsArrayFcConfig>(this.array_listField,that.array_listField)){
                return false;
            }
            // This check is reached only after the lists have matched, because the list comparison
            // returns false first.
            if (!CompareBaseTypes(this.group_leader_arrayField, that.group_leader_arrayField)){
                return false;
            }
            if (!CompareBaseTypes(this.idField, that.idField)){
                return false;
            }
            return true;
        }

        public override int GetHashCode() {
            // Hashes the list by its element count, so two records whose lists have equal contents
            // but are different instances hash alike.
            return new { array_listField = ListCountHash(this.array_listField), this.group_leader_arrayField, this.idField}.GetHashCode();
        }

        public override string ToString() {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator) {
            if (IsPopulated(ARRAY_LIST)) {
                buffer.Append(ARRAY_LIST);
                buffer.Append(StringConstants.STR_equal);
                // List<T> does not override ToString, so this prints the list's type name rather
                // than its items.
                buffer.Append(array_listField != null ? array_listField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(GROUP_LEADER_ARRAY)) {
                buffer.Append(GROUP_LEADER_ARRAY);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(group_leader_arrayField != null ? group_leader_arrayField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(ID)) {
                buffer.Append(ID);
                buffer.Append(StringConstants.STR_equal);
                // As the last field, id gets no separator after it; if id is unpopulated, the
                // output ends with the separator left by an earlier field.
                buffer.Append(idField != null ? idField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }
    }
}
