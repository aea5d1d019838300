/*
 * Holds a snapshot's id, name and creation time as an XML-serializable record built on
 * GroupMgmtObject. Each property getter passes its name constant to IsPopulated and throws
 * MissingFieldException when that returns false. Each setter throws ImmutableObjectException when
 * IsImmutable returns true. Equals, GetHashCode and ToString read the protected backing fields
 * directly, so they work on partly populated instances, and ToString prints only the populated
 * fields.
 */
using System;
using System.Xml.Serialization;
using System.Text;

namespace PelreRix.WS.V1 {
    [Serializable]
    public class NsSnapSummary : GroupMgmtObject {
        protected String snap_idField;
        protected String snap_nameField;
        protected System.Nullable<Int64> snap_creation_timeField;

         /// <summary>
         /// These names are passed to IsPopulated, used as the MissingFieldException message and
         /// printed by ToString. They also match each property's XmlElement name, so renaming one
         /// means changing the other to keep them in step.
         /// </summary>
         public static readonly string SNAP_ID = "snap_id";  public static readonly string SNAP_NAME = "snap_name";  public static readonly string SNAP_CREATION_TIME = "snap_creation_time";

        public NsSnapSummary() : base() { }
        /// <summary>
        /// Assigns the backing fields directly, so the setters' IsImmutable check never runs here.
        /// The base parameterless constructor is still called implicitly first.
        /// </summary>
        public NsSnapSummary(String snap_idField, String snap_nameField, System.Nullable<Int64> snap_creation_timeField) {
            this.snap_idField = snap_idField;
            this.snap_nameField = snap_nameField;
            this.snap_creation_timeField = snap_creation_timeField;
        }

        /// <summary>
        /// Order fixes the element sequence in XML output, and XmlSerializer requires Order on
        /// every member once one uses it. IsNullable writes a null value as a nil element instead
        /// of leaving the element out.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "snap_id", IsNullable = true, Order = 0)]
        public String SnapId {
            get { if (IsPopulated(SNAP_ID)) return snap_idField; else throw new MissingFieldException(SNAP_ID);  }
            set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsSnapSummary).Name);  snap_idField = value; }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "snap_name", IsNullable = true, Order = 1)]
        public String SnapName {
            get { if (IsPopulated(SNAP_NAME)) return snap_nameField; else throw new MissingFieldException(SNAP_NAME);  }
            set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsSnapSummary).Name);  snap_nameField = value; }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "snap_creation_time", IsNullable = true, Order = 2)]
        public System.Nullable<Int64> SnapCreationTime {
            get { if (IsPopulated(SNAP_CREATION_TIME)) return snap_creation_timeField; else throw new MissingFieldException(SNAP_CREATION_TIME);  }
            set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsSnapSummary).Name);  snap_creation_timeField = value; }
        }

        /// <summary>
        /// Equality reads the backing fields, so comparing an instance with any unpopulated field
        /// does not throw.
        /// </summary>
        public override bool Equals(Object thatobject) {
            if (thatobject == null || this.GetType() != thatobject.GetType()) return false;
            NsSnapSummary thatinstance = (NsSnapSummary)thatobject;
            if (!CompareBaseTypes(this.snap_idField, thatinstance.snap_idField)) return false;
            if (!CompareBaseTypes(this.snap_nameField, thatinstance.snap_nameField)) return false;
            if (!CompareBaseTypes(this.snap_creation_timeField, thatinstance.snap_creation_timeField)) return false;
            return true;
        }

        public override int GetHashCode() {
            // The anonymous type combines the three field hashes, with a null string or empty
            // Nullable<Int64> adding zero. It covers the same three fields that Equals compares.
            return new { snap_idField, snap_nameField, snap_creation_timeField }.GetHashCode();
        }
        
        public override string ToString() {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }
			
        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator) {            
            // Each populated field is written as its name, STR_equal, then the value, or STR_null
            // when the value is null. The creation time comes last and gets no separator. For
            // example, id "a" populated, name unpopulated and time 5 give snap_id, STR_equal, a,
            // STR_COMMA, snap_creation_time, STR_equal, 5.
            if (IsPopulated(SNAP_ID)) { buffer.Append(SNAP_ID); buffer.Append(StringConstants.STR_equal); buffer.Append(snap_idField != null ? snap_idField.ToString() : StringConstants.STR_null); buffer.Append(FieldSeparator); }  if (IsPopulated(SNAP_NAME)) { buffer.Append(SNAP_NAME); buffer.Append(StringConstants.STR_equal); buffer.Append(snap_nameField != null ? snap_nameField.ToString() : StringConstants.STR_null); buffer.Append(FieldSeparator); }  if (IsPopulated(SNAP_CREATION_TIME)) { buffer.Append(SNAP_CREATION_TIME); buffer.Append(StringConstants.STR_equal); buffer.Append(snap_creation_timeField != null ? snap_creation_timeField.ToString() : StringConstants.STR_null); }
            return buffer;
        }
			
    }
}
