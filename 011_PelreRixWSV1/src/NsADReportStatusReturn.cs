/*
 * Holds five nullable bool flags that XmlSerializer maps to XML elements. Each property checks its
 * guards before a read or a write. A read asks IsPopulated with the field's name constant and
 * throws MissingFieldException when the field is not marked present. A write throws
 * ImmutableObjectException once IsImmutable reports true. The constructor, Equals and GetHashCode
 * use the backing fields directly, while ToString goes through appendFields, which names only the
 * populated fields.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using RestSharp;

namespace PelreRix.WS.V1
{
  /// <summary>
  /// Serializable affects runtime serialization only; XmlSerializer relies on the public
  /// parameterless constructor and the XmlElement attributes on the properties instead.
  /// </summary>
  [Serializable()]
  public class NsADReportStatusReturn : GroupMgmtObject
  {

    #region Public constructors

    /// <summary>
    /// Leaves every flag without a value; XmlSerializer needs this public parameterless constructor
    /// to create instances before it fills the properties.
    /// </summary>
    public NsADReportStatusReturn () {}

    /// <summary>
    /// Writes the backing fields directly, so it skips the IsImmutable check the setters make, and
    /// it calls nothing here that marks a field as populated.
    /// </summary>
    public NsADReportStatusReturn (System.Nullable<bool> joinedField, System.Nullable<bool> enabledField, System.Nullable<bool> local_service_statusField, System.Nullable<bool> remote_service_statusField, System.Nullable<bool> trust_validField)
    {
      this.joinedField = joinedField;
      this.enabledField = enabledField;
      this.local_service_statusField = local_service_statusField;
      this.remote_service_statusField = remote_service_statusField;
      this.trust_validField = trust_validField;
    }

    #endregion // End of Public constructors

    #region Public properties

    /// <summary>
    /// Order fixes element position, from joined (0) to trust_valid (4); once any element has an
    /// Order, XmlSerializer requires one on all of them. IsNullable=true writes a null flag as an
    /// element with xsi:nil instead of leaving it out.
    /// </summary>
    [XmlElement (ElementName="joined", IsNullable=true, Order = 0)]
    public System.Nullable<bool> Joined
    {
      get
      {
        // A populated field that holds null returns null, while an unpopulated one throws, so
        // callers can tell a flag sent as null from one never sent.
        if (!IsPopulated (NsADReportStatusReturn.JOINED))
          throw new MissingFieldException (NsADReportStatusReturn.JOINED);
        else 
          return joinedField;
      }
      set
      {
        // The check comes before the assignment, so a rejected set keeps the old value and the
        // exception carries the class name.
        if (IsImmutable ()) throw new ImmutableObjectException (typeof (NsADReportStatusReturn).Name);
        else this.joinedField = value;
      }
    }

    [XmlElement (ElementName="enabled", IsNullable=true, Order = 1)]
    public System.Nullable<bool> Enabled
    {
      get
      {
        if (!IsPopulated (NsADReportStatusReturn.ENABLED))
          throw new MissingFieldException (NsADReportStatusReturn.ENABLED);
        else 
          return enabledField;
      }
      set
      {
        if (IsImmutable ()) throw new ImmutableObjectException (typeof (NsADReportStatusReturn).Name);
        else this.enabledField = value;
      }
    }

    [XmlElement (ElementName="local_service_status", IsNullable=true, Order = 2)]
    public System.Nullable<bool> LocalServiceStatus
    {
      get
      {
        if (!IsPopulated (NsADReportStatusReturn.LOCAL_SERVICE_STATUS))
          throw new MissingFieldException (NsADReportStatusReturn.LOCAL_SERVICE_STATUS);
        else 
          return local_service_statusField;
      }
      set
      {
        if (IsImmutable ()) throw new ImmutableObjectException (typeof (NsADReportStatusReturn).Name);
        else this.local_service_statusField = value;
      }
    }

    [XmlElement (ElementName="remote_service_status", IsNullable=true, Order = 3)]
    public System.Nullable<bool> RemoteServiceStatus
    {
      get
      {
        if (!IsPopulated (NsADReportStatusReturn.REMOTE_SERVICE_STATUS))
          throw new MissingFieldException (NsADReportStatusReturn.REMOTE_SERVICE_STATUS);
        else 
          return remote_service_statusField;
      }
      set
      {
        if (IsImmutable ()) throw new ImmutableObjectException (typeof (NsADReportStatusReturn).Name);
        else this.remote_service_statusField = value;
      }
    }

    /// <summary>
    /// Last element (Order 4), and the only field that appendFields writes without a separator
    /// after it.
    /// </summary>
    [XmlElement (ElementName="trust_valid", IsNullable=true, Order = 4)]
    public System.Nullable<bool> TrustValid
    {
      get
      {
        if (!IsPopulated (NsADReportStatusReturn.TRUST_VALID))
          throw new MissingFieldException (NsADReportStatusReturn.TRUST_VALID);
        else 
          return trust_validField;
      }
      set
      {
        if (IsImmutable ()) throw new ImmutableObjectException (typeof (NsADReportStatusReturn).Name);
        else this.trust_validField = value;
      }
    }

    #endregion // End of Public properties

    #region Public method overrides

    /// <summary>
    /// Reads the backing fields, so an unpopulated flag on either side does not throw.
    /// </summary>
    public override bool  Equals (Object thatobject) 
    {
      // Comparing GetType exactly, not with an is-check, makes an instance unequal to any subclass
      // instance even when all five values match.
      if (thatobject == null || GetType () != thatobject.GetType ()) return false;
      NsADReportStatusReturn that = (NsADReportStatusReturn) thatobject;
      // Returns false at the first differing flag; the order of the checks does not change the
      // result.
      if (CompareBaseTypes (this.joinedField, that.joinedField) == false) return false;
      if (CompareBaseTypes (this.enabledField, that.enabledField) == false) return false;
      if (CompareBaseTypes (this.local_service_statusField, that.local_service_statusField) == false) return false;
      if (CompareBaseTypes (this.remote_service_statusField, that.remote_service_statusField) == false) return false;
      if (CompareBaseTypes (this.trust_validField, that.trust_validField) == false) return false;
      return true;
    }

    public override int GetHashCode ()
    {
      // Since the setters can change these fields, an instance held in a hash-based collection
      // must not be modified there, or its hash code changes.
      return Tuple.Create<System.Nullable<bool>, System.Nullable<bool>, System.Nullable<bool>, 
        System.Nullable<bool>, System.Nullable<bool>>
        (this.joinedField, this.enabledField, this.local_service_statusField, this.remote_service_statusField, this.trust_validField).GetHashCode ();
    }

    public override string ToString ()
    {
      StringBuilder buffer = new StringBuilder ();
      // appendFields fills the builder in place; the builder it returns is not used here.
      appendFields (buffer, PelreRix.WS.StringConstants.STR_COMMA);
      return buffer.ToString ();
    }

    #endregion // End of Public method overrides

    #region Private methods

    /// <summary>
    /// Trace: with joined=true and enabled=null populated and the rest not, the output is joined,
    /// STR_equal, True, separator, enabled, STR_equal, STR_null, separator. When trust_valid is
    /// unpopulated, the text therefore ends with a separator.
    /// </summary>
    private StringBuilder appendFields (StringBuilder buffer, string FieldSeparator)
    { 
      if (IsPopulated (NsADReportStatusReturn.JOINED))
      {
        buffer.Append (NsADReportStatusReturn.JOINED);
        buffer.Append (PelreRix.WS.StringConstants.STR_equal);
        // For a Nullable<bool> the null test checks HasValue; true prints as True and false as
        // False.
        buffer.Append ((null != this.joinedField) ? this.joinedField.ToString (): PelreRix.WS.StringConstants.STR_null);
        buffer.Append (FieldSeparator);
      }
      if (IsPopulated (NsADReportStatusReturn.ENABLED))
      {
        buffer.Append (NsADReportStatusReturn.ENABLED);
        buffer.Append (PelreRix.WS.StringConstants.STR_equal);
        buffer.Append ((null != this.enabledField) ? this.enabledField.ToString (): PelreRix.WS.StringConstants.STR_null);
        buffer.Append (FieldSeparator);
      }
      if (IsPopulated (NsADReportStatusReturn.LOCAL_SERVICE_STATUS))
      {
        buffer.Append (NsADReportStatusReturn.LOCAL_SERVICE_STATUS);
        buffer.Append (PelreRix.WS.StringConstants.STR_equal);
        buffer.Append ((null != this.local_service_statusField) ? this.local_service_statusField.ToString (): PelreRix.WS.StringConstants.STR_null);
        buffer.Append (FieldSeparator);
      }
      if (IsPopulated (NsADReportStatusReturn.REMOTE_SERVICE_STATUS))
      {
        buffer.Append (NsADReportStatusReturn.REMOTE_SERVICE_STATUS);
        buffer.Append (PelreRix.WS.StringConstants.STR_equal);
        buffer.Append ((null != this.remote_service_statusField) ? this.remote_service_statusField.ToString (): PelreRix.WS.StringConstants.STR_null);
        buffer.Append (FieldSeparator);
      }
      if (IsPopulated (NsADReportStatusReturn.TRUST_VALID))
      {
        buffer.Append (NsADReportStatusReturn.TRUST_VALID);
        buffer.Append (PelreRix.WS.StringConstants.STR_equal);
        buffer.Append ((null != this.trust_validField) ? this.trust_validField.ToString (): PelreRix.WS.StringConstants.STR_null);
      }
      return buffer;
    }

    #endregion // End of Private methods

    #region Private properties

    /// <summary>
    /// Protected backing fields let subclasses reach the values without the IsPopulated and
    /// IsImmutable guards.
    /// </summary>
    protected System.Nullable<bool> joinedField;
    protected System.Nullable<bool> enabledField;
    protected System.Nullable<bool> local_service_statusField;
    protected System.Nullable<bool> remote_service_statusField;
    protected System.Nullable<bool> trust_validField;

    #endregion // End of Private properties

    #region Public static variables

    /// <summary>
    /// Each value matches the ElementName of its property and also serves as the IsPopulated key,
    /// the MissingFieldException message and the ToString label, so a rename must change both
    /// places.
    /// </summary>
    public static readonly string JOINED = "joined";
    public static readonly string ENABLED = "enabled";
    public static readonly string LOCAL_SERVICE_STATUS = "local_service_status";
    public static readonly string REMOTE_SERVICE_STATUS = "remote_service_status";
    public static readonly string TRUST_VALID = "trust_valid";

    #endregion // End of Public static variables

  } // End of class NsADReportStatusReturn.

} // End of namespace.
