/*
 * Holds one bandwidth throttle entry as nullable backing fields behind guarded properties, for XML
 * serialization. Every getter asks the inherited IsPopulated with the field's string key and
 * throws MissingFieldException when it reports false. Every setter asks IsImmutable first and
 * throws ImmutableObjectException when it reports true. The same string keys serve as IsPopulated
 * keys, exception messages and ToString labels. Equals and GetHashCode read the backing fields
 * directly, so they never go through those checks, while ToString prints only the fields
 * IsPopulated reports.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace PelreRix.WS.V1
{
    ///<summary>
    ///This class defines the bandwidth throttle entry.
    ///</summary>
    [Serializable]
    public class NsThrottle : GroupMgmtObject
    {
        /// <summary>
        /// Each key equals the ElementName in its property's XmlElement attribute, but the
        /// attribute spells the name separately. Editing a constant therefore changes the
        /// IsPopulated lookup, the exception message and the ToString label, and leaves the XML
        /// element name unchanged.
        /// </summary>
        public static readonly string ID = "id";
        public static readonly string NAME = "name";
        public static readonly string DESCRIPTION = "description";
        public static readonly string CREATION_TIME = "creation_time";
        public static readonly string LAST_MODIFIED = "last_modified";
        public static readonly string THR_PARTNER_ID = "thr_partner_id";
        public static readonly string THR_DAY_MASK = "thr_day_mask";
        public static readonly string DAYS = "days";
        public static readonly string THR_AT_TIME = "thr_at_time";
        public static readonly string THR_UNTIL_TIME = "thr_until_time";
        public static readonly string THR_BANDWIDTH = "thr_bandwidth";
        public static readonly string THR_BANDWIDTH_KBPS = "thr_bandwidth_kbps";
        public static readonly string THR_BANDWIDTH_LIMIT_KBPS = "thr_bandwidth_limit_kbps";

        /// <summary>
        /// The fields are protected, so subclasses can read and write them without the IsPopulated
        /// and IsImmutable checks. Numbers use Int64? so null can stand for no value, and
        /// IsNullable on the attributes lets the XmlSerializer write null as a nil element instead
        /// of dropping it.
        /// </summary>
        protected String idField;
        protected String nameField;
        protected String descriptionField;
        protected Int64? creation_timeField;
        protected Int64? last_modifiedField;
        protected String thr_partner_idField;
        protected Int64? thr_day_maskField;
        protected String daysField;
        protected Int64? thr_at_timeField;
        protected Int64? thr_until_timeField;
        protected Int64? thr_bandwidthField;
        protected Int64? thr_bandwidth_kbpsField;
        protected Int64? thr_bandwidth_limit_kbpsField;

        ///<summary>Id of the throttle entry.</summary>
        [XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
        public String Id { 
             get { 
                  // The getter decides by IsPopulated(ID) alone and not by whether idField is
                  // null. A populated field can return null, and an unpopulated one throws
                  // whatever idField holds; the exception message is the key "id".
                  if (!IsPopulated(ID)) { 
                    throw new MissingFieldException(ID); 
                  } 
                 return this.idField; 
                 } 
             set { 
                  // The check comes before the assignment, so a rejected write leaves idField as
                  // it was. The message is typeof(NsThrottle).Name, "NsThrottle", even when the
                  // instance is a subclass. The setter only assigns and makes no call that records
                  // the key as populated.
                  if (IsImmutable()) { 
                    throw new ImmutableObjectException(typeof(NsThrottle).Name); 
                  } 
                 this.idField = value; 
                 } 
        }
        ///<summary>Name of the throttle entry.</summary>
        [XmlElement(ElementName = "name", IsNullable = true, Order = 1)]
        public String Name { 
             // Name and every later property repeat the Id pattern with their own key. Adding a
             // field therefore needs a key constant, a backing field, a property, a constructor
             // parameter, an Equals check, a hash member and an appendFields block, all in
             // matching order.
             get { 
                  if (!IsPopulated(NAME)) { 
                    throw new MissingFieldException(NAME); 
                  } 
                 return this.nameField; 
                 } 
             set { 
                  if (IsImmutable()) { 
                    throw new ImmutableObjectException(typeof(NsThrottle).Name); 
                  } 
                 this.nameField = value; 
                 } 
        }
        ///<summary>Description of the throttle entry.</summary>
        [XmlElement(ElementName = "description", IsNullable = true, Order = 2)]
        public String Description { 
             get { 
                  if (!IsPopulated(DESCRIPTION)) { 
                    throw new MissingFieldException(DESCRIPTION); 
                  } 
                 return this.descriptionField; 
                 } 
             set { 
                  if (IsImmutable()) { 
                    throw new ImmutableObjectException(typeof(NsThrottle).Name); 
                  } 
                 this.descriptionField = value; 
                 } 
        }
        ///<summary>Creation time of the throttle entry.</summary>
        [XmlElement(ElementName = "creation_time", IsNullable = true, Order = 3)]
        public Int64? CreationTime { 
             // For Int64? properties a populated field can still return null. ToString prints that
             // case as StringConstants.STR_null rather than a number.
             get { 
                  if (!IsPopulated(CREATION_TIME)) { 
                    throw new MissingFieldException(CREATION_TIME); 
                  } 
                 return this.creation_timeField; 
                 } 
             set { 
                  if (IsImmutable()) { 
                    throw new ImmutableObjectException(typeof(NsThrottle).Name); 
                  } 
                 this.creation_timeField = value; 
                 } 
        }
        ///<summary>Last modified time of the throttle entry.</summary>
        [XmlElement(ElementName = "last_modified", IsNullable = true, Order = 4)]
        public Int64? LastModified { 
             get { 
                  if (!IsPopulated(LAST_MODIFIED)) { 
                    throw new MissingFieldException(LAST_MODIFIED); 
                  } 
                 return this.last_modifiedField; 
                 } 
             set { 
                  if (IsImmutable()) { 
                    throw new ImmutableObjectException(typeof(NsThrottle).Name); 
                  } 
                 this.last_modifiedField = value; 
                 } 
        }
        ///<summary>The partner to whom the bandwidth throttle applies.</summary>
        [XmlElement(ElementName = "thr_partner_id", IsNullable = true, Order = 5)]
        public String ThrPartnerId { 
             // ThrPartnerId is a plain string: the setter accepts any value, including null or
             // empty, and does not look it up anywhere.
             get { 
                  if (!IsPopulated(THR_PARTNER_ID)) { 
                    throw new MissingFieldException(THR_PARTNER_ID); 
                  } 
                 return this.thr_partner_idField; 
                 } 
             set { 
                  if (IsImmutable()) { 
                    throw new ImmutableObjectException(typeof(NsThrottle).Name); 
                  } 
                 this.thr_partner_idField = value; 
                 } 
        }
        ///<summary>Bitmask indicating for which days of the week the bandwidth settings apply.</summary>
        [XmlElement(ElementName = "thr_day_mask", IsNullable = true, Order = 6)]
        public Int64? ThrDayMask { 
             // ThrDayMask and Days have independent backing fields. Nothing in this class keeps
             // the numeric mask and the Days string in step, so setting one leaves the other
             // unchanged.
             get { 
                  if (!IsPopulated(THR_DAY_MASK)) { 
                    throw new MissingFieldException(THR_DAY_MASK); 
                  } 
                 return this.thr_day_maskField; 
                 } 
             set { 
                  if (IsImmutable()) { 
                    throw new ImmutableObjectException(typeof(NsThrottle).Name); 
                  } 
                 this.thr_day_maskField = value; 
                 } 
        }
        ///<summary>The days of the week for which these settings apply. All days have the throttle set</summary>
        [XmlElement(ElementName = "days", IsNullable = true, Order = 7)]
        public String Days { 
             get { 
                  if (!IsPopulated(DAYS)) { 
                    throw new MissingFieldException(DAYS); 
                  } 
                 return this.daysField; 
                 } 
             set { 
                  if (IsImmutable()) { 
                    throw new ImmutableObjectException(typeof(NsThrottle).Name); 
                  } 
                 this.daysField = value; 
                 } 
        }
        ///<summary>Time of day when throttle should apply (in seconds past midnight). Set to 0 for an always-on throttle.</summary>
        [XmlElement(ElementName = "thr_at_time", IsNullable = true, Order = 8)]
        public Int64? ThrAtTime { 
             get { 
                  if (!IsPopulated(THR_AT_TIME)) { 
                    throw new MissingFieldException(THR_AT_TIME); 
                  } 
                 return this.thr_at_timeField; 
                 } 
             // The setter accepts any Int64 or null. It does not check that the value lies within
             // one day (0 to 86399 seconds) or how it relates to ThrUntilTime.
             set { 
                  if (IsImmutable()) { 
                    throw new ImmutableObjectException(typeof(NsThrottle).Name); 
                  } 
                 this.thr_at_timeField = value; 
                 } 
        }
        ///<summary>Time of day when throttle should no longer apply (in seconds past midnight). Set to 0 for an always-on throttle.</summary>
        [XmlElement(ElementName = "thr_until_time", IsNullable = true, Order = 9)]
        public Int64? ThrUntilTime { 
             get { 
                  if (!IsPopulated(THR_UNTIL_TIME)) { 
                    throw new MissingFieldException(THR_UNTIL_TIME); 
                  } 
                 return this.thr_until_timeField; 
                 } 
             // As with ThrAtTime, the setter makes no range check and no comparison with the start
             // time.
             set { 
                  if (IsImmutable()) { 
                    throw new ImmutableObjectException(typeof(NsThrottle).Name); 
                  } 
                 this.thr_until_timeField = value; 
                 } 
        }
        ///<summary>The bandwidth throttle setting (KB/s).</summary>
        [XmlElement(ElementName = "thr_bandwidth", IsNullable = true, Order = 10)]
        public Int64? ThrBandwidth { 
             get { 
                  if (!IsPopulated(THR_BANDWIDTH)) { 
                    throw new MissingFieldException(THR_BANDWIDTH); 
                  } 
                 return this.thr_bandwidthField; 
                 } 
             // ThrBandwidth (KB/s) and ThrBandwidthKbps (Kb/s) are separate fields. Neither setter
             // derives the other, so writing 100 here leaves thr_bandwidth_kbpsField as it was
             // rather than setting it to 800.
             set { 
                  if (IsImmutable()) { 
                    throw new ImmutableObjectException(typeof(NsThrottle).Name); 
                  } 
                 this.thr_bandwidthField = value; 
                 } 
        }
        ///<summary>The bandwidth throttle setting (Kb/s).</summary>
        [XmlElement(ElementName = "thr_bandwidth_kbps", IsNullable = true, Order = 11)]
        public Int64? ThrBandwidthKbps { 
             get { 
                  if (!IsPopulated(THR_BANDWIDTH_KBPS)) { 
                    throw new MissingFieldException(THR_BANDWIDTH_KBPS); 
                  } 
                 return this.thr_bandwidth_kbpsField; 
                 } 
             set { 
                  if (IsImmutable()) { 
                    throw new ImmutableObjectException(typeof(NsThrottle).Name); 
                  } 
                 this.thr_bandwidth_kbpsField = value; 
                 } 
        }
        ///<summary>The limit for how much bandwidth that can be allocated on this array to other arrays. May not be written. (Kb/s)</summary>
        [XmlElement(ElementName = "thr_bandwidth_limit_kbps", IsNullable = true, Order = 12)]
        public Int64? ThrBandwidthLimitKbps { 
             get { 
                  if (!IsPopulated(THR_BANDWIDTH_LIMIT_KBPS)) { 
                    throw new MissingFieldException(THR_BANDWIDTH_LIMIT_KBPS); 
                  } 
                 return this.thr_bandwidth_limit_kbpsField; 
                 } 
             set { 
                  if (IsImmutable()) { 
                    throw new ImmutableObjectException(typeof(NsThrottle).Name); 
                  } 
                 this.thr_bandwidth_limit_kbpsField = value; 
                 } 
        }
        /// <summary>
        /// Leaves all thirteen backing fields null. Which keys IsPopulated reports for a new object
        /// is up to GroupMgmtObject.
        /// </summary>
        public NsThrottle() {
        }

        /// <summary>
        /// Writes all thirteen fields directly, so neither the setters nor their IsImmutable checks
        /// run. It makes no call involving the populated keys, so getters can still throw until
        /// IsPopulated reports each field. Parameters follow the XmlElement Order values 0 to 12.
        /// </summary>
        public NsThrottle( String idField, String nameField, String descriptionField, Int64? creation_timeField, Int64? last_modifiedField, String thr_partner_idField, Int64? thr_day_maskField, String daysField, Int64? thr_at_timeField, Int64? thr_until_timeField, Int64? thr_bandwidthField, Int64? thr_bandwidth_kbpsField, Int64? thr_bandwidth_limit_kbpsField
        ) {
            this.idField = idField;
            this.nameField = nameField;
            this.descriptionField = descriptionField;
            this.creation_timeField = creation_timeField;
            this.last_modifiedField = last_modifiedField;
            this.thr_partner_idField = thr_partner_idField;
            this.thr_day_maskField = thr_day_maskField;
            this.daysField = daysField;
            this.thr_at_timeField = thr_at_timeField;
            this.thr_until_timeField = thr_until_timeField;
            this.thr_bandwidthField = thr_bandwidthField;
            this.thr_bandwidth_kbpsField = thr_bandwidth_kbpsField;
            this.thr_bandwidth_limit_kbpsField = thr_bandwidth_limit_kbpsField;
        }

        /// <summary>
        /// Each comparison reads a backing field, so comparing two objects where either has an
        /// unset field does not throw.
        /// </summary>
        public override bool Equals(Object thatobject) {
            // Null is never equal. This check comes before GetType so that GetType is never called
            // on null.
            if (thatobject == null) {
                return false;
            }
            // The runtime types must match exactly, so an NsThrottle never equals an instance of a
            // subclass. This keeps a.Equals(b) and b.Equals(a) in agreement.
            if (GetType() != thatobject.GetType()) {
                return false;
            }

            // The cast cannot fail because the exact type check has just passed.
            NsThrottle thatnsthrottle = (NsThrottle)thatobject;

            // Fields are compared in declaration order and the first mismatch returns false. True
            // is returned only when all thirteen comparisons succeed.
            if (!CompareBaseTypes(idField, thatnsthrottle.idField)) {
                return false;
            }

            if (!CompareBaseTypes(nameField, thatnsthrottle.nameField)) {
                return false;
            }

            if (!CompareBaseTypes(descriptionField, thatnsthrottle.descriptionField)) {
                return false;
            }

            if (!CompareBaseTypes(creation_timeField, thatnsthrottle.creation_timeField)) {
                return false;
            }

            if (!CompareBaseTypes(last_modifiedField, thatnsthrottle.last_modifiedField)) {
                return false;
            }

            if (!CompareBaseTypes(thr_partner_idField, thatnsthrottle.thr_partner_idField)) {
                return false;
            }

            if (!CompareBaseTypes(thr_day_maskField, thatnsthrottle.thr_day_maskField)) {
                return false;
            }

            if (!CompareBaseTypes(daysField, thatnsthrottle.daysField)) {
                return false;
            }

            if (!CompareBaseTypes(thr_at_timeField, thatnsthrottle.thr_at_timeField)) {
                return false;
            }

            if (!CompareBaseTypes(thr_until_timeField, thatnsthrottle.thr_until_timeField)) {
                return false;
            }

            if (!CompareBaseTypes(thr_bandwidthField, thatnsthrottle.thr_bandwidthField)) {
                return false;
            }

            if (!CompareBaseTypes(thr_bandwidth_kbpsField, thatnsthrottle.thr_bandwidth_kbpsField)) {
                return false;
            }

            if (!CompareBaseTypes(thr_bandwidth_limit_kbpsField, thatnsthrottle.thr_bandwidth_limit_kbpsField)) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Hashes an anonymous object built from the same thirteen backing fields that Equals
        /// compares. The anonymous type combines each member's default hash and accepts null
        /// members, so unset fields do not throw here either.
        /// </summary>
        public override int GetHashCode() {
            return new {
                idField,
                nameField,
                descriptionField,
                creation_timeField,
                last_modifiedField,
                thr_partner_idField,
                thr_day_maskField,
                daysField,
                thr_at_timeField,
                thr_until_timeField,
                thr_bandwidthField,
                thr_bandwidth_kbpsField,
                thr_bandwidth_limit_kbpsField
            }.GetHashCode();
        }

        /// <summary>
        /// Unlike the getters, ToString never throws for an unpopulated field; that field is simply
        /// left out of the text.
        /// </summary>
        public override String ToString() {
            StringBuilder buffer = new StringBuilder();

            appendFields(buffer, StringConstants.STR_COMMA);

            return buffer.ToString();
        }

        /// <summary>
        /// Appends, for each populated field in XmlElement order, the key,
        /// StringConstants.STR_equal, the value and FieldSeparator. For example, with only
        /// thr_bandwidth populated and set to 500, the buffer receives "thr_bandwidth", STR_equal,
        /// "500" and the separator. The buffer is returned so calls can be chained.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator) {
            if (IsPopulated(ID)) {
                buffer.Append(ID);
                buffer.Append(StringConstants.STR_equal);
                // String fields are tested with != null, so an empty string is printed as empty
                // and only null becomes STR_null.
                buffer.Append(this.idField != null ? this.idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(NAME)) {
                buffer.Append(NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.nameField != null ? this.nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(DESCRIPTION)) {
                buffer.Append(DESCRIPTION);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.descriptionField != null ? this.descriptionField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(CREATION_TIME)) {
                buffer.Append(CREATION_TIME);
                buffer.Append(StringConstants.STR_equal);
                // The Int64? blocks test HasValue instead of null. A value such as 1700 prints as
                // its plain number, and no value prints STR_null.
                buffer.Append(this.creation_timeField.HasValue ? this.creation_timeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(LAST_MODIFIED)) {
                buffer.Append(LAST_MODIFIED);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.last_modifiedField.HasValue ? this.last_modifiedField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(THR_PARTNER_ID)) {
                buffer.Append(THR_PARTNER_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.thr_partner_idField != null ? this.thr_partner_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(THR_DAY_MASK)) {
                buffer.Append(THR_DAY_MASK);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.thr_day_maskField.HasValue ? this.thr_day_maskField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(DAYS)) {
                buffer.Append(DAYS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.daysField != null ? this.daysField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(THR_AT_TIME)) {
                buffer.Append(THR_AT_TIME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.thr_at_timeField.HasValue ? this.thr_at_timeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(THR_UNTIL_TIME)) {
                buffer.Append(THR_UNTIL_TIME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.thr_until_timeField.HasValue ? this.thr_until_timeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(THR_BANDWIDTH)) {
                buffer.Append(THR_BANDWIDTH);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.thr_bandwidthField.HasValue ? this.thr_bandwidthField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(THR_BANDWIDTH_KBPS)) {
                buffer.Append(THR_BANDWIDTH_KBPS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.thr_bandwidth_kbpsField.HasValue ? this.thr_bandwidth_kbpsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            // The final block appends no FieldSeparator after its value.
            if (IsPopulated(THR_BANDWIDTH_LIMIT_KBPS)) {
                buffer.Append(THR_BANDWIDTH_LIMIT_KBPS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.thr_bandwidth_limit_kbpsField.HasValue ? this.thr_bandwidth_limit_kbpsField.ToString() : StringConstants.STR_null);
            }

            return buffer;
        }

    }
}
