/*
 * Carries one response record of eight values: three strings, three nullable flags, a nullable
 * count and a list of strings. Every property read first asks the inherited IsPopulated with the
 * property's key and throws MissingFieldException when it reports false. Every write first asks
 * IsImmutable and throws ImmutableObjectException when it reports true. Equality and hashing read
 * the backing fields directly and ignore population, while ToString lists only populated keys. The
 * key strings have the same text as the XmlElement names, but the two are written separately and
 * must be kept in step by hand.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace PelreRix.WS.V1
{
    /// <summary>
    /// IsPopulated, IsImmutable, CompareBaseTypes, CompareListType and ListCountHash are used below
    /// but not declared in this class, so they come from GroupMgmtObject or above it.
    /// </summary>
    [Serializable]
    public class NsVmwareResp  :GroupMgmtObject
    {    
        /// <summary>
        /// Each key is passed to IsPopulated in its getter, given to the MissingFieldException that
        /// getter throws, and printed as the label in appendFields. Editing one literal changes all
        /// three uses but not the matching ElementName.
        /// </summary>
        public static readonly string VMWARE_ERROR = "vmware_error";   
        public static readonly string VMWARE_ERROR_MESSAGE = "vmware_error_message";   
        public static readonly string CONN_STATUS_OK = "conn_status_ok";   
        public static readonly string CONN_MESSAGE = "conn_message";   
        public static readonly string USER_ROLE_PERMISSION_OK = "user_role_permission_ok";   
        public static readonly string VOLCOLL_HAS_VM = "volcoll_has_vm";   
        public static readonly string NUM_VMS_FOR_VOLCOLL = "num_vms_for_volcoll";   
        public static readonly string WARNING_VM_TOOLS_STATUS = "warning_vm_tools_status";
		
        /// <summary>
        /// Sets nothing. XmlSerializer needs a public parameterless constructor to create the
        /// object before it fills the properties through their setters.
        /// </summary>
        public NsVmwareResp()
        {
        }

        /// <summary>
        /// Copies each argument into its backing field without going through the setters, so no
        /// IsImmutable check runs here. Nothing in this constructor marks keys populated, so the
        /// getters still answer according to IsPopulated.
        /// </summary>
        public NsVmwareResp(string vmware_errorField,
            string vmware_error_messageField,
            bool? conn_status_okField,
            string conn_messageField,
            bool? user_role_permission_okField,
            bool? volcoll_has_vmField,
            long? num_vms_for_volcollField,
            List<string> warning_vm_tools_statusField)
        {
            // The this. prefix is required because each parameter has the same name as its field.
            // Without it the line would assign the parameter to itself and the field would stay
            // null.
            this.vmware_errorField = vmware_errorField;
            this.vmware_error_messageField = vmware_error_messageField;
            this.conn_status_okField = conn_status_okField;
            this.conn_messageField = conn_messageField;
            this.user_role_permission_okField = user_role_permission_okField;
            this.volcoll_has_vmField = volcoll_has_vmField;
            this.num_vms_for_volcollField = num_vms_for_volcollField;
            // The caller's list is kept by reference, so later edits the caller makes to that list
            // are seen through this object.
            this.warning_vm_tools_statusField = warning_vm_tools_statusField;
        }
                                	
        protected string vmware_errorField;
                        /// <summary>
                        /// IsNullable = true makes XmlSerializer write a null value as an element
                        /// marked xsi:nil instead of leaving it out. Order = 0 places it first.
                        /// XmlSerializer refuses a type that mixes ordered and unordered members,
                        /// so any new serialized property needs an Order too.
                        /// </summary>
                        [XmlElement(ElementName = "vmware_error", IsNullable = true, Order = 0)]
        public string VmwareError
        {   get
            {
                // Reading an unpopulated field throws rather than returning the stored value. This
                // lets a caller tell an absent field from one that is populated but null; a
                // populated field can still return null.
                if (!IsPopulated(VMWARE_ERROR))
                    throw new MissingFieldException(VMWARE_ERROR);
                return vmware_errorField;
            }
            set
            {
                // When IsImmutable returns true, the write is refused with the class name as the
                // exception argument and the field keeps its old value. The setter never consults
                // IsPopulated.
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsVmwareResp).Name);
                this.vmware_errorField = value;
            }
        }	
        
        protected string vmware_error_messageField;
                        [XmlElement(ElementName = "vmware_error_message", IsNullable = true, Order = 1)]
        public string VmwareErrorMessage
        {   get
            {
                if (!IsPopulated(VMWARE_ERROR_MESSAGE))
                    throw new MissingFieldException(VMWARE_ERROR_MESSAGE);
                return vmware_error_messageField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsVmwareResp).Name);
                this.vmware_error_messageField = value;
            }
        }	
        
        protected bool? conn_status_okField;
                        /// <summary>
                        /// With IsNullable and a bool? type the element can hold true, false or
                        /// nil, so a populated field has three possible values.
                        /// </summary>
                        [XmlElement(ElementName = "conn_status_ok", IsNullable = true, Order = 2)]
        public bool? ConnStatusOk
        {   get
            {
                if (!IsPopulated(CONN_STATUS_OK))
                    throw new MissingFieldException(CONN_STATUS_OK);
                return conn_status_okField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsVmwareResp).Name);
                this.conn_status_okField = value;
            }
        }	
        
        protected string conn_messageField;
                        [XmlElement(ElementName = "conn_message", IsNullable = true, Order = 3)]
        public string ConnMessage
        {   get
            {
                if (!IsPopulated(CONN_MESSAGE))
                    throw new MissingFieldException(CONN_MESSAGE);
                return conn_messageField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsVmwareResp).Name);
                this.conn_messageField = value;
            }
        }	
        
        protected bool? user_role_permission_okField;
                        [XmlElement(ElementName = "user_role_permission_ok", IsNullable = true, Order = 4)]
        public bool? UserRolePermissionOk
        {   get
            {
                if (!IsPopulated(USER_ROLE_PERMISSION_OK))
                    throw new MissingFieldException(USER_ROLE_PERMISSION_OK);
                return user_role_permission_okField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsVmwareResp).Name);
                this.user_role_permission_okField = value;
            }
        }	
        
        protected bool? volcoll_has_vmField;
                        [XmlElement(ElementName = "volcoll_has_vm", IsNullable = true, Order = 5)]
        public bool? VolcollHasVm
        {   get
            {
                if (!IsPopulated(VOLCOLL_HAS_VM))
                    throw new MissingFieldException(VOLCOLL_HAS_VM);
                return volcoll_has_vmField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsVmwareResp).Name);
                this.volcoll_has_vmField = value;
            }
        }	
        
        protected long? num_vms_for_volcollField;
                        /// <summary>
                        /// The count is a long?, and nothing in this class checks it for negative
                        /// values or ties it to VolcollHasVm.
                        /// </summary>
                        [XmlElement(ElementName = "num_vms_for_volcoll", IsNullable = true, Order = 6)]
        public long? NumVmsForVolcoll
        {   get
            {
                if (!IsPopulated(NUM_VMS_FOR_VOLCOLL))
                    throw new MissingFieldException(NUM_VMS_FOR_VOLCOLL);
                return num_vms_for_volcollField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsVmwareResp).Name);
                this.num_vms_for_volcollField = value;
            }
        }	
        
        protected List<string> warning_vm_tools_statusField;
                        [XmlElement(ElementName = "warning_vm_tools_status", IsNullable = true, Order = 7)]
        public List<string> WarningVmToolsStatus
        {   get
            {
                // The getter hands back the stored list instance itself, so callers who add or
                // remove items change this object's contents directly.
                if (!IsPopulated(WARNING_VM_TOOLS_STATUS))
                    throw new MissingFieldException(WARNING_VM_TOOLS_STATUS);
                return warning_vm_tools_statusField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsVmwareResp).Name);
                this.warning_vm_tools_statusField = value;
            }
        }	
        #region Object.Equals()/Object.GetHashCode/Object.ToString() Overrides

        /// <summary>
        /// Equality reads the backing fields, so comparing against an object that lacks a populated
        /// field does not throw.
        /// </summary>
        public override bool Equals(object thatobject)
        {
            // Requires an exact runtime-type match: a subclass instance never equals an
            // NsVmwareResp in either direction, which keeps the comparison symmetric.
            if (thatobject == null || GetType() != thatobject.GetType())
                return false;

            NsVmwareResp other = (NsVmwareResp)thatobject;
            // Fields are checked in declaration order and the first mismatch returns false, so the
            // later fields are not compared.
            if (!CompareBaseTypes(vmware_errorField, other.vmware_errorField))
            {
                return false;
            }
            if (!CompareBaseTypes(vmware_error_messageField, other.vmware_error_messageField))
            {
                return false;
            }
            if (!CompareBaseTypes(conn_status_okField, other.conn_status_okField))
            {
                return false;
            }
            if (!CompareBaseTypes(conn_messageField, other.conn_messageField))
            {
                return false;
            }
            if (!CompareBaseTypes(user_role_permission_okField, other.user_role_permission_okField))
            {
                return false;
            }
            if (!CompareBaseTypes(volcoll_has_vmField, other.volcoll_has_vmField))
            {
                return false;
            }
            if (!CompareBaseTypes(num_vms_for_volcollField, other.num_vms_for_volcollField))
            {
                return false;
            }
            // Only the list field goes through CompareListType; the seven scalar fields use
            // CompareBaseTypes.
            if (!CompareListType(warning_vm_tools_statusField, other.warning_vm_tools_statusField))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// An anonymous type hashes the raw fields, including unpopulated ones. For the list field
        /// it uses the element count, so two objects equal by content hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            // The anonymous type combines each member's hash through the default equality
            // comparer, and a null member adds a fixed value instead of throwing. The list member
            // is replaced by the ListCountHash result. All inputs are mutable fields, so a setter
            // call can change the hash; an instance must not be altered while it is a key in a
            // dictionary or set.
            return new { vmware_errorField, vmware_error_messageField, conn_status_okField, conn_messageField, user_role_permission_okField, volcoll_has_vmField, num_vms_for_volcollField, warning_vm_tools_statusField = ListCountHash(warning_vm_tools_statusField) }.GetHashCode();
        }

        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            // The value appendFields returns is ignored because it is the same buffer already held
            // here.
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// ToString is its only caller in this class and always passes STR_COMMA. Each populated
        /// block writes key, STR_equal, value and then the separator, except the last block, which
        /// writes no separator. So the text ends with a separator whenever the last key is
        /// unpopulated and an earlier one is populated. Example: only VMWARE_ERROR populated with x
        /// gives vmware_error, STR_equal, x, STR_COMMA; no populated keys gives an empty string.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            if (IsPopulated(VMWARE_ERROR))
            {
                buffer.Append(VMWARE_ERROR);
                buffer.Append(StringConstants.STR_equal);
                // A populated field holding null prints STR_null instead of calling ToString on
                // null, which would throw.
                buffer.Append(vmware_errorField != null ? vmware_errorField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(VMWARE_ERROR_MESSAGE))
            {
                buffer.Append(VMWARE_ERROR_MESSAGE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(vmware_error_messageField != null ? vmware_error_messageField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(CONN_STATUS_OK))
            {
                buffer.Append(CONN_STATUS_OK);
                buffer.Append(StringConstants.STR_equal);
                // A bool? with a value prints through Boolean.ToString, giving True or False.
                buffer.Append(conn_status_okField != null ? conn_status_okField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(CONN_MESSAGE))
            {
                buffer.Append(CONN_MESSAGE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(conn_messageField != null ? conn_messageField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(USER_ROLE_PERMISSION_OK))
            {
                buffer.Append(USER_ROLE_PERMISSION_OK);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(user_role_permission_okField != null ? user_role_permission_okField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(VOLCOLL_HAS_VM))
            {
                buffer.Append(VOLCOLL_HAS_VM);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(volcoll_has_vmField != null ? volcoll_has_vmField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(NUM_VMS_FOR_VOLCOLL))
            {
                buffer.Append(NUM_VMS_FOR_VOLCOLL);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(num_vms_for_volcollField != null ? num_vms_for_volcollField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(WARNING_VM_TOOLS_STATUS))
            {
                buffer.Append(WARNING_VM_TOOLS_STATUS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(warning_vm_tools_statusField != null ? warning_vm_tools_statusField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }
        #endregion /Object.Equals()/Object.GetHashCode/Object.ToString() Overrides
    }
}
