namespace Alvivia.Powershell
{
    /// <summary>
    /// Cmdlet nouns of the cmdlets that take their names from here.
    /// </summary>
    public static class NimNAMING
    {
        public const string NOUN_VOLUME = "NimVolume";
        public const string NOUN_SNAPSHOT = "NimSnapshot";
    }

    /// <summary>
    /// Builds the Verb-Noun cmdlet name of a noun, as logged and shown in messages.
    /// </summary>
    public static class NimCmdLetVerbxNaming
    {
        public static string GetCmdLetName(string noun)
        {
            return System.Management.Automation.VerbsCommon.Get + Constants.hyphen + noun;
        }

        public static string RemoveCmdLetName(string noun)
        {
            return System.Management.Automation.VerbsCommon.Remove + Constants.hyphen + noun;
        }
    }

    /// <summary>
    /// Parameter set names shared by the volume and snapshot cmdlets (the same texts the other
    /// cmdlets write inline).
    /// </summary>
    public static class NimPSParameterSets
    {
        public const string BYNIMBLEVOLUMENAME_PARAMETER_SET = "ByNimbleVolumeName";
        public const string BYNIMBLEVOLUME_PARAMETER_SET = "ByNimbleVolume";
        public const string BYNIMBLEVOLUMEACCESSPATH_PARAMETER_SET = "ByNimbleVolumeAccessPath";
        public const string BYNIMBLEVOLUMESNAPSHOTCOLLECTION_PARAMETER_SET = "BySnapshotCollectionName";
        public const string DEPRICATEDALIAS_NIMBLEVOLUMEACCESSPATH = Constants.Alias_WindowsVolume;
    }

    /// <summary>
    /// Parameter limits and filter values of the cmdlets.
    /// </summary>
    public static class NimPSConstants
    {
        public const int NIMBLEACCESSPATH_MIN_LENGTH = Constants.NIMBLEACCESSPATH_MIN_LENGTH;
        public const int NIMBLEACCESSPATH_MAX_LENGTH = Constants.NIMBLEACCESSPATH_MAX_LENGTH;
        public const int NIMBLEPOOLNAME_MIN_LENGTH = 1;
        public const int NIMBLEPOOLNAME_MAX_LENGTH = 64;
        public const int SNAPSHOT_AGT_OBJECT_NAME_MIN_LENGTH = Constants.APPOBJECT_MIN_LENGTH;
        public const int SNAPSHOT_AGT_OBJECT_NAME_MAX_LENGTH = Constants.APPOBJECT_MAX_LENGTH;
        public const string SNAPSHOT_AGT_OBJ_COMPARATOR_CONTAINS = Constants.contains;
        public const string SNAPSHOT_AGT_OBJ_COMPARATOR_EQUALS = Constants.equals;
    }

    /// <summary>
    /// Application types a snapshot's application metadata names.
    /// </summary>
    public static class ApplicationName
    {
        public const string EXCHANGE = Constants.exchange;
        public const string EXCHANGE_DAG = Constants.exchange_dag;
        public const string HYPERV = Constants.hyperv;
        public const string SQL2019 = Constants.sql2019;
        public const string SQL2017 = Constants.sql2017;
        public const string SQL2016 = Constants.sql2016;
        public const string SQL2014 = Constants.sql2014;
        public const string SQL2012 = Constants.sql2012;
        public const string SQL2008 = Constants.sql2008;
        public const string SQL2005 = Constants.sql2005;
    }
}
