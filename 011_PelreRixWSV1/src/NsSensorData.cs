/*
 * Pairs a sensor string with a list of nullable long samples as an XML-serializable
 * GroupMgmtObject. It uses the same pattern of getters gated by IsPopulated keys and setters gated
 * by IsImmutable. Equality compares the list through CompareListType, and the hash folds the
 * sample values into a single sum. ToString lists the populated fields via appendFields.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Xml;
using System.Linq;
using System.Xml.Serialization;
using PelreRix.WS.V1;
 
namespace PelreRix.WS.V1
{
    [Serializable]
    public class NsSensorData : GroupMgmtObject
    {
		public static readonly string SENSOR      = "sensor";
		public static readonly string SAMPLES     = "samples";

        public NsSensorData()
        {
        }

        /// <summary>
        /// The list reference is stored as passed, with no copy, so later changes made through the
        /// caller's reference show up in this object.
        /// </summary>
        public NsSensorData(string sensorField, List<long?> samplesField){
        this.sensorField = sensorField;
        this.samplesField = samplesField;
        }

        protected string sensorField;

		[System.Xml.Serialization.XmlElement(ElementName = "sensor", IsNullable = true, Order = 0)]
		public string Sensor
		{
			get
			{

				if (!IsPopulated(SENSOR))
				{
					throw new MissingFieldException(SENSOR);
				}

				return this.sensorField;
			}
			set
			{
				if (this.IsImmutable())
					throw new ImmutableObjectException(typeof(NsSensorData).Name);
				this.sensorField = value;
			}
		}
        
        protected List<long?> samplesField;

		/// <summary>
		/// With XmlElement on a List, XmlSerializer writes each sample as its own samples element
		/// instead of wrapping them in a container element.
		/// </summary>
		[System.Xml.Serialization.XmlElement(ElementName = "samples", IsNullable = true, Order = 1)]
		public List<long?> Samples
		{
			get
			{

				if (!IsPopulated(SAMPLES))
				{
					throw new MissingFieldException(SAMPLES);
				}

				return this.samplesField;
			}
			set
			{
				if (this.IsImmutable())
					throw new ImmutableObjectException(typeof(NsSensorData).Name);
				this.samplesField = value;
			}
		}


        public override bool Equals(object thatobject)
        {
            if(thatobject == null)
				return false;
			if(this.GetType () != thatobject.GetType ())
				return false;

		    NsSensorData that = (NsSensorData) thatobject;

			if(!CompareBaseTypes(this.sensorField, that.sensorField))
				return false;
		
			if(!CompareListType<long?>(this.samplesField, that.samplesField))
				return false;
		return true;
		}
		
		public override int GetHashCode()
        {
            // The samples are hashed by content, so lists that compare equal give the same hash code.
            int samplesHash = 0;
            if (samplesField != null)
            {
                foreach (long? sample in samplesField)
                {
                    // Addition ignores order, so [1, 2] and [2, 1] hash alike, and a null sample
                    // adds 0 just as a 0 sample does. The unchecked context lets the sum wrap on
                    // overflow instead of throwing.
                    samplesHash = unchecked(samplesHash + (sample.HasValue ? sample.Value.GetHashCode() : 0));
                }
            }
            return new { sensorField, samplesHash }.GetHashCode();
        }      
        
        public override string ToString()
        {
			StringBuilder sb = new StringBuilder();
			this.appendFields(sb, StringConstants.STR_COMMA);
			return sb.ToString();
        }


	    private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
	    {
			if(this.IsPopulated(SENSOR))
			{
				buffer.Append(SENSOR); 
				buffer.Append(StringConstants.STR_equal);
				buffer.Append( sensorField != null ? sensorField.ToString() : StringConstants.STR_null ); 
				buffer.Append(FieldSeparator); 
			}
			// SAMPLES is the last block and adds no separator, so when only SENSOR is populated
			// the output ends with the separator.
			if(this.IsPopulated(SAMPLES))
			{
				buffer.Append(SAMPLES); 
				buffer.Append(StringConstants.STR_equal);
				buffer.Append( samplesField != null ? samplesField.ToString() : StringConstants.STR_null );
			}
			return buffer;
		}


    }
}
