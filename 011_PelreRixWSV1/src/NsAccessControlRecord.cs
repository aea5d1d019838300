/*
 * Holds a record of seventeen fields that XmlSerializer maps to XML elements: twelve strings, two
 * nullable enums, two nullable longs and a list of NsSnapLunInfo. Every property read asks
 * IsPopulated with the field's name constant and throws MissingFieldException when the field is
 * not marked present. Every write throws ImmutableObjectException once IsImmutable reports true.
 * The constructor, Equals and GetHashCode bypass those guards and work on the backing fields.
 * ToString passes a comma separator to appendFields, which lists only populated fields, and Equals
 * compares the list with CompareListType and the other sixteen fields with CompareBaseTypes.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using RestSharp;

namespace PelreRix.WS.V1
{
  /// <summary>
  /// Serializable affects runtime serialization only; XmlSerializer instead uses the parameterless
  /// constructor and the XmlElement attributes below.
  /// </summary>
  [Serializable()]
  public class NsAccessControlRecord : GroupMgmtObject
  {

    #region Public constructors

    /// <summary>
    /// Every field starts null, which for the nullable enums and longs means no value;
    /// XmlSerializer needs this public parameterless constructor to create instances.
    /// </summary>
    public NsAccessControlRecord () {}

    /// <summary>
    /// Arguments are matched by position, and twelve of the seventeen parameters are strings, so
    /// swapping two of them in a call still compiles. It writes the fields without the IsImmutable
    /// check and calls nothing here that marks a field as populated.
    /// </summary>
    public NsAccessControlRecord (string idField, string acl_idField, string initiator_group_idField, string initiator_group_nameField, string chap_user_idField, string chap_user_nameField, System.Nullable<NsAccessApplyTo> apply_toField, System.Nullable<long> lunField, System.Nullable<NsAccessProtocol> access_protocolField, List<NsSnapLunInfo> snaplunsField, string pe_idField, string pe_nameField, System.Nullable<long> pe_lunField, string vol_idField, string vol_nameField, string snap_idField, string snap_nameField)
    {
      this.idField = idField;
      this.acl_idField = acl_idField;
      this.initiator_group_idField = initiator_group_idField;
      this.initiator_group_nameField = initiator_group_nameField;
      this.chap_user_idField = chap_user_idField;
      this.chap_user_nameField = chap_user_nameField;
      this.apply_toField = apply_toField;
      this.lunField = lunField;
      this.access_protocolField = access_protocolField;
      // Stores the caller's list reference itself, so later changes the caller makes to that list
      // show in this record.
      this.snaplunsField = snaplunsField;
      this.pe_idField = pe_idField;
      this.pe_nameField = pe_nameField;
      this.pe_lunField = pe_lunField;
      this.vol_idField = vol_idField;
      this.vol_nameField = vol_nameField;
      this.snap_idField = snap_idField;
      this.snap_nameField = snap_nameField;
    }

    #endregion // End of Public constructors

    #region Public properties

    /// <summary>
    /// Order values run from 0 to 16 in declaration order and fix the element sequence;
    /// XmlSerializer requires an Order on every element once any element has one. IsNullable=true
    /// writes a null value as an element with xsi:nil instead of omitting it.
    /// </summary>
    [XmlElement (ElementName="id", IsNullable=true, Order = 0)]
    public string Id
    {
      get
      {
        // A populated field that holds null returns null, while an unpopulated one throws, so
        // callers can tell a value sent as null from one never sent.
        if (!IsPopulated (NsAccessControlRecord.ID))
          throw new MissingFieldException (NsAccessControlRecord.ID);
        else 
          return idField;
      }
      set
      {
        // The immutability check comes before the write, so a rejected set leaves the old value in
        // place; the exception message is the class name.
        if (IsImmutable ()) throw new ImmutableObjectException (typeof (NsAccessControlRecord).Name);
        else this.idField = value;
      }
    }

    [XmlElement (ElementName="acl_id", IsNullable=true, Order = 1)]
    public string AclId
    {
      get
      {
        if (!IsPopulated (NsAccessControlRecord.ACL_ID))
          throw new MissingFieldException (NsAccessControlRecord.ACL_ID);
        else 
          return acl_idField;
      }
      set
      {
        if (IsImmutable ()) throw new ImmutableObjectException (typeof (NsAccessControlRecord).Name);
        else this.acl_idField = value;
      }
    }

    [XmlElement (ElementName="initiator_group_id", IsNullable=true, Order = 2)]
    public string InitiatorGroupId
    {
      get
      {
        if (!IsPopulated (NsAccessControlRecord.INITIATOR_GROUP_ID))
          throw new MissingFieldException (NsAccessControlRecord.INITIATOR_GROUP_ID);
        else 
          return initiator_group_idField;
      }
      set
      {
        if (IsImmutable ()) throw new ImmutableObjectException (typeof (NsAccessControlRecord).Name);
        else this.initiator_group_idField = value;
      }
    }

    [XmlElement (ElementName="initiator_group_name", IsNullable=true, Order = 3)]
    public string InitiatorGroupName
    {
      get
      {
        if (!IsPopulated (NsAccessControlRecord.INITIATOR_GROUP_NAME))
          throw new MissingFieldException (NsAccessControlRecord.INITIATOR_GROUP_NAME);
        else 
          return initiator_group_nameField;
      }
      set
      {
        if (IsImmutable ()) throw new ImmutableObjectException (typeof (NsAccessControlRecord).Name);
        else this.initiator_group_nameField = value;
      }
    }

    [XmlElement (ElementName="chap_user_id", IsNullable=true, Order = 4)]
    public string ChapUserId
    {
      get
      {
        if (!IsPopulated (NsAccessControlRecord.CHAP_USER_ID))
          throw new MissingFieldException (NsAccessControlRecord.CHAP_USER_ID);
        else 
          return chap_user_idField;
      }
      set
      {
        if (IsImmutable ()) throw new ImmutableObjectException (typeof (NsAccessControlRecord).Name);
        else this.chap_user_idField = value;
      }
    }

    [XmlElement (ElementName="chap_user_name", IsNullable=true, Order = 5)]
    public string ChapUserName
    {
      get
      {
        if (!IsPopulated (NsAccessControlRecord.CHAP_USER_NAME))
          throw new MissingFieldException (NsAccessControlRecord.CHAP_USER_NAME);
        else 
          return chap_user_nameField;
      }
      set
      {
        if (IsImmutable ()) throw new ImmutableObjectException (typeof (NsAccessControlRecord).Name);
        else this.chap_user_nameField = value;
      }
    }

    /// <summary>
    /// A nullable enum: null means no value was given, and appendFields prints a set value as its
    /// enum member name.
    /// </summary>
    [XmlElement (ElementName="apply_to", IsNullable=true, Order = 6)]
    public System.Nullable<NsAccessApplyTo> ApplyTo
    {
      get
      {
        if (!IsPopulated (NsAccessControlRecord.APPLY_TO))
          throw new MissingFieldException (NsAccessControlRecord.APPLY_TO);
        else 
          return apply_toField;
      }
      set
      {
        if (IsImmutable ()) throw new ImmutableObjectException (typeof (NsAccessControlRecord).Name);
        else this.apply_toField = value;
      }
    }

    /// <summary>
    /// A nullable long; appendFields writes it with the default long formatting, so a value of 5
    /// appears as 5.
    /// </summary>
    [XmlElement (ElementName="lun", IsNullable=true, Order = 7)]
    public System.Nullable<long> Lun
    {
      get
      {
        if (!IsPopulated (NsAccessControlRecord.LUN))
          throw new MissingFieldException (NsAccessControlRecord.LUN);
        else 
          return lunField;
      }
      set
      {
        if (IsImmutable ()) throw new ImmutableObjectException (typeof (NsAccessControlRecord).Name);
        else this.lunField = value;
      }
    }

    [XmlElement (ElementName="access_protocol", IsNullable=true, Order = 8)]
    public System.Nullable<NsAccessProtocol> AccessProtocol
    {
      get
      {
        if (!IsPopulated (NsAccessControlRecord.ACCESS_PROTOCOL))
          throw new MissingFieldException (NsAccessControlRecord.ACCESS_PROTOCOL);
        else 
          return access_protocolField;
      }
      set
      {
        if (IsImmutable ()) throw new ImmutableObjectException (typeof (NsAccessControlRecord).Name);
        else this.access_protocolField = value;
      }
    }

    /// <summary>
    /// XmlElement on a List makes XmlSerializer write one snapluns element per item, with no
    /// wrapping element around them.
    /// </summary>
    [XmlElement (ElementName="snapluns", IsNullable=true, Order = 9)]
    public List<NsSnapLunInfo> Snapluns
    {
      get
      {
        // Returns the stored list itself; the IsImmutable check guards only replacing the list
        // through the setter, not adding or removing its items.
        if (!IsPopulated (NsAccessControlRecord.SNAPLUNS))
          throw new MissingFieldException (NsAccessControlRecord.SNAPLUNS);
        else 
          return snaplunsField;
      }
      set
      {
        if (IsImmutable ()) throw new ImmutableObjectException (typeof (NsAccessControlRecord).Name);
        else this.snaplunsField = value;
      }
    }

    [XmlElement (ElementName="pe_id", IsNullable=true, Order = 10)]
    public string PeId
    {
      get
      {
        if (!IsPopulated (NsAccessControlRecord.PE_ID))
          throw new MissingFieldException (NsAccessControlRecord.PE_ID);
        else 
          return pe_idField;
      }
      set
      {
        if (IsImmutable ()) throw new ImmutableObjectException (typeof (NsAccessControlRecord).Name);
        else this.pe_idField = value;
      }
    }

    [XmlElement (ElementName="pe_name", IsNullable=true, Order = 11)]
    public string PeName
    {
      get
      {
        if (!IsPopulated (NsAccessControlRecord.PE_NAME))
          throw new MissingFieldException (NsAccessControlRecord.PE_NAME);
        else 
          return pe_nameField;
      }
      set
      {
        if (IsImmutable ()) throw new ImmutableObjectException (typeof (NsAccessControlRecord).Name);
        else this.pe_nameField = value;
      }
    }

    /// <summary>
    /// Hashed and compared the same way as lun, through CompareBaseTypes in Equals and the middle
    /// tuple in GetHashCode.
    /// </summary>
    [XmlElement (ElementName="pe_lun", IsNullable=true, Order = 12)]
    public System.Nullable<long> PeLun
    {
      get
      {
        if (!IsPopulated (NsAccessControlRecord.PE_LUN))
          throw new MissingFieldException (NsAccessControlRecord.PE_LUN);
        else 
          return pe_lunField;
      }
      set
      {
        if (IsImmutable ()) throw new ImmutableObjectException (typeof (NsAccessControlRecord).Name);
        else this.pe_lunField = value;
      }
    }

    [XmlElement (ElementName="vol_id", IsNullable=true, Order = 13)]
    public string VolId
    {
      get
      {
        if (!IsPopulated (NsAccessControlRecord.VOL_ID))
          throw new MissingFieldException (NsAccessControlRecord.VOL_ID);
        else 
          return vol_idField;
      }
      set
      {
        if (IsImmutable ()) throw new ImmutableObjectException (typeof (NsAccessControlRecord).Name);
        else this.vol_idField = value;
      }
    }

    [XmlElement (ElementName="vol_name", IsNullable=true, Order = 14)]
    public string VolName
    {
      get
      {
        if (!IsPopulated (NsAccessControlRecord.VOL_NAME))
          throw new MissingFieldException (NsAccessControlRecord.VOL_NAME);
        else 
          return vol_nameField;
      }
      set
      {
        if (IsImmutable ()) throw new ImmutableObjectException (typeof (NsAccessControlRecord).Name);
        else this.vol_nameField = value;
      }
    }

    [XmlElement (ElementName="snap_id", IsNullable=true, Order = 15)]
    public string SnapId
    {
      get
      {
        if (!IsPopulated (NsAccessControlRecord.SNAP_ID))
          throw new MissingFieldException (NsAccessControlRecord.SNAP_ID);
        else 
          return snap_idField;
      }
      set
      {
        if (IsImmutable ()) throw new ImmutableObjectException (typeof (NsAccessControlRecord).Name);
        else this.snap_idField = value;
      }
    }

    /// <summary>
    /// Last element (Order 16), and the only field appendFields writes with no separator after it.
    /// </summary>
    [XmlElement (ElementName="snap_name", IsNullable=true, Order = 16)]
    public string SnapName
    {
      get
      {
        if (!IsPopulated (NsAccessControlRecord.SNAP_NAME))
          throw new MissingFieldException (NsAccessControlRecord.SNAP_NAME);
        else 
          return snap_nameField;
      }
      set
      {
        if (IsImmutable ()) throw new ImmutableObjectException (typeof (NsAccessControlRecord).Name);
        else this.snap_nameField = value;
      }
    }

    #endregion // End of Public properties

    #region Public method overrides

    /// <summary>
    /// Reads the backing fields, so comparing two records does not throw when either one has an
    /// unpopulated field.
    /// </summary>
    public override bool  Equals (Object thatobject) 
    {
      // Comparing GetType exactly makes a subclass instance unequal to an NsAccessControlRecord,
      // even when every field matches.
      if (thatobject == null || GetType () != thatobject.GetType ()) return false;
      NsAccessControlRecord that = (NsAccessControlRecord) thatobject;
      // Returns false at the first mismatch; the order of the checks does not affect the result.
      if (CompareBaseTypes (this.idField, that.idField) == false) return false;
      if (CompareBaseTypes (this.acl_idField, that.acl_idField) == false) return false;
      if (CompareBaseTypes (this.initiator_group_idField, that.initiator_group_idField) == false) return false;
      if (CompareBaseTypes (this.initiator_group_nameField, that.initiator_group_nameField) == false) return false;
      if (CompareBaseTypes (this.chap_user_idField, that.chap_user_idField) == false) return false;
      if (CompareBaseTypes (this.chap_user_nameField, that.chap_user_nameField) == false) return false;
      if (CompareBaseTypes (this.apply_toField, that.apply_toField) == false) return false;
      if (CompareBaseTypes (this.lunField, that.lunField) == false) return false;
      if (CompareBaseTypes (this.access_protocolField, that.access_protocolField) == false) return false;
      // The list is the only field compared with CompareListType instead of CompareBaseTypes.
      if (CompareListType<NsSnapLunInfo> (this.snaplunsField, that.snaplunsField) == false) return false;
      if (CompareBaseTypes (this.pe_idField, that.pe_idField) == false) return false;
      if (CompareBaseTypes (this.pe_nameField, that.pe_nameField) == false) return false;
      if (CompareBaseTypes (this.pe_lunField, that.pe_lunField) == false) return false;
      if (CompareBaseTypes (this.vol_idField, that.vol_idField) == false) return false;
      if (CompareBaseTypes (this.vol_nameField, that.vol_nameField) == false) return false;
      if (CompareBaseTypes (this.snap_idField, that.snap_idField) == false) return false;
      if (CompareBaseTypes (this.snap_nameField, that.snap_nameField) == false) return false;
      return true;
    }

    /// <summary>
    /// Reads the fields directly, so it never throws on missing fields, like Equals. The 17
    /// values are split into three nested tuples of 7, 7 and 3 to stay within Tuple.Create's limit
    /// of eight items. The list adds its element count, not its reference.
    /// </summary>
    public override int GetHashCode ()
    {
      // Since the setters can change these fields, changing a record while it is stored in a
      // hash-based collection changes its hash code, and the collection can then fail to find it.
      return Tuple.Create (
        Tuple.Create (this.idField, this.acl_idField, this.initiator_group_idField, this.initiator_group_nameField, 
          this.chap_user_idField, this.chap_user_nameField, this.apply_toField), 
        Tuple.Create (this.lunField, this.access_protocolField, ListCountHash(this.snaplunsField), 
          this.pe_idField, this.pe_nameField, 
          this.pe_lunField, this.vol_idField), 
        Tuple.Create (this.vol_nameField, 
          this.snap_idField, this.snap_nameField)).GetHashCode ();
    }

    public override string ToString ()
    {
      StringBuilder buffer = new StringBuilder ();
      // appendFields writes into the builder in place; the builder it returns is ignored here.
      appendFields (buffer, PelreRix.WS.StringConstants.STR_COMMA);
      return buffer.ToString ();
    }

    #endregion // End of Public method overrides

    #region Private methods

    /// <summary>
    /// Each populated field adds its name constant, STR_equal, its value or STR_null, and then the
    /// separator, while unpopulated fields add nothing. Trace: with only id "a" and lun 5
    /// populated, the output is id, STR_equal, a, separator, lun, STR_equal, 5, separator. The text
    /// therefore ends with a separator unless snap_name is populated.
    /// </summary>
    private StringBuilder appendFields (StringBuilder buffer, string FieldSeparator)
    { 
      if (IsPopulated (NsAccessControlRecord.ID))
      {
        buffer.Append (NsAccessControlRecord.ID);
        buffer.Append (PelreRix.WS.StringConstants.STR_equal);
        // For strings, ToString returns the value unchanged, so only the null test decides between
        // the value and STR_null.
        buffer.Append ((null != this.idField) ? this.idField.ToString (): PelreRix.WS.StringConstants.STR_null);
        buffer.Append (FieldSeparator);
      }
      if (IsPopulated (NsAccessControlRecord.ACL_ID))
      {
        buffer.Append (NsAccessControlRecord.ACL_ID);
        buffer.Append (PelreRix.WS.StringConstants.STR_equal);
        buffer.Append ((null != this.acl_idField) ? this.acl_idField.ToString (): PelreRix.WS.StringConstants.STR_null);
        buffer.Append (FieldSeparator);
      }
      if (IsPopulated (NsAccessControlRecord.INITIATOR_GROUP_ID))
      {
        buffer.Append (NsAccessControlRecord.INITIATOR_GROUP_ID);
        buffer.Append (PelreRix.WS.StringConstants.STR_equal);
        buffer.Append ((null != this.initiator_group_idField) ? this.initiator_group_idField.ToString (): PelreRix.WS.StringConstants.STR_null);
        buffer.Append (FieldSeparator);
      }
      if (IsPopulated (NsAccessControlRecord.INITIATOR_GROUP_NAME))
      {
        buffer.Append (NsAccessControlRecord.INITIATOR_GROUP_NAME);
        buffer.Append (PelreRix.WS.StringConstants.STR_equal);
        buffer.Append ((null != this.initiator_group_nameField) ? this.initiator_group_nameField.ToString (): PelreRix.WS.StringConstants.STR_null);
        buffer.Append (FieldSeparator);
      }
      if (IsPopulated (NsAccessControlRecord.CHAP_USER_ID))
      {
        buffer.Append (NsAccessControlRecord.CHAP_USER_ID);
        buffer.Append (PelreRix.WS.StringConstants.STR_equal);
        buffer.Append ((null != this.chap_user_idField) ? this.chap_user_idField.ToString (): PelreRix.WS.StringConstants.STR_null);
        buffer.Append (FieldSeparator);
      }
      if (IsPopulated (NsAccessControlRecord.CHAP_USER_NAME))
      {
        buffer.Append (NsAccessControlRecord.CHAP_USER_NAME);
        buffer.Append (PelreRix.WS.StringConstants.STR_equal);
        buffer.Append ((null != this.chap_user_nameField) ? this.chap_user_nameField.ToString (): PelreRix.WS.StringConstants.STR_null);
        buffer.Append (FieldSeparator);
      }
      if (IsPopulated (NsAccessControlRecord.APPLY_TO))
      {
        buffer.Append (NsAccessControlRecord.APPLY_TO);
        buffer.Append (PelreRix.WS.StringConstants.STR_equal);
        // A Nullable<NsAccessApplyTo> that holds a value prints its member name; one without a
        // value prints STR_null.
        buffer.Append ((null != this.apply_toField) ? this.apply_toField.ToString (): PelreRix.WS.StringConstants.STR_null);
        buffer.Append (FieldSeparator);
      }
      if (IsPopulated (NsAccessControlRecord.LUN))
      {
        buffer.Append (NsAccessControlRecord.LUN);
        buffer.Append (PelreRix.WS.StringConstants.STR_equal);
        buffer.Append ((null != this.lunField) ? this.lunField.ToString (): PelreRix.WS.StringConstants.STR_null);
        buffer.Append (FieldSeparator);
      }
      if (IsPopulated (NsAccessControlRecord.ACCESS_PROTOCOL))
      {
        buffer.Append (NsAccessControlRecord.ACCESS_PROTOCOL);
        buffer.Append (PelreRix.WS.StringConstants.STR_equal);
        buffer.Append ((null != this.access_protocolField) ? this.access_protocolField.ToString (): PelreRix.WS.StringConstants.STR_null);
        buffer.Append (FieldSeparator);
      }
      if (IsPopulated (NsAccessControlRecord.SNAPLUNS))
      {
        buffer.Append (NsAccessControlRecord.SNAPLUNS);
        buffer.Append (PelreRix.WS.StringConstants.STR_equal);
        // List's own ToString gives the list's type name and not its items, so the text shows that
        // snapluns is set but not what it contains.
        buffer.Append ((null != this.snaplunsField) ? this.snaplunsField.ToString (): PelreRix.WS.StringConstants.STR_null);
        buffer.Append (FieldSeparator);
      }
      if (IsPopulated (NsAccessControlRecord.PE_ID))
      {
        buffer.Append (NsAccessControlRecord.PE_ID);
        buffer.Append (PelreRix.WS.StringConstants.STR_equal);
        buffer.Append ((null != this.pe_idField) ? this.pe_idField.ToString (): PelreRix.WS.StringConstants.STR_null);
        buffer.Append (FieldSeparator);
      }
      if (IsPopulated (NsAccessControlRecord.PE_NAME))
      {
        buffer.Append (NsAccessControlRecord.PE_NAME);
        buffer.Append (PelreRix.WS.StringConstants.STR_equal);
        buffer.Append ((null != this.pe_nameField) ? this.pe_nameField.ToString (): PelreRix.WS.StringConstants.STR_null);
        buffer.Append (FieldSeparator);
      }
      if (IsPopulated (NsAccessControlRecord.PE_LUN))
      {
        buffer.Append (NsAccessControlRecord.PE_LUN);
        buffer.Append (PelreRix.WS.StringConstants.STR_equal);
        buffer.Append ((null != this.pe_lunField) ? this.pe_lunField.ToString (): PelreRix.WS.StringConstants.STR_null);
        buffer.Append (FieldSeparator);
      }
      if (IsPopulated (NsAccessControlRecord.VOL_ID))
      {
        buffer.Append (NsAccessControlRecord.VOL_ID);
        buffer.Append (PelreRix.WS.StringConstants.STR_equal);
        buffer.Append ((null != this.vol_idField) ? this.vol_idField.ToString (): PelreRix.WS.StringConstants.STR_null);
        buffer.Append (FieldSeparator);
      }
      if (IsPopulated (NsAccessControlRecord.VOL_NAME))
      {
        buffer.Append (NsAccessControlRecord.VOL_NAME);
        buffer.Append (PelreRix.WS.StringConstants.STR_equal);
        buffer.Append ((null != this.vol_nameField) ? this.vol_nameField.ToString (): PelreRix.WS.StringConstants.STR_null);
        buffer.Append (FieldSeparator);
      }
      if (IsPopulated (NsAccessControlRecord.SNAP_ID))
      {
        buffer.Append (NsAccessControlRecord.SNAP_ID);
        buffer.Append (PelreRix.WS.StringConstants.STR_equal);
        buffer.Append ((null != this.snap_idField) ? this.snap_idField.ToString (): PelreRix.WS.StringConstants.STR_null);
        buffer.Append (FieldSeparator);
      }
      if (IsPopulated (NsAccessControlRecord.SNAP_NAME))
      {
        buffer.Append (NsAccessControlRecord.SNAP_NAME);
        buffer.Append (PelreRix.WS.StringConstants.STR_equal);
        // No separator follows snap_name, the final field checked.
        buffer.Append ((null != this.snap_nameField) ? this.snap_nameField.ToString (): PelreRix.WS.StringConstants.STR_null);
      }
      return buffer;
    }

    #endregion // End of Private methods

    #region Private properties

    /// <summary>
    /// Protected backing fields let subclasses read and write the values past the IsPopulated and
    /// IsImmutable guards.
    /// </summary>
    protected string idField;
    protected string acl_idField;
    protected string initiator_group_idField;
    protected string initiator_group_nameField;
    protected string chap_user_idField;
    protected string chap_user_nameField;
    protected System.Nullable<NsAccessApplyTo> apply_toField;
    protected System.Nullable<long> lunField;
    protected System.Nullable<NsAccessProtocol> access_protocolField;
    /// <summary>
    /// Null and an empty list are distinct: appendFields prints STR_null for null and the type name
    /// for an empty list.
    /// </summary>
    protected List<NsSnapLunInfo> snaplunsField;
    protected string pe_idField;
    protected string pe_nameField;
    protected System.Nullable<long> pe_lunField;
    protected string vol_idField;
    protected string vol_nameField;
    protected string snap_idField;
    protected string snap_nameField;

    #endregion // End of Private properties

    #region Public static variables

    /// <summary>
    /// Each value matches the ElementName of its property and also serves as the IsPopulated key,
    /// the MissingFieldException message and the ToString label, so the two must change together.
    /// </summary>
    public static readonly string ID = "id";
    public static readonly string ACL_ID = "acl_id";
    public static readonly string INITIATOR_GROUP_ID = "initiator_group_id";
    public static readonly string INITIATOR_GROUP_NAME = "initiator_group_name";
    public static readonly string CHAP_USER_ID = "chap_user_id";
    public static readonly string CHAP_USER_NAME = "chap_user_name";
    public static readonly string APPLY_TO = "apply_to";
    public static readonly string LUN = "lun";
    public static readonly string ACCESS_PROTOCOL = "access_protocol";
    public static readonly string SNAPLUNS = "snapluns";
    public static readonly string PE_ID = "pe_id";
    public static readonly string PE_NAME = "pe_name";
    public static readonly string PE_LUN = "pe_lun";
    public static readonly string VOL_ID = "vol_id";
    public static readonly string VOL_NAME = "vol_name";
    public static readonly string SNAP_ID = "snap_id";
    public static readonly string SNAP_NAME = "snap_name";

    #endregion // End of Public static variables

  } // End of class NsAccessControlRecord.

} // End of namespace.
