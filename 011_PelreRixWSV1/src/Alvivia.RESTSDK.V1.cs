/*
 * Maps each member to the exact token used in XML, so XmlSerializer writes the XmlEnum string
 * rather than the C# identifier and, on read, accepts only those strings, matched
 * case-sensitively. The enums have no methods and share no state. No member has an explicit value,
 * so each member's integer is its position in the list, starting at zero. That integer is what
 * casts and SerializableAttribute-based serializers see, while XML sees only the string, so
 * reordering members changes one view but not the other.
 */
namespace PelreRix.WS.V1 {
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    public enum NsAuditOperationTypeOrAll {
        
        /// <summary>
        /// ALL is 0, so a field of this type that was never assigned holds ALL and is written as
        /// "all".
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("all")]
        ALL,
        
        [System.Xml.Serialization.XmlEnumAttribute("other")]
        OTHER,
        
        [System.Xml.Serialization.XmlEnumAttribute("read")]
        READ,
        
        [System.Xml.Serialization.XmlEnumAttribute("create")]
        CREATE,
        
        [System.Xml.Serialization.XmlEnumAttribute("update")]
        UPDATE,
        
        [System.Xml.Serialization.XmlEnumAttribute("delete")]
        DELETE,
    }

    /// <summary>
    /// NORMAL is 0 and is therefore the default; AGGRESSIVE comes last at 4, so it is not next to
    /// AGGRESSIVE_READ_NO_WRITE, which is 2.
    /// </summary>
    [System.SerializableAttribute()]
    public enum NsCachePolicy {
        
        [System.Xml.Serialization.XmlEnumAttribute("normal")]
        NORMAL,
        
        [System.Xml.Serialization.XmlEnumAttribute("no_write")]
        NO_WRITE,
        
        [System.Xml.Serialization.XmlEnumAttribute("aggressive_read_no_write")]
        AGGRESSIVE_READ_NO_WRITE,
        
        [System.Xml.Serialization.XmlEnumAttribute("disabled")]
        DISABLED,
        
        [System.Xml.Serialization.XmlEnumAttribute("aggressive")]
        AGGRESSIVE,
    }

    /// <summary>
    /// The zero member, and so the default, is CHASSIS_SMC_4U24, not CHASSIS_UNKNOWN, which is 1;
    /// code that wants the unknown case has to name that member.
    /// </summary>
    [System.SerializableAttribute()]
    public enum NsChassisType {
        
        [System.Xml.Serialization.XmlEnumAttribute("chassis_smc_4u24")]
        CHASSIS_SMC_4U24,
        
        [System.Xml.Serialization.XmlEnumAttribute("chassis_unknown")]
        CHASSIS_UNKNOWN,
        
        [System.Xml.Serialization.XmlEnumAttribute("chassis_smc_3u16")]
        CHASSIS_SMC_3U16,
        
        [System.Xml.Serialization.XmlEnumAttribute("chassis_nmbl_2u12")]
        CHASSIS_NMBL_2U12,
        
        [System.Xml.Serialization.XmlEnumAttribute("chassis_nmbl_4u24")]
        CHASSIS_NMBL_4U24,
    }

    /// <summary>
    /// A and B have the same strings and the same integers, 0 and 1, as in NsControllerSide, so
    /// converting those two by name or by number lines up, but INDEPENDENT (2) has no counterpart
    /// there.
    /// </summary>
    [System.SerializableAttribute()]
    public enum NsControllerId {
        
        [System.Xml.Serialization.XmlEnumAttribute("A")]
        A,
        
        [System.Xml.Serialization.XmlEnumAttribute("B")]
        B,
        
        [System.Xml.Serialization.XmlEnumAttribute("independent")]
        INDEPENDENT,
    }

    [System.SerializableAttribute()]
    public enum NsControllerSide {
        
        [System.Xml.Serialization.XmlEnumAttribute("A")]
        A,
        
        [System.Xml.Serialization.XmlEnumAttribute("B")]
        B,
    }

    /// <summary>
    /// START_ACTIVE is 0 and NONE is 6, so a zero-initialised state reads as START_ACTIVE, not
    /// NONE.
    /// </summary>
    [System.SerializableAttribute()]
    public enum NsControllerState {
        
        [System.Xml.Serialization.XmlEnumAttribute("start_active")]
        START_ACTIVE,
        
        [System.Xml.Serialization.XmlEnumAttribute("start_standby")]
        START_STANDBY,
        
        [System.Xml.Serialization.XmlEnumAttribute("stale")]
        STALE,
        
        [System.Xml.Serialization.XmlEnumAttribute("standby")]
        STANDBY,
        
        [System.Xml.Serialization.XmlEnumAttribute("active")]
        ACTIVE,
        
        [System.Xml.Serialization.XmlEnumAttribute("solo")]
        SOLO,
        
        [System.Xml.Serialization.XmlEnumAttribute("none")]
        NONE,
    }

    [System.SerializableAttribute()]
    public enum NsCtrlrNvmeCardState {
        
        [System.Xml.Serialization.XmlEnumAttribute("valid")]
        VALID,
        
        /// <summary>
        /// The token contains a space, so only the attribute gives the XML form; ToString returns
        /// the identifier IN_USE instead.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("in use")]
        IN_USE,
        
        [System.Xml.Serialization.XmlEnumAttribute("failed")]
        FAILED,
    }

    [System.SerializableAttribute()]
    public enum NsDiskBlockType {
        
        [System.Xml.Serialization.XmlEnumAttribute("block_512e")]
        BLOCK_512E,
        
        /// <summary>
        /// The token uses a mixed-case "Kn", and XML text must match it exactly, so "block_4kn" is
        /// rejected on read.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("block_4Kn")]
        BLOCK_4KN,
        
        [System.Xml.Serialization.XmlEnumAttribute("block_none")]
        BLOCK_NONE,
        
        [System.Xml.Serialization.XmlEnumAttribute("block_512n")]
        BLOCK_512N,
    }

    [System.SerializableAttribute()]
    public enum NsDiskOp {
        
        [System.Xml.Serialization.XmlEnumAttribute("add")]
        ADD,
        
        [System.Xml.Serialization.XmlEnumAttribute("remove")]
        REMOVE,
    }

    [System.SerializableAttribute()]
    public enum NsDiskRaidState {
        
        [System.Xml.Serialization.XmlEnumAttribute("okay")]
        OKAY,
        
        /// <summary>
        /// "N/A" contains a slash and cannot be an identifier, so the member is N_A and only the
        /// attribute carries the real string.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("N/A")]
        N_A,
        
        [System.Xml.Serialization.XmlEnumAttribute("resynchronizing")]
        RESYNCHRONIZING,
        
        [System.Xml.Serialization.XmlEnumAttribute("faulty")]
        FAULTY,
        
        [System.Xml.Serialization.XmlEnumAttribute("spare")]
        SPARE,
    }

    /// <summary>
    /// TEMP_FAIL is 0 and is the default for this type; REMOVE here is 3, while NsDiskOp.REMOVE,
    /// with the same "remove" token, is 1.
    /// </summary>
    [System.SerializableAttribute()]
    public enum NsDiskRemoveType {
        
        [System.Xml.Serialization.XmlEnumAttribute("temp_fail")]
        TEMP_FAIL,
        
        [System.Xml.Serialization.XmlEnumAttribute("ldr_remove")]
        LDR_REMOVE,
        
        [System.Xml.Serialization.XmlEnumAttribute("perm_fail")]
        PERM_FAIL,
        
        [System.Xml.Serialization.XmlEnumAttribute("remove")]
        REMOVE,
        
        [System.Xml.Serialization.XmlEnumAttribute("diag_remove")]
        DIAG_REMOVE,
    }

    [System.SerializableAttribute()]
    public enum NsDiskState {
        
        [System.Xml.Serialization.XmlEnumAttribute("valid")]
        VALID,
        
        [System.Xml.Serialization.XmlEnumAttribute("void")]
        VOID,
        
        [System.Xml.Serialization.XmlEnumAttribute("removed")]
        REMOVED,
        
        [System.Xml.Serialization.XmlEnumAttribute("t_fail")]
        T_FAIL,
        
        /// <summary>
        /// "in use" is written with a space here too; VALID is 0 and is the default.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("in use")]
        IN_USE,
        
        [System.Xml.Serialization.XmlEnumAttribute("absent")]
        ABSENT,
        
        [System.Xml.Serialization.XmlEnumAttribute("failed")]
        FAILED,
        
        [System.Xml.Serialization.XmlEnumAttribute("foreign")]
        FOREIGN,
    }

    [System.SerializableAttribute()]
    public enum NsDiskType {
        
        [System.Xml.Serialization.XmlEnumAttribute("ssd")]
        SSD,
        
        [System.Xml.Serialization.XmlEnumAttribute("hdd")]
        HDD,
    }

    /// <summary>
    /// "local" appears here at 2 and in NsEncryptionKeyManager at 1, so the same string maps to
    /// different integers in the two types.
    /// </summary>
    [System.SerializableAttribute()]
    public enum NsDomainType {
        
        [System.Xml.Serialization.XmlEnumAttribute("ad")]
        AD,
        
        [System.Xml.Serialization.XmlEnumAttribute("ldap")]
        LDAP,
        
        [System.Xml.Serialization.XmlEnumAttribute("local")]
        LOCAL,
    }

    /// <summary>
    /// AES_256_XTS is 0 and so is the default, and NONE is 1. The NONE members of the other enums
    /// sit at other positions: 1 in NsEncryptionMode, 2 in NsEncryptionScope and 6 in
    /// NsControllerState, so they cannot be compared across types by integer.
    /// </summary>
    [System.SerializableAttribute()]
    public enum NsEncryptionCipher {
        
        [System.Xml.Serialization.XmlEnumAttribute("aes_256_xts")]
        AES_256_XTS,
        
        [System.Xml.Serialization.XmlEnumAttribute("none")]
        NONE,
    }

    [System.SerializableAttribute()]
    public enum NsEncryptionKeyManager {
        
        [System.Xml.Serialization.XmlEnumAttribute("external")]
        EXTERNAL,
        
        [System.Xml.Serialization.XmlEnumAttribute("local")]
        LOCAL,
    }

    [System.SerializableAttribute()]
    public enum NsEncryptionMode {
        
        [System.Xml.Serialization.XmlEnumAttribute("available")]
        AVAILABLE,
        
        [System.Xml.Serialization.XmlEnumAttribute("none")]
        NONE,
        
        [System.Xml.Serialization.XmlEnumAttribute("secure")]
        SECURE,
    }

    [System.SerializableAttribute()]
    public enum NsEncryptionScope {
        
        [System.Xml.Serialization.XmlEnumAttribute("volume")]
        VOLUME,
        
        [System.Xml.Serialization.XmlEnumAttribute("pool")]
        POOL,
        
        /// <summary>
        /// NONE sits between POOL (1) and GROUP (3), so adding a scope before it would change the
        /// integer of NONE and of GROUP while their XML strings stay the same.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("none")]
        NONE,
        
        [System.Xml.Serialization.XmlEnumAttribute("group")]
        GROUP,
    }
}
