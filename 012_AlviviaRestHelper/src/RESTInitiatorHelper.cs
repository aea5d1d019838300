/*
 * Manages initiator groups and the access control records that link them to volumes, using the
 * REST client that each instance method reaches through RESTClient.GetV1ObjectSetFactory().
 * CreateInitiatorGroup builds a group and then adds its iSCSI or FC initiators to it.
 * AddInitiatorGroupToVolumes links a named group to volumes by creating access control records,
 * and CopyInitiatorGroups reuses it to mirror one volume's groups onto another. The disassociate
 * and delete methods remove records or groups, and treat a NotFound reply as already done.
 * Failures are written through FireInfoLog and Log, then rethrown, collected or swallowed,
 * depending on the method.
 */
using System;
using System.Linq;
using Alvivia.Common.DataType;
using Alvivia.Common.Logging;
using MellaTia;
using PelreRix.WS;
using PelreRix.WS.V1;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Alvivia.Common.Helpers;
using System.Text;

namespace Alvivia.RestHelper
{
    /// <summary>
    /// RESTClient, FireInfoLog and GetSpecificErrorRecord come from RESTHelperBase. The three
    /// constructors only forward their argument to the matching base constructor.
    /// </summary>
    public class RESTInitiatorHelper : RESTHelperBase
    {
        public RESTInitiatorHelper()
            : base()
        {
        }
        public RESTInitiatorHelper(IGroupMgmtClient argRESTClient)
            : base(argRESTClient)
        {

        }
        public RESTInitiatorHelper(RESTHelperBase obj)
            : base(obj)
        {

        }
        /// <summary>
        /// Get the initiator group with the given name from the array
        /// </summary>
        /// <returns></returns>
        public InitiatorGroup GetInitiatorGroupByName(string InitiatorGroupName, HashSet<String> fields = null)
        {
            // The name is the only filter. When fields is null the full objects are requested;
            // otherwise only the listed fields are filled in.
            InitiatorGroupObjectSet igSet = RESTClient.GetV1ObjectSetFactory().GetInitiatorGroupObjectSet();
            Dictionary<string, object> filterIGName = new Dictionary<string, object>
                {
                    { InitiatorGroup.NAME, InitiatorGroupName }
                };
            List<InitiatorGroup> igroups = null;
            if (fields != null)
                igroups = igSet.GetObjectList(fields, filterIGName);
            else
                igroups = igSet.GetObjectList(filterIGName);

            // If several groups match, the first one in the returned list wins. No match gives
            // null rather than an exception, so callers must check the result.
            return igroups.Count > 0 ? igroups[0] : null;
        }
        /// <summary>
        ///  On a given list of volumes add the same InitiatorGroup
        ///  Does not work to add all initiators on HBAs in on shot.
        /// </summary>
        /// <param name="volumes"></param>
        /// <param name="InitiatorGroupName"></param>
        /// <param name="AppliesTo"></param>
        public void AddInitiatorGroupToVolumes(List<Volume> volumes, string InitiatorGroupName, Boolean replace = false, NsAccessApplyTo AppliesTo = NsAccessApplyTo.BOTH)
        {
            // The group is resolved by name once, before the loop, and its Id is then used for
            // every volume. A missing group throws before any volume is touched.
            InitiatorGroupObjectSet igSet = RESTClient.GetV1ObjectSetFactory().GetInitiatorGroupObjectSet();
            Dictionary<string, object> filterIGName = new Dictionary<string, object>
                {
                    { InitiatorGroup.NAME, InitiatorGroupName}
                };
            List<InitiatorGroup> igroups = igSet.GetObjectList(filterIGName);
            InitiatorGroup igroup = igroups.Count > 0 ? igroups[0] : null;
            if (igroup == null)
            {
                string ErrorMessage =
                NimbleResourceManager.getFormattedString(((int)MsgID.ErrInitiatorGroupNotFound).ToString(),
                    StringHelper.GetVariableName<string>(() => InitiatorGroupName),
                    InitiatorGroupName);
                FireInfoLog(new object[] { ErrorMessage });
                throw new Exception(ErrorMessage);
            }
            AccessControlRecordObjectSet aclOS = RESTClient.GetV1ObjectSetFactory().GetAccessControlRecordObjectSet();
            // Volumes are processed in order. An exception on one volume leaves the changes
            // already made to earlier volumes in place.
            foreach (var vol in volumes)
            {
                //Finding the volume object again 
                HashSet<String> fields = new HashSet<string>() { Volume.NAME, Volume.ACCESS_CONTROL_RECORDS };
                Dictionary<string, object> filterVolumeName =
                    new Dictionary<string, object> { 
                        { Volume.ID, vol.Id },
                    };
                // The volume is fetched again by Id, with only its name and access control
                // records, so the checks below see the array's current records rather than the
                // possibly stale list on the passed-in object.
                List<Volume> VolumeObject = RESTClient.GetV1ObjectSetFactory().GetVolumeObjectSet().GetObjectList(fields, filterVolumeName);

                if (VolumeObject.Count == 0)
                {
                    string ErrorMessage =
                    NimbleResourceManager.getFormattedString(((int)MsgID.ErrVolumeNotFound).ToString(),
                        StringHelper.GetVariableName<List<Volume>>(() => VolumeObject),
                        vol.Name);
                    FireInfoLog(new object[] { ErrorMessage });
                    throw new Exception(ErrorMessage);
                }
                //First check if the same or different initiator group is associated to the volume already
                if (VolumeObject[0].AccessControlRecords == null || !VolumeObject[0].AccessControlRecords.Any(acl => acl.InitiatorGroupName.Equals(igroup.Name) && acl.ApplyTo.Equals(AppliesTo)))
                {
                    Alvivia.Common.Logging.Log.Information("Didn't find any initiator matching with given input initiator. ");

                    AccessControlRecord newAccessControlRecord = new AccessControlRecord();
                    newAccessControlRecord.InitiatorGroupId = igroup.Id;
                    newAccessControlRecord.VolId = vol.Id;
                    newAccessControlRecord.ApplyTo = AppliesTo;
                    Boolean retry = false;
                    // The loop body is the single try statement. A successful create breaks out,
                    // and the only continue is the one-time retry after clearing conflicting
                    // records, so the loop runs at most twice.
                    while(true)
                    try
                    {
                        aclOS.CreateObject(newAccessControlRecord);
                        break;
                    }
                    catch (GroupMgmtServerException e)
                    {
                        // Both Conflict codes are handled the same way. With replace, the other
                        // records are cleared and the create is retried; without replace, the
                        // exception propagates.
                        if (e.ContainsError(HttpStatusCode.Conflict, NsError.DiscoveryIgroupInvalidToken) ||
                            e.ContainsError(HttpStatusCode.Conflict, NsError.SM_EEXIST))
                        {
                            if (replace == true)
                            {
                                //These old access controls must be on different initiator group. 
                                //So lets clear the old once
                                foreach (var item in VolumeObject[0].AccessControlRecords)
                                {
                                    // Records on other groups, or on this group with a different
                                    // ApplyTo, are deleted. This uses the snapshot read before the
                                    // create, not a fresh read.
                                    if ((item.InitiatorGroupId != igroup.Id) || !item.ApplyTo.Equals(AppliesTo))
                                        try
                                        {
                                            aclOS.DeleteObject(item.Id);
                                            Log.Information("Deleted InitiatorGroup {0}", item.InitiatorGroupName);
                                        }
                                        catch (GroupMgmtServerException ex)
                                        {
                                            // A record that is already gone counts as deleted. Any
                                            // other delete failure is logged with the group and
                                            // volume names and then rethrown.
                                            if (ex.HTTPStatusCode != HttpStatusCode.NotFound)
                                            {
                                                string ErrorMessage =
                                                    NimbleResourceManager.getFormattedString(((int)MsgID.ErrInitiatorVolumesAssociationFailed).ToString(),
                                                    igroup.Name, VolumeObject[0].Name, ex.Message);
                                                FireInfoLog(new object[] { ErrorMessage });
                                                throw;
                                            }
                                        }
                                }
                                //try again
                                if(retry == false)
                                {
                                    retry = true;
                                    continue;
                                }
                            }
                            throw;
                        }
                        else if (e.ContainsError(HttpStatusCode.Conflict, NsError.AccessControlRecordNotReplicaSafe) && replace == false)
                        {
                            // Ignore error for now
                            break;
                        }
                        throw;
                    }
                }
                // For the volume, if application to All targets ACL was added but now individual targets are added, delete All Targets
                if (VolumeObject[0].AccessControlRecords != null)
                {
                    foreach (var acl in VolumeObject[0].AccessControlRecords)
                    {
                        // A wildcard record is one with no group Id and a group name of "*". Only
                        // the first one found is deleted, and NotFound is treated as success.
                        if (string.IsNullOrEmpty(acl.InitiatorGroupId) && string.Equals(acl.InitiatorGroupName, "*"))
                        {
                            try
                            {
                                aclOS.DeleteObject(acl.Id);
                                Log.Information("Deleted InitiatorGroup {0}", acl.InitiatorGroupName);
                                break;
                            }
                            catch (GroupMgmtServerException ex)
                            {
                                if (ex.HTTPStatusCode != HttpStatusCode.NotFound)
                                {
                                    throw;
                                }                                
                                break;
                            }
                        }
                    }
                }
                // In replace mode, the volume is read again after the create. Any record that is
                // not for this group with this ApplyTo is then removed, so the volume ends up with
                // only the requested record.
                if (replace == true)
                {
                    //Refresh
                    VolumeObject = RESTClient.GetV1ObjectSetFactory().GetVolumeObjectSet().GetObjectList(fields, filterVolumeName);
                    //This Volume alread has initiator group associated. Yet we replace the same.
                    if (VolumeObject.Count == 0)
                    {
                        string ErrorMessage =
                        NimbleResourceManager.getFormattedString(((int)MsgID.ErrVolumeNotFound).ToString(),
                            StringHelper.GetVariableName<List<Volume>>(() => VolumeObject),
                            vol.Name);
                        FireInfoLog(new object[] { ErrorMessage });
                        throw new Exception(ErrorMessage);
                    }
                    if (VolumeObject[0].AccessControlRecords != null)
                    {
                        //These old access controls must be on different initiator group. 
                        //So lets clear the old once
                        foreach (var item in VolumeObject[0].AccessControlRecords)
                        {
                            // This is the same rule as the conflict path above, applied to the
                            // refreshed list. It covers volumes where the create succeeded without
                            // a conflict but other groups were still attached.
                            if ((item.InitiatorGroupId != igroup.Id) || !item.ApplyTo.Equals(AppliesTo))
                                try
                                {
                                    aclOS.DeleteObject(item.Id);
                                    Log.Information("Deleted InitiatorGroup {0}", item.InitiatorGroupName);
                                }
                                catch (GroupMgmtServerException ex)
                                {
                                    if (ex.HTTPStatusCode != HttpStatusCode.NotFound)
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
        /// For a given initiatorgroup, disassociate it from given list of volumes
        /// </summary>
        /// <param name="InitiatorGroupObject"></param>
        /// <param name="VolumesToDisAssociate"></param>
        /// <returns></returns>
        public Dictionary<Volume, Exception> DisassociateInitiatorGroupFromVolumes(InitiatorGroup InitiatorGroupObject, List<Volume> VolumesToDisAssociate)
        {
            // The result maps each failing volume to its exception. An empty dictionary means
            // every matching record was removed or was already gone.
            Dictionary<Volume, Exception> DeassociationResult = new Dictionary<Volume, Exception>();
            if (VolumesToDisAssociate.Count == 0)
                return DeassociationResult;

            AccessControlRecordObjectSet aclOS = RESTClient.GetV1ObjectSetFactory().GetAccessControlRecordObjectSet();
            foreach (var vol in VolumesToDisAssociate)
            {
                // The records on the passed-in volume objects are used as they are, with no fresh
                // read. Callers must supply volumes whose AccessControlRecords field is populated,
                // or nothing is deleted.
                if (vol.AccessControlRecords != null)
                {
                    foreach (var item in vol.AccessControlRecords)
                    {
                        // The match is by group Id, so every record of this group on the volume is
                        // removed, whatever its ApplyTo.
                        if (item.InitiatorGroupId == InitiatorGroupObject.Id)
                        {
                            try
                            {
                                aclOS.DeleteObject(item.Id);
                                Log.Information("Deleted InitiatorGroup {0}", item.InitiatorGroupName);
                            }
                            catch (GroupMgmtServerException e)
                            {
                                //This is to solve an Idenpotent issue 
                                //However it is not available. Don't fail then.
                                if (e.HTTPStatusCode != HttpStatusCode.NotFound)
                                {
                                    // The message text prefers the text of the specific error
                                    // record from the server and falls back to the exception
                                    // message, prefixed with the HTTP status. For example, a
                                    // Conflict would read "Conflict:<error text>".
                                    var error = GetSpecificErrorRecord(e);
                                    //There must be some other issue.
                                    string ErrorMessage =
                                        NimbleResourceManager.getFormattedString(((int)MsgID.ErrInitiatorVolumesDisassociationFailed).ToString(),
                                            InitiatorGroupObject.Name, vol.Name,
                                            e.HTTPStatusCode + ":" + (error != null ? error.Text : e.Message));
                                    FireInfoLog(new object[] { ErrorMessage });
                                    // Failures are collected instead of thrown, so the remaining
                                    // records and volumes are still processed.
                                    DeassociationResult.Add(vol, e);
                                    Log.Error(e);
                                }
                            }
                            catch (Exception e)
                            {
                                string ErrorMessage =
                                        NimbleResourceManager.getFormattedString(((int)MsgID.ErrInitiatorVolumesDisassociationFailed).ToString(),
                                            InitiatorGroupObject.Name, vol.Name, e.Message);
                                FireInfoLog(new object[] { ErrorMessage });
                                DeassociationResult.Add(vol, e);
                                Log.Error(e);
                            }
                        }
                    }
                }
            }
            return DeassociationResult;
        }

        /// <summary>
        /// For a given volume, remove all iggroup that are associated to it
        /// </summary>
        /// <param name="VolumeObject"></param>
        /// <returns></returns>
        public List<string> DeleteInitiatorGroups(Volume VolumeObject)
        {
            // Only the names of records actually deleted by this call are returned. Records
            // already gone, reported as NotFound, are not listed.
            List<string> DeletedIGs = new List<string>();
            AccessControlRecordObjectSet aclOS = RESTClient.GetV1ObjectSetFactory().GetAccessControlRecordObjectSet();
            // A volume whose records are null has nothing to delete, and the method returns an
            // empty list.
            if (VolumeObject.AccessControlRecords != null)
            {
                // Every access control record on the passed-in volume is deleted, whatever its
                // group or ApplyTo. The list is the one on the object as given, not a fresh read.
                foreach (var item in VolumeObject.AccessControlRecords)
                {
                    try
                    {
                        aclOS.DeleteObject(item.Id);
                        Log.Information("Deleted InitiatorGroup {0}", item.InitiatorGroupName);
                        DeletedIGs.Add(item.InitiatorGroupName);
                    }
                    catch (GroupMgmtServerException e)
                    {
                        //This is to solve an Idenpotent issue 
                        //However it is not available. Don't fail then.
                        if (e.HTTPStatusCode != HttpStatusCode.NotFound)
                        {
                            var error = GetSpecificErrorRecord(e);
                            //There must be some other issue.
                            string ErrorMessage =
                                NimbleResourceManager.getFormattedString(((int)MsgID.ErrInitiatorVolumesDisassociationFailed).ToString(),
                                    item.InitiatorGroupName, VolumeObject.Name,
                                    e.HTTPStatusCode + ":" + (error != null ? error.Text : e.Message));
                            FireInfoLog(new object[] { ErrorMessage });
                            Log.Error(e);
                            // The first failure other than NotFound stops the loop. Records
                            // deleted before it stay deleted, and the names collected so far are
                            // lost with the exception.
                            throw;
                        }
                    }
                    catch (Exception e)
                    {
                        string ErrorMessage =
                                NimbleResourceManager.getFormattedString(((int)MsgID.ErrInitiatorVolumesDisassociationFailed).ToString(),
                                    item.InitiatorGroupName, VolumeObject.Name, e.Message);
                        FireInfoLog(new object[] { ErrorMessage });
                        Log.Error(e);
                        throw;
                    }
                }
            }
            return DeletedIGs;
        }
        /// <summary>
        /// TEMP will be the default string in hostname when special characters are present in the name
        /// </summary>
        public static string TEMP = "temp";

        public static bool HasSpecialCharacter(string toCheck)
        {
            // Letters, digits, hyphen and space are the only characters allowed. An empty string
            // matches, so it counts as having no special character, while a null argument makes
            // IsMatch throw ArgumentNullException.
            var regexItem = new Regex("^[a-zA-Z0-9- ]*$");
            if(regexItem.IsMatch(toCheck))
                return false;
            return true;           
        }
        /// <summary>
        /// Creates an initiator group based on an array of Initiators
        /// </summary>
        /// <param name="InitiatorGroupName"></param>
        /// <param name="prot"></param>
        /// <param name="IQNInformations"></param>
        public InitiatorGroup CreateInitiatorGroup(string InitiatorGroupName, NsAccessProtocol prot, List<string> IQNInformations, List<FCHBAInformation> HBAInformations = null, bool ActiveHBAPortsOnly = true)
        {
            // This counts the initiators actually created. It also serves as the numeric suffix of
            // each iSCSI label.
            int iteration = 0;
            string name = InitiatorGroupName;
            string hostName = WindowsHostHelper.CurrentHostName();
            bool isHostNameContainsSpecialChar = HasSpecialCharacter(hostName);
            // A host name with any character outside the allowed set is replaced by TEMP. For
            // example, "web01" stays "web01", but "web_01" becomes "temp".
            string label = (isHostNameContainsSpecialChar) ? RESTInitiatorHelper.TEMP : hostName;
            if (string.IsNullOrEmpty(name))
            {
                // When no name is given, a unique one is built as label-GUID, for example "web01-"
                // followed by a new GUID.
                StringBuilder InitiatorNameBuilder = new StringBuilder(label).Append("-").Append(Guid.NewGuid().ToString());
                name = InitiatorNameBuilder.ToString();
            }

            InitiatorGroup resultInitiatorGroup = null;
            try
            {
                InitiatorGroupObjectSet IGOS = RESTClient.GetV1ObjectSetFactory().GetInitiatorGroupObjectSet();
                InitiatorObjectSet IOS = RESTClient.GetV1ObjectSetFactory().GetInitiatorObjectSet();
                InitiatorGroup IG = new InitiatorGroup
                {
                    AccessProtocol = prot,
                    Name = name,
                };
                // The group is created on the array before any initiator is added. Its returned Id
                // ties each initiator to it.
                resultInitiatorGroup = IGOS.CreateObject(IG);

                if (prot == NsAccessProtocol.ISCSI)
                {
                    // An empty IQN list returns null even though the group has already been
                    // created above. Callers then do not receive that group's Id.
                    if (IQNInformations.Count <= 0)
                    {
                        FireInfoLog(new object[] { 
                            NimbleResourceManager.getFormattedString("Empty IQN list passed in CreateInitiatorGroup. Exiting...") });
                        return null;
                    }

                    foreach (string iqn in IQNInformations)
                    {
                        Initiator initiator = new Initiator
                        {
                            Iqn = iqn,
                            Label = label + iteration.ToString(),
                            AccessProtocol = prot,
                            IpAddress = "*",
                            InitiatorGroupId = resultInitiatorGroup.Id
                        };
                        IOS.CreateObject(initiator);
                        Log.Information("CreateInitiatorGroup {0} adding iSCSI IQN", name, iqn);
                        iteration++;
                    }
                }
                else if (prot == NsAccessProtocol.FC)
                {
                    // The FC path iterates HBAInformations directly, so FC callers must pass a
                    // non-null list.
                    foreach (FCHBAInformation hba in HBAInformations)
                    {
                        // When ActiveHBAPortsOnly is false, every HBA is added. When it is true,
                        // an HBA is skipped if it is inactive or if its HBAStatus is nonzero.
                        // Skipped ports do not count toward iteration.
                        if (ActiveHBAPortsOnly != false)
                        {
                            if (hba.Active != ActiveHBAPortsOnly || hba.HBAStatus != 0)
                            {
                                Log.Information("CreateFCInitiatorGroup {0} ignoring HBA={1} Due to Active Status", name, hba.ToString());
                                continue;
                            }
                        }
                        Initiator initiator = new Initiator
                        {
                            Wwpn = hba.PortWWN,
                            AccessProtocol = prot,
                            InitiatorGroupId = resultInitiatorGroup.Id
                        };
                        IOS.CreateObject(initiator);
                        Log.Information("CreateInitiatorGroup {0} adding FC HBA", name, hba.ToString());
                        iteration++;
                    }
                }
                // A protocol that is neither ISCSI nor FC gives a group with no initiators and a
                // count of zero.
                Log.Information("CreateInitiatorGroup added {0} initiators to initiator group={1}", iteration, name);
            }
            catch (GroupMgmtServerException e)
            {
                // The same message format as elsewhere is used: HTTP status, then the specific
                // error text, or the exception message when no record is found.
                var error = GetSpecificErrorRecord(e);
                FireInfoLog(new object[] {
                        NimbleResourceManager.getFormattedString(((int)MsgID.ErrInitiatorGroupCreationFailed).ToString(),
                            name,  e.HTTPStatusCode+":"+(error!= null? error.Text : e.Message))});
                Log.Error(e);
                throw;
            }
            catch (Exception ex)
            {
                FireInfoLog(new object[] {
                        NimbleResourceManager.getFormattedString(((int)MsgID.ErrInitiatorGroupCreationFailed).ToString(),
                            name,ex.Message) });
                Log.Error(ex);
                throw;
            }
            return resultInitiatorGroup;
        }

        /// <summary>
        /// Delete a given Initiator Group
        /// </summary>
        /// <param name="InitiatorGroup"></param>
        /// <param name="IgnoreErrors"></param>
        public void DeleteInitiatorGroup(InitiatorGroup InitiatorGroup, bool IgnoreErrors = false)
        {
            try
            {
                InitiatorGroupObjectSet IGOS = RESTClient.GetV1ObjectSetFactory().GetInitiatorGroupObjectSet();
                // The group is deleted by Id. Its Name is used only in log and error messages.
                IGOS.DeleteObject(InitiatorGroup.Id);
                Log.Information("Deleted InitiatorGroup {0}", InitiatorGroup.Name);
            }
            catch (GroupMgmtServerException e)
            {
                //This is to solve an Idenpotent issue 
                //However it is not available. Don't fail then.
                if (e.HTTPStatusCode != HttpStatusCode.NotFound)
                {
                    var error = GetSpecificErrorRecord(e);
                    //There must be some other issue.
                    string ErrorMessage =
                        NimbleResourceManager.getFormattedString(((int)MsgID.ErrInitiatorGroupDelFailed).ToString(),
                            InitiatorGroup.Name,
                            e.HTTPStatusCode + ":" + (error != null ? error.Text : e.Message));
                    FireInfoLog(new object[] { ErrorMessage });
                    Log.Error(e);
                    // With IgnoreErrors, any failure is still logged but the call returns
                    // normally, so callers cannot tell whether the group was deleted.
                    if (!IgnoreErrors)
                        throw;
                }
            }
            catch (Exception e)
            {
                // This clause handles failures that are not server replies. It follows the same
                // IgnoreErrors rule as the clause above.
                string ErrorMessage =
                   NimbleResourceManager.getFormattedString(((int)MsgID.ErrInitiatorGroupDelFailed).ToString(),
                       InitiatorGroup.Name, e.Message);
                FireInfoLog(new object[] { ErrorMessage });
                Log.Error(e);
                if (!IgnoreErrors)
                    throw;
            }
        }

        /// <summary>
        /// Copy all Initiator groups from one volume to another
        /// </summary>
        /// <param name="FromVolume"></param>
        /// <param name="ToVolume"></param>
        public void CopyInitiatorGroups(Volume FromVolume, Volume ToVolume)
        {
            List<string> initiatorGroupsAdded = new List<string>();
            AccessControlRecordObjectSet aclObjectSet = RESTClient.GetV1ObjectSetFactory().GetAccessControlRecordObjectSet();
            Boolean ignoreExisting;
            List<Volume> CloneVolumes;

            // Nothing happens when the source volume has no records.
            if ((FromVolume.AccessControlRecords != null) && FromVolume.AccessControlRecords.Count > 0)
            {
                foreach (NsAccessControlRecord AccessControlRecordObject in FromVolume.AccessControlRecords)
                {
                    ignoreExisting = false;
                    if ((ToVolume.AccessControlRecords != null) && (ToVolume.AccessControlRecords.Count > 0))
                    {
                        // A source group counts as already present when the target has any record
                        // with the same group name, whatever its ApplyTo.
                        foreach (NsAccessControlRecord entry in ToVolume.AccessControlRecords)
                        {
                            // The target's record list is the one passed in and is not refreshed
                            // as groups are added.
                            if (AccessControlRecordObject.InitiatorGroupName == entry.InitiatorGroupName)
                            {
                                ignoreExisting = true;
                                break;
                            }
                        }
                    }
                    if (!ignoreExisting)
                    {
                        // Each group is added through AddInitiatorGroupToVolumes on a one-volume
                        // list, without replace and with ApplyTo BOTH. The source record's own
                        // ApplyTo is therefore not carried over. A group name that no longer
                        // exists on the array makes that call throw, which stops the copy.
                        CloneVolumes = new List<Volume>();
                        CloneVolumes.Add(ToVolume);
                        // Does not work to add all initiators on HBAs in one shot -- Use AddInitiatorGroupToVolume()
                        AddInitiatorGroupToVolumes(CloneVolumes, AccessControlRecordObject.InitiatorGroupName, false, NsAccessApplyTo.BOTH);
                    }
                }
            }
        }
    }
}
