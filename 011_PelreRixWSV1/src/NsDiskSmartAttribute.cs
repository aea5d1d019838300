/*
 * Holds one disk attribute record, a name string plus seven nullable long values from smart_id to
 * last_updated_epoch_secs, which XmlSerializer maps to elements in Order 0 to 7. Reads go through
 * the base IsPopulated check and throw MissingFieldException for unpopulated fields. Writes go
 * through IsImmutable and throw ImmutableObjectException. Equals and GetHashCode compare and hash
 * the backing fields whatever their populated state, and ToString prints only populated fields
 * through appendFields.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace PelreRix.WS.V1 {
	[System.Serializable()]
	public class NsDiskSmartAttribute : GroupMgmtObject {
		
		/// <summary>
		/// Each constant is the IsPopulated key and ToString label for its property, and equals
		/// that property's XML element name.
		/// </summary>
		public static readonly string NAME = "name";
		public static readonly string SMART_ID = "smart_id";
		public static readonly string CUR_VALUE = "cur_value";
		public static readonly string WORST_VALUE = "worst_value";
		public static readonly string THRESHOLD = "threshold";
		public static readonly string FLAGS = "flags";
		public static readonly string RAW_VALUE = "raw_value";
		public static readonly string LAST_UPDATED_EPOCH_SECS = "last_updated_epoch_secs";
		
		/// <summary>
		/// Backing field for Name.
		/// </summary>
		protected string nameField;
		
		/// <summary>
		/// Backing field for SmartId.
		/// </summary>
		protected System.Nullable<long> smart_idField;
		
		/// <summary>
		/// Backing field for CurValue.
		/// </summary>
		protected System.Nullable<long> cur_valueField;
		
		/// <summary>
		/// Backing field for WorstValue.
		/// </summary>
		protected System.Nullable<long> worst_valueField;
		
		/// <summary>
		/// Backing field for Threshold.
		/// </summary>
		protected System.Nullable<long> thresholdField;
		
		/// <summary>
		/// Backing field for Flags.
		/// </summary>
		protected System.Nullable<long> flagsField;
		
		/// <summary>
		/// Backing field for RawValue.
		/// </summary>
		protected System.Nullable<long> raw_valueField;
		
		/// <summary>
		/// Backing field for LastUpdatedEpochSecs.
		/// </summary>
		protected System.Nullable<long> last_updated_epoch_secsField;

		/// <summary>
		/// The default empty constructor.
		/// </summary>
		public NsDiskSmartAttribute() {
		}

		/// <summary>
		/// This constructor accepts all simple fields bound to the type.
		/// </summary>
		public NsDiskSmartAttribute(string nameField, System.Nullable<long> smart_idField, System.Nullable<long> cur_valueField, System.Nullable<long> worst_valueField, System.Nullable<long> thresholdField, System.Nullable<long> flagsField, System.Nullable<long> raw_valueField, System.Nullable<long> last_updated_epoch_secsField) {
			// The constructor fills the fields directly, skipping the setters' IsImmutable check;
			// name is the only reference-typed field, and its string reference is stored as
			// passed.
			this.nameField = nameField;
			this.smart_idField = smart_idField;
			this.cur_valueField = cur_valueField;
			this.worst_valueField = worst_valueField;
			this.thresholdField = thresholdField;
			this.flagsField = flagsField;
			this.raw_valueField = raw_valueField;
			this.last_updated_epoch_secsField = last_updated_epoch_secsField;
		}
		
		/// <summary>
		/// Name Member
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("name", IsNullable=true,Order=0)]
		public string Name {
			// Once NAME is populated, a null string comes back as null; only an unpopulated NAME
			// throws.
			get {
				if ( !IsPopulated(NAME) ) {
					throw new MissingFieldException(NAME);
				}
				else {
					return this.nameField;
				}
			}
			set {
				if ( IsImmutable() ) {
					// The exception names NsDiskSmartAttribute through typeof, not the runtime
					// type of the instance.
					throw new ImmutableObjectException(typeof(NsDiskSmartAttribute).Name);
				}
				else {
					this.nameField = value;
				}
			}
		}
		
		/// <summary>
		/// SmartId Member
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("smart_id", IsNullable=true,Order=1)]
		public System.Nullable<long> SmartId {
			// XmlSerializer reads this getter when writing, so an unpopulated smart_id makes
			// serialization throw rather than skip the element.
			get {
				if ( !IsPopulated(SMART_ID) ) {
					throw new MissingFieldException(SMART_ID);
				}
				else {
					return this.smart_idField;
				}
			}
			set {
				if ( IsImmutable() ) {
					throw new ImmutableObjectException(typeof(NsDiskSmartAttribute).Name);
				}
				else {
					this.smart_idField = value;
				}
			}
		}
		
		/// <summary>
		/// CurValue Member
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("cur_value", IsNullable=true,Order=2)]
		public System.Nullable<long> CurValue {
			get {
				if ( !IsPopulated(CUR_VALUE) ) {
					throw new MissingFieldException(CUR_VALUE);
				}
				else {
					return this.cur_valueField;
				}
			}
			set {
				if ( IsImmutable() ) {
					throw new ImmutableObjectException(typeof(NsDiskSmartAttribute).Name);
				}
				else {
					this.cur_valueField = value;
				}
			}
		}
		
		/// <summary>
		/// WorstValue Member
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("worst_value", IsNullable=true,Order=3)]
		public System.Nullable<long> WorstValue {
			get {
				if ( !IsPopulated(WORST_VALUE) ) {
					throw new MissingFieldException(WORST_VALUE);
				}
				else {
					return this.worst_valueField;
				}
			}
			// Any long or null is stored without checks; nothing here relates worst_value to
			// cur_value or threshold.
			set {
				if ( IsImmutable() ) {
					throw new ImmutableObjectException(typeof(NsDiskSmartAttribute).Name);
				}
				else {
					this.worst_valueField = value;
				}
			}
		}
		
		/// <summary>
		/// Threshold Member
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("threshold", IsNullable=true,Order=4)]
		public System.Nullable<long> Threshold {
			get {
				if ( !IsPopulated(THRESHOLD) ) {
					throw new MissingFieldException(THRESHOLD);
				}
				else {
					return this.thresholdField;
				}
			}
			set {
				if ( IsImmutable() ) {
					throw new ImmutableObjectException(typeof(NsDiskSmartAttribute).Name);
				}
				else {
					this.thresholdField = value;
				}
			}
		}
		
		/// <summary>
		/// Flags Member
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("flags", IsNullable=true,Order=5)]
		public System.Nullable<long> Flags {
			get {
				if ( !IsPopulated(FLAGS) ) {
					throw new MissingFieldException(FLAGS);
				}
				else {
					return this.flagsField;
				}
			}
			set {
				if ( IsImmutable() ) {
					throw new ImmutableObjectException(typeof(NsDiskSmartAttribute).Name);
				}
				else {
					this.flagsField = value;
				}
			}
		}
		
		/// <summary>
		/// RawValue Member
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("raw_value", IsNullable=true,Order=6)]
		public System.Nullable<long> RawValue {
			get {
				if ( !IsPopulated(RAW_VALUE) ) {
					throw new MissingFieldException(RAW_VALUE);
				}
				else {
					return this.raw_valueField;
				}
			}
			set {
				if ( IsImmutable() ) {
					throw new ImmutableObjectException(typeof(NsDiskSmartAttribute).Name);
				}
				else {
					this.raw_valueField = value;
				}
			}
		}
		
		/// <summary>
		/// LastUpdatedEpochSecs Member
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("last_updated_epoch_secs", IsNullable=true,Order=7)]
		public System.Nullable<long> LastUpdatedEpochSecs {
			// The long is returned as stored; this class does no conversion to a date or time.
			get {
				if ( !IsPopulated(LAST_UPDATED_EPOCH_SECS) ) {
					throw new MissingFieldException(LAST_UPDATED_EPOCH_SECS);
				}
				else {
					return this.last_updated_epoch_secsField;
				}
			}
			set {
				if ( IsImmutable() ) {
					throw new ImmutableObjectException(typeof(NsDiskSmartAttribute).Name);
				}
				else {
					this.last_updated_epoch_secsField = value;
				}
			}
		}

		/// <summary>
		/// Requiring the exact same runtime type means a derived-class instance is never equal to a
		/// base instance.
		/// </summary>
		public override bool Equals(object thatobject) {
			if (thatobject == null || GetType() != thatobject.GetType()) {
				return false;
			}


			NsDiskSmartAttribute thatNsDiskSmartAttribute = ((NsDiskSmartAttribute)(thatobject));

			// The comparison reads the backing fields, so a field that is unpopulated on either
			// side does not make Equals throw.
			if (! CompareBaseTypes(this.nameField, thatNsDiskSmartAttribute.nameField)) {
				return false;
			}
			if (! CompareBaseTypes(this.smart_idField, thatNsDiskSmartAttribute.smart_idField)) {
				return false;
			}
			if (! CompareBaseTypes(this.cur_valueField, thatNsDiskSmartAttribute.cur_valueField)) {
				return false;
			}
			if (! CompareBaseTypes(this.worst_valueField, thatNsDiskSmartAttribute.worst_valueField)) {
				return false;
			}
			if (! CompareBaseTypes(this.thresholdField, thatNsDiskSmartAttribute.thresholdField)) {
				return false;
			}
			if (! CompareBaseTypes(this.flagsField, thatNsDiskSmartAttribute.flagsField)) {
				return false;
			}
			if (! CompareBaseTypes(this.raw_valueField, thatNsDiskSmartAttribute.raw_valueField)) {
				return false;
			}
			if (! CompareBaseTypes(this.last_updated_epoch_secsField, thatNsDiskSmartAttribute.last_updated_epoch_secsField)) {
				return false;
			}

			// Reached only when all eight backing fields matched; the first mismatch returns false
			// earlier.
			return true;
		}

		public override int GetHashCode() {
			// Hashes the same eight backing fields that Equals compares, so equal objects share a
			// hash. The anonymous type hashes nameField by string content and handles nulls, so
			// this never throws for unpopulated fields.
			return new { nameField, smart_idField, cur_valueField, worst_valueField, thresholdField, flagsField, raw_valueField, last_updated_epoch_secsField }.GetHashCode();
		}
		
		/// <summary>
		/// Converts the object to a human readable string
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();

			// With only name populated as null and smart_id as 7, the result is name, STR_equal,
			// STR_null, STR_COMMA, smart_id, STR_equal, 7, STR_COMMA.
			appendFields(buffer, StringConstants.STR_COMMA);
			
			return buffer.ToString();
		}

		/// <summary>
		/// Append only populated fields to the string buffer
		/// </summary>
		private System.Text.StringBuilder appendFields(System.Text.StringBuilder buffer, string FieldSeparator) 
		{
			if ( IsPopulated(NAME) ) {		
				buffer.Append(NAME);
				buffer.Append(StringConstants.STR_equal);
				// name is tested against null rather than with HasValue because it is a string,
				// and calling ToString on a null reference would throw.
				buffer.Append(this.nameField != null ? this.nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if ( IsPopulated(SMART_ID) ) {		
				buffer.Append(SMART_ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.smart_idField.HasValue ? this.smart_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if ( IsPopulated(CUR_VALUE) ) {		
				buffer.Append(CUR_VALUE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.cur_valueField.HasValue ? this.cur_valueField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if ( IsPopulated(WORST_VALUE) ) {		
				buffer.Append(WORST_VALUE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.worst_valueField.HasValue ? this.worst_valueField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if ( IsPopulated(THRESHOLD) ) {		
				buffer.Append(THRESHOLD);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.thresholdField.HasValue ? this.thresholdField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if ( IsPopulated(FLAGS) ) {		
				buffer.Append(FLAGS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.flagsField.HasValue ? this.flagsField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if ( IsPopulated(RAW_VALUE) ) {		
				buffer.Append(RAW_VALUE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.raw_valueField.HasValue ? this.raw_valueField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if ( IsPopulated(LAST_UPDATED_EPOCH_SECS) ) {		
				buffer.Append(LAST_UPDATED_EPOCH_SECS);
				buffer.Append(StringConstants.STR_equal);
				// last_updated_epoch_secs is the final field, so no FieldSeparator follows its
				// value.
				buffer.Append(this.last_updated_epoch_secsField.HasValue ? this.last_updated_epoch_secsField.ToString() : StringConstants.STR_null);
			}
			// The same builder that was passed in is returned, holding any earlier content
			// followed by the appended fields.
			return buffer;
		}	
	}
}
