/*
 * Holds four I/O statistics as nullable longs, average and maximum IOPS and average and maximum
 * MBPS, serialized as XML elements in that order. Each getter returns its field only when
 * IsPopulated reports the matching key and throws MissingFieldException otherwise. Each setter
 * throws ImmutableObjectException while IsImmutable is true. Equals and GetHashCode read the four
 * backing fields directly, and ToString writes only populated ones through appendFields.
 */
namespace PelreRix.WS.V1{
    using System;
    using RestSharp;
    using System.Xml.Serialization;


    /// <Summary>
    /// Type definitino of iops_mbps_stats
    /// </Summary>
    [Serializable()]
    public class NsIopsMbpsStats  : GroupMgmtObject
    {

        /// <summary>
        /// Serialize/De-serialize variables
        /// @optional
        /// </summary>
        public static readonly String AVG_IOPS = "avg_iops";
        public static readonly String MAX_IOPS = "max_iops";
        public static readonly String AVG_MBPS = "avg_mbps";
        public static readonly String MAX_MBPS = "max_mbps";

        /// <summary>
        /// Private variables
        /// </summary>
        protected long? avg_iopsField;
        /// <summary>
        /// Being long?, each statistic can be null as well as unpopulated. These are separate
        /// states: null is returned, while unpopulated throws.
        /// </summary>
        protected long? max_iopsField;
        protected long? avg_mbpsField;
        protected long? max_mbpsField;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public NsIopsMbpsStats() {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public NsIopsMbpsStats(
                long? avg_iopsField,
                long? max_iopsField,
                long? avg_mbpsField,
                long? max_mbpsField) {
            // The constructor stores the values without consulting IsImmutable.
            this.avg_iopsField = avg_iopsField;
            this.max_iopsField = max_iopsField;
            this.avg_mbpsField = avg_mbpsField;
            this.max_mbpsField = max_mbpsField;
        }

        /// <summary>
        /// Name avg_iops
        /// </summary>
        [XmlElement(ElementName="avg_iops", IsNullable=true, Order=0)]
        public long? AvgIops {
            get {
                // A populated statistic can still return null, because IsNullable=true maps a nil
                // element to null rather than to zero.
                if(IsPopulated(AVG_IOPS)){
                    return this.avg_iopsField;
                } else{
                    throw new MissingFieldException(AVG_IOPS);
                }
            }
            set {
                // The immutability check comes before the write, so the stored value is kept when
                // the object is immutable. The other three setters do the same.
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(NsIopsMbpsStats).Name); }
                this.avg_iopsField = value;
            }
        }

        /// <summary>
        /// Name max_iops
        /// </summary>
        [XmlElement(ElementName="max_iops", IsNullable=true, Order=1)]
        public long? MaxIops {
            get {
                if(IsPopulated(MAX_IOPS)){
                    return this.max_iopsField;
                } else{
                    throw new MissingFieldException(MAX_IOPS);
                }
            }
            set {
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(NsIopsMbpsStats).Name); }
                this.max_iopsField = value;
            }
        }

        /// <summary>
        /// Name avg_mbps
        /// </summary>
        [XmlElement(ElementName="avg_mbps", IsNullable=true, Order=2)]
        public long? AvgMbps {
            get {
                if(IsPopulated(AVG_MBPS)){
                    return this.avg_mbpsField;
                } else{
                    throw new MissingFieldException(AVG_MBPS);
                }
            }
            set {
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(NsIopsMbpsStats).Name); }
                this.avg_mbpsField = value;
            }
        }

        /// <summary>
        /// Name max_mbps
        /// </summary>
        [XmlElement(ElementName="max_mbps", IsNullable=true, Order=3)]
        public long? MaxMbps {
            get {
                if(IsPopulated(MAX_MBPS)){
                    return this.max_mbpsField;
                } else{
                    throw new MissingFieldException(MAX_MBPS);
                }
            }
            set {
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(NsIopsMbpsStats).Name); }
                this.max_mbpsField = value;
            }
        }

        /// <summary>
        /// Equals
        /// </summary>
        public override bool Equals(object thatobject) {
            // An exact runtime type match is required, so subclass instances never compare equal
            // to NsIopsMbpsStats.
            if (null == thatobject || GetType() != thatobject.GetType()) {
                return false;
            }

            NsIopsMbpsStats that = (NsIopsMbpsStats) thatobject;

            // All four statistics are read from their fields, so an unpopulated one on either
            // object does not make Equals throw. Each one uses CompareBaseTypes on the nullable
            // long.
            if (!CompareBaseTypes(this.avg_iopsField, that.avg_iopsField)) {
                return false;
            }

            if (!CompareBaseTypes(this.max_iopsField, that.max_iopsField)) {
                return false;
            }

            if (!CompareBaseTypes(this.avg_mbpsField, that.avg_mbpsField)) {
                return false;
            }

            if (!CompareBaseTypes(this.max_mbpsField, that.max_mbpsField)) {
                return false;
            }

			return true;
        }

        /// <summary>
        /// HashCode()
        /// </summary>
        public override int GetHashCode() {
            // The anonymous type hashes each long? by value, with null giving a fixed hash, so
            // instances that Equals accepts hash the same way.
            return new { avg_iopsField, max_iopsField, avg_mbpsField, max_mbpsField }.GetHashCode();
        }

        /// <summary>
        /// ToString()
        /// </summary>
        public override string ToString() {
            System.Text.StringBuilder buffer = new System.Text.StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// appendFields
        /// </summary>
        private System.Text.StringBuilder appendFields(System.Text.StringBuilder buffer, String FieldSeparator) {
            if (IsPopulated(AVG_IOPS)) {
                buffer.Append(AVG_IOPS);
                buffer.Append(StringConstants.STR_equal);
                // Nullable long ToString gives the digits of the value. For example, avg_iops 1200
                // and max_iops 4000, with only those populated, produce avg_iops, STR_equal, 1200,
                // separator, max_iops, STR_equal, 4000 and a trailing separator.
                buffer.Append((avg_iopsField != null) ? avg_iopsField.ToString(): StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(MAX_IOPS)) {
                buffer.Append(MAX_IOPS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((max_iopsField != null) ? max_iopsField.ToString(): StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(AVG_MBPS)) {
                buffer.Append(AVG_MBPS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((avg_mbpsField != null) ? avg_mbpsField.ToString(): StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            // max_mbps is the last field, so it gets no separator, and the output ends with a
            // separator when it is unpopulated.
            if (IsPopulated(MAX_MBPS)) {
                buffer.Append(MAX_MBPS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((max_mbpsField != null) ? max_mbpsField.ToString(): StringConstants.STR_null);
            }
            return buffer;
        }
    }
}
