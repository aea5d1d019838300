using Alvivia.Common.DataType;
using Alvivia.Common.Logging;
using PelreRix.WS;
using PelreRix.WS.V1;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Alvivia.RestHelper
{
    /// <summary>
    /// Base of the REST helpers: holds the logged-in group management client, the info log
    /// delegate and the features of the array behind the client, and offers the helpers' shared
    /// conversions.
    /// </summary>
    public class RESTHelperBase
    {
        /// <summary>
        /// Array OS version from which each feature is available. A feature not listed here is
        /// never reported as supported.
        /// </summary>
        private static readonly Dictionary<ArrayFeature, string> FeatureMinimumOSVersion = new Dictionary<ArrayFeature, string>
        {
            { ArrayFeature.FeatureGST, "5.0" },
            { ArrayFeature.AccessProtocolSupport, "5.0" },
            { ArrayFeature.TargetScopedSnapshot, "5.0" },
            { ArrayFeature.iGroupTargetSetSupport, "5.0" },
            { ArrayFeature.CLUSTER_SCOPING, "5.0" },
            { ArrayFeature.VolumePlacementMovement, "5.0" },
            { ArrayFeature.VolumePinning, "5.0" },
            { ArrayFeature.SnapshotDetailsFromSnapcoll, "5.0" },
            { ArrayFeature.SnapshotGetWithPoolNameSupport, "5.0" }
        };

        /// <summary>
        /// Start of Unix time; the array reports times as seconds since then.
        /// </summary>
        private static readonly DateTime UnixEpochUTC = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Messages whose code starts with this only repeat the HTTP status.
        /// </summary>
        private const string HTTP_STATUS_ERROR_PREFIX = "SM_http_";

        private HashSet<ArrayFeature> arrayFeatures = new HashSet<ArrayFeature>();
        private RESTHelperInfoLogDelegate infoLogDelegate;
        private object infoLogUserData;

        /**
         * Constructors
         */
        public RESTHelperBase()
        {
        }

        public RESTHelperBase(IGroupMgmtClient argRESTClient)
        {
            RESTClient = argRESTClient;
        }

        /// <summary>
        /// Shares the client and the info log delegate of another helper and starts with its
        /// array features.
        /// </summary>
        public RESTHelperBase(RESTHelperBase obj)
        {
            RESTClient = obj.RESTClient;
            infoLogDelegate = obj.infoLogDelegate;
            infoLogUserData = obj.infoLogUserData;
            arrayFeatures = new HashSet<ArrayFeature>(obj.arrayFeatures);
        }

        /// <summary>
        /// Logged-in group management client every request goes through.
        /// </summary>
        public IGroupMgmtClient RESTClient { get; set; }

        /// <summary>
        /// Sets the method that receives the helper's progress and error messages.
        /// </summary>
        public void SetRESTHelperInfoLogDelegate(object userData, RESTHelperInfoLogDelegate infoLog)
        {
            infoLogUserData = userData;
            infoLogDelegate = infoLog;
        }

        /// <summary>
        /// Hands the message to the info log delegate, if one is set.
        /// </summary>
        protected void FireInfoLog(params object[] args)
        {
            if (infoLogDelegate != null)
            {
                infoLogDelegate(infoLogUserData, this, args);
            }
        }

        /// <summary>
        /// Reads the array OS version from the group's versions resource.
        /// </summary>
        /// <param name="alviviaOSVersion">Version text, e.g. "5.2.1.0-1"; empty when the group reports none.</param>
        public void GetAlviviaOSVersion(out string alviviaOSVersion)
        {
            alviviaOSVersion = string.Empty;
            List<PelreRix.WS.V1.Version> versions = RESTClient.GetV1ObjectSetFactory().GetVersionObjectSet().GetObjectList();
            if (versions != null && versions.Count > 0)
            {
                alviviaOSVersion = versions[0].SoftwareVersion ?? string.Empty;
            }
            Log.Information("Array OS version of group {0} is '{1}'", RESTClient.GroupAddr, alviviaOSVersion);
        }

        /// <summary>
        /// True when the actual array OS version is at least the required one. Versions compare
        /// number by number ("4.10" is later than "4.9"); a build suffix such as "-1" is ignored
        /// and missing numbers count as 0.
        /// </summary>
        /// <param name="requiredVersion">Lowest version wanted, e.g. "4.3"</param>
        /// <param name="actualVersion">Version of the array, e.g. "5.2.1.0-1"</param>
        public bool IsAlviviaOSVersionGreaterOrEqual(string requiredVersion, string actualVersion)
        {
            List<int> required = ParseVersion(requiredVersion);
            List<int> actual = ParseVersion(actualVersion);
            if (actual.Count == 0)
            {
                return false;
            }
            for (int i = 0; i < Math.Max(required.Count, actual.Count); i++)
            {
                int r = i < required.Count ? required[i] : 0;
                int a = i < actual.Count ? actual[i] : 0;
                if (a != r)
                {
                    return a > r;
                }
            }
            return true;
        }

        private static List<int> ParseVersion(string version)
        {
            List<int> numbers = new List<int>();
            if (string.IsNullOrEmpty(version))
            {
                return numbers;
            }
            foreach (string part in version.Trim().Split('.'))
            {
                string digits = new string(part.TakeWhile(char.IsDigit).ToArray());
                if (digits.Length == 0)
                {
                    break;
                }
                numbers.Add(int.Parse(digits));
                // "0-1": the build number after the dash ends the version.
                if (digits.Length != part.Length)
                {
                    break;
                }
            }
            return numbers;
        }

        /// <summary>
        /// Reads the array OS version and keeps the features that version supports; asked later
        /// through IsFeatureSupported.
        /// </summary>
        public void SetArrayFeatures()
        {
            string alviviaOSVersion;
            GetAlviviaOSVersion(out alviviaOSVersion);

            HashSet<ArrayFeature> features = new HashSet<ArrayFeature>();
            foreach (KeyValuePair<ArrayFeature, string> feature in FeatureMinimumOSVersion)
            {
                if (IsAlviviaOSVersionGreaterOrEqual(feature.Value, alviviaOSVersion))
                {
                    features.Add(feature.Key);
                }
            }
            arrayFeatures = features;
            Log.Information("Array features of group {0}: {1}", RESTClient.GroupAddr, string.Join(",", arrayFeatures));
        }

        /// <summary>
        /// True when the array supports the feature; false until SetArrayFeatures has run.
        /// </summary>
        public bool IsFeatureSupported(ArrayFeature feature)
        {
            return arrayFeatures.Contains(feature);
        }

        /// <summary>
        /// Converts an array time (seconds since 1970-01-01 UTC) to local time.
        /// </summary>
        public static DateTime UnixDateTimeToCShapLocalDateTime(long unixDateTime)
        {
            return UnixEpochUTC.AddSeconds(unixDateTime).ToLocalTime();
        }

        /// <summary>
        /// Converts a local time to an array time (seconds since 1970-01-01 UTC).
        /// </summary>
        public static long CShapLocalDateTimeToUnixDateTimeUTC(DateTime localDateTime)
        {
            return (long)Math.Floor((localDateTime.ToUniversalTime() - UnixEpochUTC).TotalSeconds);
        }

        /// <summary>
        /// True when the local time lies in the Unix time range: from 1970-01-01 00:00:00 UTC to
        /// 2038-01-19 03:14:07 UTC (the largest 32-bit second count).
        /// </summary>
        public static bool IsValidUnixDateTime(DateTime localDateTime)
        {
            long unixDateTime = CShapLocalDateTimeToUnixDateTimeUTC(localDateTime);
            return unixDateTime >= 0 && unixDateTime <= int.MaxValue;
        }

        /// <summary>
        /// Picks the message that says what went wrong: the first one that is not only the HTTP
        /// status (codes "SM_http_…"); else the first message; null when the server sent none.
        /// </summary>
        public static Message GetSpecificErrorRecord(GroupMgmtServerException ex)
        {
            if (ex == null || ex.Messages == null || ex.Messages.Count == 0)
            {
                return null;
            }
            Message specific = ex.Messages.FirstOrDefault(m => m.Code == null || !m.Code.StartsWith(HTTP_STATUS_ERROR_PREFIX, StringComparison.Ordinal));
            return specific ?? ex.Messages[0];
        }

        /// <summary>
        /// Metadata list as a dictionary by key; a later entry with the same key wins.
        /// </summary>
        public static Dictionary<string, string> ConvertListToDictionary(List<NsKeyValue> keyValues)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            if (keyValues != null)
            {
                foreach (NsKeyValue keyValue in keyValues)
                {
                    dictionary[keyValue.Key] = keyValue.Value;
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Cuts the name so that name and suffix together have at most maxLength characters and
        /// appends the suffix, e.g. ("host-1234", 8, "-x") gives "host-1-x".
        /// </summary>
        public static string FitNameToLength(string name, int maxLength, string suffix)
        {
            name = name ?? string.Empty;
            suffix = suffix ?? string.Empty;
            int nameLength = Math.Max(0, Math.Min(name.Length, maxLength - suffix.Length));
            return new StringBuilder(name, 0, nameLength, maxLength).Append(suffix).ToString();
        }

        /// <summary>
        /// Makes a name no other call returns: the base name, a hyphen and a new GUID, cut to
        /// maxLength characters from the base name's end. A base name that ends in '\' or '-' is
        /// followed directly by the GUID (e.g. a folder in an access path).
        /// </summary>
        public static string GenerateUniqueName(string baseName, int maxLength)
        {
            baseName = baseName ?? string.Empty;
            StringBuilder unique = new StringBuilder();
            if (baseName.Length > 0 && !baseName.EndsWith(@"\") && !baseName.EndsWith("-"))
            {
                unique.Append('-');
            }
            unique.Append(Guid.NewGuid().ToString());
            return FitNameToLength(baseName, maxLength, unique.ToString());
        }
    }
}
