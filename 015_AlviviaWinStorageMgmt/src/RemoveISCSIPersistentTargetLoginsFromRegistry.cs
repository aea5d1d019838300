using Microsoft.Win32;
using Alvivia.Common.Helpers;
using Alvivia.Common.Logging;
using System;

namespace Alvivia.WinStorageMgmt
{
    /// <summary>
    /// RemoveISCSIPersistentTargetLoginsFromRegistry class
    /// </summary>
    public class RemoveISCSIPersistentTargetLoginsFromRegistry
    {      
        // ISCSI_CLASS_ROOT represents the HKLM subkey where each item in the
        // ISCSI initiator class is a subkey. There should be only one
        // subkey, but we'll enumerate them if there are more than one.
        // PERSISTENT_TARGET_KEY is the subkey to be searched. Note this is not
        // a static registry location. Once the ISCSI_CLASS_ROOT subkey has been
        // determined, you have to enumerate the Class{4D36E97B-E325-11CE-BFC1-08002BE10318}
        // class until you find the PersistentTargets subkey.      
        private WMIWindowsNodeAddress WMIHostNode;
        
        // This is fixed only once when the iSCSI initiator is installed into Windows.
        private const string ISCSI_CLASS_ROOT = @"SYSTEM\CurrentControlSet\Control\Class\{4D36E97B-E325-11CE-BFC1-08002BE10318}";
        /// <summary>
        /// Searched for under each subkey of the class root, not at a fixed path.
        /// </summary>
        private const string PERSISTENT_TARGET_KEY = "PersistentTargets";

                /// <summary>
        /// constructor
        /// </summary>
        /// <param name="WMIHostNode"></param>
        public RemoveISCSIPersistentTargetLoginsFromRegistry(WMIWindowsNodeAddress WMIHostNode)
        {
            // Decides whether the registry is read locally or opened on the remote host, and
            // supplies the host name used in error logs.
            this.WMIHostNode = WMIHostNode;
        }

        /// <summary>
        /// RemovePersistentLogins
        /// </summary>
        /// <param name="iqn"></param>
        public int RemovePersistentLogins(String iqn, bool throwErrorOnFail = true)
        {
            // Count of deleted login subkeys, returned to the caller; 0 when no name matched.
            int nRemoved = 0;
            try
            { 
                // Get reference to the PersistentTargets branch. Note that this will
                // fail if the parent key isn't Writeable. You will see this if you 
                // run via xcopy deployment from within Visual Studio, or if you run
                // the non-Administrator entitled user interface program (run as, or
                // click on the Desktop icon with the right mouse button and click
                // on Run As Administrator.
                using (RegistryKey persistentTargetsKey = GetPersistentTargetLoginsRegKeyForTarget())
                {
                    // No PersistentTargets key under any class subkey, or one with no entries,
                    // counts as nothing to remove and returns 0.
                    if (persistentTargetsKey == null || persistentTargetsKey.SubKeyCount == 0) //no need to delete anything as thr is nothign in the key
                    {
                        return nRemoved;
                    }

                    // Iterate through all of the subkeys to see if any match the provided IQN.
                    String[] keyNames = persistentTargetsKey.GetSubKeyNames();

                    foreach (String keyName in keyNames)
                    {
                        // A saved login's key is the IQN itself or the IQN followed by a
                        // character that cannot be part of an iSCSI name.
                        if (Alvivia.Common.iSCSI.PersistentTargetLoginsFromRegistry.IsKeyForTarget(keyName, iqn))
                        {
                            // Delete this subkey
                            Log.Information("Deleting iSCSI Persistent Target registry key={0}", keyName);                           
                            // Passing false means a subkey that has already gone is not an error,
                            // so a second pass deletes nothing and returns 0.
                            persistentTargetsKey.DeleteSubKeyTree(keyName, false);
                            nRemoved++;
                        }
                    }
                }
            } 
            catch (Exception e) 
            {
                Log.Error("RemovePersistentLogin failed for IQN=" + iqn + " with error for Windows host=" + WMIHostNode.DisplayHostName, e);
                // The error is logged and rethrown only when throwErrorOnFail is true; otherwise
                // the count removed so far is returned.
                if (throwErrorOnFail)
                    throw;
            }

            return nRemoved;
        }
        
        /// <summary>
        /// GetPersistentTargetLoginsRegKeyForTarget
        /// </summary>
        /// <returns></returns>
        private RegistryKey GetPersistentTargetLoginsRegKeyForTarget()
        {
            RegistryKey persistentTargetsKey = null;
            RegistryKey regHive              = Registry.LocalMachine;
            try
            {               
                // For a remote host the hive is opened over the remote registry service and must
                // be disposed in the finally block below; the local hive is never disposed.
                if (WMIHostNode.IsLocalHost() == false)
                {                   
                    // Open the root key, where we will discover the name of the subkey to open.
                    // If the firewall or routing has issues getting to the remote machine, this 
                    // may timeout and take awhile to get the current value
                    regHive = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, WMIHostNode.Address);

                }
                // Open the iSCSI initiator class root key.
                using (RegistryKey iSCSIClassRootKey = regHive.OpenSubKey(ISCSI_CLASS_ROOT))
                {
                    // Find the first subkey that holds a PersistentTargets key
                    foreach (String subKeyName in iSCSIClassRootKey.GetSubKeyNames())
                    {
                        // Generate the full path name of the parent key containing the persistent targets key
                        String regKeyName = ISCSI_CLASS_ROOT + @"\" + subKeyName + @"\" + PERSISTENT_TARGET_KEY;
                        // Opened writable because the caller deletes subkeys through this handle,
                        // so it needs write access to the parent key.
                        persistentTargetsKey = regHive.OpenSubKey(regKeyName, true); //open writable
                        // The first class subkey that has a PersistentTargets key wins, and later
                        // subkeys are not searched.
                        if (persistentTargetsKey != null)
                            break;
                    }

                }
            }
            catch (Exception e)
            {
                Log.Error("GetPersistentTargetLoginsRegKeyForTarget failed error for Windows host=" + WMIHostNode.DisplayHostName, e);
                throw;               
            }          
            finally
            {
                // cleanup our remote connection if needed
                if (WMIHostNode.IsLocalHost() == false)
                {
                    // Runs even when a key was found, because the returned subkey handle is
                    // separate from the remote hive handle.
                    regHive.Dispose();
                    regHive = null; // disposed, will garbage collect
                }
            }

            // Null when no class subkey holds PersistentTargets; the caller owns and disposes the
            // returned key.
            return persistentTargetsKey;
        }

    }
}
