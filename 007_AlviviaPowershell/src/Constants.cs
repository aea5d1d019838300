/*
 * Shared compile-time constants: registry key paths, the REST token endpoint format, length and
 * count limits, application type and VSS writer names, delimiters and metadata key names. Each
 * value is a const, so it is copied into every assembly that uses it, and changing one means
 * rebuilding those callers. The registry paths are built by concatenating constants; for example,
 * GroupManagementIPListPath expands to SOFTWARE\ followed by CompanyName, then
 * \Configuration\GrpMgmtProfileList.
 */
namespace Alvivia.Powershell
{
    public class Constants
    {
        //------Registry Constants----------
        public  const string CompanyName = "PelreRix";
        /// <summary>
        /// The verbatim string adds a single backslash between SOFTWARE and the company name.
        /// </summary>
        public const string NimbleRegistryKeyName = @"SOFTWARE\" + Constants.CompanyName;
        public const string ConfigurationRegistryKeyName = "Configuration";
        public const string ConfigurationRegistryKey = NimbleRegistryKeyName + @"\" + ConfigurationRegistryKeyName;
        public const string GroupMgmtIpListValueName = "GroupMgmtIps";
        public const string GrpMgmtProfileListSubkey = "GrpMgmtProfileList";
        public const string GroupManagementIPListPath = ConfigurationRegistryKey + @"\" + GrpMgmtProfileListSubkey;

        //------URI Constants-------------
        public const string GroupMgmtEndPoint = "https://{0}:{1}/v1/tokens";
        public const string DefaultGMDRestPort = "5392";

        //------Credential Management------
        public  const string UserFieldName = "UserName";
        public const string PassWordFieldName = "Password";
        public  const string HostUserName = "CreatedBy";
        public const string GroupMgmtIPKeyName = "GroupMgmtIP";

        //------Nimble Powershell Constants--------
        public  const string ConfiguredGMDRestPortValueName = "GmdRestPort";
        public const string PSLoglevel = "PSLoglevel";
        public  const string hyphen = "-";
        public const string Alias_WindowsVolume = "WindowsVolume";
        public const string DEFAULT_POOL_NAME = "default";

        public const int NIMBLEVOLUMEACCESSPATH_MIN_LENGTH = 2;
        public const int NIMBLEVOLUMEACCESSPATH_MAX_LENGTH = 256;

        public const int APPOBJECT_MIN_LENGTH  = 1;
        public const int APPOBJECT_MAX_LENGTH = 256;

        // The default value 0 will be used as a query DRes to fetch all objects.
        public const uint MAXOBJECTS_UNASSIGNED_GETALL_VALUE = 0;
        public const uint MAXOBJECTS_MIN_VALUE = 1;
        /// <summary>
        /// uint.MaxValue is 4294967295, so the accepted MaxObjects range runs from 1 up to the full
        /// uint range, with 0 reserved for fetching everything.
        /// </summary>
        public const uint MAXOBJECTS_MAX_VALUE = uint.MaxValue;

        public const string contains = "contains";
        public const string equals = "equals";
        //-------Nimble App application type constants----------
        public  const string exchange = "exchange";
        public const string exchange_dag = "exchange_dag";
        public const string hyperv = "hyperv";
        public const string sql2019 = "sql2019";
        public const string sql2017 = "sql2017";
        public const string sql2016 = "sql2016";
        public const string sql2014 = "sql2014";
        public  const string sql2012 = "sql2012";
        public  const string sql2008 = "sql2008";
        public const string sql2005 = "sql2005";
        public const string EXCHANGESERVER = @"Microsoft Exchange Server";
        public  const string UNKNOWN = "Unknown";

        public const int  CLONESUFFIX_MIN_LENGTH = 1;
        public const int  CLONESUFFIX_MAX_LENGTH = 16;

        public const int NIMBLEACCESSPATH_MIN_LENGTH = 2;
        public const int NIMBLEACCESSPATH_MAX_LENGTH = 128;

        /// <summary>
        /// VssClient.GetWriter compares these writer names without regard to case.
        /// </summary>
        public const string SQLWRITER = "sqlserverwriter";             //ReadOnly to VssWriterName
        public const string EXCHANGEWRITER = "exchangeserverwriter";   //ReadOnly to VssWriterName
        /// <summary>
        /// GetWriter accepts only these two dbType values, also compared without regard to case;
        /// any other value finds no writer.
        /// </summary>
        public const string SQL_DB = "sql";
        public const string EXCHANGE_DB = "exchange";
        public const string DB_DEFAULT_INSTANCE_NAME = "MSSQLSERVER";
        public const char WINAPP_NS_DB_INSTANCE_DELIMITER_ATRATE = '@'; // dbinstance1@dbinstance2@....
        public const char WINAPP_NS_WITHIN_VALUES_DELIMITER_COMMA = ','; // dbfile11,dbfile12;dbfile21,dbfile22
        public const char WINAPP_NS_DBFILES_DELIMITER_SEMICOLON = ';'; //dbfiles1;dbfiles2
        public const string DB_ENABLE_VSS = "vss";
        public const char BACKLSLASH = '\\';
        public const char FORWARDLSLASH = '/';

        public const string SQLMASTERDB = @"master";
        public const string WINAPP_NS_NO_APP_SYNC = "NOSYNC";
        /// <summary>
        /// A regular string literal, so the doubled backslash is a single character in the stored
        /// value.
        /// </summary>
        public const string LOCAL_SYSTEM_ACCOUNT_USERNAME = "NT AUTHORITY\\SYSTEM";
        
        public const string NIMBLE_VSS_REQUESTOR_SERVICE_NAME = "Nimble VSS Requestor";
        public const char SPACE = ' ';
        public const string WINAPP_NS_INVOKED_FROM_PS = "winapp_ns_invoked_from_ps";
        public const string WINAPP_NS_QUIESCE_ALL_DB = "ALL_DB"; // Quiesce all dbs of this isntance
        public const string WINAPP_NS_DB_HOST = "winapp_ns_db_host";
        public const string WINAPP_NS_DB_VERSION = "winapp_ns_db_version";
        public const string WINAPP_NS_CLUSTER_ENABLED = "winapp_ns_cluster_enabled";
        public const string WINAPP_NS_CONSISTENT_DBS = "winapp_ns_consistent_dbs";
        /// <summary>
        /// A suffix two characters long: a dot followed by R.
        /// </summary>
        public const string SNAPCOLL_REPLICATED_IDENTIFIER = ".R";
        public const string NO_RESULT = @"No result found for the given query";
        public const string WINAPP_NS_DB_PATHS = "winapp_ns_db_paths";
        public const char WINAPP_NS_VALUES_DELIMITER_TAB = '\t';
        public const string WINAPP_NS_METADATA_VERSION = "winapp_ns_metadata_version";
        public const char COLON = ':';
        /// <summary>
        /// Version-specific prefixes that end in a dot; each pairs with the sqlNNNN type name
        /// carrying the same year.
        /// </summary>
        public const string SQL_2019_PATTERN = "MSSQL15.";
        public const string SQL_2017_PATTERN = "MSSQL14.";
        public const string SQL_2016_PATTERN = "MSSQL13.";
        public const string SQL_2014_PATTERN = "MSSQL12.";
        public const string SQL_2012_PATTERN = "MSSQL11.";
        public const string SQL_2008_PATTERN = "MSSQL10.";
        public const int DEFAULT_BASE_YEAR = 1;

        public const string PSVssSnapshotRequest = "PSVssSnapshotRequest";
        public const string VSS_DEFAULT_LOGON_USER = "Localsystem";
        /// <summary>
        /// The stored value is two characters, a dot followed by one backslash.
        /// </summary>
        public const string NO_DOMAIN_NAME = ".\\";
        public const char CLOSINGBRACKET = ']';
        public const char OPENINGBRACKET = '[';
        public const char CLOSINROUNDBRACKET = ')';
        public const char OPENINGROUNDBRACKET = '(';

        public const string CLUSTER_SERVICE_NAME = "ClusSvc";

        public const string ENV_MIGRATEPASSWORD = "MigratePassword";
    }
}
