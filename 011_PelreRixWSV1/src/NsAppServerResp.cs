/*
 * Wraps the reply from an application server agent: a general error text, an app sync setting, a
 * flag for associated volumes and three nested response objects. Every property follows one
 * guarded pattern. The getter throws MissingFieldException when the inherited IsPopulated check
 * rejects that field's key, and the setter throws ImmutableObjectException once IsImmutable
 * reports true. Equals, GetHashCode and ToString bypass those guards and read the protected
 * fields, so they work on partly populated objects. ToString builds its text through appendFields,
 * which visits fields in XML order and skips unpopulated ones.
 */
using System;
using System.Xml.Serialization;

namespace PelreRix.WS.V1
{
    [Serializable]
    public class NsAppServerResp : GroupMgmtObject
    {
        /// <summary>
        /// Each key string matches its property's XmlElement name. It is used as the IsPopulated
        /// lookup, the exception message and the ToString label.
        /// </summary>
        public static readonly string GENERAL_ERROR = "general_error";
        public static readonly string APP_SYNC = "app_sync";
        public static readonly string HAS_ASSOC_VOLS = "has_assoc_vols";
        public static readonly string VSS_RESPONSE = "vss_response";
        public static readonly string VMW_RESPONSE = "vmw_response";
        public static readonly string GENERIC_RESPONSE = "generic_response";

        /// <summary>
        /// app_sync and has_assoc_vols are nullable value types so they can hold null like the
        /// reference fields. The last three fields hold nested response objects, whose own Equals,
        /// GetHashCode and ToString are used further down.
        /// </summary>
        protected String general_errorField;
        protected NsAppSyncType? app_syncField;
        protected Boolean? has_assoc_volsField;
        protected NsVssResp vss_responseField;
        protected NsVmwareResp vmw_responseField;
        protected NsGenericResp generic_responseField;

        /// <summary>
        /// Used by XmlSerializer, which needs a parameterless constructor; all six fields start as
        /// null.
        /// </summary>
        public NsAppServerResp() {}

        /// <Summary>
        /// Constructs a new NsAppServerResp object.
        /// </Summary>
        /// <param name="general_errorField">Failure at app agent level</param>
        /// <param name="app_syncField">Action to autodetect / autoimport app server object into management</param>
        /// <param name="has_assoc_volsField">True if volumes are associated with this app server</param>
        /// <param name="vss_responseField">Response from VSS agent</param>
        /// <param name="vmw_responseField">Response from vmw agent</param>
        /// <param name="generic_responseField">Response from generic client script</param>
        public NsAppServerResp(String general_errorField, NsAppSyncType? app_syncField, Boolean? has_assoc_volsField, NsVssResp vss_responseField, NsVmwareResp vmw_responseField, NsGenericResp generic_responseField) {
            // Direct field assignment skips the setters, so construction is not blocked by
            // IsImmutable.
            this.general_errorField = general_errorField;
            this.app_syncField = app_syncField;
            this.has_assoc_volsField = has_assoc_volsField;
            this.vss_responseField = vss_responseField;
            this.vmw_responseField = vmw_responseField;
            this.generic_responseField = generic_responseField;
        }

        /// <summary>
        /// Order values 0 to 5 fix the element sequence on the wire. IsNullable=true writes null
        /// values as xsi:nil elements rather than dropping them.
        /// </summary>
        [XmlElement(ElementName = "general_error",IsNullable=true, Order=0)]
        public String GeneralError
        {
            get
            {
                // Throws instead of returning null, so an explicit null and a field that was never
                // populated stay distinguishable to callers.
                if (!IsPopulated(GENERAL_ERROR))
                {
                    throw new MissingFieldException(GENERAL_ERROR);
                }
                return this.general_errorField;
            }
            set
            {
                // The check comes first, so a refused write leaves the field unchanged.
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsAppServerResp).Name);
                }
                this.general_errorField = value;
            }
        }

        [XmlElement(ElementName = "app_sync",IsNullable=true, Order=1)]
        public NsAppSyncType? AppSync
        {
            get
            {
                // A populated app_sync may still be null; only the IsPopulated result decides
                // whether this throws.
                if (!IsPopulated(APP_SYNC))
                {
                    throw new MissingFieldException(APP_SYNC);
                }
                return this.app_syncField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsAppServerResp).Name);
                }
                this.app_syncField = value;
            }
        }

        [XmlElement(ElementName = "has_assoc_vols",IsNullable=true, Order=2)]
        public Boolean? HasAssocVols
        {
            get
            {
                if (!IsPopulated(HAS_ASSOC_VOLS))
                {
                    throw new MissingFieldException(HAS_ASSOC_VOLS);
                }
                return this.has_assoc_volsField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsAppServerResp).Name);
                }
                this.has_assoc_volsField = value;
            }
        }

        /// <summary>
        /// IsNullable=true here lets a missing VSS response appear as an xsi:nil element, while a
        /// present one is serialized with its own members nested inside.
        /// </summary>
        [XmlElement(ElementName = "vss_response",IsNullable=true, Order=3)]
        public NsVssResp VssResponse
        {
            get
            {
                if (!IsPopulated(VSS_RESPONSE))
                {
                    throw new MissingFieldException(VSS_RESPONSE);
                }
                // Returns the stored nested object itself; the IsImmutable check in the setter
                // covers only replacing it.
                return this.vss_responseField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsAppServerResp).Name);
                }
                this.vss_responseField = value;
            }
        }

        [XmlElement(ElementName = "vmw_response",IsNullable=true, Order=4)]
        public NsVmwareResp VmwResponse
        {
            get
            {
                if (!IsPopulated(VMW_RESPONSE))
                {
                    throw new MissingFieldException(VMW_RESPONSE);
                }
                return this.vmw_responseField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsAppServerResp).Name);
                }
                this.vmw_responseField = value;
            }
        }

        [XmlElement(ElementName = "generic_response",IsNullable=true, Order=5)]
        public NsGenericResp GenericResponse
        {
            get
            {
                if (!IsPopulated(GENERIC_RESPONSE))
                {
                    throw new MissingFieldException(GENERIC_RESPONSE);
                }
                return this.generic_responseField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsAppServerResp).Name);
                }
                this.generic_responseField = value;
            }
        }

        /// <see cref="GroupMgmtObject.Equals"/>
        public override bool Equals(Object thatobject)
        {
            // Requiring the exact same runtime type keeps a derived instance from comparing equal
            // to a plain NsAppServerResp.
            if (thatobject == null || this.GetType() != thatobject.GetType())
            {
                return false;
            }
            NsAppServerResp o = (NsAppServerResp)thatobject;
            // Raw fields are compared, so unpopulated fields never make Equals throw.
            if (!CompareBaseTypes(this.general_errorField, o.general_errorField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.app_syncField, o.app_syncField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.has_assoc_volsField, o.has_assoc_volsField))
            {
                return false;
            }
            // The nested responses go through the same CompareBaseTypes helper as the scalar
            // fields rather than a separate list or object comparison.
            if (!CompareBaseTypes(this.vss_responseField, o.vss_responseField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.vmw_responseField, o.vmw_responseField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.generic_responseField, o.generic_responseField))
            {
                return false;
            }
            return true;
        }

        /// <see cref="GroupMgmtObject.GetHashCode"/>
        public override int GetHashCode()
        {
            // A six-member Tuple combines the hashes of all fields, calling GetHashCode on each
            // nested response object; null members are accepted.
            return new Tuple<String, NsAppSyncType?, Boolean?, NsVssResp, NsVmwareResp, NsGenericResp>(this.general_errorField, this.app_syncField, this.has_assoc_volsField, this.vss_responseField, this.vmw_responseField, this.generic_responseField).GetHashCode();
        }

        /// <see cref="GroupMgmtObject.ToString"/>
        public override String ToString()
        {
            System.Text.StringBuilder buf = new System.Text.StringBuilder();
            // The comma constant separates fields; for example, with only general_error and
            // has_assoc_vols populated, a comma sits between the two entries and none follows the
            // second.
            appendFields(buf, StringConstants.STR_COMMA);
            return buf.ToString();
        }

        /// <summary>
        /// Writes each populated field as key, the STR_equal constant and value, followed by the
        /// separator, except after the last field.
        /// </summary>
        private System.Text.StringBuilder appendFields(System.Text.StringBuilder buffer, String FieldSeparator)
        {
            if (IsPopulated(GENERAL_ERROR))
            {
                buffer.Append(GENERAL_ERROR);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.general_errorField != null ? this.general_errorField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(APP_SYNC))
            {
                buffer.Append(APP_SYNC);
                buffer.Append(StringConstants.STR_equal);
                // A nullable enum with a value prints through the enum's ToString, which gives its
                // member name; without a value it prints the STR_null constant.
                buffer.Append(this.app_syncField.HasValue ? this.app_syncField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(HAS_ASSOC_VOLS))
            {
                buffer.Append(HAS_ASSOC_VOLS);
                buffer.Append(StringConstants.STR_equal);
                // For example, has_assoc_vols holding true appends has_assoc_vols, the STR_equal
                // constant, True and then the separator.
                buffer.Append(this.has_assoc_volsField.HasValue ? this.has_assoc_volsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(VSS_RESPONSE))
            {
                buffer.Append(VSS_RESPONSE);
                buffer.Append(StringConstants.STR_equal);
                // The nested object's ToString output is inserted as is, with no delimiters around
                // it, so its own fields appear inline in this text.
                buffer.Append(this.vss_responseField != null ? this.vss_responseField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(VMW_RESPONSE))
            {
                buffer.Append(VMW_RESPONSE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.vmw_responseField != null ? this.vmw_responseField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(GENERIC_RESPONSE))
            {
                buffer.Append(GENERIC_RESPONSE);
                buffer.Append(StringConstants.STR_equal);
                // No separator follows generic_response, so the text ends with one whenever this
                // field is unpopulated and an earlier field is populated.
                buffer.Append(this.generic_responseField != null ? this.generic_responseField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }

    }
}
