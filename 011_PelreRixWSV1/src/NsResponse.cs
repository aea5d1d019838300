/*
 * Carries a response made of an NsObject payload and a list of NsErrorWithArguments messages. Each
 * part is guarded by IsPopulated on read and by IsImmutable on write. Equals compares the payload
 * with CompareBaseTypes and the messages with CompareListType, and ToString lists whichever of the
 * two is populated.
 */
using System;
using System.Xml.Serialization;


namespace PelreRix.WS.V1
{
    [Serializable()]
    public class NsResponse : GroupMgmtObject
    {
        #region Constants
        public static readonly String DATA = "data";
        public static readonly String MESSAGES = "messages";
        #endregion

        #region Members
        protected NsObject dataField;
        /// <summary>
        /// The getter returns this stored list itself, so elements added through it change the
        /// response without passing through the setter's IsImmutable check.
        /// </summary>
        protected System.Collections.Generic.List<NsErrorWithArguments> messagesField;
        #endregion

        #region Constructors
        public NsResponse()
        {
        }

        public NsResponse(
            NsObject dataField,
            System.Collections.Generic.List<NsErrorWithArguments> messagesField)
        {
            this.dataField = dataField;
            this.messagesField = messagesField;
        }
        #endregion

        #region Fields

        [XmlElement(ElementName = "data", IsNullable = true, Order = 0)]
        public NsObject Data
        {
            get
            {
                if (this.IsPopulated(DATA))
                    return dataField;
                else
                    throw new MissingFieldException(DATA);
            }
            set
            {

                if (this.IsImmutable())
                    throw new ImmutableObjectException(typeof(NsResponse).Name);
                dataField = value;
            }
        }

        /// <summary>
        /// XmlElement on a List makes XmlSerializer write one messages element per item, with no
        /// wrapping element around them.
        /// </summary>
        [XmlElement(ElementName = "messages", IsNullable = true, Order = 1)]
        public System.Collections.Generic.List<NsErrorWithArguments> Messages
        {
            get
            {
                // Only population decides the throw; a populated null list is returned as null.
                if (this.IsPopulated(MESSAGES))
                    return messagesField;
                else
                    throw new MissingFieldException(MESSAGES);
            }
            set
            {

                if (this.IsImmutable())
                    throw new ImmutableObjectException(typeof(NsResponse).Name);
                messagesField = value;
            }
        }
        #endregion
        #region Comparison

        public override bool Equals(Object thatobject)
        {

            if (thatobject == null)
                return false;
            // Requires the exact runtime type, so a subclass instance is never equal.
            if (this.GetType() == thatobject.GetType())
            {
                NsResponse that = (NsResponse)thatobject;
                if (!this.CompareBaseTypes(this.dataField, that.dataField))
                    return false;
                // Messages go through CompareListType rather than CompareBaseTypes; List<T> does
                // not override Equals and on its own would compare references.
                if (!this.CompareListType(this.messagesField, that.messagesField))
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
            // The List adds its element count, so two Equals-equal responses holding separate
            // but identical lists hash alike.
            return new { dataField, messagesField = ListCountHash(messagesField) }.GetHashCode();
        }

        public override String ToString()
        {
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
                // The payload's text comes from NsObject's own ToString.
                buffer.Append(this.dataField != null ? this.dataField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (this.IsPopulated(MESSAGES))
            {
                buffer.Append(MESSAGES);
                buffer.Append(StringConstants.STR_equal);
                // List<T> does not override ToString, so this writes the list's type name, not its
                // messages.
                buffer.Append(this.messagesField != null ? this.messagesField.ToString() : StringConstants.STR_null);
            }
            // Returns the same buffer it was given.
            return buffer;
        }

    }
}
