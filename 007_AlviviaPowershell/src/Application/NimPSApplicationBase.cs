using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;


using System.Management.Automation;
using System.Text.RegularExpressions;

using Alvivia.Common.Logging;
using Alvivia.Common;
using Alvivia.Powershell.Cmdlets;
using Alvivia.Powershell.DataObjects;
using MellaTia;
using PelreRix.WS.V1;
using Alvivia.RestHelper;
using Alvivia.Powershell.VssHelper;

namespace Alvivia.Powershell.Application
{
    /// <summary>
    /// Base class for application SnapShot / Clone
    /// </summary>
    public class NimPSApplicationBase : NimPSVolSnapCmdletBase
    {
        #region All Local volumes
        /// <summary>
        /// Setting this replaces the cached host-to-array volume map; setting an empty map forces a
        /// rescan on the next clone lookup.
        /// </summary>
        public Dictionary<string, NimbleVolume> AllConnectedNimbleVolumesOnHost { get { return m_allConnectedNimbleVolumes; } set { m_allConnectedNimbleVolumes = value; } }

        /// <summary>
        /// All local volumes
        /// </summary>
        private Dictionary<string, NimbleVolume> m_allConnectedNimbleVolumes = new Dictionary<string, NimbleVolume>();
        #endregion

        #region CONSTRUCTOR
        public NimPSApplicationBase(string cmdlet_name, MsgID msgID)
            : base(cmdlet_name, msgID)
        {
            // With no cmdlet passed in, this object itself is the cmdlet used for output.
            Pscmdlet = this;
        }

        public NimPSApplicationBase(string cmdlet_name, MsgID msgID, PSCmdlet pscmdletObj)
            : base(cmdlet_name, msgID)
        {
            // Lets a helper instance write through another running cmdlet instead of itself.
            Pscmdlet = pscmdletObj;
        }

        #endregion

        #region Get Nimble Volumes For Given Windows Volume Names
        /// <summary>
        /// Get Nimble Volumes For Volume Names.
        /// Loops input volume names and find in connected volumes.
        /// </summary>
        /// <param name="volumeNames">Windows volume names</param>
        /// <param name="totalVolumesToClone">All Volumes to clone</param>
        protected void GetNimbleVolumesToClone(IList<string> volumeNames, IList<NimbleVolume> totalVolumesToClone)
        {
            // Remembers which array volume names are already queued, so that several Windows
            // volumes backed by the same array volume produce one clone entry.
            NimbleVolume volumeToClone = null;
            List<string> alreadyAddedToClone = new List<string>();

            // An empty map is treated as "not loaded yet", so the host is rescanned on the first
            // call; a map filled by the caller or an earlier call is reused as is.
            if (AllConnectedNimbleVolumesOnHost.Count == 0)
            {
                // The VSS client's writer list is cleared and the client disposed before the
                // rescan, so the lookup below starts from fresh writer data rather than what an
                // earlier pass left behind.
                VssHelper.VssClient.VssClientObj.Writers.Clear(); //Need to refresh writers
                VssHelper.VssClient.VssClientObj.Dispose();
                AllConnectedNimbleVolumesOnHost = GetConnectedAlviviaVolumes(true, true);
                // Only a warning is logged here; the loop still runs and every lookup returns
                // null, so nothing is added and the method returns normally.
                if (AllConnectedNimbleVolumesOnHost.Count == 0)
                    Log.Warning("GetConnectedAlviviaVolumes() returned No Local Volumes. This should not happen. Please make sure volumes are connected to host." +
                                 "Clone will fail now");
            }

            // Names with no matching connected volume are skipped silently, leaving
            // totalVolumesToClone unchanged for them.
            foreach (string volume in volumeNames)
            {
                volumeToClone = SearchAlviviaVolumeByWindowsVolumeName(volume, AllConnectedNimbleVolumesOnHost);
                // Duplicates are judged by array volume name, not by the Windows name, so two
                // mount points of one array volume add it only once and keep the first match.
                if (volumeToClone != null && !alreadyAddedToClone.Contains(volumeToClone.NimbleVolumeName))
                {
                    totalVolumesToClone.Add(volumeToClone);
                    alreadyAddedToClone.Add(volumeToClone.NimbleVolumeName);
                }
                else if (volumeToClone != null)
                {
                    // Uses the first Windows volume of the already-added match only for the log
                    // text, which expects that list to hold at least one entry.
                    Log.Verbose("Not Adding volume {0} to clone list as it is already added.Nimble volume name is '{1}' and mount point '{2}' ",
                         volume, volumeToClone.NimbleVolumeName, volumeToClone.WindowsVolumes.First());
                }
            }
        }

        #endregion

        #region remove unwanted snap from total snapcollection

        /// <summary>
        /// dummy. implemented in child class
        /// </summary>
        /// <param name="totalSnapshotsToClone"> given snaps</param>
        /// <returns></returns>
        public virtual List<Snapshot> RemoveUnwantedSnapshots(List<Snapshot> totalSnapshotsToClone)
        {
            return null;
        }

        #endregion

        #region common for all applications

        #region GET Functions 

        /// <summary>
        /// Get all snapshot collection of given VolColl.
        /// in given fields
        /// </summary>
        /// <param name="volCollName">given volume/protection collection name</param>
        /// <param name="snapshotHelper">rest helper</param>
        /// <param name="givensnapCollfields">hashset of fields to get in snapCollobj</param>
        /// <returns></returns>
        protected static List<SnapshotCollection> GetAllSnapCollection(string volCollName, RESTSnapshotHelper snapshotHelper, HashSet<string> givensnapCollfields = null)
        {
            List<SnapshotCollection> totalSnapColl = new List<SnapshotCollection>();
            // A null or empty collection name returns null rather than an empty list, so callers
            // must tell "no input" (null) apart from "no snapshot collections" (count 0).
            if (string.IsNullOrEmpty(volCollName)) return null;

            // With no field set given, only name, id, collection name and metadata are fetched;
            // any other property stays unset on the returned objects.
            if (givensnapCollfields == null)
            {
                HashSet<string> snapCollfields = new HashSet<string>()
                { SnapshotCollection.NAME, SnapshotCollection.ID,SnapshotCollection.VOLCOLL_NAME,SnapshotCollection.METADATA};
                totalSnapColl = snapshotHelper.GetAllSnapshotCollectionOfVolColl(volCollName, snapCollfields);
            }
            else
            {
                totalSnapColl = snapshotHelper.GetAllSnapshotCollectionOfVolColl(volCollName, givensnapCollfields);
            }

            return totalSnapColl;
        }

        /// <summary>
        /// Get all volume collection on the given management IP
        /// </summary>
        /// <param name="mgmtIP">ip address</param>
        /// <param name="volumeHelper">rest helper</param>
        /// <param name="givenvolCollfields">hashset of fields to be collected</param>
        /// <returns> list of volume collection - list count:'0' for no volcoll, null for error </returns>
        protected static List<VolumeCollection> GetAllVolumeCollection(IPAddress mgmtIP, RESTVolumeHelper volumeHelper, HashSet<string> givenvolCollfields = null)
        {
            List<VolumeCollection> totalVolColl = new List<VolumeCollection>();
            // The address is only checked for null here; the listing itself goes through the given
            // helper and its own connection.
            if (mgmtIP == null) return null;

            // The default field set includes the snapshot collection count alongside name, id and
            // metadata.
            if (givenvolCollfields == null)
            {
                HashSet<string> volCollfields = new HashSet<string>()
                { VolumeCollection.NAME,VolumeCollection.ID, VolumeCollection.SNAPCOLL_COUNT, VolumeCollection.METADATA};

                totalVolColl = volumeHelper.GetVolumeCollectionObjectList(volCollfields);
            }
            else
            {
                totalVolColl = volumeHelper.GetVolumeCollectionObjectList(givenvolCollfields);
            }

            return totalVolColl;
        }

        /// <summary>
        /// Get all available snaps for the given snapcollection
        /// </summary>
        /// <param name="snapCollObj">given snapcollection object</param>
        /// <param name="snapshotHelper">rest helper</param>
        /// <param name="givensnapShotfields">hashset of fields to be collected</param>
        /// <returns>list of snaps</returns>
        
        public static List<Snapshot> GetAllSnapshotForGivenSnapCollection(SnapshotCollection snapCollObj, RESTSnapshotHelper snapshotHelper, HashSet<string> givensnapShotfields = null)
        {
            List<Snapshot> totalSnapshotsInVolColl = new List<Snapshot>();

            if (givensnapShotfields == null)
            {
                HashSet<string> snapshotfields = new HashSet<string>()
                { Snapshot.NAME, Snapshot.CREATION_TIME,Snapshot.ID, Snapshot.SNAP_COLLECTION_NAME,Snapshot.METADATA, Snapshot.VOL_ID, Snapshot.VOL_NAME };

                // Results are ordered by creation time, with the final flag passed to the helper
                // alongside that sort field; both branches use the same ordering.
                totalSnapshotsInVolColl = snapshotHelper.GetSnapshotsOfSnapCollection(snapCollObj, snapshotfields, Snapshot.CREATION_TIME, true);
            }
            else
            {
                totalSnapshotsInVolColl = snapshotHelper.GetSnapshotsOfSnapCollection(snapCollObj, givensnapShotfields, Snapshot.CREATION_TIME, true);
            }

            return totalSnapshotsInVolColl;
        }
        #endregion

        #region Other misc Functions 
        /// <summary>
        /// Called to check if given string has special character or not.
        /// </summary>
        /// <param name="toCheck">string to check for specialchar</param>
        /// <returns></returns>
        public static bool HasSpecialCharacter(string toCheck)
        {
            Regex validateOnlyAlphaNumericAnd_ = new Regex(@"^[a-zA-Z0-9-/ _!#$%^&()]*$");
            bool result = validateOnlyAlphaNumericAnd_.IsMatch(toCheck);
            return (result != true);
        }
        /// <summary>
        /// Check if application type is supported
        /// </summary>
        /// <returns></returns>
        public static bool ISApplicationSupported(string applicationType)
        {
            string displayLine = string.Empty;
            if (string.IsNullOrEmpty(applicationType))
            {
                throw new PSArgumentException("Please provide valid Application Name");
            }
            // This match is case-sensitive, so "SQL" is rejected here even though IsSqlApplication
            // accepts it in any case.
            switch (applicationType)
            {
                case "sql":
                    return true;
                // An unsupported type is reported on the console in red and returns false, while a
                // null or empty type throws instead.
                default:
                    displayLine = string.Format("Application type : '{0}' is not supported. Please provide valid Application Name. For ex : 'sql'", applicationType);
                    LogOnConsole(displayLine, ConsoleColor.Red);
                    return false;
            }
        }
       

        /// <summary>
        /// Helper for Setup session
        /// </summary>
        /// <param name="mgmtIP">given management IP</param>
        public void WrapperForSetupSession(IPAddress mgmtIP)
        {
            // close previous session (if opened)
            if (AlviviaSession != null)
            {
                // Any open session is closed first so that only one array session is held when the
                // new one is set up.
                CloseNimSession();
            }
            //setup session
            SetupNimSession(mgmtIP);
        }

        /// <summary>
        /// What is the meaning of the console text colours
        /// </summary>
        public static void ColorCodeMeaning()
        {
            string displayLine = string.Empty;
            // The colours printed here match the ones passed to LogOnConsole by the checks in this
            // class, for example red for an unsupported application type.
            displayLine = string.Format("Colour\t  ==========>  \t Represents/Meaning");
            LogOnConsole(displayLine, ConsoleColor.Magenta);
            displayLine = string.Format("Cyan\t\t\t Normal Information. No Attention Required");
            LogOnConsole(displayLine, ConsoleColor.Cyan);
            displayLine = string.Format("Yellow\t\t\t Warning. Pay Attention But can be ignored after Looking at Message");
            LogOnConsole(displayLine, ConsoleColor.Yellow);
            displayLine = string.Format("Red\t\t\t Error. Something is Wrong.Attention Required");
            LogOnConsole(displayLine, ConsoleColor.Red);
            displayLine = string.Format("Green\t\t\t Success. You are Good\n\n");
            LogOnConsole(displayLine, ConsoleColor.Green);
        }

        /// <summary>
        /// Check if given application type is sql
        /// </summary>
        /// <param name="Application"></param>
        /// <returns></returns>
        public static bool IsSqlApplication(string Application)
        {
            if (string.IsNullOrEmpty(Application))
            {
                return false;
            }
            // Comparison ignores case, so "sql", "Sql" and "SQL" all return true.
            if (String.Equals(Application, "sql", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false;
        }
        #endregion

        #endregion
    }
}
