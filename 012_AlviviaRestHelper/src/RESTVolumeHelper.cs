/*
 * Wraps a device management REST client with helpers that look up, snapshot, clone, bring online
 * or offline, delete and update volumes, volume collections and jobs. Each public method gets a
 * fresh object set from RESTClient's V1 factory, builds a filter from names, ids or search trees,
 * and returns the first match or null. Snapshot creation loops to get a unique name, pauses two
 * seconds, then polls until the requested state is seen; collection snapshots then split into job
 * polling for app-sync or completion polling for crash-consistent, and both paths end in
 * GetSnapCollection. Deletion first calls BulkOnlineOfflineVolumes to take volumes offline, then
 * deletes each one and collects failures in a report instead of stopping. Apart from the
 * base-class client, the only shared state is a registry value that app-sync polling can set and
 * that its finally block removes.
 */
using Alvivia.Common.Logging;
using MellaTia;
using PelreRix.WS;
using PelreRix.WS.V1;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;


namespace Alvivia.RestHelper
{

    
   /// <summary>
    /// Provides methods to help create and remove resources on PelreRix device 
    /// </summary>
    public class RESTVolumeHelper : RESTHelperBase
    {

        /**
         * Constructors
         */
        public RESTVolumeHelper() : base()
        {

        }

        public RESTVolumeHelper(IGroupMgmtClient argRESTClient)
            : base(argRESTClient)
        {

        }

        /// <summary>
        /// Takes an existing helper and passes it to the base constructor; GetSnapCollection builds
        /// a RESTSnapshotHelper the same way from this helper.
        /// </summary>
        public RESTVolumeHelper(RESTHelperBase obj)
            : base(obj)
        {

        }


        /// <summary>
        /// Wrapper function for GetVolumeByName
        /// </summary>
        /// <param name="volName"></param>
        /// <param name="poolName"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public Volume GetVolumeObjectbyName(string volName, string poolName, HashSet<string> fields = null)
        {
            // Each lookup asks the client's V1 factory for a new volume object set; no helper here
            // keeps one between calls.
            VolumeObjectSet VolSet = RESTClient.GetV1ObjectSetFactory().GetVolumeObjectSet();          
            List<Volume> volList;

            // The exact volume name is always part of the filter; the pool is added only when it
            // is non-empty, so a null or empty pool searches every pool.
            Dictionary<string, object> filter = new Dictionary<string, object>
            {
                { Volume.NAME, volName }
            };
            if(!string.IsNullOrEmpty(poolName))
            {
                filter.Add(Volume.POOL_NAME, poolName);

            }          

            // A null fields set selects the filter-only overload; otherwise only the listed
            // attributes are requested.
            volList = fields != null ? VolSet.GetObjectList(fields, filter) : VolSet.GetObjectList(filter);

            // Exactly one match is required. No match returns null, and two or more (for example
            // the same name in two pools when no pool was given) are logged and thrown rather than
            // resolved by picking one.
            if (volList.Count == 1)
            {
                return volList[0];
            }
            else if (volList.Count == 0)
            {
                return null;
            }
            else
            {
                // The formatted message carries the volume name; it is logged before it is thrown,
                // so callers that catch it still leave a log trail.
                string errString = NimbleResourceManager.getFormattedString(MsgID.E_243.ToString(), volName);
                FireInfoLog(errString);
                throw new Exception(errString);
            }
        }

        /// <summary>
        /// Wrapper function for GetVolumeById
        /// </summary>
        /// <param name="volId"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public Volume GetVolumeObjectById(string volId, HashSet<string> fields = null)
        {
            VolumeObjectSet VolSet = RESTClient.GetV1ObjectSetFactory().GetVolumeObjectSet();
            List<Volume> volList;

            Dictionary<string, object> filter = new Dictionary<string, object>
            {
                { Volume.ID, volId }
            };
            volList = fields != null ? VolSet.GetObjectList(fields, filter) : VolSet.GetObjectList(filter);

            // Unlike the name lookup, extra matches are not an error here: the first entry
            // returned wins, and an empty list gives null.
            return volList.Count > 0 ? volList[0] : null;
        }

        /// <summary>
        /// Wrapper function for GetVolumeBySN
        /// </summary>
        /// <param name="volsl"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public Volume GetVolumeObjectBySerialNum(string volsl, HashSet<string> fields = null)
        {
            VolumeObjectSet VolSet = RESTClient.GetV1ObjectSetFactory().GetVolumeObjectSet();
            List<Volume> volList;

            Dictionary<string, object> filter = new Dictionary<string, object>
            {
                { Volume.SERIAL_NUMBER, volsl }
            };

            volList = fields != null ? VolSet.GetObjectList(fields, filter) : VolSet.GetObjectList(filter);

            // Same rule as the id lookup: first match or null, with no check for duplicates.
            return volList.Count > 0 ? volList[0] : null;
        }

        /// <summary>
        /// Wrapper function for GetVolumeCollectionByName
        /// </summary>
        /// <param name="VolumeCollectionName"></param>
        /// <param name="vcfields"></param>
        /// <returns></returns>
        public VolumeCollection GetVolumeCollectionObject(string VolumeCollectionName, HashSet<string> vcfields = null)
        {
            // The defaults cover name, id, volume count and app-sync setting, which callers rely
            // on when vcfields is omitted. vcfields is never null after this block, so the later
            // ternary always takes the field-list overload.
            if (vcfields == null)
            {
                vcfields = new HashSet<string>
                {
                    VolumeCollection.NAME,
                    VolumeCollection.ID,
                    VolumeCollection.VOLUME_COUNT,
                    VolumeCollection.APP_SYNC
                };
            }

            VolumeCollectionObjectSet volcollObjectSet = RESTClient.GetV1ObjectSetFactory().GetVolumeCollectionObjectSet();
            Dictionary<string, object> volfilter = new Dictionary<string, object>
            {
                { VolumeCollection.NAME, VolumeCollectionName }
            };
            List<VolumeCollection> vclist = vcfields != null ? volcollObjectSet.GetObjectList(vcfields, volfilter) : volcollObjectSet.GetObjectList(volfilter);

            return vclist.Count > 0 ? vclist[0] : null;

        }

        /// <summary>
        /// GetJobDetails
        /// </summary>
        public Job GetJobObject(string JobId, HashSet<string> jobFields = null)
        {
            // ID and STATE are the defaults because ProcessAppSyncSnapCollection reads only the
            // job state through this method.
            if (jobFields == null)
            {
                jobFields = new HashSet<string>
                {
                    Job.ID,
                    Job.STATE
                };
            }

            JobObjectSet jobObjectSet = RESTClient.GetV1ObjectSetFactory().GetJobObjectSet();
            Dictionary<string, object> volfilter = new Dictionary<string, object>
            {
                { Job.ID, JobId }
            };
            List<Job> joblist = jobFields != null ? jobObjectSet.GetObjectList(jobFields, volfilter) : jobObjectSet.GetObjectList(volfilter);

            // The job id filter is exact, so an unknown id gives an empty list and a null result,
            // which the app-sync poller treats as a fetch failure.
            return joblist.Count > 0 ? joblist[0] : null;
        }

        /// <summary>
        /// Create snapshot of the Volume
        /// </summary>
        /// <param name="volObject"></param>
        /// <param name="snapshotBaseName"></param>
        /// <param name="Online"></param>
        /// <param name="Writable"></param>
        /// <param name="MaxWaitSeconds"></param>
        /// <returns></returns>
        public Snapshot CreateVolumeSnapshot(Volume volObject, string snapshotBaseName, bool Online = true,
                                            bool Writable = true, int MaxWaitSeconds = 60,bool disableUniqification = false, string suffix = "")
        {
            string errMsg = string.Empty;
            SnapshotObjectSet snapshotObjectSet = RESTClient.GetV1ObjectSetFactory().GetSnapshotObjectSet();
            string snapName = null;
            Snapshot snap = null;
            // The create is retried until it succeeds or throws an error that is not a retry
            // request; each pass builds the name again.
            while (true)
            {
                if (!disableUniqification)
                {
                    // With uniquification on, each pass generates a fresh name from the base, and
                    // a non-empty suffix is appended after a hyphen. For example, suffix "nightly"
                    // gives the generated name followed by "-nightly".
                    snapName = GenerateUniqueName(snapshotBaseName,215);
                    if(!string.IsNullOrEmpty(suffix))
                    {
                        StringBuilder sb = new StringBuilder(snapName);
                        sb.Append('-').Append(suffix);
                        snapName = sb.ToString();
                    }
                }
                else
                {
                    // With uniquification off, the base name is used exactly as given, so a name
                    // clash cannot be resolved by looping.
                    snapName = snapshotBaseName;
                }
                try
                {
                    // The returned snapshot's Id drives the polling filter below. The requested
                    // Online flag is also the value the poll later compares against.
                    snap = snapshotObjectSet.CreateObject(new Snapshot
                    {
                        Name = snapName,
                        VolId = volObject.Id,
                        Online = Online,
                        Writable = Writable
                    });
                    break;
                }
                catch (GroupMgmtServerException ex)
                {
                    // An existing-name error with an exact name is written in red on the console
                    // as well as to the error log, then the original exception is rethrown.
                    if (disableUniqification && ex.ContainsError(NsError.SM_EEXIST))
                    {
                        errMsg =string.Format("Snapshot name="+snapName+" exists. Please Try with different name");
                        LogOnConsole(errMsg);
                        throw;
                    }

                    // Any error other than a unique-name retry request is rethrown; a retry
                    // request loops back and generates a fresh name, with no cap on the number of
                    // attempts. With uniquification disabled the name would not change, so the
                    // request is rethrown as well.
                    if (disableUniqification || !ex.ContainsError(NsError.E_UNIQUE_NAME_RETRY_NEEDED))
                    {
                        Log.Verbose("A Snapshot with name=" + snapName + " exists. Exiting without retrying as absolute name was provided");
                        throw;
                    }
                }
            }

            // A fixed two-second pause comes before the first poll, and it is added to the wait
            // reported in the timeout message.
            int InitialWaitSeconds = 2;
            Thread.Sleep(InitialWaitSeconds * 1000);

            Dictionary<string, object> snapfilter = new Dictionary<string, object>
            {
                { Snapshot.ID, snap.Id }
            };

            List<Snapshot> snapList = null;
            // The loop below decrements MaxWaitSeconds, so its starting value is saved here for
            // the error message.
            int configuredWaitSeconds = MaxWaitSeconds;

            // The post-decrement compares before subtracting, so MaxWaitSeconds=60 allows 61 polls
            // (values 60 down to 0). Each poll is followed by a one-second sleep unless the
            // snapshot already shows the requested Online state.
            while (MaxWaitSeconds-- >= 0)
            {
                snapList = snapshotObjectSet.GetObjectList(snapfilter);
                if (snapList.Count > 0 && snapList[0].Online == Online)
                {
                    break;
                }
                Thread.Sleep(1 * 1000);
            }

            // The check is repeated after the loop because the loop also ends when the budget runs
            // out; only a snapshot whose Online state matches counts as success.
            if (snapList.Count > 0 && snapList[0].Online == Online)
            {
                return snapList[0];
            }

            // With the default 60, the message reports 62 seconds: the saved budget plus the
            // two-second initial pause.
            errMsg = NimbleResourceManager.getFormattedString(MsgID.E_131.ToString(), snapName, volObject.Name, configuredWaitSeconds + InitialWaitSeconds);
            FireInfoLog(errMsg);
            throw new Exception(errMsg);
        }

        /// <summary>
        /// Logs at error level and echoes the message in red on the console, then resets the colour
        /// so later console output is not tinted.
        /// </summary>
        private static void LogOnConsole(string message)
        {
            Log.Error(message);
            Console.ForegroundColor = ConsoleColor.Red;
            Console.WriteLine(message, ConsoleColor.Red);
            Console.ResetColor();
        }
        /// <summary>
        /// Creates a SnapshotCollection
        /// </summary>
        /// <param name="vcObject">The VolumeCollection object which should be snapshotted</param>
        /// <param name="snapshotcollBaseName">Name of the SnapshotCollection to create</param>
        /// <param name="snapshotcollDesc">Description for the SnapshotCollection</param>
        /// <param name="Online">Bring snapshots online while creating</param>
        /// <param name="Writable">Should snapshot be writable</param>
        /// <param name="VerifyBackup">Verify the backup integrity after the backup is finished</param>
        /// <param name="MaxWaitSeconds">Thread should wait these many seconds for the snapshots to be online</param>
        /// <returns>SnapshotCollection object</returns>
        /// 
        public SnapshotCollection CreateVolumeCollectionSnapshot(VolumeCollection vcObject, string snapshotcollBaseName, string snapshotcollDesc, bool Online, bool Writable, bool AppSync, bool VerifyBackup, int MaxWaitSeconds = 3600,
                                                           bool ReplicateSnapshot = false, bool createRegKeyForPSInvokedVss = false,string suffix = null, bool keepUniqueNmae = false, bool SkipConsistencyCheck = false)
        {
            SnapshotCollectionObjectSet snapshotCollectionObjectSet = RESTClient.GetV1ObjectSetFactory().GetSnapshotCollectionObjectSet();
            string snapshotcollName;
            string jobId = string.Empty;
            // The loop repeats only for the unique-name retry error; success, an in-progress
            // response or any other error leaves it.
            while (true)
            {
                // The flag's sense matters here: true generates a unique name on every pass (with
                // an optional "-suffix"), and false uses the base name exactly as given.
                if (keepUniqueNmae)
                {
                    snapshotcollName = GenerateUniqueName(snapshotcollBaseName, 215);
                    if (!string.IsNullOrEmpty(suffix))
                    {
                        StringBuilder sb = new StringBuilder(snapshotcollName);
                        sb.Append('-').Append(suffix);
                        snapshotcollName = sb.ToString();
                    }

                }
                else
                {
                    snapshotcollName = snapshotcollBaseName;
                }

                // App-sync snapshots are always requested writable, whatever Writable was passed.
                // The parameter itself is overwritten, so the forced value also holds on retry
                // passes.
                Writable = AppSync ? true : Writable;
                try
                {
                    // The create result is not kept. The collection is found again by name through
                    // GetSnapCollection once polling decides it is ready.
                    snapshotCollectionObjectSet.CreateObject(new SnapshotCollection
                    {
                        Name = snapshotcollName,
                        Description = snapshotcollDesc,
                        VolcollId = vcObject.Id,
                        StartOnline = Online,
                        AllowWrites = Writable,
                        DisableAppsync = !AppSync,
                        SnapVerify = VerifyBackup,
                        Replicate = ReplicateSnapshot,
                        SkipDbConsistencyCheck = SkipConsistencyCheck
                    });
                    break;
                }
                catch (OperationInProgressException ex)
                {
                    // An in-progress response counts as an accepted request: its job id is kept
                    // for app-sync polling, and the loop ends just as it would on success.
                    jobId = ex.JobId;
                    FireInfoLog(NimbleResourceManager.getFormattedString(MsgID.E_169.ToString(), snapshotcollName, vcObject.Name));
                    Log.Information("Job ID is: {0}", jobId);
                    break;
                }
                catch (GroupMgmtServerException ex)
                {
                    string errMsg = string.Empty;
                    // Only when the exact name was asked for (keepUniqueNmae false) is an existing
                    // name fatal.
                    if (!keepUniqueNmae && ex.ContainsError(NsError.SM_EEXIST))
                    {
                        errMsg = string.Format("snapshotcollName name=" + snapshotcollName + " exists. Please Try with different name");
                        LogOnConsole(errMsg);
                        throw;
                    }

                    // Retrying makes sense only when a new name is generated on the next pass.
                    if (keepUniqueNmae && ex.ContainsError(NsError.E_UNIQUE_NAME_RETRY_NEEDED))
                    {
                        continue;
                    }
                    else
                    {
                        throw;
                    }
                }
            }

            // A two-second pause before either poller starts; it is added to the wait shown in the
            // timeout messages below.
            int InitialWaitSeconds = 2;
            Thread.Sleep(InitialWaitSeconds * 1000);

            SnapshotCollection snapCollection = null;
            if (AppSync)
            {
                // App-sync polling follows a job, so a create that returned without the
                // in-progress exception leaves jobId empty and is reported as an error here.
                if(string.IsNullOrEmpty(jobId))
                {
                    string errString = NimbleResourceManager.getFormattedString(MsgID.E_241.ToString(), snapshotcollName, vcObject.Name);
                    FireInfoLog(errString);
                    throw new Exception(errString);
                }

                // The app-sync path waits on the job state and may set and remove the registry
                // value while doing so.
                snapCollection = ProcessAppSyncSnapCollection(snapshotcollName, vcObject.Name, snapshotCollectionObjectSet, jobId, MaxWaitSeconds, createRegKeyForPSInvokedVss);
            }
            else
            {
                // The crash-consistent path polls the collection by name until it reports
                // IsComplete.
                snapCollection = ProcessCrashConsistentSnapCollection(snapshotcollName, vcObject.Name, snapshotCollectionObjectSet, MaxWaitSeconds);
            }

            // Success needs a collection that was found and has IsComplete true. A null or
            // incomplete result from either poller, including one cut short by a cancelled job or
            // a polling exception, falls through to the error below.
            if (snapCollection != null && snapCollection.IsComplete == true)
            {
                return snapCollection;
            }
            
            string errMsg2;
            if(AppSync)
            {
                // MaxWaitSeconds still holds the caller's value because the pollers received a
                // copy; with the default 3600, the message reports 3602 seconds.
                errMsg2 = NimbleResourceManager.getFormattedString(MsgID.E_134.ToString(), snapshotcollName, vcObject.Name, MaxWaitSeconds + InitialWaitSeconds);
            }
            else
            {
                errMsg2 = NimbleResourceManager.getFormattedString(MsgID.E_132.ToString(), snapshotcollName, vcObject.Name, MaxWaitSeconds + InitialWaitSeconds);
            }
            FireInfoLog(errMsg2);
            throw new Exception(errMsg2);
        }

        /// <summary>
        /// Creates a clone Volume
        /// </summary>
        /// <param name="snapObject">Snapshot object out of which the clone should be created</param>
        /// <param name="cloneVolumeBaseName">Name of the Volume to create</param>
        /// <param name="cloneVolumeDescription">Description for the Volume</param>
        /// <param name="Online">Bring the clone online after creation</param>
        /// <returns>Created clone Volume object</returns>
        public Volume CreateClone(Snapshot snapObject, string cloneVolumeBaseName, string cloneVolumeDescription,
                             bool Online = true, bool multiInitiator = false)
        {
            Volume cloneVolume;
            // The source volume is looked up by the snapshot's VolId. Its access records and size
            // settings shape the clone, so that volume has to exist.
            Volume baseVol = GetVolumeObjectById(snapObject.VolId);
            VolumeObjectSet volObjectSet = RESTClient.GetV1ObjectSetFactory().GetVolumeObjectSet();

            Log.Information("Trying to clone volume={0} from snapshot={1}", cloneVolumeBaseName, snapObject.Name);

            Volume vol = new Volume
            {
                BaseSnapId = snapObject.Id,
                Name = cloneVolumeBaseName,
                Online = Online,
                Clone = true,
                Description = cloneVolumeDescription
            };
            // MultiInitiator is set only when the first access record uses iSCSI. With no records
            // or another protocol, the clone's property is left unset and the multiInitiator
            // argument has no effect.
            if (baseVol.AccessControlRecords != null && baseVol.AccessControlRecords.Count > 0)
            {
                if (baseVol.AccessControlRecords[0].AccessProtocol == NsAccessProtocol.ISCSI)
                {
                    vol.MultiInitiator = multiInitiator;

                }
            }
            // The size is passed in units of 1024*1024: a snapshot Size of 10,737,418,240 becomes
            // 10,240. The cast to long happens before the integer division, so any remainder is
            // dropped.
            volObjectSet.AdjustSizeParams(vol, baseVol, (long)snapObject.Size / (1024 * 1024));
            cloneVolume = volObjectSet.CreateObject(vol);

            // The log reports the new clone's serial number, which is read from the object
            // returned by the create call.
            FireInfoLog(NimbleResourceManager.getFormattedString(MsgID.E_215.ToString(), cloneVolumeBaseName, cloneVolume.SerialNumber));
            return cloneVolume;
        }

        /// <summary>
        /// Bulk online or offline the list of Volumes in Array
        /// </summary>
        /// <param name="volumes">List of Volumes to online or offline</param>
        /// <param name="online">Target online state</param>
        public void BulkOnlineOfflineVolumes(List<Volume> volumes, bool online)
        {
            List<string> volumesToOffline = new List<string>();

            // Only volumes whose Online flag differs from the target are sent, so a list that
            // already matches makes no device call. The flags come from the passed objects and are
            // not read again from the device.
            foreach (Volume vol in volumes)
            {
                if (vol.Online != online)
                {
                    volumesToOffline.Add(vol.Id);
                }
            }
            
            VolumeObjectSet volObjectSet = RESTClient.GetV1ObjectSetFactory().GetVolumeObjectSet();

            if (volumesToOffline.Count > 0)
            {
                Log.Information("Bulk offline cloned volume counts=" + volumesToOffline.Count + " with online=" + online);
                try
                {
                    // All pending ids go in one request; the per-volume path below runs only if
                    // this request throws.
                    volObjectSet.BulkSetOnlineAndOffline(volumesToOffline, online);
                }catch(GroupMgmtServerException ex)
                {
                    //try to offline one by one
                    if (!ex.ContainsError(NsError.E_UNIQUE_NAME_RETRY_NEEDED))
                    {
                        throw;
                    }
                    // The fallback runs only for the unique-name retry error. When the request
                    // held a single id, nothing is retried and that error is dropped.
                    if(volumesToOffline.Count > 1)
                    {
                        // Each id is sent on its own. The same error on one volume is ignored and
                        // the loop moves on, while any other error is rethrown and skips the
                        // volumes that remain.
                        foreach(string volId in volumesToOffline)
                        {
                            List<string> singleVolList = new List<string>()
                            {
                                volId
                            };
                            try
                            {
                                volObjectSet.BulkSetOnlineAndOffline(singleVolList, online);
                            }catch (GroupMgmtServerException exp)
                            {
                                if (!exp.ContainsError(NsError.E_UNIQUE_NAME_RETRY_NEEDED))
                                {
                                    throw;
                                }
                            }
                        }
                    }
                }                
            }
        }

        /// <summary>
        /// dependency: when passed more than one volume, method works on the assumption that all volumes are from same system
        /// </summary>
        /// <param name="volumesToRemove"></param>
        /// <returns></returns>
        public Dictionary<Volume, Exception> DeleteVolumes(List<Volume> volumesToRemove, bool force)
        {
            Dictionary<Volume, Exception> report = new Dictionary<Volume, Exception>();
            
            // An empty list returns an empty report without contacting the device.
            if (volumesToRemove.Count == 0)
            {
                return report;
            }
            // Every volume is taken offline first. If that step throws, the exception leaves this
            // method before any delete and no report is returned.
            BulkOnlineOfflineVolumes(volumesToRemove, false);
            
            VolumeObjectSet volumeObjectSet = RESTClient.GetV1ObjectSetFactory().GetVolumeObjectSet();
            // Failures are recorded per volume: each error is logged and stored against its Volume
            // in the report, and the loop continues with the next volume.
            foreach (Volume volume in volumesToRemove)
            {
                try
                {
                    FireInfoLog(NimbleResourceManager.getFormattedString(MsgID.E_172.ToString(), volume.Name));
                    int maxRetry = 10;
                    int delayMs;

                    // retry runs from 0 to 10, giving 11 attempts. Only a NullReferenceException
                    // is retried, with a 5-second wait each time, so a persistent one costs about
                    // 50 seconds before the last rethrow reaches the general catch below.
                    for(int retry=0;retry<=maxRetry;retry++)
                    {
                        try
                        {
                            // force selects DestroyObject and otherwise DeleteObject. The break
                            // after the call leaves the retry loop on the first success.
                            if (force)
                            {
                                volumeObjectSet.DestroyObject(volume.Id);
                            }
                            else
                            {
                                volumeObjectSet.DeleteObject(volume.Id);
                            }
                            break;
                        }
                        catch(NullReferenceException ex)
                        {
                            if(retry == maxRetry)
                            {
                                throw;
                            }
                            delayMs = 5000;
                            Log.Information("REST Volume={0} Delete threw {1}.  Retry={2}. Max Retry={3}. SleepMs={4}",
                                            volume.Name, ex.Message, retry, maxRetry, delayMs);
                            Thread.Sleep(delayMs);
                        }
                    }
                }
                catch (GroupMgmtServerException ex)
                {
                    // The specific error record's text is used when one exists, otherwise the
                    // exception message, and either is prefixed with the HTTP status code.
                    Message message = RESTHelperBase.GetSpecificErrorRecord(ex);
                    FireInfoLog(NimbleResourceManager.getFormattedString(MsgID.E_173.ToString(), volume.Name, ex.HTTPStatusCode + ":" + (message != null ? message.Text : ex.Message)));
                    report.Add(volume, ex);
                    Log.Error(ex);
                }
                catch (System.Exception ex)
                {
                    // Any other exception, including the final retried NullReferenceException, is
                    // recorded in the same report without the status-code detail.
                    report.Add(volume, ex);
                    FireInfoLog(NimbleResourceManager.getFormattedString(MsgID.E_173.ToString(), volume.Name, ex.Message));
                    Log.Error(ex);
                }
            }
            return report;
        }

        /// <summary>
        /// Wrapper function to get volume collections
        /// </summary>
        /// <param name="vcfields"></param>
        /// <returns></returns>
        public List<VolumeCollection> GetVolumeCollectionObjectList(HashSet<string> vcfields = null)
        {
            // With no fields given, only name and id are requested. No filter is applied, so every
            // volume collection the device lists is returned.
            if (vcfields == null)
            {
                vcfields = new HashSet<string> { VolumeCollection.NAME, VolumeCollection.ID };
            }

            VolumeCollectionObjectSet volcollSet = RESTClient.GetV1ObjectSetFactory().GetVolumeCollectionObjectSet();
            List<VolumeCollection> volcollList = volcollSet.GetObjectList(vcfields);

            return volcollList;
        }

        /// <summary>
        /// Queries volumes whose given property equals any of the supplied keys and returns the
        /// device's list with the requested fields and an optional sort.
        /// </summary>
        public List<Volume> GetVolumesByProperty(List<string> AlviviaVolumeKeys, string AlviviaVolumeKeyProperty, HashSet<string> volfields, string SortFieldName = null, bool SortOrderAscending = true)
        {
            GetParams query = new GetParams();
            query.Fields = volfields;

            SearchFilter postscanAlviviaVolumeNamesFilter = null;

            if (AlviviaVolumeKeys != null && AlviviaVolumeKeys.Count > 0)
            {
                List<SearchFilter> volKeyProperties = new List<SearchFilter>();
                foreach (string vol in AlviviaVolumeKeys)
                {
                    // One equality test per key, so keys "a" and "b" on property P give P == "a"
                    // OR P == "b". A single key is used directly without an OR wrapper.
                    volKeyProperties.Add(new SearchFilter(AlviviaVolumeKeyProperty, SingleOperator.EQUALS, vol));
                }

                if (volKeyProperties.Count > 1)
                {
                    postscanAlviviaVolumeNamesFilter = new SearchFilter(LogicalOperator.OR, volKeyProperties.ToArray());
                }
                else
                {
                    postscanAlviviaVolumeNamesFilter = volKeyProperties[0];
                }
            }
            else
            {
                // With a null or empty key list, the filter becomes a starts-with test on the key
                // property against an empty string instead of an equality list.
                postscanAlviviaVolumeNamesFilter = new SearchFilter(AlviviaVolumeKeyProperty, SingleOperator.objectStartsWith, string.Empty);
            }

            if (!string.IsNullOrEmpty(SortFieldName))
            {
                // Sorting is added only when a field name is given; SortOrderAscending has no
                // effect otherwise.
                query.SortBy = new List<SortOrder>() { new SortOrder(SortFieldName, SortOrderAscending) };
            }

            query.Filter = postscanAlviviaVolumeNamesFilter;


            VolumeObjectSet volumeObjectSet = RESTClient.GetV1ObjectSetFactory().GetVolumeObjectSet();
            List<Volume> volumeList = volumeObjectSet.GetObjectList(query);

            return volumeList;
        }

        /// <summary>
        /// Finds volumes from (name, pool) pairs by building one OR query, so the device is queried
        /// once whatever the number of pairs.
        /// </summary>
        public List<Volume> FindVolumes(List<Tuple<string, string>> AlviviaVolumePoolList, HashSet<string> volfields)
        {
            GetParams query = new GetParams();
            query.Fields = volfields;

            // A null or empty pair list returns null rather than an empty list, and no query is
            // sent.
            if (AlviviaVolumePoolList == null || AlviviaVolumePoolList.Count <= 0)
            {
                return null;
            }

            List<SearchFilter> volVolPoolProperties = new List<SearchFilter>();
            List<SearchFilter> volVolPoolSet;
            // Each pair becomes name equality, ANDed with pool equality when the pool is
            // non-empty. For example, ("a","p1") and ("b",null) give (NAME=a AND POOL=p1) OR
            // NAME=b.
            foreach (Tuple<string,string> volpool in AlviviaVolumePoolList)
            {
                volVolPoolSet = new List<SearchFilter>();
                volVolPoolSet.Add(new SearchFilter(Volume.NAME, SingleOperator.EQUALS, volpool.Item1));
                if (!string.IsNullOrEmpty(volpool.Item2))
                {
                    volVolPoolSet.Add(new SearchFilter(Volume.POOL_NAME, SingleOperator.EQUALS, volpool.Item2));
                }
                if(volVolPoolSet.Count>1)
                {
                    volVolPoolProperties.Add(new SearchFilter(LogicalOperator.AND, volVolPoolSet.ToArray()));
                }
                else
                {
                    volVolPoolProperties.Add(volVolPoolSet[0]);
                }
            }
            // As in GetVolumesByProperty, a single condition is used as the filter by itself
            // instead of being wrapped in an OR.
            if (volVolPoolProperties.Count > 1)
            {
                query.Filter = new SearchFilter(LogicalOperator.OR, volVolPoolProperties.ToArray());
            }
            else
            {
                query.Filter = volVolPoolProperties[0];
            }

            VolumeObjectSet volumeObjectSet = RESTClient.GetV1ObjectSetFactory().GetVolumeObjectSet();
            List<Volume> volumeList = volumeObjectSet.GetObjectList(query);

            return volumeList;
        }

        /// <summary>
        /// Updates the property MultiInitiator to passed Value for the given Volumes
        /// </summary>
        /// <param name="volumesToUpdate">List of volumes for which property should be updated</param>
        /// <param name="value">True or False dependign on whether thr property is to be enabled or disabled</param>
        /// <returns>Dictionary with Exceptions for each volume for which the operation was not successful</returns>
        public Dictionary<Volume, Exception> UpdateiSCSIMultiInitiator(List<Volume> volumesToUpdate, bool value, bool ThrowException)
        {
            Dictionary<Volume, Exception> report = new Dictionary<Volume, Exception>();

            VolumeObjectSet volObjectSet = RESTClient.GetV1ObjectSetFactory().GetVolumeObjectSet();
            foreach (Volume volume in volumesToUpdate)
            {
                try
                {
                    // A new Volume carrying only MultiInitiator is sent together with the target
                    // volume's Id; nothing is read back from the passed object except Id and Name.
                    Volume vol = new Volume
                    {
                        MultiInitiator = value
                    };
                    volObjectSet.UpdateObject(vol, volume.Id);
                }
                catch (GroupMgmtServerException ex)
                {
                    Message message = RESTHelperBase.GetSpecificErrorRecord(ex);
                    FireInfoLog(NimbleResourceManager.getFormattedString(MsgID.E_174.ToString(), volume.Name, ex.HTTPStatusCode + ":" + (message != null ? message.Text : ex.Message)));
                    report.Add(volume, ex);
                    Log.Error(ex);
                    // With ThrowException set, the first failure is still logged and added to the
                    // report and then rethrown. Later volumes are not attempted, and the report is
                    // not returned.
                    if (ThrowException)
                    {
                        throw;
                    }
                }
                catch (System.Exception ex)
                {
                    report.Add(volume, ex);
                    FireInfoLog(NimbleResourceManager.getFormattedString(MsgID.E_174.ToString(), volume.Name, ex.Message));
                    Log.Error(ex);
                    if (ThrowException)
                    {
                        throw;
                    }
                }
            }
            return report;

        }

        /// <summary>
        /// Checks the volume given is an GST or not
        /// </summary>
        /// <param name="vol">Volume to feth GST</param>
        /// <returns>True if the volume has a group scoped target</returns>
        public bool IsVolumeGST(Volume vol)
        {
            // A null target scope counts as not group scoped; otherwise the result is true only
            // for GROUP.
            if (vol.IscsiTargetScope != null)
            {
                return (vol.IscsiTargetScope == NsTargetScope.GROUP);
            }
            return false;
        }

        /// <summary>
        /// Polls and return the SnapshotCollection object after snapshots are online
        /// </summary>
        /// <param name="snapshotCollectionName">Name of the SnapshotCollection created</param>
        /// <param name="snapCollObjectSet">SnapshotCollectionObjectSet</param>
        /// <param name="MaxWaitSeconds">Max wait to poll</param>
        /// <returns>Created snapshot collection</returns>
        private SnapshotCollection ProcessCrashConsistentSnapCollection(string snapshotCollectionName, string volumeCollectionName, SnapshotCollectionObjectSet snapCollObjectSet, int MaxWaitSeconds)
        {
            SnapshotCollection snapCollection = null;
            int sleepTimeInSeconds = 1;
            // Polls by name once per second for MaxWaitSeconds+1 passes, so 3600 allows up to 3601
            // polls. It returns the last lookup, which may be null or incomplete, and leaves the
            // verdict to the caller.
            while (MaxWaitSeconds-- >= 0)
            {
                snapCollection = GetSnapCollection(snapshotCollectionName, volumeCollectionName, snapCollObjectSet);
                if (snapCollection != null && snapCollection.IsComplete == true)
                {
                    break;
                }
                System.Threading.Thread.Sleep(sleepTimeInSeconds * 1000);
                FireInfoLog(NimbleResourceManager.getFormattedString(MsgID.E_170.ToString(), snapshotCollectionName, volumeCollectionName));
            }

            return snapCollection;
        }

        /// <summary>
        /// Polls and return the SnapshotCollection object after snapshots are online
        /// </summary>
        /// <param name="snapshotCollectionName">Name of the SnapshotCollection created</param>
        /// <param name="snapCollObjectSet">SnapshotCollectionObjectSet</param>
        /// <param name="MaxWaitSeconds">Max wait to poll</param>
        /// <param name="jobId">jobID</param>
        /// <param name="createRegKeyForPSInvokedVss">bool flag value to mention if the para needs to be changed or not</param>
        /// <returns>Created snapshot collection</returns>
        private SnapshotCollection ProcessAppSyncSnapCollection(string snapshotCollectionName, string volumeCollectionName, SnapshotCollectionObjectSet snapCollObjectSet, string jobId, int MaxWaitSeconds, bool createRegKeyForPSInvokedVss= false)
        {
            SnapshotCollection snapCollection = null;

            // The first pass that finds the job unfinished sleeps 5 seconds without charging the
            // budget and sets sleepTimeInSeconds to 0. Later passes log progress, sleep 5 seconds
            // and subtract 5, so 3600 runs down through 3595, …, 0, -5, giving up to 722
            // five-second sleeps.
            int lastSleepTime = 5;
            int sleepTimeInSeconds = lastSleepTime;
            // Any exception while polling ends it and is discarded here; the method then returns
            // whatever collection had been found, which is null unless the job had reached DONE.
            try
            {

                // With an empty job id, no polling happens and null is returned.
                if (!string.IsNullOrEmpty(jobId))
                {
                    while (MaxWaitSeconds >= 0)
                    {
                        Job job = GetJobObject(jobId);
                        if (job != null)
                        {
                            NsJobStatus jobstat = job.State.Value;
                            // The collection is looked up only once the job reports DONE, so this
                            // branch is the only one that can give a non-null result.
                            if (jobstat == NsJobStatus.DONE)
                            {
                                snapCollection = GetSnapCollection(snapshotCollectionName, volumeCollectionName, snapCollObjectSet);
                                break;
                            }
                            else if (jobstat == NsJobStatus.CANCELED)
                            {
                                // A cancelled job ends polling with a null result, which the
                                // caller turns into its timeout error.
                                Log.Information("Snapshot Job cancelled for the snapshot collection = {0} and volume collection name = {1} and Job Id = {2}", snapshotCollectionName, volumeCollectionName, jobId);
                                break;
                            }
                            else
                            {
                                if (sleepTimeInSeconds > 0)
                                {
                                    System.Threading.Thread.Sleep(sleepTimeInSeconds * 1000);
                                    sleepTimeInSeconds = 0;
                                    if (createRegKeyForPSInvokedVss)
                                    {
                                        // The registry value is set just after the first wait, and
                                        // only while the job is still running.
                                        AddPSSnapshotInProgressKey();
                                    }
                                }
                                else
                                {
                                    FireInfoLog(NimbleResourceManager.getFormattedString(MsgID.E_170.ToString(), snapshotCollectionName, volumeCollectionName));
                                    System.Threading.Thread.Sleep(lastSleepTime * 1000);
                                    MaxWaitSeconds -= lastSleepTime;
                                }
                            }
                        }
                        else
                        {
                            // A job that cannot be found ends polling straight away rather than
                            // waiting out the budget.
                            Log.Error("Failed to fetch the details for given Job Id = {0}", jobId);
                            break;
                        }
                    }
                }
            }
            catch (Exception) 
            { 
            }
            finally
            {
                // When the flag is set, the value is removed on every exit path. If the job
                // finished before the value was added, the removal throws inside the remover,
                // which logs it and returns false.
                if(createRegKeyForPSInvokedVss)
                {
                    RemovePSSnapshotInProgressKey();
                }
            }
            return snapCollection;
        }

        public bool AddPSSnapshotInProgressKey()
        {
            try
            {
                Log.Information("Entered the AddPSSnapshotInProgressKey");
                // Opens the configuration subkey under HKLM\SOFTWARE for writing; any exception,
                // for example from missing access rights, is logged and turned into a false
                // return.
                Microsoft.Win32.RegistryKey regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\PelreRix\Configuration", true);
                if (regkey != null)
                {
                    // An int argument is stored as a DWORD value of 1. The method returns true
                    // unless an exception occurs, even when the subkey is absent and nothing is
                    // written.
                    regkey.SetValue("PSVssSnapshotRequest", 0x1);
                }
                Log.Information("Successfully created the key '{0}' ", "PSVssSnapshotRequest");
                return true;
            }
            catch (Exception ex)
            {
                Log.Error("AddPSSnapshotInProgressKey() failed with Exception message '{0}'", ex.Message);
            }
            return false;
        }

        public bool RemovePSSnapshotInProgressKey()
        {
            try
            {
                Log.Information("Entered the RemovePSSnapshotInProgressKey");
                Microsoft.Win32.RegistryKey regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\PelreRix\Configuration", true);
                if (regkey != null)
                {
                    // DeleteValue throws when the value is not present, so removing a value that
                    // was never set lands in the catch and returns false.
                    regkey.DeleteValue("PSVssSnapshotRequest");
                }
                Log.Information("Successfully Deleted the key '{0}' ", "PSVssSnapshotRequest");
                return true;
            }
            catch (Exception ex)
            {
                Log.Error("RemovePSSnapshotInProgressKey() failed with Exception message '{0}'", ex.Message);
            }
            return false;
        }

        private SnapshotCollection GetSnapCollection(string snapshotCollectionName, string volumeCollectionName, SnapshotCollectionObjectSet snapCollObjectSet)
        {
            // Looks up the collection by name and volume collection through a snapshot helper
            // built from this one, then fetches the full object by the first match's Id; no match
            // gives null.
            RESTSnapshotHelper snapshotHelper = new RESTSnapshotHelper(this);
            List<SnapshotCollection> snapCollectionsList = snapshotHelper.GetSnapshotCollectionByName(snapshotCollectionName, volumeCollectionName, null);
            if (snapCollectionsList.Count > 0)
            {
                SnapshotCollection snapCollection = snapCollObjectSet.GetObject(snapCollectionsList[0].Id);
                return snapCollection;
            }
            return null;
        }

        /// <summary>
        /// Method to update the metadata of the Volume Collection object
        /// </summary>
        /// <param name="volcollName">volume collection whose metadata would be updated</param>
        /// <param name="newMetadatatoUpdate">new metadata to be added</param>
        /// <param name="volCollIDToUpdate">ID of the volume collection to update</param>
        /// <returns> VolumeCollection obj AS Response.</returns>
        public VolumeCollection UpdateVolCollMetadata(string volcollName, List<NsKeyValue> newMetadatatoUpdate , string volCollIDToUpdate)
        {
            string errMsg = string.Empty;
            // The name is only checked and used in log text; the update itself targets
            // volCollIDToUpdate.
            if (string.IsNullOrEmpty(volcollName))
            {
                errMsg = string.Format("Volume collection name not provided. Cannot updated the metadata");
                Log.Error(errMsg);
                return null;
            }

            // A null or empty metadata list is logged and returns null without contacting the
            // device.
            if (newMetadatatoUpdate == null || newMetadatatoUpdate.Count <= 0)
            {
                errMsg = string.Format("No New Metadata Provided to update for volume collection '{0}'. leaving", volcollName);
                Log.Error(errMsg);
                return null;
            }

            // A new object carrying only Metadata is sent, and the device's response object is
            // returned in its place.
            VolumeCollection volcoll = new VolumeCollection
            {
                Metadata =  newMetadatatoUpdate
            };
            
            VolumeCollectionObjectSet volCollObjectSet = RESTClient.GetV1ObjectSetFactory().GetVolumeCollectionObjectSet();

            volcoll = volCollObjectSet.UpdateObject(volcoll, volCollIDToUpdate);
            return volcoll;
        
        }

    }
}
