/*
 * Carries one alarm record of nineteen values, each held in a protected field and exposed through
 * a property. The getter throws MissingFieldException unless the inherited IsPopulated accepts the
 * field's key, and the setter throws ImmutableObjectException once IsImmutable returns true. The
 * key strings at the top are shared by those checks, by the XmlElement names and by the ToString
 * labels. The identifiers, names, array and activity are strings; type, the three times and
 * remind_every are nullable longs; five values use nullable Ns types. Equals and GetHashCode
 * compare raw fields, while ToString lists only populated fields through appendFields.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;

namespace PelreRix.WS.V1
{
    /// <summary>
    /// Field-based runtime serialization applies through this attribute, whereas XmlSerializer goes
    /// through the public properties and their XmlElement attributes.
    /// </summary>
    [System.Serializable()]
    public class Alarm : GroupMgmtObject
    {
	/// <summary>
	/// Each key is passed by its property to IsPopulated and to MissingFieldException, and
	/// appendFields uses it as the label. Its value matches the literal ElementName in that
	/// property's attribute, which is not linked to this constant, so both must change together.
	/// </summary>
	public static readonly string ID = "id";
	public static readonly string TYPE = "type";
	public static readonly string ARRAY = "array";
	public static readonly string CURR_ONSET_EVENT_ID = "curr_onset_event_id";
	public static readonly string OBJECT_ID = "object_id";
	public static readonly string OBJECT_NAME = "object_name";
	public static readonly string OBJECT_TYPE = "object_type";
	public static readonly string ONSET_TIME = "onset_time";
	public static readonly string ACK_TIME = "ack_time";
	public static readonly string STATUS = "status";
	public static readonly string USER_ID = "user_id";
	public static readonly string USER_NAME = "user_name";
	public static readonly string USER_FULL_NAME = "user_full_name";
	public static readonly string CATEGORY = "category";
	public static readonly string SEVERITY = "severity";
	public static readonly string REMIND_EVERY = "remind_every";
	public static readonly string REMIND_EVERY_UNIT = "remind_every_unit";
	public static readonly string ACTIVITY = "activity";
	public static readonly string NEXT_NOTIFICATION_TIME = "next_notification_time";



	/// <summary>
	/// All nineteen fields are protected and read directly by Equals, GetHashCode and appendFields,
	/// so those members never hit the throwing getters.
	/// </summary>
	protected string idField;


	/// <summary>
	/// Nullable, so an absent type is distinct from zero; nothing in this class maps the number to
	/// a meaning.
	/// </summary>
	protected Nullable<long> typeField;


	protected string arrayField;


	protected string curr_onset_event_idField;


	protected string object_idField;


	protected string object_nameField;


	/// <summary>
	/// The Nullable wrappers around the Ns types let each of these be absent; appendFields calls
	/// their ToString only when HasValue is true.
	/// </summary>
	protected Nullable<NsObjectType> object_typeField;


	/// <summary>
	/// onset_time, ack_time and next_notification_time are plain nullable longs; no unit or
	/// conversion is applied anywhere in this class, and no code here relates one time to another.
	/// </summary>
	protected Nullable<long> onset_timeField;


	protected Nullable<long> ack_timeField;


	protected Nullable<NsAlarmStatus> statusField;


	protected string user_idField;


	protected string user_nameField;


	protected string user_full_nameField;


	protected Nullable<NsEventCategory> categoryField;


	protected Nullable<NsAlarmSeverityLevel> severityField;


	/// <summary>
	/// remind_every and remind_every_unit are stored, populated and serialized independently;
	/// nothing here requires one to be set when the other is.
	/// </summary>
	protected Nullable<long> remind_everyField;


	protected Nullable<NsPeriodUnit> remind_every_unitField;


	protected string activityField;


	protected Nullable<long> next_notification_timeField;






        /// <summary>
        /// Leaves all nineteen fields null, the state XmlSerializer starts from before it calls the
        /// setter for each element it reads.
        /// </summary>
        public Alarm()
        {
        }



	/// <summary>
	/// Assigns each argument directly to its field, bypassing the setters and their IsImmutable
	/// check. The nineteen parameters follow field declaration order, and many neighbours share a
	/// type, such as string or Nullable&lt;long&gt;, so a transposed pair compiles silently.
	/// </summary>
	public Alarm(string idField, Nullable<long> typeField, string arrayField, string curr_onset_event_idField, string object_idField, string object_nameField, Nullable<NsObjectType> object_typeField, Nullable<long> onset_timeField, Nullable<long> ack_timeField, Nullable<NsAlarmStatus> statusField, string user_idField, string user_nameField, string user_full_nameField, Nullable<NsEventCategory> categoryField, Nullable<NsAlarmSeverityLevel> severityField, Nullable<long> remind_everyField, Nullable<NsPeriodUnit> remind_every_unitField, string activityField, Nullable<long> next_notification_timeField) {
		this.idField = idField;
		this.typeField = typeField;
		this.arrayField = arrayField;
		this.curr_onset_event_idField = curr_onset_event_idField;
		this.object_idField = object_idField;
		this.object_nameField = object_nameField;
		this.object_typeField = object_typeField;
		this.onset_timeField = onset_timeField;
		this.ack_timeField = ack_timeField;
		this.statusField = statusField;
		this.user_idField = user_idField;
		this.user_nameField = user_nameField;
		this.user_full_nameField = user_full_nameField;
		this.categoryField = categoryField;
		this.severityField = severityField;
		this.remind_everyField = remind_everyField;
		this.remind_every_unitField = remind_every_unitField;
		this.activityField = activityField;
		this.next_notification_timeField = next_notification_timeField;
	}





	/// <summary>
	/// Order numbers 0 through 18 keep the element sequence equal to declaration order.
	/// XmlSerializer rejects a type where only some elements carry Order, so a new property needs
	/// the next number.
	/// </summary>
	[System.Xml.Serialization.XmlElement(ElementName="id", IsNullable=true, Order = 0)]
	public string Id {
		// Populated state and nullness are separate: a populated id may still return null, and a
		// field holding a value still throws here if IsPopulated rejects the key.
		get {
			if(!IsPopulated(Alarm.ID))
				throw new MissingFieldException(Alarm.ID);
			else
			   	return this.idField;
		}
		// The check runs before the assignment, so a rejected write keeps the old value; the other
		// eighteen properties repeat this pattern with their own key.
		set {
			if(this.IsImmutable())
				throw new ImmutableObjectException(typeof(Alarm).Name);
			this.idField = value;
		}
	}



	[System.Xml.Serialization.XmlElement(ElementName="type", IsNullable=true, Order = 1)]
	public Nullable<long> Type {
		// With IsNullable true, a null value is serialized as an xsi:nil element rather than
		// dropped, which holds for the nullable long and Ns properties as well as the strings.
		get {
			if(!IsPopulated(Alarm.TYPE))
				throw new MissingFieldException(Alarm.TYPE);
			else
			   	return this.typeField;
		}
		set {
			if(this.IsImmutable())
				throw new ImmutableObjectException(typeof(Alarm).Name);
			this.typeField = value;
		}
	}



	[System.Xml.Serialization.XmlElement(ElementName="array", IsNullable=true, Order = 2)]
	public string Array {
		get {
			if(!IsPopulated(Alarm.ARRAY))
				throw new MissingFieldException(Alarm.ARRAY);
			else
			   	return this.arrayField;
		}
		set {
			if(this.IsImmutable())
				throw new ImmutableObjectException(typeof(Alarm).Name);
			this.arrayField = value;
		}
	}



	[System.Xml.Serialization.XmlElement(ElementName="curr_onset_event_id", IsNullable=true, Order = 3)]
	public string CurrOnsetEventId {
		get {
			if(!IsPopulated(Alarm.CURR_ONSET_EVENT_ID))
				throw new MissingFieldException(Alarm.CURR_ONSET_EVENT_ID);
			else
			   	return this.curr_onset_event_idField;
		}
		set {
			if(this.IsImmutable())
				throw new ImmutableObjectException(typeof(Alarm).Name);
			this.curr_onset_event_idField = value;
		}
	}



	[System.Xml.Serialization.XmlElement(ElementName="object_id", IsNullable=true, Order = 4)]
	public string ObjectId {
		get {
			if(!IsPopulated(Alarm.OBJECT_ID))
				throw new MissingFieldException(Alarm.OBJECT_ID);
			else
			   	return this.object_idField;
		}
		set {
			if(this.IsImmutable())
				throw new ImmutableObjectException(typeof(Alarm).Name);
			this.object_idField = value;
		}
	}



	[System.Xml.Serialization.XmlElement(ElementName="object_name", IsNullable=true, Order = 5)]
	public string ObjectName {
		get {
			if(!IsPopulated(Alarm.OBJECT_NAME))
				throw new MissingFieldException(Alarm.OBJECT_NAME);
			else
			   	return this.object_nameField;
		}
		set {
			if(this.IsImmutable())
				throw new ImmutableObjectException(typeof(Alarm).Name);
			this.object_nameField = value;
		}
	}



	[System.Xml.Serialization.XmlElement(ElementName="object_type", IsNullable=true, Order = 6)]
	public Nullable<NsObjectType> ObjectType {
		get {
			if(!IsPopulated(Alarm.OBJECT_TYPE))
				throw new MissingFieldException(Alarm.OBJECT_TYPE);
			else
			   	return this.object_typeField;
		}
		set {
			if(this.IsImmutable())
				throw new ImmutableObjectException(typeof(Alarm).Name);
			this.object_typeField = value;
		}
	}



	[System.Xml.Serialization.XmlElement(ElementName="onset_time", IsNullable=true, Order = 7)]
	public Nullable<long> OnsetTime {
		get {
			if(!IsPopulated(Alarm.ONSET_TIME))
				throw new MissingFieldException(Alarm.ONSET_TIME);
			else
			   	return this.onset_timeField;
		}
		set {
			if(this.IsImmutable())
				throw new ImmutableObjectException(typeof(Alarm).Name);
			this.onset_timeField = value;
		}
	}



	[System.Xml.Serialization.XmlElement(ElementName="ack_time", IsNullable=true, Order = 8)]
	public Nullable<long> AckTime {
		get {
			if(!IsPopulated(Alarm.ACK_TIME))
				throw new MissingFieldException(Alarm.ACK_TIME);
			else
			   	return this.ack_timeField;
		}
		set {
			if(this.IsImmutable())
				throw new ImmutableObjectException(typeof(Alarm).Name);
			this.ack_timeField = value;
		}
	}



	[System.Xml.Serialization.XmlElement(ElementName="status", IsNullable=true, Order = 9)]
	public Nullable<NsAlarmStatus> Status {
		get {
			if(!IsPopulated(Alarm.STATUS))
				throw new MissingFieldException(Alarm.STATUS);
			else
			   	return this.statusField;
		}
		set {
			if(this.IsImmutable())
				throw new ImmutableObjectException(typeof(Alarm).Name);
			this.statusField = value;
		}
	}



	[System.Xml.Serialization.XmlElement(ElementName="user_id", IsNullable=true, Order = 10)]
	public string UserId {
		get {
			if(!IsPopulated(Alarm.USER_ID))
				throw new MissingFieldException(Alarm.USER_ID);
			else
			   	return this.user_idField;
		}
		set {
			if(this.IsImmutable())
				throw new ImmutableObjectException(typeof(Alarm).Name);
			this.user_idField = value;
		}
	}



	[System.Xml.Serialization.XmlElement(ElementName="user_name", IsNullable=true, Order = 11)]
	public string UserName {
		get {
			if(!IsPopulated(Alarm.USER_NAME))
				throw new MissingFieldException(Alarm.USER_NAME);
			else
			   	return this.user_nameField;
		}
		set {
			if(this.IsImmutable())
				throw new ImmutableObjectException(typeof(Alarm).Name);
			this.user_nameField = value;
		}
	}



	[System.Xml.Serialization.XmlElement(ElementName="user_full_name", IsNullable=true, Order = 12)]
	public string UserFullName {
		get {
			if(!IsPopulated(Alarm.USER_FULL_NAME))
				throw new MissingFieldException(Alarm.USER_FULL_NAME);
			else
			   	return this.user_full_nameField;
		}
		set {
			if(this.IsImmutable())
				throw new ImmutableObjectException(typeof(Alarm).Name);
			this.user_full_nameField = value;
		}
	}



	[System.Xml.Serialization.XmlElement(ElementName="category", IsNullable=true, Order = 13)]
	public Nullable<NsEventCategory> Category {
		get {
			if(!IsPopulated(Alarm.CATEGORY))
				throw new MissingFieldException(Alarm.CATEGORY);
			else
			   	return this.categoryField;
		}
		set {
			if(this.IsImmutable())
				throw new ImmutableObjectException(typeof(Alarm).Name);
			this.categoryField = value;
		}
	}



	[System.Xml.Serialization.XmlElement(ElementName="severity", IsNullable=true, Order = 14)]
	public Nullable<NsAlarmSeverityLevel> Severity {
		get {
			if(!IsPopulated(Alarm.SEVERITY))
				throw new MissingFieldException(Alarm.SEVERITY);
			else
			   	return this.severityField;
		}
		set {
			if(this.IsImmutable())
				throw new ImmutableObjectException(typeof(Alarm).Name);
			this.severityField = value;
		}
	}



	[System.Xml.Serialization.XmlElement(ElementName="remind_every", IsNullable=true, Order = 15)]
	public Nullable<long> RemindEvery {
		get {
			if(!IsPopulated(Alarm.REMIND_EVERY))
				throw new MissingFieldException(Alarm.REMIND_EVERY);
			else
			   	return this.remind_everyField;
		}
		set {
			if(this.IsImmutable())
				throw new ImmutableObjectException(typeof(Alarm).Name);
			this.remind_everyField = value;
		}
	}



	[System.Xml.Serialization.XmlElement(ElementName="remind_every_unit", IsNullable=true, Order = 16)]
	public Nullable<NsPeriodUnit> RemindEveryUnit {
		get {
			if(!IsPopulated(Alarm.REMIND_EVERY_UNIT))
				throw new MissingFieldException(Alarm.REMIND_EVERY_UNIT);
			else
			   	return this.remind_every_unitField;
		}
		set {
			if(this.IsImmutable())
				throw new ImmutableObjectException(typeof(Alarm).Name);
			this.remind_every_unitField = value;
		}
	}



	[System.Xml.Serialization.XmlElement(ElementName="activity", IsNullable=true, Order = 17)]
	public string Activity {
		get {
			if(!IsPopulated(Alarm.ACTIVITY))
				throw new MissingFieldException(Alarm.ACTIVITY);
			else
			   	return this.activityField;
		}
		set {
			if(this.IsImmutable())
				throw new ImmutableObjectException(typeof(Alarm).Name);
			this.activityField = value;
		}
	}



	[System.Xml.Serialization.XmlElement(ElementName="next_notification_time", IsNullable=true, Order = 18)]
	public Nullable<long> NextNotificationTime {
		get {
			if(!IsPopulated(Alarm.NEXT_NOTIFICATION_TIME))
				throw new MissingFieldException(Alarm.NEXT_NOTIFICATION_TIME);
			else
			   	return this.next_notification_timeField;
		}
		set {
			if(this.IsImmutable())
				throw new ImmutableObjectException(typeof(Alarm).Name);
			this.next_notification_timeField = value;
		}
	}



	/// <summary>
	/// Reads the fields, not the property getters, so an unpopulated field does not throw.
	/// Fields are checked in declaration order and the first difference
	/// returns false. The runtime types must match exactly.
	/// </summary>
	public override bool Equals(object thatobject) {
		// Testing for null first avoids calling GetType on a null argument.
		if(thatobject == null || GetType () != thatobject.GetType())
			return false;

		// The cast cannot fail, because the exact runtime type was matched above.
		Alarm thatAlarm= (Alarm) thatobject;
		if (!CompareBaseTypes(this.idField,thatAlarm.idField))
			return false;
		// Nullable fields are handed to the same CompareBaseTypes helper as the string fields, as
		// their nullable values.
		if (!CompareBaseTypes(this.typeField,thatAlarm.typeField))
			return false;
		if (!CompareBaseTypes(this.arrayField,thatAlarm.arrayField))
			return false;
		if (!CompareBaseTypes(this.curr_onset_event_idField,thatAlarm.curr_onset_event_idField))
			return false;
		if (!CompareBaseTypes(this.object_idField,thatAlarm.object_idField))
			return false;
		if (!CompareBaseTypes(this.object_nameField,thatAlarm.object_nameField))
			return false;
		if (!CompareBaseTypes(this.object_typeField,thatAlarm.object_typeField))
			return false;
		if (!CompareBaseTypes(this.onset_timeField,thatAlarm.onset_timeField))
			return false;
		if (!CompareBaseTypes(this.ack_timeField,thatAlarm.ack_timeField))
			return false;
		if (!CompareBaseTypes(this.statusField,thatAlarm.statusField))
			return false;
		if (!CompareBaseTypes(this.user_idField,thatAlarm.user_idField))
			return false;
		if (!CompareBaseTypes(this.user_nameField,thatAlarm.user_nameField))
			return false;
		if (!CompareBaseTypes(this.user_full_nameField,thatAlarm.user_full_nameField))
			return false;
		if (!CompareBaseTypes(this.categoryField,thatAlarm.categoryField))
			return false;
		if (!CompareBaseTypes(this.severityField,thatAlarm.severityField))
			return false;
		if (!CompareBaseTypes(this.remind_everyField,thatAlarm.remind_everyField))
			return false;
		if (!CompareBaseTypes(this.remind_every_unitField,thatAlarm.remind_every_unitField))
			return false;
		if (!CompareBaseTypes(this.activityField,thatAlarm.activityField))
			return false;
		if (!CompareBaseTypes(this.next_notification_timeField,thatAlarm.next_notification_timeField))
			return false;

	        return true;
	}
        
	public override int GetHashCode() {
		// The anonymous type hashes all nineteen fields in member order and accepts nulls. A field
		// added to Equals must also be added here, so that equal alarms keep equal hashes.
		return new { idField, typeField, arrayField, curr_onset_event_idField, object_idField, object_nameField, object_typeField, onset_timeField, ack_timeField, statusField, user_idField, user_nameField, user_full_nameField, categoryField, severityField, remind_everyField, remind_every_unitField, activityField, next_notification_timeField }.GetHashCode();
	}

	/// <summary>
	/// The only caller of the private appendFields, so its separator is always STR_COMMA in this
	/// class.
	/// </summary>
	public override string ToString() {
		StringBuilder buffer = new StringBuilder();
		appendFields(buffer, StringConstants.STR_COMMA);
		return buffer.ToString();
	}

	/// <summary>
	/// Walks the fields in declaration order. For each field that IsPopulated accepts, it appends
	/// the key, STR_equal, the value and the separator. Unpopulated fields leave no trace, and
	/// STR_null is appended only for a populated field with no value.
	/// </summary>
	private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator) {


	if (IsPopulated(Alarm.ID)){
		buffer.Append(Alarm.ID);
		buffer.Append(StringConstants.STR_equal);
		// String values are appended unquoted, so an id whose text equals STR_null looks the same
		// as a null id.
		buffer.Append(idField != null ? idField.ToString(): StringConstants.STR_null);
		buffer.Append(FieldSeparator);
	}



	if (IsPopulated(Alarm.TYPE)){
		buffer.Append(Alarm.TYPE);
		buffer.Append(StringConstants.STR_equal);
		// Nullable fields test HasValue rather than comparing with null; Nullable<long>.ToString
		// gives the plain number, so a type of 3 prints 3.
		buffer.Append(typeField.HasValue ? typeField.ToString(): StringConstants.STR_null);
		buffer.Append(FieldSeparator);
	}



	if (IsPopulated(Alarm.ARRAY)){
		buffer.Append(Alarm.ARRAY);
		buffer.Append(StringConstants.STR_equal);
		buffer.Append(arrayField != null ? arrayField.ToString(): StringConstants.STR_null);
		buffer.Append(FieldSeparator);
	}



	if (IsPopulated(Alarm.CURR_ONSET_EVENT_ID)){
		buffer.Append(Alarm.CURR_ONSET_EVENT_ID);
		buffer.Append(StringConstants.STR_equal);
		buffer.Append(curr_onset_event_idField != null ? curr_onset_event_idField.ToString(): StringConstants.STR_null);
		buffer.Append(FieldSeparator);
	}



	if (IsPopulated(Alarm.OBJECT_ID)){
		buffer.Append(Alarm.OBJECT_ID);
		buffer.Append(StringConstants.STR_equal);
		buffer.Append(object_idField != null ? object_idField.ToString(): StringConstants.STR_null);
		buffer.Append(FieldSeparator);
	}



	if (IsPopulated(Alarm.OBJECT_NAME)){
		buffer.Append(Alarm.OBJECT_NAME);
		buffer.Append(StringConstants.STR_equal);
		buffer.Append(object_nameField != null ? object_nameField.ToString(): StringConstants.STR_null);
		buffer.Append(FieldSeparator);
	}



	if (IsPopulated(Alarm.OBJECT_TYPE)){
		buffer.Append(Alarm.OBJECT_TYPE);
		buffer.Append(StringConstants.STR_equal);
		// When a value is present, the Ns type's own ToString decides the printed text.
		buffer.Append(object_typeField.HasValue ? object_typeField.ToString(): StringConstants.STR_null);
		buffer.Append(FieldSeparator);
	}



	if (IsPopulated(Alarm.ONSET_TIME)){
		buffer.Append(Alarm.ONSET_TIME);
		buffer.Append(StringConstants.STR_equal);
		buffer.Append(onset_timeField.HasValue ? onset_timeField.ToString(): StringConstants.STR_null);
		buffer.Append(FieldSeparator);
	}



	if (IsPopulated(Alarm.ACK_TIME)){
		buffer.Append(Alarm.ACK_TIME);
		buffer.Append(StringConstants.STR_equal);
		buffer.Append(ack_timeField.HasValue ? ack_timeField.ToString(): StringConstants.STR_null);
		buffer.Append(FieldSeparator);
	}



	if (IsPopulated(Alarm.STATUS)){
		buffer.Append(Alarm.STATUS);
		buffer.Append(StringConstants.STR_equal);
		buffer.Append(statusField.HasValue ? statusField.ToString(): StringConstants.STR_null);
		buffer.Append(FieldSeparator);
	}



	if (IsPopulated(Alarm.USER_ID)){
		buffer.Append(Alarm.USER_ID);
		buffer.Append(StringConstants.STR_equal);
		buffer.Append(user_idField != null ? user_idField.ToString(): StringConstants.STR_null);
		buffer.Append(FieldSeparator);
	}



	if (IsPopulated(Alarm.USER_NAME)){
		buffer.Append(Alarm.USER_NAME);
		buffer.Append(StringConstants.STR_equal);
		buffer.Append(user_nameField != null ? user_nameField.ToString(): StringConstants.STR_null);
		buffer.Append(FieldSeparator);
	}



	if (IsPopulated(Alarm.USER_FULL_NAME)){
		buffer.Append(Alarm.USER_FULL_NAME);
		buffer.Append(StringConstants.STR_equal);
		buffer.Append(user_full_nameField != null ? user_full_nameField.ToString(): StringConstants.STR_null);
		buffer.Append(FieldSeparator);
	}



	if (IsPopulated(Alarm.CATEGORY)){
		buffer.Append(Alarm.CATEGORY);
		buffer.Append(StringConstants.STR_equal);
		buffer.Append(categoryField.HasValue ? categoryField.ToString(): StringConstants.STR_null);
		buffer.Append(FieldSeparator);
	}



	if (IsPopulated(Alarm.SEVERITY)){
		buffer.Append(Alarm.SEVERITY);
		buffer.Append(StringConstants.STR_equal);
		buffer.Append(severityField.HasValue ? severityField.ToString(): StringConstants.STR_null);
		buffer.Append(FieldSeparator);
	}



	if (IsPopulated(Alarm.REMIND_EVERY)){
		buffer.Append(Alarm.REMIND_EVERY);
		buffer.Append(StringConstants.STR_equal);
		buffer.Append(remind_everyField.HasValue ? remind_everyField.ToString(): StringConstants.STR_null);
		buffer.Append(FieldSeparator);
	}



	if (IsPopulated(Alarm.REMIND_EVERY_UNIT)){
		buffer.Append(Alarm.REMIND_EVERY_UNIT);
		buffer.Append(StringConstants.STR_equal);
		buffer.Append(remind_every_unitField.HasValue ? remind_every_unitField.ToString(): StringConstants.STR_null);
		buffer.Append(FieldSeparator);
	}



	if (IsPopulated(Alarm.ACTIVITY)){
		buffer.Append(Alarm.ACTIVITY);
		buffer.Append(StringConstants.STR_equal);
		buffer.Append(activityField != null ? activityField.ToString(): StringConstants.STR_null);
		buffer.Append(FieldSeparator);
	}



	if (IsPopulated(Alarm.NEXT_NOTIFICATION_TIME)){
		buffer.Append(Alarm.NEXT_NOTIFICATION_TIME);
		buffer.Append(StringConstants.STR_equal);
		// The final field adds no separator. Example: with only id = a and severity populated, the
		// output is id, STR_equal, a, the separator, severity, STR_equal, the severity text and
		// one more separator, because severity is not the last field.
		buffer.Append(next_notification_timeField.HasValue ? next_notification_timeField.ToString(): StringConstants.STR_null);
	}

		// Returns the same builder it received; ToString discards this value and reads the buffer
		// it passed in.
		return buffer;
	}


	}
}
