/*
 * Groups the support password entries of one array: the array's name, serial and model, a blob
 * count, and a list of NsSupportPasswordObject entries. Each property setter throws
 * ImmutableObjectException while IsImmutable is true, and each getter throws MissingFieldException
 * unless IsPopulated reports its key. Equality, hashing and ToString read the backing fields, so
 * they work on partly populated objects. The list needs separate handling in Equals and
 * GetHashCode.
 */
namespace PelreRix.WS.V1
{
	using System;
	using System.Xml.Schema;
	using System.Xml.Serialization;
	using System.Text;
	using System.Collections.Generic;
	using System.Web;
	using PelreRix.WS;
	using PelreRix.WS.V1;

	/// <summary>Array of Support password blobs</summary>

    [Serializable()]
    public class NsSupportPasswordArray : GroupMgmtObject
    {
        /// <summary>
        /// Key strings match the XML element names and serve as the IsPopulated keys and ToString
        /// labels.
        /// </summary>
        public static readonly string ARRAY_NAME = "array_name";
        protected  string array_nameField = default(string);
        public static readonly string ARRAY_SN = "array_sn";
        protected  string array_snField = default(string);
        public static readonly string MODEL = "model";
        protected  string modelField = default(string);
        public static readonly string BLOB_COUNT = "blob_count";
        /// <summary>
        /// blob_count is held apart from blob_list, and nothing in this class keeps it equal to the
        /// list's Count, so the two values are independent.
        /// </summary>
        protected  Nullable<long> blob_countField = default(Nullable<long>);
        public static readonly string BLOB_LIST = "blob_list";
        /// <summary>
        /// Defaults to null, not to an empty list, so code reading BlobList must handle null.
        /// </summary>
        protected  List<NsSupportPasswordObject> blob_listField = default(List<NsSupportPasswordObject>);


        /// <summary>
        /// Required by XmlSerializer to create instances during deserialization; all fields stay
        /// null.
        /// </summary>
        public NsSupportPasswordArray() {}

        /// <summary>
        /// The list reference is stored, not copied, so later changes made through the caller's
        /// reference show up in this object.
        /// </summary>
        public NsSupportPasswordArray(string array_nameField, string array_snField, string modelField, Nullable<long> blob_countField, List<NsSupportPasswordObject> blob_listField) {
            this.array_nameField = array_nameField;
            this.array_snField = array_snField;
            this.modelField = modelField;
            this.blob_countField = blob_countField;
            this.blob_listField = blob_listField;
        }

#region "instance accessor methods"
        [XmlElementAttribute(ElementName="array_name", IsNullable=true, Order=0)]
        public string ArrayName {
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsSupportPasswordArray).Name);
                }

                array_nameField = value;
            }
            get {
                if (!IsPopulated(ARRAY_NAME)) {
                    throw new MissingFieldException(ARRAY_NAME);
                }
                return array_nameField;
            }
        }


        [XmlElementAttribute(ElementName="array_sn", IsNullable=true, Order=1)]
        public string ArraySn {
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsSupportPasswordArray).Name);
                }

                array_snField = value;
            }
            get {
                if (!IsPopulated(ARRAY_SN)) {
                    throw new MissingFieldException(ARRAY_SN);
                }
                return array_snField;
            }
        }


        [XmlElementAttribute(ElementName="model", IsNullable=true, Order=2)]
        public string Model {
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsSupportPasswordArray).Name);
                }

                modelField = value;
            }
            get {
                if (!IsPopulated(MODEL)) {
                    throw new MissingFieldException(MODEL);
                }
                return modelField;
            }
        }


        [XmlElementAttribute(ElementName="blob_count", IsNullable=true, Order=3)]
        public Nullable<long> BlobCount {
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsSupportPasswordArray).Name);
                }

                blob_countField = value;
            }
            get {
                if (!IsPopulated(BLOB_COUNT)) {
                    throw new MissingFieldException(BLOB_COUNT);
                }
                return blob_countField;
            }
        }


        /// <summary>
        /// XmlSerializer writes each list element as a child of the blob_list element. Because the
        /// attribute has no ElementName for the items, their element names come from how the
        /// serializer handles NsSupportPasswordObject.
        /// </summary>
        [XmlElementAttribute(ElementName="blob_list", IsNullable=true, Order=4)]
        public List<NsSupportPasswordObject> BlobList {
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsSupportPasswordArray).Name);
                }

                blob_listField = value;
            }
            // Returns the stored list itself, so callers can add or remove entries without passing
            // through the setter and its immutability check.
            get {
                if (!IsPopulated(BLOB_LIST)) {
                    throw new MissingFieldException(BLOB_LIST);
                }
                return blob_listField;
            }
        }

#endregion

#region "object parser method"
#endregion


#region "equals override"
        /// <summary>
        /// Equal only for the same runtime type. The backing fields are used, so an unpopulated
        /// field on either side does not throw. The lists are compared by CompareListType rather
        /// than CompareBaseTypes.
        /// </summary>
        public override bool Equals(object thatobject) {
            // A null argument or a different runtime type returns false before the cast, so the
            // cast cannot fail.
            if (thatobject == null || !this.GetType().Equals(thatobject.GetType()))
                return false;

            NsSupportPasswordArray that = (NsSupportPasswordArray) thatobject;

            if (!CompareBaseTypes(this.array_nameField, that.array_nameField)) {
                return false;
            }
            if (!CompareBaseTypes(this.array_snField, that.array_snField)) {
                return false;
            }
            if (!CompareBaseTypes(this.modelField, that.modelField)) {
                return false;
            }
            if (!CompareBaseTypes(this.blob_countField, that.blob_countField)) {
                return false;
            }
            // The lists are compared last, after the cheaper scalar comparisons have had a chance
            // to return false.
            if (!CompareListType<NsSupportPasswordObject>(this.blob_listField, that.blob_listField)) {
                return false;
            }
            return true;
        }
#endregion
#region "hashCode override"
        public override int GetHashCode() {
            // Hashes the raw fields, so it never throws for unpopulated fields. The list enters as
            // its element count.
            return new { this.array_nameField, this.array_snField, this.modelField, this.blob_countField, blob_listField = ListCountHash(this.blob_listField) }.GetHashCode();
        }
#endregion

#region "toString override"
        /// <summary>
        /// The separator passed here is STR_COMMA, and appendFields writes into this same builder.
        /// </summary>
        public override string ToString() {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// Appends key, STR_equal and value for each populated field in declaration order, with a
        /// separator after every field except blob_list. For example, with only model "m" and
        /// blob_count 2 populated, the output is model, STR_equal, m, separator, blob_count,
        /// STR_equal, 2, separator.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator) {
            if (IsPopulated(ARRAY_NAME)) {
                buffer.Append(ARRAY_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(array_nameField != null? array_nameField.ToString():StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(ARRAY_SN)) {
                buffer.Append(ARRAY_SN);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(array_snField != null? array_snField.ToString():StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(MODEL)) {
                buffer.Append(MODEL);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(modelField != null? modelField.ToString():StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(BLOB_COUNT)) {
                buffer.Append(BLOB_COUNT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(blob_countField.HasValue? blob_countField.ToString():StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            // blob_list is the last field, so no separator follows it.
            if (IsPopulated(BLOB_LIST)) {
                buffer.Append(BLOB_LIST);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(blob_listField != null? blob_listField.ToString():StringConstants.STR_null);
            }
            return buffer;
        }
#endregion

    }

}
