/*
 * Holds nine optional 64-bit measurements in three groups of three: read, write and combined, each
 * with an IOPS, throughput and latency value. The XML element order of the nine is fixed. Each
 * value sits in a protected nullable field paired with a public name constant. That constant
 * serves as the key the getter passes to the inherited IsPopulated check, the text of the
 * MissingFieldException it throws, and the label ToString writes. Setters refuse once the
 * inherited IsImmutable reports true. Equals and GetHashCode work on the raw fields alone, while
 * ToString shows only populated ones.
 */
using System;
using System.Text;
using System.Xml.Serialization;
namespace PelreRix.WS.V1
{
    /// <summary>
    /// Serializable lets the runtime formatters copy the protected fields. It has no effect on
    /// XmlSerializer, whose element names and order come from the XmlElement attributes on the
    /// properties.
    /// </summary>
    [Serializable]
    public class NsAverageStats:GroupMgmtObject
    {
        /// <summary>
        /// Each name constant holds the same text as the ElementName on its property's XmlElement
        /// attribute. So the populated key, the exception message and the ToString label all match
        /// the XML element name, and changing one spelling alone makes them disagree.
        /// </summary>
        public static readonly string READ_IOPS = "read_iops";
        /// <summary>
        /// Nullable, so a populated field can still hold no value. That case is separate from being
        /// unpopulated, which the getter tests through IsPopulated before it returns the field.
        /// </summary>
        protected System.Nullable<long>  read_iopsField;
        public static readonly string READ_THROUGHPUT = "read_throughput";
        protected System.Nullable<long>  read_throughputField;
        public static readonly string READ_LATENCY = "read_latency";
        protected System.Nullable<long>  read_latencyField;
        public static readonly string WRITE_IOPS = "write_iops";
        protected System.Nullable<long>  write_iopsField;
        public static readonly string WRITE_THROUGHPUT = "write_throughput";
        protected System.Nullable<long>  write_throughputField;
        public static readonly string WRITE_LATENCY = "write_latency";
        protected System.Nullable<long>  write_latencyField;
        public static readonly string COMBINED_IOPS = "combined_iops";
        protected System.Nullable<long>  combined_iopsField;
        public static readonly string COMBINED_THROUGHPUT = "combined_throughput";
        protected System.Nullable<long>  combined_throughputField;
        public static readonly string COMBINED_LATENCY = "combined_latency";
        protected System.Nullable<long>  combined_latencyField;

        /// <summary>
        /// Leaves every field without a value. XmlSerializer needs a public parameterless
        /// constructor to create the object before it assigns the properties.
        /// </summary>
        public NsAverageStats() { }
        /// <summary>
        /// Writes all nine backing fields directly rather than through the setters, so it skips the
        /// IsImmutable check and calls nothing on the base class. Parameters follow the read,
        /// write, combined order of the XML Order values 0 to 8.
        /// </summary>
        public NsAverageStats(System.Nullable< long>  read_iopsField, 
                 System.Nullable< long>  read_throughputField, 
                 System.Nullable< long>  read_latencyField, 
                 System.Nullable< long>  write_iopsField, 
                 System.Nullable< long>  write_throughputField, 
                 System.Nullable< long>  write_latencyField, 
                 System.Nullable< long>  combined_iopsField, 
                 System.Nullable< long>  combined_throughputField, 
                 System.Nullable< long>  combined_latencyField)
        {
            this.read_iopsField = read_iopsField;
            this.read_throughputField = read_throughputField;
            this.read_latencyField = read_latencyField;
            this.write_iopsField = write_iopsField;
            this.write_throughputField = write_throughputField;
            this.write_latencyField = write_latencyField;
            this.combined_iopsField = combined_iopsField;
            this.combined_throughputField = combined_throughputField;
            this.combined_latencyField = combined_latencyField;
        }
        /// <summary>
        /// Order fixes this element's position among the nine when serialized. IsNullable = true
        /// makes XmlSerializer write a null value as an element marked xsi:nil instead of leaving
        /// the element out.
        /// </summary>
        [XmlElement(ElementName = "read_iops", IsNullable = true, Order = 0)]
         public  System.Nullable< long>  ReadIops
        {
            get
            {
                // The populated test runs before the field is read. An unpopulated key therefore
                // throws whatever the field holds, while a populated field with no value returns
                // null instead of throwing.
                if (!IsPopulated(READ_IOPS))
                {
                    throw new MissingFieldException(READ_IOPS);
                }
                return read_iopsField ;
            }
            
            set
            {
                // The setter checks only immutability and then stores the value. It calls nothing
                // that records the key as populated, so what IsPopulated reports afterwards is
                // decided by the inherited implementation.
                if (IsImmutable())
                {
                    // typeof(NsAverageStats).Name always gives NsAverageStats, even on a subclass
                    // instance, because it names the declaring type rather than GetType().
                    throw new ImmutableObjectException(typeof(NsAverageStats).Name);
                }
                this.read_iopsField = value;
            }
        }
        
        [XmlElement(ElementName = "read_throughput", IsNullable = true, Order = 1)]
         public  System.Nullable< long>  ReadThroughput
        {
            get
            {
                if (!IsPopulated(READ_THROUGHPUT))
                {
                    throw new MissingFieldException(READ_THROUGHPUT);
                }
                return read_throughputField ;
            }
            
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsAverageStats).Name);
                }
                this.read_throughputField = value;
            }
        }
        
        [XmlElement(ElementName = "read_latency", IsNullable = true, Order = 2)]
         public  System.Nullable< long>  ReadLatency
        {
            get
            {
                if (!IsPopulated(READ_LATENCY))
                {
                    throw new MissingFieldException(READ_LATENCY);
                }
                return read_latencyField ;
            }
            
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsAverageStats).Name);
                }
                this.read_latencyField = value;
            }
        }
        
        /// <summary>
        /// The write group takes Order 3 to 5, after read at 0 to 2 and before combined at 6 to 8.
        /// A new element needs its own Order value, and placing it between groups means shifting
        /// the later values to keep this sequence.
        /// </summary>
        [XmlElement(ElementName = "write_iops", IsNullable = true, Order = 3)]
         public  System.Nullable< long>  WriteIops
        {
            get
            {
                if (!IsPopulated(WRITE_IOPS))
                {
                    throw new MissingFieldException(WRITE_IOPS);
                }
                return write_iopsField ;
            }
            
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsAverageStats).Name);
                }
                this.write_iopsField = value;
            }
        }
        
        [XmlElement(ElementName = "write_throughput", IsNullable = true, Order = 4)]
         public  System.Nullable< long>  WriteThroughput
        {
            get
            {
                if (!IsPopulated(WRITE_THROUGHPUT))
                {
                    throw new MissingFieldException(WRITE_THROUGHPUT);
                }
                return write_throughputField ;
            }
            
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsAverageStats).Name);
                }
                this.write_throughputField = value;
            }
        }
        
        [XmlElement(ElementName = "write_latency", IsNullable = true, Order = 5)]
         public  System.Nullable< long>  WriteLatency
        {
            get
            {
                if (!IsPopulated(WRITE_LATENCY))
                {
                    throw new MissingFieldException(WRITE_LATENCY);
                }
                return write_latencyField ;
            }
            
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsAverageStats).Name);
                }
                this.write_latencyField = value;
            }
        }
        
        /// <summary>
        /// Combined values are stored as given. Nothing here derives them from the read and write
        /// values or checks that they agree.
        /// </summary>
        [XmlElement(ElementName = "combined_iops", IsNullable = true, Order = 6)]
         public  System.Nullable< long>  CombinedIops
        {
            get
            {
                if (!IsPopulated(COMBINED_IOPS))
                {
                    throw new MissingFieldException(COMBINED_IOPS);
                }
                return combined_iopsField ;
            }
            
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsAverageStats).Name);
                }
                this.combined_iopsField = value;
            }
        }
        
        [XmlElement(ElementName = "combined_throughput", IsNullable = true, Order = 7)]
         public  System.Nullable< long>  CombinedThroughput
        {
            get
            {
                if (!IsPopulated(COMBINED_THROUGHPUT))
                {
                    throw new MissingFieldException(COMBINED_THROUGHPUT);
                }
                return combined_throughputField ;
            }
            
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsAverageStats).Name);
                }
                this.combined_throughputField = value;
            }
        }
        
        [XmlElement(ElementName = "combined_latency", IsNullable = true, Order = 8)]
         public  System.Nullable< long>  CombinedLatency
        {
            get
            {
                if (!IsPopulated(COMBINED_LATENCY))
                {
                    throw new MissingFieldException(COMBINED_LATENCY);
                }
                return combined_latencyField ;
            }
            
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsAverageStats).Name);
                }
                this.combined_latencyField = value;
            }
        }


        /// <summary>
        /// Requires the exact same runtime type. A subclass instance therefore never equals an
        /// NsAverageStats even with identical values, and a.Equals(b) and b.Equals(a) agree.
        /// </summary>
        public override bool Equals(Object thatobject)
        {
            if (thatobject == null ||
                this.GetType() != thatobject.GetType())
            {
                return false;
            }
            // The cast cannot fail because the GetType comparison above has already matched.
            NsAverageStats that = (NsAverageStats) thatobject;
            // The comparison reads the backing fields, so it does not throw if either side has a
            // field that is not populated.
            if (!(CompareBaseTypes( (Object) this.read_iopsField , (Object) that.read_iopsField))) 
            { 
                // The first differing field returns false at once, so later fields are never
                // compared.
                return false;
            }
            // Each value is boxed to Object before CompareBaseTypes. A Nullable<long> without a
            // value boxes to null, so two fields with no value arrive as two nulls.
            if (!(CompareBaseTypes( (Object) this.read_throughputField , (Object) that.read_throughputField))) 
            { 
                return false;
            }
            if (!(CompareBaseTypes( (Object) this.read_latencyField , (Object) that.read_latencyField))) 
            { 
                return false;
            }
            if (!(CompareBaseTypes( (Object) this.write_iopsField , (Object) that.write_iopsField))) 
            { 
                return false;
            }
            if (!(CompareBaseTypes( (Object) this.write_throughputField , (Object) that.write_throughputField))) 
            { 
                return false;
            }
            if (!(CompareBaseTypes( (Object) this.write_latencyField , (Object) that.write_latencyField))) 
            { 
                return false;
            }
            if (!(CompareBaseTypes( (Object) this.combined_iopsField , (Object) that.combined_iopsField))) 
            { 
                return false;
            }
            if (!(CompareBaseTypes( (Object) this.combined_throughputField , (Object) that.combined_throughputField))) 
            { 
                return false;
            }
            if (!(CompareBaseTypes( (Object) this.combined_latencyField , (Object) that.combined_latencyField))) 
            { 
                return false;
            }
            return true;
        }
        
        public override int GetHashCode()
        {
            // The nine fields become members of an anonymous object whose GetHashCode combines
            // each member's hash by value, so equal field values give equal hashes. Like Equals,
            // it ignores populated state. Any setter call changes the result, so an instance
            // should not be changed while it is a key in a hash-based collection.
            return new {
                        read_iopsField, 
                        read_throughputField, 
                        read_latencyField, 
                        write_iopsField, 
                        write_throughputField, 
                        write_latencyField, 
                        combined_iopsField, 
                        combined_throughputField, 
                        combined_latencyField}.GetHashCode();
        }
        
        /// <summary>
        /// Joins the populated entries with STR_COMMA. An instance with no populated field returns
        /// an empty string.
        /// </summary>
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder();
            appendFields(sb, StringConstants.STR_COMMA);
            return sb.ToString();
        }
        
        /// <summary>
        /// Writes name, STR_equal and value for each populated field in the fixed read, write,
        /// combined order, and skips unpopulated fields entirely. Every entry except
        /// combined_latency is followed by the separator. Example: with only read_iops = 5 and
        /// write_latency populated but holding no value, the buffer receives read_iops, STR_equal,
        /// 5, separator, write_latency, STR_equal, STR_null, separator, ending on a separator.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            
            if (IsPopulated(READ_IOPS))
            {
                buffer.Append(READ_IOPS);
                buffer.Append(StringConstants.STR_equal);
                // The null check matters because Nullable<long>.ToString returns an empty string
                // for no value. With the check, a populated but empty field prints STR_null, which
                // sets it apart from an unpopulated field that prints nothing.
                buffer.Append(read_iopsField != null ? read_iopsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(READ_THROUGHPUT))
            {
                buffer.Append(READ_THROUGHPUT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(read_throughputField != null ? read_throughputField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(READ_LATENCY))
            {
                buffer.Append(READ_LATENCY);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(read_latencyField != null ? read_latencyField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(WRITE_IOPS))
            {
                buffer.Append(WRITE_IOPS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(write_iopsField != null ? write_iopsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(WRITE_THROUGHPUT))
            {
                buffer.Append(WRITE_THROUGHPUT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(write_throughputField != null ? write_throughputField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(WRITE_LATENCY))
            {
                buffer.Append(WRITE_LATENCY);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(write_latencyField != null ? write_latencyField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(COMBINED_IOPS))
            {
                buffer.Append(COMBINED_IOPS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(combined_iopsField != null ? combined_iopsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(COMBINED_THROUGHPUT))
            {
                buffer.Append(COMBINED_THROUGHPUT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(combined_throughputField != null ? combined_throughputField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(COMBINED_LATENCY))
            {
                buffer.Append(COMBINED_LATENCY);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(combined_latencyField != null ? combined_latencyField.ToString() : StringConstants.STR_null);
            }
            
            // Returns the buffer it was given so calls can be chained. ToString ignores the return
            // value and reads sb directly.
            return buffer;
        }
    }
}
