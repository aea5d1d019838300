// Stand-in for Windows/WMI (System.Management): the enumerations the code uses, with the values
// Windows documents for them (WBEM_E_* status codes, CIM types, DCOM authentication levels).
namespace System.Management
{
    /// <summary>WMI status codes (the WBEM_E_* values of Windows).</summary>
    public enum ManagementStatus
    {
        NoError = 0,
        False = 1,
        Failed = -2147217407,
        NotFound = -2147217406,
        AccessDenied = -2147217405,
        ProviderFailure = -2147217404,
        TypeMismatch = -2147217403,
        InvalidParameter = -2147217400,
        NotSupported = -2147217396,
        InvalidNamespace = -2147217394,
        InvalidObject = -2147217393,
        InvalidClass = -2147217392,
        InvalidQuery = -2147217385,
        AlreadyExists = -2147217383,
        InvalidMethod = -2147217362,
        InvalidMethodParameters = -2147217361,
        InvalidObjectPath = -2147217350,
    }

    /// <summary>CIM data types of WMI properties and parameters.</summary>
    public enum CimType
    {
        None = 0,
        SInt16 = 2,
        SInt32 = 3,
        Real32 = 4,
        Real64 = 5,
        String = 8,
        Boolean = 11,
        Object = 13,
        SInt8 = 16,
        UInt8 = 17,
        UInt16 = 18,
        UInt32 = 19,
        SInt64 = 20,
        UInt64 = 21,
        DateTime = 101,
        Reference = 102,
        Char16 = 103,
    }

    /// <summary>DCOM authentication level of a WMI connection.</summary>
    public enum AuthenticationLevel
    {
        Unchanged = -1,
        Default = 0,
        None = 1,
        Connect = 2,
        Call = 3,
        Packet = 4,
        PacketIntegrity = 5,
        PacketPrivacy = 6,
    }
}
