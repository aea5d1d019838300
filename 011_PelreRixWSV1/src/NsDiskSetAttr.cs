/*
 * Holds thirteen optional disk-set values as nullable fields, running from driveset through
 * pause_state, which XmlSerializer maps to elements in a fixed order. Each property reads through
 * a base-class IsPopulated check keyed by its string constant, so reading an unpopulated field
 * throws MissingFieldException. Each property writes through an IsImmutable check, so writing to
 * an immutable object throws ImmutableObjectException. The full constructor fills the backing
 * fields directly. Equals and GetHashCode work on those backing fields without regard to populated
 * state, while ToString lists only the fields IsPopulated reports, through appendFields.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace PelreRix.WS.V1 {
	/// <summary>
	/// Serializable marks the type for runtime serialization; XmlSerializer does not need it and
	/// works from the public properties and their XmlElementAttribute settings instead.
	/// </summary>
	[System.Serializable()]
	public class NsDiskSetAttr : GroupMgmtObject {
		
		/// <summary>
		/// Each constant serves three roles for its property: the key passed to IsPopulated, the
		/// message of the MissingFieldException, and the label ToString prints. Each also equals
		/// the element name in that property's XmlElementAttribute.
		/// </summary>
		public static readonly string DRIVESET = "driveset";
		public static readonly string SW_STATE = "sw_state";
		public static readonly string IS_FLASH_SHELF = "is_flash_shelf";
		public static readonly string IS_CAPACITY_VALID = "is_capacity_valid";
		public static readonly string USABLE_CAPACITY = "usable_capacity";
		public static readonly string RAW_CAPACITY = "raw_capacity";
		public static readonly string USABLE_CACHE_CAPACITY = "usable_cache_capacity";
		public static readonly string RAW_CACHE_CAPACITY = "raw_cache_capacity";
		public static readonly string AVE_MB_PS = "ave_mb_ps";
		public static readonly string AVE_SEGMENT_PS = "ave_segment_ps";
		public static readonly string AVE_TTC = "ave_ttc";
		public static readonly string PCT_COMPLETION = "pct_completion";
		public static readonly string PAUSE_STATE = "pause_state";
		
		/// <summary>
		/// Backing field for Driveset.
		/// </summary>
		protected System.Nullable<long> drivesetField;
		
		/// <summary>
		/// Backing field for SwState.
		/// </summary>
		protected System.Nullable<NsShelfSwState> sw_stateField;
		
		/// <summary>
		/// Backing field for IsFlashShelf.
		/// </summary>
		protected System.Nullable<bool> is_flash_shelfField;
		
		/// <summary>
		/// Backing field for IsCapacityValid.
		/// </summary>
		protected System.Nullable<bool> is_capacity_validField;
		
		/// <summary>
		/// Backing field for UsableCapacity.
		/// </summary>
		protected System.Nullable<long> usable_capacityField;
		
		/// <summary>
		/// Backing field for RawCapacity.
		/// </summary>
		protected System.Nullable<long> raw_capacityField;
		
		/// <summary>
		/// Backing field for UsableCacheCapacity.
		/// </summary>
		protected System.Nullable<long> usable_cache_capacityField;
		
		/// <summary>
		/// Backing field for RawCacheCapacity.
		/// </summary>
		protected System.Nullable<long> raw_cache_capacityField;
		
		/// <summary>
		/// Backing field for AveMbPs.
		/// </summary>
		protected System.Nullable<long> ave_mb_psField;
		
		/// <summary>
		/// Backing field for AveSegmentPs.
		/// </summary>
		protected System.Nullable<long> ave_segment_psField;
		
		/// <summary>
		/// Backing field for AveTtc.
		/// </summary>
		protected System.Nullable<long> ave_ttcField;
		
		/// <summary>
		/// Backing field for PctCompletion.
		/// </summary>
		protected System.Nullable<long> pct_completionField;
		
		/// <summary>
		/// Backing field for PauseState.
		/// </summary>
		protected System.Nullable<long> pause_stateField;

		/// <summary>
		/// The default empty constructor.
		/// </summary>
		public NsDiskSetAttr() {
		}

		/// <summary>
		/// This constructor accepts all simple fields bound to the type.
		/// </summary>
		public NsDiskSetAttr(System.Nullable<long> drivesetField, System.Nullable<NsShelfSwState> sw_stateField, System.Nullable<bool> is_flash_shelfField, System.Nullable<bool> is_capacity_validField, System.Nullable<long> usable_capacityField, System.Nullable<long> raw_capacityField, System.Nullable<long> usable_cache_capacityField, System.Nullable<long> raw_cache_capacityField, System.Nullable<long> ave_mb_psField, System.Nullable<long> ave_segment_psField, System.Nullable<long> ave_ttcField, System.Nullable<long> pct_completionField, System.Nullable<long> pause_stateField) {
			// Arguments are copied straight into the backing fields, bypassing the property
			// setters and their IsImmutable check; a null argument is stored as null.
			this.drivesetField = drivesetField;
			this.sw_stateField = sw_stateField;
			this.is_flash_shelfField = is_flash_shelfField;
			this.is_capacity_validField = is_capacity_validField;
			this.usable_capacityField = usable_capacityField;
			this.raw_capacityField = raw_capacityField;
			this.usable_cache_capacityField = usable_cache_capacityField;
			this.raw_cache_capacityField = raw_cache_capacityField;
			this.ave_mb_psField = ave_mb_psField;
			this.ave_segment_psField = ave_segment_psField;
			this.ave_ttcField = ave_ttcField;
			this.pct_completionField = pct_completionField;
			this.pause_stateField = pause_stateField;
		}
		
		/// <summary>
		/// Driveset Member
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("driveset", IsNullable=true,Order=0)]
		public System.Nullable<long> Driveset {
			// An unpopulated field throws here, while a populated field holding null returns null,
			// so the two cases stay distinct; calling IsPopulated(DRIVESET) first avoids the
			// exception.
			get {
				if ( !IsPopulated(DRIVESET) ) {
					throw new MissingFieldException(DRIVESET);
				}
				else {
					return this.drivesetField;
				}
			}
			set {
				// The exception carries typeof(NsDiskSetAttr).Name, so an instance of a derived
				// class still reports this class name.
				if ( IsImmutable() ) {
					throw new ImmutableObjectException(typeof(NsDiskSetAttr).Name);
				}
				else {
					this.drivesetField = value;
				}
			}
		}
		
		/// <summary>
		/// SwState Member
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("sw_state", IsNullable=true,Order=1)]
		public System.Nullable<NsShelfSwState> SwState {
			// The stored value is returned unchanged, null included, once SW_STATE is populated.
			get {
				if ( !IsPopulated(SW_STATE) ) {
					throw new MissingFieldException(SW_STATE);
				}
				else {
					return this.sw_stateField;
				}
			}
			set {
				if ( IsImmutable() ) {
					throw new ImmutableObjectException(typeof(NsDiskSetAttr).Name);
				}
				else {
					this.sw_stateField = value;
				}
			}
		}
		
		/// <summary>
		/// IsFlashShelf Member
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("is_flash_shelf", IsNullable=true,Order=2)]
		public System.Nullable<bool> IsFlashShelf {
			// Once populated, this reads as true, false or null, and null is a separate state, not
			// a synonym for false.
			get {
				if ( !IsPopulated(IS_FLASH_SHELF) ) {
					throw new MissingFieldException(IS_FLASH_SHELF);
				}
				else {
					return this.is_flash_shelfField;
				}
			}
			set {
				if ( IsImmutable() ) {
					throw new ImmutableObjectException(typeof(NsDiskSetAttr).Name);
				}
				else {
					this.is_flash_shelfField = value;
				}
			}
		}
		
		/// <summary>
		/// IsCapacityValid Member
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("is_capacity_valid", IsNullable=true,Order=3)]
		public System.Nullable<bool> IsCapacityValid {
			// Like IsFlashShelf this has three readable states, and the getter still throws before
			// any of them if IS_CAPACITY_VALID is unpopulated.
			get {
				if ( !IsPopulated(IS_CAPACITY_VALID) ) {
					throw new MissingFieldException(IS_CAPACITY_VALID);
				}
				else {
					return this.is_capacity_validField;
				}
			}
			set {
				if ( IsImmutable() ) {
					throw new ImmutableObjectException(typeof(NsDiskSetAttr).Name);
				}
				else {
					this.is_capacity_validField = value;
				}
			}
		}
		
		/// <summary>
		/// UsableCapacity Member
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("usable_capacity", IsNullable=true,Order=4)]
		public System.Nullable<long> UsableCapacity {
			// XmlSerializer reads this getter when writing XML, so serializing an object whose
			// usable_capacity is unpopulated throws instead of leaving the element out.
			get {
				if ( !IsPopulated(USABLE_CAPACITY) ) {
					throw new MissingFieldException(USABLE_CAPACITY);
				}
				else {
					return this.usable_capacityField;
				}
			}
			// No range check runs: any long, negative or zero included, or null is stored exactly
			// as given.
			set {
				if ( IsImmutable() ) {
					throw new ImmutableObjectException(typeof(NsDiskSetAttr).Name);
				}
				else {
					this.usable_capacityField = value;
				}
			}
		}
		
		/// <summary>
		/// RawCapacity Member
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("raw_capacity", IsNullable=true,Order=5)]
		public System.Nullable<long> RawCapacity {
			// The Order values run from 0 for driveset to 12 for pause_state, in declaration
			// order, and fix the element sequence in the XML. Once Order is used, XmlSerializer
			// expects it on every serialized element of the class.
			get {
				if ( !IsPopulated(RAW_CAPACITY) ) {
					throw new MissingFieldException(RAW_CAPACITY);
				}
				else {
					return this.raw_capacityField;
				}
			}
			set {
				if ( IsImmutable() ) {
					throw new ImmutableObjectException(typeof(NsDiskSetAttr).Name);
				}
				else {
					this.raw_capacityField = value;
				}
			}
		}
		
		/// <summary>
		/// UsableCacheCapacity Member
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("usable_cache_capacity", IsNullable=true,Order=6)]
		public System.Nullable<long> UsableCacheCapacity {
			// IsNullable=true makes XmlSerializer write a null value as an element marked xsi:nil
			// rather than omitting it.
			get {
				if ( !IsPopulated(USABLE_CACHE_CAPACITY) ) {
					throw new MissingFieldException(USABLE_CACHE_CAPACITY);
				}
				else {
					return this.usable_cache_capacityField;
				}
			}
			set {
				if ( IsImmutable() ) {
					throw new ImmutableObjectException(typeof(NsDiskSetAttr).Name);
				}
				else {
					this.usable_cache_capacityField = value;
				}
			}
		}
		
		/// <summary>
		/// RawCacheCapacity Member
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("raw_cache_capacity", IsNullable=true,Order=7)]
		public System.Nullable<long> RawCacheCapacity {
			// The check uses RAW_CACHE_CAPACITY, which must stay in step with the element name for
			// ToString labels and populated lookups to line up.
			get {
				if ( !IsPopulated(RAW_CACHE_CAPACITY) ) {
					throw new MissingFieldException(RAW_CACHE_CAPACITY);
				}
				else {
					return this.raw_cache_capacityField;
				}
			}
			set {
				if ( IsImmutable() ) {
					throw new ImmutableObjectException(typeof(NsDiskSetAttr).Name);
				}
				else {
					this.raw_cache_capacityField = value;
				}
			}
		}
		
		/// <summary>
		/// AveMbPs Member
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("ave_mb_ps", IsNullable=true,Order=8)]
		public System.Nullable<long> AveMbPs {
			get {
				if ( !IsPopulated(AVE_MB_PS) ) {
					throw new MissingFieldException(AVE_MB_PS);
				}
				else {
					return this.ave_mb_psField;
				}
			}
			// Setting null is allowed and does not make the getter throw; only IsPopulated decides
			// that.
			set {
				if ( IsImmutable() ) {
					throw new ImmutableObjectException(typeof(NsDiskSetAttr).Name);
				}
				else {
					this.ave_mb_psField = value;
				}
			}
		}
		
		/// <summary>
		/// AveSegmentPs Member
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("ave_segment_ps", IsNullable=true,Order=9)]
		public System.Nullable<long> AveSegmentPs {
			get {
				if ( !IsPopulated(AVE_SEGMENT_PS) ) {
					throw new MissingFieldException(AVE_SEGMENT_PS);
				}
				else {
					return this.ave_segment_psField;
				}
			}
			set {
				if ( IsImmutable() ) {
					throw new ImmutableObjectException(typeof(NsDiskSetAttr).Name);
				}
				else {
					this.ave_segment_psField = value;
				}
			}
		}
		
		/// <summary>
		/// AveTtc Member
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("ave_ttc", IsNullable=true,Order=10)]
		public System.Nullable<long> AveTtc {
			get {
				if ( !IsPopulated(AVE_TTC) ) {
					throw new MissingFieldException(AVE_TTC);
				}
				else {
					return this.ave_ttcField;
				}
			}
			set {
				if ( IsImmutable() ) {
					throw new ImmutableObjectException(typeof(NsDiskSetAttr).Name);
				}
				else {
					this.ave_ttcField = value;
				}
			}
		}
		
		/// <summary>
		/// PctCompletion Member
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("pct_completion", IsNullable=true,Order=11)]
		public System.Nullable<long> PctCompletion {
			// The value comes back as the stored long with no scaling or clamping applied in this
			// class.
			get {
				if ( !IsPopulated(PCT_COMPLETION) ) {
					throw new MissingFieldException(PCT_COMPLETION);
				}
				else {
					return this.pct_completionField;
				}
			}
			set {
				if ( IsImmutable() ) {
					throw new ImmutableObjectException(typeof(NsDiskSetAttr).Name);
				}
				else {
					this.pct_completionField = value;
				}
			}
		}
		
		/// <summary>
		/// PauseState Member
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("pause_state", IsNullable=true,Order=12)]
		public System.Nullable<long> PauseState {
			get {
				if ( !IsPopulated(PAUSE_STATE) ) {
					throw new MissingFieldException(PAUSE_STATE);
				}
				else {
					return this.pause_stateField;
				}
			}
			// The same IsImmutable check guards all thirteen setters, so an immutable object
			// rejects every property write, including writes of null.
			set {
				if ( IsImmutable() ) {
					throw new ImmutableObjectException(typeof(NsDiskSetAttr).Name);
				}
				else {
					this.pause_stateField = value;
				}
			}
		}

		/// <summary>
		/// GetType() is compared exactly, so an instance of a derived class never equals an
		/// NsDiskSetAttr even when every field matches. Populated state is not compared, so objects
		/// with equal backing values are equal even if they differ in which fields IsPopulated
		/// reports.
		/// </summary>
		public override bool Equals(object thatobject) {
			if (thatobject == null || GetType() != thatobject.GetType()) {
				return false;
			}


			// The cast cannot fail here, because the type check above has already returned for
			// null and for any other runtime type.
			NsDiskSetAttr thatNsDiskSetAttr = ((NsDiskSetAttr)(thatobject));

			// The comparisons read the backing fields, not the property getters, so an unpopulated
			// field on either object does not throw.
			if (! CompareBaseTypes(this.drivesetField, thatNsDiskSetAttr.drivesetField)) {
				return false;
			}
			if (! CompareBaseTypes(this.sw_stateField, thatNsDiskSetAttr.sw_stateField)) {
				return false;
			}
			if (! CompareBaseTypes(this.is_flash_shelfField, thatNsDiskSetAttr.is_flash_shelfField)) {
				return false;
			}
			if (! CompareBaseTypes(this.is_capacity_validField, thatNsDiskSetAttr.is_capacity_validField)) {
				return false;
			}
			if (! CompareBaseTypes(this.usable_capacityField, thatNsDiskSetAttr.usable_capacityField)) {
				return false;
			}
			if (! CompareBaseTypes(this.raw_capacityField, thatNsDiskSetAttr.raw_capacityField)) {
				return false;
			}
			if (! CompareBaseTypes(this.usable_cache_capacityField, thatNsDiskSetAttr.usable_cache_capacityField)) {
				return false;
			}
			if (! CompareBaseTypes(this.raw_cache_capacityField, thatNsDiskSetAttr.raw_cache_capacityField)) {
				return false;
			}
			if (! CompareBaseTypes(this.ave_mb_psField, thatNsDiskSetAttr.ave_mb_psField)) {
				return false;
			}
			if (! CompareBaseTypes(this.ave_segment_psField, thatNsDiskSetAttr.ave_segment_psField)) {
				return false;
			}
			if (! CompareBaseTypes(this.ave_ttcField, thatNsDiskSetAttr.ave_ttcField)) {
				return false;
			}
			if (! CompareBaseTypes(this.pct_completionField, thatNsDiskSetAttr.pct_completionField)) {
				return false;
			}
			if (! CompareBaseTypes(this.pause_stateField, thatNsDiskSetAttr.pause_stateField)) {
				return false;
			}

			// Reached only when all thirteen properties matched, in declaration order. The first
			// mismatch returns early.
			return true;
		}

		/// <summary>
		/// The hash reads the backing fields directly, so like Equals it never throws for
		/// unpopulated fields. It covers the same thirteen values that Equals compares, in the same
		/// order, so objects that are equal by value produce the same hash.
		/// </summary>
		public override int GetHashCode() {
			// The anonymous type combines the hashes of its members by value and accepts null
			// members. Adding a field to Equals therefore needs the same field added here to keep
			// equal objects hashing alike.
			return new { drivesetField, sw_stateField, is_flash_shelfField, is_capacity_validField, usable_capacityField, raw_capacityField, usable_cache_capacityField, raw_cache_capacityField, ave_mb_psField, ave_segment_psField, ave_ttcField, pct_completionField, pause_stateField }.GetHashCode();
		}
		
		/// <summary>
		/// Converts the object to a human readable string
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();

			// The separator passed is StringConstants.STR_COMMA. For example, with only driveset
			// populated as 5 and pause_state populated as null, the text is driveset, STR_equal,
			// 5, the separator, pause_state, STR_equal, then STR_null.
			appendFields(buffer, StringConstants.STR_COMMA);
			
			return buffer.ToString();
		}

		/// <summary>
		/// Append only populated fields to the string buffer
		/// </summary>
		private System.Text.StringBuilder appendFields(System.Text.StringBuilder buffer, string FieldSeparator) 
		{
			// Fields are written in the same order as their XML Order values. Each one contributes
			// its name, STR_equal, its value and FieldSeparator.
			if ( IsPopulated(DRIVESET) ) {		
				buffer.Append(DRIVESET);
				buffer.Append(StringConstants.STR_equal);
				// Nullable.ToString returns an empty string when there is no value, so the
				// HasValue test substitutes STR_null to make a null visible.
				buffer.Append(this.drivesetField.HasValue ? this.drivesetField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if ( IsPopulated(SW_STATE) ) {		
				buffer.Append(SW_STATE);
				buffer.Append(StringConstants.STR_equal);
				// When set, the text is whatever ToString of the NsShelfSwState value produces.
				buffer.Append(this.sw_stateField.HasValue ? this.sw_stateField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if ( IsPopulated(IS_FLASH_SHELF) ) {		
				buffer.Append(IS_FLASH_SHELF);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.is_flash_shelfField.HasValue ? this.is_flash_shelfField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if ( IsPopulated(IS_CAPACITY_VALID) ) {		
				buffer.Append(IS_CAPACITY_VALID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.is_capacity_validField.HasValue ? this.is_capacity_validField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if ( IsPopulated(USABLE_CAPACITY) ) {		
				buffer.Append(USABLE_CAPACITY);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.usable_capacityField.HasValue ? this.usable_capacityField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if ( IsPopulated(RAW_CAPACITY) ) {		
				buffer.Append(RAW_CAPACITY);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.raw_capacityField.HasValue ? this.raw_capacityField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if ( IsPopulated(USABLE_CACHE_CAPACITY) ) {		
				buffer.Append(USABLE_CACHE_CAPACITY);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.usable_cache_capacityField.HasValue ? this.usable_cache_capacityField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if ( IsPopulated(RAW_CACHE_CAPACITY) ) {		
				buffer.Append(RAW_CACHE_CAPACITY);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.raw_cache_capacityField.HasValue ? this.raw_cache_capacityField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if ( IsPopulated(AVE_MB_PS) ) {		
				buffer.Append(AVE_MB_PS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.ave_mb_psField.HasValue ? this.ave_mb_psField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if ( IsPopulated(AVE_SEGMENT_PS) ) {		
				buffer.Append(AVE_SEGMENT_PS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.ave_segment_psField.HasValue ? this.ave_segment_psField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if ( IsPopulated(AVE_TTC) ) {		
				buffer.Append(AVE_TTC);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.ave_ttcField.HasValue ? this.ave_ttcField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if ( IsPopulated(PCT_COMPLETION) ) {		
				buffer.Append(PCT_COMPLETION);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.pct_completionField.HasValue ? this.pct_completionField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if ( IsPopulated(PAUSE_STATE) ) {		
				buffer.Append(PAUSE_STATE);
				buffer.Append(StringConstants.STR_equal);
				// pause_state is the last field written and appends no FieldSeparator after its
				// value.
				buffer.Append(this.pause_stateField.HasValue ? this.pause_stateField.ToString() : StringConstants.STR_null);
			}
			// The caller's builder is appended to and returned without being cleared, so any text
			// already in it stays in front.
			return buffer;
		}	
	}
}
