/*
 * Holds one job record as a set of optional values: timestamps, phase progress, identifiers,
 * operation and job type, the request and response objects, and the status and result. Each value
 * sits in a protected backing field and is reached through a property. The getter first calls the
 * inherited IsPopulated check with the field's name constant, and the setter first calls the
 * inherited IsImmutable check. Equals and GetHashCode read the backing fields directly, so they
 * work on a partly populated job. ToString lists only the fields reported as populated.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Security.Cryptography;
using PelreRix.WS.V1;

namespace PelreRix
{
  namespace WS
  {
    namespace V1
    {

/// <summary>
/// The Serializable mark covers the protected backing fields. XML serialization goes through the
/// public properties below instead, so their populated and immutable checks run while XML is
/// written or read.
/// </summary>
[System.SerializableAttribute()]

public class Job : GroupMgmtObject {

    /// <summary>
    /// Every backing field can hold null, so null alone does not show whether a value was ever set.
    /// The getters rely on the populated check for that, not on the null.
    /// </summary>
    protected System.Nullable<long> completion_timeField;

    protected System.Nullable<long> creation_timeField;

    protected System.Nullable<long> current_phaseField;

    protected string current_phase_descriptionField;

    protected string descriptionField;

    protected string idField;

    protected string nameField;

    protected System.Nullable<long> last_modifiedField;

    protected string object_idField;

    protected System.Nullable<NsOperationType> op_typeField;

    protected System.Nullable<NsJobType> typeField;

    protected string parent_job_idField;

    protected System.Nullable<long> percent_completeField;

    /// <summary>
    /// Request and response are reference types held by reference. The constructor, setter and
    /// getter pass the same object in and out, so a change made to it elsewhere also shows through
    /// this job.
    /// </summary>
    protected NsRequest requestField;

    protected NsResponse responseField;

    protected System.Nullable<NsJobStatus> stateField;

    protected System.Nullable<NsJobResult> resultField;

    protected System.Nullable<long> total_phasesField;

    /// <summary>
    /// Each constant is one string used three ways: as the ElementName in the matching XmlElement
    /// attribute, as the key passed to IsPopulated, and as the label written by appendFields.
    /// Renaming one use without the others breaks that link.
    /// </summary>
    public static readonly string COMPLETION_TIME = "completion_time";
    public static readonly string CREATION_TIME = "creation_time";
    public static readonly string CURRENT_PHASE = "current_phase";
    public static readonly string CURRENT_PHASE_DESCRIPTION = "current_phase_description";
    public static readonly string DESCRIPTION = "description";
    public static readonly string ID = "id";
    public static readonly string NAME = "name";
    public static readonly string LAST_MODIFIED = "last_modified";
    public static readonly string OBJECT_ID = "object_id";
    public static readonly string OP_TYPE = "op_type";
    public static readonly string TYPE = "type";
    public static readonly string PARENT_JOB_ID = "parent_job_id";
    public static readonly string PERCENT_COMPLETE = "percent_complete";
    public static readonly string REQUEST = "request";
    public static readonly string RESPONSE = "response";
    public static readonly string STATE = "state";
    public static readonly string RESULT = "result";
    public static readonly string TOTAL_PHASES = "total_phases";

    /// <summary>
    /// XmlSerializer needs a public parameterless constructor to create a Job while reading XML.
    /// Every field starts out null here.
    /// </summary>
    public Job() {
    }

    /// <summary>
    /// Parameters follow the declaration order of the fields. Several long? and string parameters
    /// sit next to each other, so passing two of them in swapped order compiles without complaint.
    /// </summary>
    public Job(
        System.Nullable<long> completion_timeField, 
        System.Nullable<long> creation_timeField, 
        System.Nullable<long> current_phaseField, 
        string current_phase_descriptionField, 
        string descriptionField, 
        string idField, 
        string nameField, 
        System.Nullable<long> last_modifiedField, 
        string object_idField, 
        System.Nullable<NsOperationType> op_typeField, 
        System.Nullable<NsJobType> typeField, 
        string parent_job_idField, 
        System.Nullable<long> percent_completeField, 
        NsRequest requestField, 
        NsResponse responseField, 
        System.Nullable<NsJobStatus> stateField, 
        System.Nullable<NsJobResult> resultField, 
        System.Nullable<long> total_phasesField) {
        // Fields are assigned directly rather than through the properties, so the immutable check
        // in the setters does not run during construction.
        this.completion_timeField = completion_timeField;
        this.creation_timeField = creation_timeField;
        this.current_phaseField = current_phaseField;
        this.current_phase_descriptionField = current_phase_descriptionField;
        this.descriptionField = descriptionField;
        this.idField = idField;
        this.nameField = nameField;
        this.last_modifiedField = last_modifiedField;
        this.object_idField = object_idField;
        this.op_typeField = op_typeField;
        this.typeField = typeField;
        this.parent_job_idField = parent_job_idField;
        this.percent_completeField = percent_completeField;
        this.requestField = requestField;
        this.responseField = responseField;
        this.stateField = stateField;
        this.resultField = resultField;
        this.total_phasesField = total_phasesField;
    }

    /// <summary>
    /// Order fixes this element's position in the XML. Once any member has an Order, XmlSerializer
    /// requires one on every serialized member, so a new property needs the next number, 18.
    /// IsNullable=true writes a null as an element marked xsi:nil instead of leaving the element
    /// out.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName="completion_time", IsNullable=true, Order=0)]
    public System.Nullable<long> CompletionTime {
        get {
            // A field that IsPopulated does not report throws MissingFieldException naming the
            // field. So a null returned by this getter means a populated field whose value is
            // null, not an absent one.
            if (this.IsPopulated(COMPLETION_TIME) == false) {
                throw new MissingFieldException(COMPLETION_TIME);
            }
            return this.completion_timeField;
        }
        set {
            // Writes are refused once the object reports itself immutable. The exception carries
            // the class name, not the field name, and the same holds for every setter below.
            if (this.IsImmutable() == true) {
                throw new ImmutableObjectException(typeof(Job).Name);
            }
            // Only the backing field is written here. Nothing in this setter records the field as
            // populated.
            this.completion_timeField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName="creation_time", IsNullable=true, Order=1)]
    public System.Nullable<long> CreationTime {
        get {
            if (this.IsPopulated(CREATION_TIME) == false) {
                throw new MissingFieldException(CREATION_TIME);
            }
            return this.creation_timeField;
        }
        set {
            if (this.IsImmutable() == true) {
                throw new ImmutableObjectException(typeof(Job).Name);
            }
            this.creation_timeField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName="current_phase", IsNullable=true, Order=2)]
    public System.Nullable<long> CurrentPhase {
        get {
            if (this.IsPopulated(CURRENT_PHASE) == false) {
                throw new MissingFieldException(CURRENT_PHASE);
            }
            return this.current_phaseField;
        }
        set {
            if (this.IsImmutable() == true) {
                throw new ImmutableObjectException(typeof(Job).Name);
            }
            this.current_phaseField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName="current_phase_description", IsNullable=true, Order=3)]
    public string CurrentPhaseDescription {
        get {
            if (this.IsPopulated(CURRENT_PHASE_DESCRIPTION) == false) {
                throw new MissingFieldException(CURRENT_PHASE_DESCRIPTION);
            }
            return this.current_phase_descriptionField;
        }
        set {
            if (this.IsImmutable() == true) {
                throw new ImmutableObjectException(typeof(Job).Name);
            }
            this.current_phase_descriptionField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName="description", IsNullable=true, Order=4)]
    public string Description {
        get {
            if (this.IsPopulated(DESCRIPTION) == false) {
                throw new MissingFieldException(DESCRIPTION);
            }
            return this.descriptionField;
        }
        set {
            if (this.IsImmutable() == true) {
                throw new ImmutableObjectException(typeof(Job).Name);
            }
            this.descriptionField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName="id", IsNullable=true, Order=5)]
    public string Id {
        get {
            if (this.IsPopulated(ID) == false) {
                throw new MissingFieldException(ID);
            }
            return this.idField;
        }
        set {
            if (this.IsImmutable() == true) {
                throw new ImmutableObjectException(typeof(Job).Name);
            }
            this.idField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName="name", IsNullable=true, Order=6)]
    public string Name {
        get {
            if (this.IsPopulated(NAME) == false) {
                throw new MissingFieldException(NAME);
            }
            return this.nameField;
        }
        set {
            if (this.IsImmutable() == true) {
                throw new ImmutableObjectException(typeof(Job).Name);
            }
            this.nameField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName="last_modified", IsNullable=true, Order=7)]
    public System.Nullable<long> LastModified {
        get {
            if (this.IsPopulated(LAST_MODIFIED) == false) {
                throw new MissingFieldException(LAST_MODIFIED);
            }
            return this.last_modifiedField;
        }
        set {
            if (this.IsImmutable() == true) {
                throw new ImmutableObjectException(typeof(Job).Name);
            }
            this.last_modifiedField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName="object_id", IsNullable=true, Order=8)]
    public string ObjectId {
        get {
            if (this.IsPopulated(OBJECT_ID) == false) {
                throw new MissingFieldException(OBJECT_ID);
            }
            return this.object_idField;
        }
        set {
            if (this.IsImmutable() == true) {
                throw new ImmutableObjectException(typeof(Job).Name);
            }
            this.object_idField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName="op_type", IsNullable=true, Order=9)]
    public System.Nullable<NsOperationType> OpType {
        get {
            if (this.IsPopulated(OP_TYPE) == false) {
                throw new MissingFieldException(OP_TYPE);
            }
            return this.op_typeField;
        }
        set {
            if (this.IsImmutable() == true) {
                throw new ImmutableObjectException(typeof(Job).Name);
            }
            this.op_typeField = value;
        }
    }

    /// <summary>
    /// Type holds an NsJobType, while OpType above holds a separate NsOperationType. The TYPE and
    /// OP_TYPE constants keep their populated state apart.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName="type", IsNullable=true, Order=10)]
    public System.Nullable<NsJobType> Type {
        get {
            if (this.IsPopulated(TYPE) == false) {
                throw new MissingFieldException(TYPE);
            }
            return this.typeField;
        }
        set {
            if (this.IsImmutable() == true) {
                throw new ImmutableObjectException(typeof(Job).Name);
            }
            this.typeField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName="parent_job_id", IsNullable=true, Order=11)]
    public string ParentJobId {
        get {
            if (this.IsPopulated(PARENT_JOB_ID) == false) {
                throw new MissingFieldException(PARENT_JOB_ID);
            }
            return this.parent_job_idField;
        }
        set {
            if (this.IsImmutable() == true) {
                throw new ImmutableObjectException(typeof(Job).Name);
            }
            this.parent_job_idField = value;
        }
    }

    /// <summary>
    /// No range is checked, so any long, including a negative value or one above 100, is stored as
    /// given.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName="percent_complete", IsNullable=true, Order=12)]
    public System.Nullable<long> PercentComplete {
        get {
            if (this.IsPopulated(PERCENT_COMPLETE) == false) {
                throw new MissingFieldException(PERCENT_COMPLETE);
            }
            return this.percent_completeField;
        }
        set {
            if (this.IsImmutable() == true) {
                throw new ImmutableObjectException(typeof(Job).Name);
            }
            this.percent_completeField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName="request", IsNullable=true, Order=13)]
    public NsRequest Request {
        get {
            if (this.IsPopulated(REQUEST) == false) {
                throw new MissingFieldException(REQUEST);
            }
            return this.requestField;
        }
        set {
            if (this.IsImmutable() == true) {
                throw new ImmutableObjectException(typeof(Job).Name);
            }
            this.requestField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName="response", IsNullable=true, Order=14)]
    public NsResponse Response {
        get {
            if (this.IsPopulated(RESPONSE) == false) {
                throw new MissingFieldException(RESPONSE);
            }
            return this.responseField;
        }
        set {
            if (this.IsImmutable() == true) {
                throw new ImmutableObjectException(typeof(Job).Name);
            }
            this.responseField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName="state", IsNullable=true, Order=15)]
    public System.Nullable<NsJobStatus> State {
        get {
            if (this.IsPopulated(STATE) == false) {
                throw new MissingFieldException(STATE);
            }
            return this.stateField;
        }
        set {
            if (this.IsImmutable() == true) {
                throw new ImmutableObjectException(typeof(Job).Name);
            }
            this.stateField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName="result", IsNullable=true, Order=16)]
    public System.Nullable<NsJobResult> Result {
        get {
            if (this.IsPopulated(RESULT) == false) {
                throw new MissingFieldException(RESULT);
            }
            return this.resultField;
        }
        set {
            if (this.IsImmutable() == true) {
                throw new ImmutableObjectException(typeof(Job).Name);
            }
            this.resultField = value;
        }
    }

    /// <summary>
    /// Nothing ties this value to CurrentPhase. A current phase larger than the total is stored
    /// without complaint.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName="total_phases", IsNullable=true, Order=17)]
    public System.Nullable<long> TotalPhases {
        get {
            if (this.IsPopulated(TOTAL_PHASES) == false) {
                throw new MissingFieldException(TOTAL_PHASES);
            }
            return this.total_phasesField;
        }
        set {
            if (this.IsImmutable() == true) {
                throw new ImmutableObjectException(typeof(Job).Name);
            }
            this.total_phasesField = value;
        }
    }

    /// <summary>
    /// Equality needs the exact same runtime type, so a subclass instance never equals a Job.
    /// Fields are compared through the backing fields, so an unpopulated field on either side does
    /// not make Equals throw.
    /// </summary>
    public override bool Equals(object thatobject) {
       // Comparing GetType values instead of using an is test keeps equality symmetric when one
       // side is a subclass instance.
       if ((thatobject == null) || (this.GetType() != thatobject.GetType())) {
           return false;
       }

       // The cast cannot fail, because the check above has already matched the exact runtime
       // types.
       Job tmp = (Job)thatobject;
       // Fields are checked in declaration order, and the first mismatch returns false. Later
       // fields, including request and response, are compared only when every earlier field
       // matched.
       if (!CompareBaseTypes(this.completion_timeField, tmp.completion_timeField)) {
          return false;
       }
       if (!CompareBaseTypes(this.creation_timeField, tmp.creation_timeField)) {
          return false;
       }
       if (!CompareBaseTypes(this.current_phaseField, tmp.current_phaseField)) {
          return false;
       }
       if (!CompareBaseTypes(this.current_phase_descriptionField, tmp.current_phase_descriptionField)) {
          return false;
       }
       if (!CompareBaseTypes(this.descriptionField, tmp.descriptionField)) {
          return false;
       }
       if (!CompareBaseTypes(this.idField, tmp.idField)) {
          return false;
       }
       if (!CompareBaseTypes(this.nameField, tmp.nameField)) {
          return false;
       }
       if (!CompareBaseTypes(this.last_modifiedField, tmp.last_modifiedField)) {
          return false;
       }
       if (!CompareBaseTypes(this.object_idField, tmp.object_idField)) {
          return false;
       }
       if (!CompareBaseTypes(this.op_typeField, tmp.op_typeField)) {
          return false;
       }
       if (!CompareBaseTypes(this.typeField, tmp.typeField)) {
          return false;
       }
       if (!CompareBaseTypes(this.parent_job_idField, tmp.parent_job_idField)) {
          return false;
       }
       if (!CompareBaseTypes(this.percent_completeField, tmp.percent_completeField)) {
          return false;
       }
       // Request and response are objects, so how they compare depends on CompareBaseTypes and on
       // those types' own equality, not on anything in Job.
       if (!CompareBaseTypes(this.requestField, tmp.requestField)) {
          return false;
       }
       if (!CompareBaseTypes(this.responseField, tmp.responseField)) {
          return false;
       }
       if (!CompareBaseTypes(this.stateField, tmp.stateField)) {
          return false;
       }
       if (!CompareBaseTypes(this.resultField, tmp.resultField)) {
          return false;
       }
       if (!CompareBaseTypes(this.total_phasesField, tmp.total_phasesField)) {
          return false;
       }
       return true;
    }

    public override int GetHashCode() {
       // The anonymous type combines the hash of every backing field, nulls included, so two jobs
       // with equal field values get the same hash. The fields can change while the object is
       // mutable. A job changed after being used as a dictionary key or set member will then hash
       // differently, and lookups will miss it.
       return new { completion_timeField, creation_timeField, current_phaseField, current_phase_descriptionField, descriptionField, idField, nameField, last_modifiedField, object_idField, op_typeField, typeField, parent_job_idField, percent_completeField, requestField, responseField, stateField, resultField, total_phasesField }.GetHashCode();
    }

    public override string ToString() {
        StringBuilder buffer = new StringBuilder();
        // The comma constant is passed as the separator. The builder that appendFields returns is
        // not used, because this method already holds the same instance.
        appendFields(buffer, StringConstants.STR_COMMA);
        return buffer.ToString();
    }

    private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator) {
        // Fields are written in declaration order, each as its name, the equal constant and its
        // value. A field is written only when IsPopulated reports it, so unset fields are left out
        // rather than shown as null.
        if (this.IsPopulated(COMPLETION_TIME)) {
            buffer.Append(COMPLETION_TIME);
            buffer.Append(StringConstants.STR_equal);
            // A populated field that holds null prints the null constant, which keeps a value set
            // to null distinct from an omitted field.
            buffer.Append((this.completion_timeField == null) ? StringConstants.STR_null : this.completion_timeField.ToString());
            buffer.Append(FieldSeparator);
        }
        if (this.IsPopulated(CREATION_TIME)) {
            buffer.Append(CREATION_TIME);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.creation_timeField == null) ? StringConstants.STR_null : this.creation_timeField.ToString());
            buffer.Append(FieldSeparator);
        }
        if (this.IsPopulated(CURRENT_PHASE)) {
            buffer.Append(CURRENT_PHASE);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.current_phaseField == null) ? StringConstants.STR_null : this.current_phaseField.ToString());
            buffer.Append(FieldSeparator);
        }
        if (this.IsPopulated(CURRENT_PHASE_DESCRIPTION)) {
            buffer.Append(CURRENT_PHASE_DESCRIPTION);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.current_phase_descriptionField == null) ? StringConstants.STR_null : this.current_phase_descriptionField.ToString());
            buffer.Append(FieldSeparator);
        }
        if (this.IsPopulated(DESCRIPTION)) {
            buffer.Append(DESCRIPTION);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.descriptionField == null) ? StringConstants.STR_null : this.descriptionField.ToString());
            buffer.Append(FieldSeparator);
        }
        if (this.IsPopulated(ID)) {
            buffer.Append(ID);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.idField == null) ? StringConstants.STR_null : this.idField.ToString());
            buffer.Append(FieldSeparator);
        }
        if (this.IsPopulated(NAME)) {
            buffer.Append(NAME);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.nameField == null) ? StringConstants.STR_null : this.nameField.ToString());
            buffer.Append(FieldSeparator);
        }
        if (this.IsPopulated(LAST_MODIFIED)) {
            buffer.Append(LAST_MODIFIED);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.last_modifiedField == null) ? StringConstants.STR_null : this.last_modifiedField.ToString());
            buffer.Append(FieldSeparator);
        }
        if (this.IsPopulated(OBJECT_ID)) {
            buffer.Append(OBJECT_ID);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.object_idField == null) ? StringConstants.STR_null : this.object_idField.ToString());
            buffer.Append(FieldSeparator);
        }
        if (this.IsPopulated(OP_TYPE)) {
            buffer.Append(OP_TYPE);
            buffer.Append(StringConstants.STR_equal);
            // Nullable ToString on an enum prints the member name. A numeric value with no defined
            // member prints as its number.
            buffer.Append((this.op_typeField == null) ? StringConstants.STR_null : this.op_typeField.ToString());
            buffer.Append(FieldSeparator);
        }
        if (this.IsPopulated(TYPE)) {
            buffer.Append(TYPE);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.typeField == null) ? StringConstants.STR_null : this.typeField.ToString());
            buffer.Append(FieldSeparator);
        }
        if (this.IsPopulated(PARENT_JOB_ID)) {
            buffer.Append(PARENT_JOB_ID);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.parent_job_idField == null) ? StringConstants.STR_null : this.parent_job_idField.ToString());
            buffer.Append(FieldSeparator);
        }
        if (this.IsPopulated(PERCENT_COMPLETE)) {
            buffer.Append(PERCENT_COMPLETE);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.percent_completeField == null) ? StringConstants.STR_null : this.percent_completeField.ToString());
            buffer.Append(FieldSeparator);
        }
        if (this.IsPopulated(REQUEST)) {
            buffer.Append(REQUEST);
            buffer.Append(StringConstants.STR_equal);
            // Nested objects print through their own ToString, so this part of the text is
            // whatever NsRequest produces.
            buffer.Append((this.requestField == null) ? StringConstants.STR_null : this.requestField.ToString());
            buffer.Append(FieldSeparator);
        }
        if (this.IsPopulated(RESPONSE)) {
            buffer.Append(RESPONSE);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.responseField == null) ? StringConstants.STR_null : this.responseField.ToString());
            buffer.Append(FieldSeparator);
        }
        if (this.IsPopulated(STATE)) {
            buffer.Append(STATE);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.stateField == null) ? StringConstants.STR_null : this.stateField.ToString());
            buffer.Append(FieldSeparator);
        }
        if (this.IsPopulated(RESULT)) {
            buffer.Append(RESULT);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.resultField == null) ? StringConstants.STR_null : this.resultField.ToString());
            buffer.Append(FieldSeparator);
        }
        // The last field gets no trailing separator. When it is not populated, the text ends with
        // the separator left by the previous populated field. For example, a job with only id and
        // name populated prints id, equal constant, value, comma, name, equal constant, value,
        // comma.
        if (this.IsPopulated(TOTAL_PHASES)) {
            buffer.Append(TOTAL_PHASES);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.total_phasesField == null) ? StringConstants.STR_null : this.total_phasesField.ToString());
        }
        return buffer;
    }
}
}
}
}
