/*
 * Carries a request made of three optional parts: an NsObject payload, a nullable long method
 * value and a path string. Getters throw MissingFieldException when IsPopulated rejects the key,
 * and setters throw ImmutableObjectException when IsImmutable holds. Equals and GetHashCode use
 * the raw fields, and ToString lists the populated ones in the order data, method, path.
 */
using System;
using System.Xml.Serialization;


namespace PelreRix.WS.V1
{
    [Serializable()]
    public class NsRequest : GroupMgmtObject
    {
        #region Constants
        public static readonly String DATA = "data";
        public static readonly String METHOD = "method";
        public static readonly String PATH = "path";
        #endregion

        #region Members
        protected NsObject dataField;
        /// <summary>
        /// The method is held as a bare number, and nothing in this class restricts which values it
        /// may take.
        /// </summary>
        protected Nullable<long> methodField;
        protected String pathField;
        #endregion

        #region Constructors
        public NsRequest()
        {
        }

        /// <summary>
        /// Fields are assigned directly, skipping the immutability check that the setters perform.
        /// </summary>
        public NsRequest(
            NsObject dataField,
            Nullable<long> methodField,
            String pathField)
        {
            this.dataField = dataField;
            this.methodField = methodField;
            this.pathField = pathField;
        }
        #endregion

        #region Fields

        [XmlElement(ElementName = "data", IsNullable = true, Order = 0)]
        public NsObject Data
        {
            get
            {
                // Only population decides the throw; a populated but null Data is returned as
                // null.
                if (this.IsPopulated(DATA))
                    return dataField;
                else
                    throw new MissingFieldException(DATA);
            }
            set
            {

                if (this.IsImmutable())
                    throw new ImmutableObjectException(typeof(NsRequest).Name);
                dataField = value;
            }
        }

        [XmlElement(ElementName = "method", IsNullable = true, Order = 1)]
        public Nullable<long> Method
        {
            get
            {
                if (this.IsPopulated(METHOD))
                    return methodField;
                else
                    throw new MissingFieldException(METHOD);
            }
            set
            {

                if (this.IsImmutable())
                    throw new ImmutableObjectException(typeof(NsRequest).Name);
                methodField = value;
            }
        }

        [XmlElement(ElementName = "path", IsNullable = true, Order = 2)]
        public String Path
        {
            get
            {
                if (this.IsPopulated(PATH))
                    return pathField;
                else
                    throw new MissingFieldException(PATH);
            }
            set
            {

                if (this.IsImmutable())
                    throw new ImmutableObjectException(typeof(NsRequest).Name);
                pathField = value;
            }
        }
        #endregion
        #region Comparison

        public override bool Equals(Object thatobject)
        {

            if (thatobject == null)
                return false;
            // Comparing GetType results requires the exact runtime type, so a subclass instance
            // never equals an NsRequest with the same fields.
            if (this.GetType() == thatobject.GetType())
            {
                NsRequest that = (NsRequest)thatobject;
                // CompareBaseTypes receives the two NsObject payloads, so how deeply they are
                // compared depends on that helper and on NsObject's own equality.
                if (!this.CompareBaseTypes(this.dataField, that.dataField))
                    return false;
                if (!this.CompareBaseTypes(this.methodField, that.methodField))
                    return false;
                if (!this.CompareBaseTypes(this.pathField, that.pathField))
                    return false;

                return true;
            }
            else
            {
                return false;
            }
        }

        public override int GetHashCode()
        {
            // The anonymous type combines the three field hashes, so equal field values give equal
            // hashes; a null field adds a fixed value and does not throw.
            return new { dataField, methodField, pathField }.GetHashCode();
        }

        public override String ToString()
        {
            // Only populated fields are written, separated by STR_COMMA.
            return this.appendFields(new System.Text.StringBuilder(), StringConstants.STR_COMMA).ToString();
        }

        #endregion

        /// <sumary> Appends object fields with separator in the provided buffer</sumary>
        private System.Text.StringBuilder appendFields(System.Text.StringBuilder buffer, String FieldSeparator)
        {

            if (this.IsPopulated(DATA))
            {
                buffer.Append(DATA);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.dataField != null ? this.dataField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (this.IsPopulated(METHOD))
            {
                buffer.Append(METHOD);
                buffer.Append(StringConstants.STR_equal);
                // methodField prints as its number, or as STR_null when it has no value.
                buffer.Append(this.methodField != null ? this.methodField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (this.IsPopulated(PATH))
            {
                buffer.Append(PATH);
                buffer.Append(StringConstants.STR_equal);
                // PATH is the last block and adds no separator after its value.
                buffer.Append(this.pathField != null ? this.pathField.ToString() : StringConstants.STR_null);
            }
            // Returns the same buffer it was given.
            return buffer;
        }

    }
}
