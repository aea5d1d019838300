using System;
using System.Xml.Serialization;

namespace PelreRix.WS.V1
{
    /// <summary>
    /// Has no fields, so any two NsArgMap instances are equal and share one hash.
    /// </summary>
    [Serializable]
    public class NsArgMap : GroupMgmtObject
    {
        /// <Summary>
        /// Constructs a new NsArgMap object.
        /// </Summary>
        public NsArgMap() {
        }

        /// <see cref="GroupMgmtObject.Equals"/>
        public override bool Equals(Object thatobject)
        {
            if (thatobject == null || this.GetType() != thatobject.GetType())
            {
                return false;
            }
            NsArgMap o = (NsArgMap)thatobject;
            // The cast only confirms the type; there is nothing else to compare.
            return true;
        }

        /// <see cref="GroupMgmtObject.GetHashCode"/>
        public override int GetHashCode()
        {
            // An empty anonymous object gives the same hash for every instance, which agrees with Equals
            // always returning true.
            return new { }.GetHashCode();
        }

        /// <see cref="GroupMgmtObject.ToString"/>
        public override String ToString()
        {
            System.Text.StringBuilder buf = new System.Text.StringBuilder();
            appendFields(buf, StringConstants.STR_COMMA);
            return buf.ToString();
        }

        private System.Text.StringBuilder appendFields(System.Text.StringBuilder buffer, String FieldSeparator)
        {
            // Nothing to append, so ToString always yields an empty string.
            return buffer;
        }

    }
}
