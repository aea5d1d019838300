/*
 * Wraps one optional Nullable<bool>, exposed as the XML element enabled. Its getter throws
 * MissingFieldException when the inherited IsPopulated rejects the key, and its setter throws once
 * IsImmutable is true. Equals, GetHashCode and ToString read the field directly.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using PelreRix.WS.V1;
using System.Xml.Schema;

namespace PelreRix.WS.V1 {
[Serializable()] 
public class NsShelfIdentifyStatusReturn : GroupMgmtObject {

    public static readonly string ENABLED = "enabled";
    protected Nullable<bool> enabledField;


    public NsShelfIdentifyStatusReturn() : base() {
    }

    /// <summary>
    /// Sets the field directly, so no immutability check runs.
    /// </summary>
    public  NsShelfIdentifyStatusReturn (Nullable<bool> enabledField) : base() {
		this.enabledField = enabledField;
    }


    [XmlElement(ElementName="enabled", IsNullable=true, Order=0)]
    public Nullable<bool> Enabled {
        get {
            if (!IsPopulated(ENABLED))
                throw new MissingFieldException(ENABLED);
            return enabledField;
        }
        set {
            if (IsImmutable() == true) { throw (new ImmutableObjectException(typeof(NsShelfIdentifyStatusReturn).Name)); }
            enabledField = value;
        }
  }


    /// <summary>
    /// Reading the enabled field directly means an unpopulated object does not throw here.
    /// </summary>
    public  override bool Equals(object thatobject) {
        if (thatobject == null || this.GetType() != thatobject.GetType()) {
            return false;
        }
        NsShelfIdentifyStatusReturn tempNsShelfIdentifyStatusReturn = (NsShelfIdentifyStatusReturn)thatobject;
        if (!CompareBaseTypes(this.enabledField, tempNsShelfIdentifyStatusReturn.enabledField))
            return false;
        return true;
    }


    public override int GetHashCode() {
        var hash = new { enabledField };
        return hash.GetHashCode();
    }

 
    public override String ToString() {
        StringBuilder buffer = new StringBuilder();
        appendFields(buffer, StringConstants.STR_COMMA);
        return buffer.ToString();
    }


    private StringBuilder appendFields(StringBuilder buffer,
        string FieldSeparator) {

        // With a single key no separator is ever appended, and an unpopulated object yields an
        // empty string.
        if (IsPopulated(ENABLED)) {
            buffer.Append(ENABLED);
            buffer.Append(StringConstants.STR_equal);
            // A value prints as True or False, as bool.ToString gives it; a populated null prints
            // STR_null.
            buffer.Append(this.enabledField.HasValue ? this.enabledField.ToString() : StringConstants.STR_null);
        }
        return buffer;
    } // end of appendFields()
}
}
