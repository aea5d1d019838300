/*
 * Drives the iSCSI initiator of one host through WMI classes in the storage namespace. It lists
 * initiator port node addresses and target portals, adds and removes portals, refreshes and
 * searches targets, connects, and disconnects sessions. Reads go through the base
 * GetWMIProperties, which takes a namespace, class, ordered property name/type pairs and optional
 * name/value filters, and returns a dictionary whose values are lists of property values in that
 * order. Writes open a ManagementClass or ManagementObject in the Scope that WMIHostNode holds for
 * the namespace, call InvokeMethod with that entry's options, and hand the output to
 * ProcessInvokeMethodReturnValueCode. Exceptions go to ProcessManagementException along with a
 * list of ManagementStatus codes. DisConnect combines GetSessionIdentifiers, RemoveFavorite and
 * DisConnectSession, adding retries.
 */
using System;
using System.Management;
using System.Collections.Generic;
using Alvivia.Common.Logging;
using System.Threading;
using static Alvivia.Common.iSCSI.WindowsBridge;
using MellaTia;

namespace Alvivia.Common.Helpers
{
    public class WMIiSCSIHelper : WMIHelperBase
    {
        /// <summary>
        /// Public, static and writable, so a change made through any code is seen by every
        /// instance.
        /// </summary>
        public static System.UInt16 SendTargetPortNumber = 3260;

        /// <summary>
        /// WMIHostNode is indexed by namespace name to get the Scope and invoke options used for
        /// each WMI call.
        /// </summary>
        public WMIiSCSIHelper(WMIHost WMIHostNode)
            : base(WMIHostNode)
        {
        }

        /// <summary>
        /// Returns the NodeAddress of each MSFT_InitiatorPort instance whose ConnectionType equals
        /// 2, in the order the result dictionary enumerates, or an empty list when none match.
        /// </summary>
        public List<string> GetISCSIIQNs()
        {
            Log.Information("GetISCSISendTargetPortals Host={0}",
                WMIHostNode.Address.DisplayHostName);
            List<string> InitiatorPortAddresses = new List<string>();

            // The order of this list sets the order of the returned values: index 0 is NodeAddress
            // and index 1 is ConnectionType, and the loop below depends on that.
            List<KeyValuePair<string, System.Type>> props = new List<KeyValuePair<string, System.Type>>
            {
                new KeyValuePair<string, System.Type>("NodeAddress", typeof(string)),
                new KeyValuePair<string, System.Type>("ConnectionType", typeof(System.UInt16)),
            };

            Dictionary<int, List<KeyValuePair<string, object>>> DictWMIProps =
                GetWMIProperties(WMIHelperConstants.WMIStorageNamespace,
                "MSFT_InitiatorPort", props, null);

            foreach (KeyValuePair<int, List<KeyValuePair<string, object>>> kvp in DictWMIProps)
            {
                // kvp.key holds the WMI Index value
                // kvp.value holds the list of key/objs representing the values
                List<KeyValuePair<string, object>> WMIPropInstanceList = kvp.Value;

                // The second item is the ConnectionType; keep it when the type is iSCSI (2)
                System.UInt16 connectionType = (System.UInt16)WMIPropInstanceList[1].Value;
                if (connectionType == 2)
                {
                    // index 0 has the node address which is the Address we need
                    InitiatorPortAddresses.Add((String)WMIPropInstanceList[0].Value);
                }
            }
            return InitiatorPortAddresses;
        }

        /// <summary>
        /// Builds one ISCSI_TARGET_PORTAL_INFO for each MSFT_iSCSITargetPortal instance, copying
        /// its address and port number; no filter is passed.
        /// </summary>
        public List<ISCSI_TARGET_PORTAL_INFO> GetISCSISendTargetPortals()
        {
            Log.Information("GetISCSISendTargetPortals Host={0}",
                WMIHostNode.Address.DisplayHostName);
            List<ISCSI_TARGET_PORTAL_INFO> SendTargetPortals = new List<ISCSI_TARGET_PORTAL_INFO>();

            List<KeyValuePair<string, System.Type>> props = new List<KeyValuePair<string, System.Type>>
            {
                new KeyValuePair<string, System.Type>("TargetPortalAddress", typeof(string)),
                new KeyValuePair<string, System.Type>("TargetPortalPortNumber", typeof(System.UInt16)),
            };

            Dictionary<int, List<KeyValuePair<string, object>>> DictWMIProps =
                GetWMIProperties(WMIHelperConstants.WMIStorageNamespace,
                "MSFT_iSCSITargetPortal", props, null);

            foreach (KeyValuePair<int, List<KeyValuePair<string, object>>> kvp in DictWMIProps)
            {
                // kvp.key holds the WMI Index value
                // kvp.value holds the list of key/objs representing the values
                List<KeyValuePair<string, object>> WMIPropInstanceList = kvp.Value;
                ISCSI_TARGET_PORTAL_INFO portalInfo = new ISCSI_TARGET_PORTAL_INFO();
                portalInfo.Address = (string)WMIPropInstanceList[0].Value;
                // The direct cast needs the port value to come back boxed as UInt16; any other
                // boxed type throws InvalidCastException.
                portalInfo.Socket = (System.UInt16)WMIPropInstanceList[1].Value; ;
                SendTargetPortals.Add(portalInfo);
            }
            return SendTargetPortals;
        }

        /// <summary>
        /// Calls the class-level New method of MSFT_iSCSITargetPortal with only TargetPortalAddress
        /// set; every other input of New stays as GetMethodParameters returned it.
        /// </summary>
        public void AddISCSISendTargetPortal(string Address)
        {
            try
            {
                // The using blocks dispose the output, the parameter object and the class object
                // in reverse order of creation, even when InvokeMethod throws.
                using (ManagementClass portalClass = new ManagementClass(
                    WMIHostNode[WMIHelperConstants.WMIStorageNamespace].Scope,
                    new ManagementPath("MSFT_iSCSITargetPortal"), null))
                {
                    // "AddTargetPortal"
                    using (ManagementBaseObject inputParam =
                        portalClass.GetMethodParameters("New"))
                    {
                        inputParam["TargetPortalAddress"] = Address;

                        // The output object is handed to ProcessInvokeMethodReturnValueCode
                        // together with the namespace entry, class, method and address, so the
                        // return code is handled in the shared base code.
                        using (ManagementBaseObject OutParams = portalClass.InvokeMethod("New",
                            inputParam, WMIHostNode[WMIHelperConstants.WMIStorageNamespace].WMIInvokeMethodOptions))
                        {
                            ProcessInvokeMethodReturnValueCode(OutParams,
                                WMIHostNode[WMIHelperConstants.WMIStorageNamespace],
                                null, "WMIiSCSIHelper.AddISCSISendTargetPortal",
                                "MSFT_iSCSITargetPortal", "New",
                                "TargetPortalAddress:" + Address);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // AlreadyExists is the only status passed here; the address goes along as context.
                ProcessManagementException(e,
                    WMIHostNode[WMIHelperConstants.WMIStorageNamespace],
                        new List<ManagementStatus> { ManagementStatus.AlreadyExists },
                        "WMIiSCSIHelper.AddISCSISendTargetPortal",
                        "MSFT_iSCSITargetPortal", "New",
                        "TargetPortalAddress:" + Address);
            }
            // Runs only when no exception leaves the try/catch, so it is logged even after
            // ProcessManagementException returns normally.
            Log.Information("AddISCSISendTargetPortal added IP Address={0} for Host={1}",
                Address,
                WMIHostNode.Address.DisplayHostName);
        }

        /// <summary>
        /// Removes a portal by binding to the instance keyed by TargetPortalAddress and calling
        /// that instance's Remove method.
        /// </summary>
        public void RemoveISCSISendTargetPortal(string Address)
        {
            // Example: an Address of X yields the path
            // MSFT_iSCSITargetPortal.TargetPortalAddress='X'; the same string is also passed on as
            // the class argument for error context.
            string targetPortalInstanceString = "MSFT_iSCSITargetPortal.TargetPortalAddress=" + "'" + Address + "'";
            try
            {
                using (ManagementObject targetPortalInstance = new ManagementObject(
                    WMIHostNode[WMIHelperConstants.WMIStorageNamespace].Scope,
                                    new ManagementPath(targetPortalInstanceString), null))
                {
                    //"RemoveTargetPortal"
                    using (ManagementBaseObject inputParam = targetPortalInstance.GetMethodParameters("Remove"))
                    {
                        inputParam["TargetPortalAddress"] = Address;

                        using (ManagementBaseObject OutParams =
                            targetPortalInstance.InvokeMethod("Remove", inputParam,
                            WMIHostNode[WMIHelperConstants.WMIStorageNamespace].WMIInvokeMethodOptions))
                        {
                            ProcessInvokeMethodReturnValueCode(OutParams,
                                WMIHostNode[WMIHelperConstants.WMIStorageNamespace],
                                null, "WMIiSCSIHelper.RemoveISCSISendTargetPortal",
                                targetPortalInstanceString, "Remove");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // NotFound is passed here, where adding a portal passes AlreadyExists.
                ProcessManagementException(e,
                   WMIHostNode[WMIHelperConstants.WMIStorageNamespace],
                   new List<ManagementStatus> { ManagementStatus.NotFound },
                   "WMIiSCSIHelper.RemoveISCSISendTargetPortal",
                   targetPortalInstanceString, "Remove");
            }
            Log.Information("RemoveISCSISendTargetPortal IP Address={0} for Host={1}",
                Address, WMIHostNode.Address.DisplayHostName);
        }

        /// <summary>
        /// Invokes Update with no input parameters on the MSFT_iSCSITarget path built on the next
        /// line; nothing is returned, and a failure is routed with NotFound.
        /// </summary>
        public void RefreshTargetIQNs()
        {
            string classInstanceString = "MSFT_iSCSITarget.NodeAddress=\'\'";
            try
            {
                using (ManagementObject classInstance = new ManagementObject(
                    WMIHostNode[WMIHelperConstants.WMIStorageNamespace].Scope,
                                    new ManagementPath(classInstanceString), null))
                {
                    using (ManagementBaseObject OutParams = classInstance.InvokeMethod("Update", null,
                        WMIHostNode[WMIHelperConstants.WMIStorageNamespace].WMIInvokeMethodOptions))
                    {
                        ProcessInvokeMethodReturnValueCode(OutParams,
                            WMIHostNode[WMIHelperConstants.WMIStorageNamespace],
                            null, "WMIiSCSIHelper.RefreshTargetIQNs",
                            classInstanceString, "Update");
                    }
                }
            }
            catch (Exception e)
            {
                ProcessManagementException(e,
                   WMIHostNode[WMIHelperConstants.WMIStorageNamespace],
                   new List<ManagementStatus> { ManagementStatus.NotFound },
                   "WMIiSCSIHelper.RefreshTargetIQNs",
                   classInstanceString, "Update");
            }
         }

        /// <summary>
        /// Returns true when at least one MSFT_iSCSITarget has NodeAddress equal to iqn; only the
        /// number of matches is used, not their values.
        /// </summary>
        public bool SearchTargetIQN(string iqn)
        {
            // use a filter and see if object is found, otherwise catch not found
            string className = "MSFT_iSCSITarget";

            List<KeyValuePair<string, System.Type>> propsToGet =
                new List<KeyValuePair<string, System.Type>> { new KeyValuePair<string, System.Type>("NodeAddress", typeof(string)) };

            // Each filter pair is a property name and the value it must equal.
            List<KeyValuePair<string, string>> filter =
                new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("NodeAddress", iqn)
                };

            Dictionary<int, List<KeyValuePair<string, object>>> WMIPropsDict =
                GetWMIProperties(WMIHelperConstants.WMIStorageNamespace,
                className, propsToGet, filter);

            return (WMIPropsDict.Count > 0);
        }

        /// <summary>
        /// Connects to a target through the class-level Connect method of MSFT_iSCSITarget; the
        /// Session and PersistentLoginSession outputs are not read.
        /// </summary>
        public void Connect(string iqn, string InitiatorPortalAddress, string TargetPortalAddress,
                bool IsPersistent, bool IsHeaderDigest, bool IsDataDigest, 
                string ChapUsername, string ChapSecret, bool IsMultipathEnabled)
        {
            string className = "MSFT_iSCSITarget";

            try
            {
                ManagementScope scope = new ManagementScope(WMIHelperConstants.WMIStorageNamespace);
                ManagementPath path = new ManagementPath(className);
                using (ManagementClass iSCSITargetClass = new ManagementClass(
                    WMIHostNode[WMIHelperConstants.WMIStorageNamespace].Scope,
                    new ManagementPath(className), null))
                {
                    using (ManagementBaseObject inputParam = iSCSITargetClass.GetMethodParameters("Connect"))
                    {
                        //HRESULT Connect([in] string NodeAddress,
                        //[in] string InitiatorPortalAddress,
                        //[in] string TargetPortalAddress,
                        //[in] boolean IsPersistent,
                        //[in] boolean IsHeaderDigest,
                        //[in] boolean IsDataDigest,
                        //[in] string ChapUsername,
                        //[in] string ChapSecret,
                        //[in] boolean IsMultipathEnabled,
                        //[out] MSFT_iSCSISession ref Session,
                        //[out] MSFT_iSCSIPersistentLoginSession ref PersistentLoginSession);
                        inputParam["NodeAddress"] = iqn;

                        // The four string inputs are set only when non-empty, so a null or empty
                        // argument leaves that input as GetMethodParameters returned it;
                        // NodeAddress and the four booleans are always set.
                        if (!String.IsNullOrEmpty(InitiatorPortalAddress))
                        {
                            inputParam["InitiatorPortalAddress"] = InitiatorPortalAddress;
                        }

                        if (!String.IsNullOrEmpty(TargetPortalAddress))
                        {
                            inputParam["TargetPortalAddress"] = TargetPortalAddress;
                        }
                        inputParam["IsPersistent"] = IsPersistent;
                        inputParam["IsHeaderDigest"] = IsHeaderDigest;
                        inputParam["IsDataDigest"] = IsDataDigest;

                        if (!String.IsNullOrEmpty(ChapUsername))
                        {
                            inputParam["ChapUsername"] = ChapUsername;
                        }
                        if (!String.IsNullOrEmpty(ChapSecret))
                        {
                            inputParam["ChapSecret"] = ChapSecret;
                        }

                        inputParam["IsMultipathEnabled"] = IsMultipathEnabled;

                        using (ManagementBaseObject OutParams = iSCSITargetClass.InvokeMethod("Connect",
                            inputParam, WMIHostNode[WMIHelperConstants.WMIStorageNamespace].WMIInvokeMethodOptions))
                        {
                            // Check the return value
                            ProcessInvokeMethodReturnValueCode(OutParams,
                                WMIHostNode[WMIHelperConstants.WMIStorageNamespace],
                                null, "WMIiSCSIHelper.Connect", className,
                                "Connect", "iqn:" + iqn);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are routed with NotFound as the status and the iqn as context; whether
                // an exception then leaves Connect depends on ProcessManagementException.
                ProcessManagementException(e, WMIHostNode[WMIHelperConstants.WMIStorageNamespace],
                    new List<ManagementStatus> { ManagementStatus.NotFound },
                    "WMIiSCSIHelper.Connect", className, "Connect", "iqn:" + iqn);
            }
        }

        /// <summary>
        /// Disconnects every session of a target. For each session it can first unregister the
        /// favorite, then retries DisConnectSession. Errors are rethrown at once unless
        /// continueOnError is set; when it is set, the first kept error is thrown at the end.
        /// </summary>
        public void DisConnect(string iqn, bool DeleteFavorite, bool continueOnError, bool IgnoreDiskDeviceBusyError)
        {
            // Holds the first error kept across all sessions when continueOnError is true; later
            // errors are not stored.
            Exception firstException = null;

            // Get list of sessions and perform disconnect.
            List<string> sessionIdentifierList = GetSessionIdentifiers(iqn);
            // Overwritten by each DisConnectSession call, so at the end it reflects only the last
            // attempt on the last session.
            bool isDiskDeviceBusyError = false;
            // With no sessions the loop body never runs and the method returns without error.
            foreach (string SessionIdentifier in sessionIdentifierList)
            {
                if (DeleteFavorite)
                {
                    // need to remove it
                    try
                    {
                        // Unregisters the MSFT_iSCSISession with this identifier; when
                        // continueOnError is true, a failure here still lets the disconnect
                        // attempts that follow run.
                        RemoveFavorite(iqn, SessionIdentifier);
                    }
                    catch (Exception e)
                    {
                        if (!continueOnError)
                        {
                            // Rethrowing here skips the disconnect for this session and for every
                            // later one.
                            throw;
                        }
                        else if (firstException == null)
                        {
                            firstException = e;
                        }
                    }
                }
                // 10 tries @ 5 seconds 
                int maxTries = 10;
                int sleepMs = 5000;
                // Example: if attempt 0 fails and sets firstException, then attempt 1 succeeds,
                // firstException goes back to this snapshot, which is null when no earlier session
                // or favorite removal failed.
                Exception priorException = firstException;
                // tryCount runs from 0 to maxTries inclusive, so each session gets up to 11
                // attempts. After the last failure the loop still sleeps, then moves on to the
                // next session without throwing.
                for (int tryCount = 0; tryCount <= maxTries; tryCount++)
                {
                    try
                    {
                        DisConnectSession(iqn, SessionIdentifier, out isDiskDeviceBusyError);
                        if (sessionIdentifierList.Count > 1)
                        {
                            // We delay 500 ms only when more than one session that was requested
                            // to be disconnected is present
                            Thread.Sleep(500);
                        }
                        // clear anythign that might be set by prior attempt
                        // becase we are trying again and succeeded so this is not an error
                        firstException = priorException;
                        // A successful disconnect clears only errors from earlier attempts on this
                        // session; errors from previous sessions or favorite removal are kept.
                        break;
                    }
                    catch (Exception e)
                    {
                        if (!continueOnError)
                        {
                            // With continueOnError false the first failed attempt is rethrown, so
                            // no retry takes place.
                            throw;
                        }
                        else if (firstException == null)
                        {
                            firstException = e;
                        }
                        Log.Information("DisConnectSession for iqn={0} failed with={1}.  Retry={2}. Max Retry={3}. SleepMs={4}",
                            iqn, e.Message, tryCount, maxTries, sleepMs);
                        // Blocks the calling thread for the full 5000 ms after each failure, so a
                        // session that never disconnects costs about 11 × 5 = 55 seconds.
                        Thread.Sleep(sleepMs);
                    }
                }
            }
            // When IgnoreDiskDeviceBusyError is set and the last DisConnectSession call reported
            // the busy case, the kept error is logged and dropped; otherwise it is thrown.
            if (firstException != null)
            {
                if (IgnoreDiskDeviceBusyError)
                {
                    if (isDiskDeviceBusyError)
                    {
                        Log.Information("Ignoring DisConnectSession error due to Disk Device Busy error for iqn={0}", iqn);
                        return;
                    }
                }
                throw firstException;
            }
        }

        /// <summary>
        /// Disconnects one session by calling Disconnect on the MSFT_iSCSITarget instance keyed by
        /// NodeAddress and passing the session identifier; DiskDeviceBusyError reports whether the
        /// failure had one specific ManagementException form.
        /// </summary>
        public void DisConnectSession(string iqn, string SessionIdentifier, out bool DiskDeviceBusyError)
        {
            string classInstanceString = "MSFT_iSCSITarget" + ".NodeAddress=\'" + iqn + "\'";
            // Assigned first, as C# requires for an out parameter before any return; only the
            // catch below can set it to true.
            DiskDeviceBusyError = false;
            try
            {
                using (ManagementObject classInstance = new ManagementObject(
                    WMIHostNode[WMIHelperConstants.WMIStorageNamespace].Scope,
                                    new ManagementPath(classInstanceString), null))
                {
                    //"Disconnect" 
                    using (ManagementBaseObject inputParam =
                        classInstance.GetMethodParameters("Disconnect"))
                    {
                        inputParam["SessionIdentifier"] = SessionIdentifier;
                        using (ManagementBaseObject OutParams =
                            classInstance.InvokeMethod("Disconnect",
                                inputParam,
                                WMIHostNode[WMIHelperConstants.WMIStorageNamespace].WMIInvokeMethodOptions))
                        {
                            ProcessInvokeMethodReturnValueCode(OutParams,
                                WMIHostNode[WMIHelperConstants.WMIStorageNamespace],
                                null, "WMIiSCSIHelper.DisConnectSession", classInstanceString,
                                "Disconnect", "iqn:" + iqn, "SessionIdentifier:" + SessionIdentifier);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Lets detect the Device Busy error here and translate it to
                // very specific error message that customer can take appropriate
                // action on
                string methodName = "WMIiSCSIHelper.DisConnectSession";
                // Stays null unless the busy case below is recognised; it then decides which
                // status list is passed on.
                List<ManagementStatus> exceptionToIgnore = null;
                if (e is ManagementException)
                {
                    ManagementException mgEx = e as ManagementException;
                    // All three conditions must hold: ErrorCode Failed, no inner exception, and
                    // the exact HResult compared below.
                    if ((mgEx.ErrorCode == ManagementStatus.Failed) &&
                        (mgEx.InnerException == null))
                    {
                        if (mgEx.HResult == -2146233087)
                        {
                            // Let's ignore content not found error because that 
                            // is equivalent to success in this instance
                            exceptionToIgnore = new List<ManagementStatus> { ManagementStatus.NotFound };
                            // Augment tag to indicate disk device busy error
                            string ddbeErrorTag = NimbleResourceManager.getFormattedString(
                                MsgID.SS_WMI_DISCONSESION_DiskDeviceBusyError.ToString());
                            // The resource text is appended after a colon, giving
                            // WMIiSCSIHelper.DisConnectSession:<tag>, and this combined name is
                            // what ProcessManagementException receives.
                            methodName = methodName + ":" + ddbeErrorTag;
                            DiskDeviceBusyError = true;
                        }
                    }
                }
                if (exceptionToIgnore == null)
                {
                    // Any other failure passes both Failed and NotFound, where the busy case
                    // passes only NotFound.
                    exceptionToIgnore = new List<ManagementStatus> { ManagementStatus.Failed, ManagementStatus.NotFound };
                }
                ProcessManagementException(e,
                   WMIHostNode[WMIHelperConstants.WMIStorageNamespace],
                    exceptionToIgnore,
                    methodName, classInstanceString,
                    "Disconnect", "iqn:" + iqn, "SessionIdentifier:" +  SessionIdentifier);
            }
        }

        /// <summary>
        /// Reads IsConnected for the MSFT_iSCSITarget whose NodeAddress equals iqn and returns the
        /// value from the first entry the dictionary enumeration yields; returns false when no
        /// instance matches.
        /// </summary>
        public Boolean IsISCSITargetConnected(string iqn)
        {
            // use a filter and see if object is found, otherwise catch not found
            string className = "MSFT_iSCSITarget";

            List<KeyValuePair<string, System.Type>> propsToGet =
                new List<KeyValuePair<string, System.Type>> { new KeyValuePair<string, Type>("IsConnected", typeof(bool)) };

            List<KeyValuePair<string, string>> filter =
                new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("NodeAddress", iqn)
                };

            Dictionary<int, List<KeyValuePair<string, object>>> WMIPropsDict =
                GetWMIProperties(WMIHelperConstants.WMIStorageNamespace,
                                className, propsToGet, filter);

            foreach (KeyValuePair<int, List<KeyValuePair<string, object>>> kvp in WMIPropsDict)
            {
                // kvp.key holds the WMI Index value
                // kvp.value holds the list of key/objs representing the values
                List<KeyValuePair<string, object>> WMIPropInstanceList = kvp.Value;
                // The direct cast needs IsConnected to come back boxed as bool; a null value
                // throws NullReferenceException.
                Boolean IsConnected = (bool)WMIPropInstanceList[0].Value;

                // Let's use the first one we get!
                return IsConnected;
            }
            return false;
        }
        /// <summary>
        /// Calls Unregister with no input parameters on the MSFT_iSCSISession instance keyed by
        /// SessionIdentifier; iqn is used only in the context strings.
        /// </summary>
        public void RemoveFavorite(string iqn, string SessionIdentifier)
        {
            string classInstanceString = "MSFT_iSCSISession" + ".SessionIdentifier=\'" +
                                            SessionIdentifier + "\'";
            try
            {
                using (ManagementObject classInstance = new ManagementObject(
                    WMIHostNode[WMIHelperConstants.WMIStorageNamespace].Scope,
                                    new ManagementPath(classInstanceString), null))
                {
                    //"Unregister" 
                    using (ManagementBaseObject OutParams = classInstance.InvokeMethod("Unregister", null,
                        WMIHostNode[WMIHelperConstants.WMIStorageNamespace].WMIInvokeMethodOptions))
                    {
                        ProcessInvokeMethodReturnValueCode(OutParams,
                            WMIHostNode[WMIHelperConstants.WMIStorageNamespace],
                            null, "WMIiSCSIHelper.RemoveFavorite", classInstanceString,
                            "Unregister" , "iqn:" + iqn, "SessionIdentifier:" + SessionIdentifier);
                    }
                }
            }
            catch (Exception e)
            {
                // Passes both Failed and NotFound, the same list DisConnectSession uses outside
                // the busy case.
                ProcessManagementException(e,
                   WMIHostNode[WMIHelperConstants.WMIStorageNamespace],
                   new List<ManagementStatus> { ManagementStatus.Failed, ManagementStatus.NotFound },
                   "WMIiSCSIHelper.RemoveFavorite", classInstanceString,
                   "Unregister", "iqn:" + iqn, "SessionIdentifier:" + SessionIdentifier);
            }
        }

        /// <summary>
        /// Lists the SessionIdentifier values of MSFT_iSCSISession instances whose
        /// TargetNodeAddress equals iqn; DisConnect uses this list to pick the sessions it acts on.
        /// </summary>
        public List<string> GetSessionIdentifiers(string iqn)
        {
            // Here we should see if we can do a GetInstances on 
            // a Class name with filter as MSFT_iSCSISession.TargetNodeAddress
            // instead we'll avoid an additional invokemethod and do a SearchTarget
            string className = "MSFT_iSCSISession";

            // outputs
            // List of SessionIdentifiers for the given target node
            List<string> sessionIdentifierList = new List<string>();

            List<KeyValuePair<string, System.Type>> propsToGet =
                new List<KeyValuePair<string, System.Type>> { new KeyValuePair<string, System.Type>("SessionIdentifier", typeof(string)) };

            // We want to list only the session identifier that 
            // belong to the specified iscsi target
            List<KeyValuePair<string, string>> filter =
                new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("TargetNodeAddress", iqn)
                };
            try
            {
                Dictionary<int, List<KeyValuePair<string, object>>> WMIPropsDict =
                    GetWMIProperties(WMIHelperConstants.WMIStorageNamespace,
                    className, propsToGet, filter);

                foreach (KeyValuePair<int, List<KeyValuePair<string, object>>> kvp in WMIPropsDict)
                {
                    // kvp.key holds the WMI Index value
                    // kvp.value holds the list of key/objs representing the values
                    List<KeyValuePair<string, object>> WMIPropInstanceList = kvp.Value;
                    // Should have only one value
                    string sessionIdentifier = (String)WMIPropInstanceList[0].Value;
                    // Null or empty identifiers are skipped, so they never reach RemoveFavorite or
                    // DisConnectSession.
                    if (!String.IsNullOrEmpty(sessionIdentifier))
                    {
                        sessionIdentifierList.Add(sessionIdentifier);
                    }
                }
            }
            catch (Exception e)
            {
                // The bare throw keeps the original stack trace. Because DisConnect calls this
                // outside any try, the failure leaves DisConnect before any session is touched.
                Log.Error("WMIiSCSIHelper.GetSessionIdentifiers failed", e);
                throw;
            }

            return sessionIdentifierList;
        }
    }
}
