/*
 * Holds one log entry made of a trace level, a tag and a message, using the same guarded-property
 * pattern as Controller. Getters throw MissingFieldException when IsPopulated rejects the key, and
 * setters throw ImmutableObjectException when IsImmutable is true. Equals, GetHashCode and
 * appendFields read the fields directly, and the LEVEL, TAG and MESSAGE strings serve as both XML
 * element names and IsPopulated keys.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace PelreRix.WS.V1
{
	/**
	 * DebugLog
	 */
    [System.Serializable()]
     public class DebugLog : PelreRix.WS.GroupMgmtObject
     {
		/// <summary>
		/// level is the only Nullable field here; tag and message are plain strings that may be
		/// null.
		/// </summary>
		protected System.Nullable<NsTraceLevel> levelField;
		protected String tagField;
		protected String messageField;

		/**
		 * DebugLog
		 */
        public DebugLog()
        {
        }

		/**
		 * DebugLog
		 */
        public DebugLog(System.Nullable<NsTraceLevel> levelField, String tagField, String messageField)
        {
            // Stores the arguments directly, so the setters' immutability check does not run here.
            this.levelField = levelField;
            this.tagField = tagField;
            this.messageField = messageField;
        }

		/**
		 * Level
		 */
		[XmlElement(ElementName="level", IsNullable=true, Order=0)]
        public System.Nullable<NsTraceLevel> Level
        {
            // A populated level may still be null, since the field is Nullable<NsTraceLevel>.
            get
            {
                if (!((IsPopulated(LEVEL))))
                {
                    throw new MissingFieldException(LEVEL);
                }
                return this.levelField;
            }
            set
            {
                if (((IsImmutable() == true)))
                {
                    // typeof(DebugLog) gives the same name even for an instance of a derived type.
                    throw new ImmutableObjectException(typeof(DebugLog).Name);
                }
                this.levelField = value;
            }
    }

		/**
		 * Tag
		 */
		[XmlElement(ElementName="tag", IsNullable=true, Order=1)]
        public String Tag
        {
            get
            {
                if (!((IsPopulated(TAG))))
                {
                    throw new MissingFieldException(TAG);
                }
                return this.tagField;
            }
            set
            {
                if (((IsImmutable() == true)))
                {
                    throw new ImmutableObjectException(typeof(DebugLog).Name);
                }
                this.tagField = value;
            }
    }

		/**
		 * Message
		 */
		[XmlElement(ElementName="message", IsNullable=true, Order=2)]
        public String Message
        {
            get
            {
                if (!((IsPopulated(MESSAGE))))
                {
                    throw new MissingFieldException(MESSAGE);
                }
                return this.messageField;
            }
            set
            {
                if (((IsImmutable() == true)))
                {
                    throw new ImmutableObjectException(typeof(DebugLog).Name);
                }
                this.messageField = value;
            }
    }

		/// <summary>
		/// Equals reads the fields, so an unpopulated level, tag or message does not make it throw.
		/// </summary>
		public override bool Equals(Object thatobject)
		{
			if ((thatobject == null))
			{
				return false;
			}
			// Requires the exact runtime type, so an instance of a derived type is never equal to
			// a DebugLog.
			if ((this.GetType() != thatobject.GetType()))
			{
				return false;
			}
			DebugLog thatPojo = ((DebugLog)(thatobject));
			// Compares level, tag and message in that order and returns false at the first
			// mismatch.
			if ((CompareBaseTypes(this.levelField, thatPojo.levelField) == false))
			{
				return false;
			}
			if ((CompareBaseTypes(this.tagField, thatPojo.tagField) == false))
			{
				return false;
			}
			if ((CompareBaseTypes(this.messageField, thatPojo.messageField) == false))
			{
				return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			// The hash uses the fields directly, so it never throws.
			return new {levelField, tagField, messageField}.GetHashCode();
		}

		public override System.String ToString()
		{
			StringBuilder buffer = new StringBuilder();
			appendFields(buffer, StringConstants.STR_COMMA);
			return buffer.ToString();
		}		

		/// <summary>
		/// With all three keys populated, the text is level, STR_equal, the level name, separator,
		/// then tag in the same form, then message with no separator after it.
		/// </summary>
		private StringBuilder appendFields(StringBuilder buffer, System.String FieldSeparator)
		{
			if (IsPopulated(LEVEL))
			{
				buffer.Append(LEVEL);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(((levelField.HasValue) ? levelField.ToString() : StringConstants.STR_null));
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(TAG))
			{
				buffer.Append(TAG);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(((tagField != null) ? tagField.ToString() : StringConstants.STR_null));
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(MESSAGE))
			{
				buffer.Append(MESSAGE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(((messageField != null) ? messageField.ToString() : StringConstants.STR_null));
			}
			return buffer;
		}

		// BeginDataMemberForJson
        public static readonly String LEVEL = "level";

        public static readonly String TAG = "tag";

        /// <summary>
        /// This is the last key, and appendFields prints it without a trailing separator.
        /// </summary>
        public static readonly String MESSAGE = "message";
    }
}
