using System;
using System.Resources;

namespace MellaTia
{
    /// <summary>
    /// ApplicationMessages enumeration for the HOTFIX monitor event log
    /// </summary>    
    
    public enum HFMON_EvtID : Int32
    {
        /// <summary>
        /// Values are written into the hotfix monitor's event log as event IDs, so changing or
        /// reusing a number changes how existing log entries read; new entries go after 11.
        /// </summary>
        HFMON_OnChanged = 1,
        HFMON_ServiceStarted = 2,
        HFMON_ServiceStopping = 3,
        HFMON_GetHotfixXmlFolderException = 4,
        HFMON_WorkerThreadEntryPointException = 5,
        HFMON_MissingHotfixes = 6,
        HFMON_LastExceptionMessage = 7,
        HFMON_CheckForMissingHotfixesException = 8,
        HFMON_ReceivedRequest = 9,
        HFMON_SupportedDeviceListMissingNimbleServer = 10,
        HFMON_NimbleDynamicDiskDetected = 11,
    } // EvtId

    /// <summary>
    /// ApplicationMessages enumeration for the ISCSI module event log
    /// </summary>    
    public enum ISCSI_MsgID : Int32
    {
        /// <summary>
        /// Starts at 1001 and the rest count up from it, so the values run 1001 to 1009. Inserting
        /// a member mid-list shifts every later ID.
        /// </summary>
        ISCSI_AddingPathForTgt = 1001,
        ISCSI_LoginTgtSucceeded,
        ISCSI_LoginTgtFailed,
        ISCSI_RemovedPath,
        ISCSI_RemovedPathSessionId,
        ISCSI_LogoutTgtFailed,
        ISCSI_LogoutTgtFailedReconn,
        ISCSI_MofNotRegistered,
        /// <summary>
        /// This is 1009. Add new members after it so the earlier IDs keep their numbers.
        /// </summary>
        ISCSI_LoginTgtFailed2,
        LOGIN_LOGOUT_SUCCESS = ISCSI_LoginTgtSucceeded,
        LOGIN_LOGOUT_FAILED = ISCSI_LoginTgtFailed,
        LOGOUT_SUCCESS = ISCSI_RemovedPath,
        LOGOUT_SUCCESS_RECONNECT = ISCSI_RemovedPathSessionId,
        LOGOUT_FAILED = ISCSI_LogoutTgtFailed,
        LOGOUT_FAILED_RECONNET = ISCSI_LogoutTgtFailedReconn,
        E_ISCSI_MOF_COMPILE_OUTDATED_1008 = ISCSI_MofNotRegistered
    } // MsgID

    /// <summary>
    /// ApplicationMessages enumeration for all modules
    /// </summary>    
    public enum MsgID : Int32
    {
        // ApplicationMessages
        Success = 0,
        /// <summary>
        /// Members with no explicit value count on from the previous one. UnknownError is 1 and
        /// each line below adds 1, so inserting or removing a member renumbers everything after it
        /// up to the next explicit value.
        /// </summary>
        UnknownError,
        ErrorIPV6Address,
        ErrorNoTargetMappings,
        GetDiskDevicesError,
        GetNimVolCountMsg,
        GetNWTConfigurationError,
        GetWinVolumeError,
        LogInitializationError,
        MsgNoNimbleDisk,
        SetNWTConfigurationError,
        MsgGetNimbleDisks,
        MsgGetWindowsVolumes,
        MsgRefreshFCTargetMappings,
        ErrorGetNimVol,
        ErrorNoDisk,
        ErrorSetVolFlags,
        ErrorClearVolFlags,
        ErrorOnlineDisk,
        ErrorOfflineDisk,
        ErrorSetReadOnlyDisk,
        ErrorClearReadOnlyDisk,
        ErrorResetSnapInfoDisk,
        SetNimVolumeError,
        ErrorNoActionSpecified,
        ErrorNoWindowsVolumesOnDisk,
        MsgHiddenFlagCleared,
        MsgHiddenFlagSet,
        MsgNoDefDLFlagCleared,
        MsgNoDefDLFlagSet,
        MsgOfflineDiskDone,
        MsgOnlineDiskDone,
        MsgReadOnlyFlagCleared,
        MsgReadOnlyFlagSet,
        MsgResetSnapInfoDone,
        MsgShadowCopyFlagCleared,
        MsgShadowCopyFlagSet,
        ErrorEncryptBuffer,
        ValidateUserFailed,
        ErrorClearSettings,
        ErrorCreatingSubkey,
        ErrorLoggingIntoNimbleGrp,
        ErrorLogoutFromNimbleGroup,
        NimbleConfigurationKeyNotPresent,
        ClearNWTConfigurationFailed,
        InvalidCredentialObject,
        ConfigurationKeyNotPresent,
        GrpMgmtIpListSubkeyNotFound,
        GrpMgmtIpNotFound,
        ClearAllGrpIpSettingWarningMsg,
        ClearGrpIpSettingWarningMsg, 
        ConfirmationMsg, 
        GrpMgmtIpListValueNotFound,
        ErrorRegsitryKeyNotFound,
        ErrorDeleteGrpMgmtIpSetting,
        ErrorDeleteAllGrpMgmtIpSettings,
        ErrorDeletingSubkeyTree,
        DeleteGrpMgmtIpKey,
        ErrorDecryptBuffer,
        ErrorDecryptBufferDifferentWinUser,
        MsgAddAccessPath,
        MsgRemoveAccessPath,
        Error_Setting_Access_Path,
        ErrorQueringAccessPath,
        ErrorRemovingAccessPaths,
        Msg_Warn_ClusterDiskEmptyAccessPath,
        
        /// <summary>
        /// These PowerShell command messages continue the same sequence: PS_ProcessError_MsgFormat
        /// is 66.
        /// </summary>
        PS_ProcessError_MsgFormat,
        PS_GroupMgmtServerException_ErrorMsgFormat,
        PS_GroupMgmtClientException_ErrorMsgFormat,
        PS_New_NimSession_Error,
        PS_Remove_NimSession_Error,
        PS_Get_NimSnapshot_Error,
        PS_Get_NimSnapshotCollection_Error,
        PS_Remove_NimVolume_Error,
    	PS_Disconnect_NimVolume_Error,
        PS_Invoke_CloneNimVolume_Error,
        PS_NWTConfigurationNotFound,
        PS_NWTConfigurationAmbiguous,
        PS_NWTConfigurationNotFoundForGroupMgmtIP,
        PS_NWTConfigurationNotFoundForWindowsUser,
        PS_NWTPasswordDecryptError,
        PS_NWTConfigurationInvalidGroupManagementForWindowsUser,        
        PS_NWTConfigurationInvalidUserNameOrPasswordForWindowsUser,
        PS_NimbleWMIException_ErrorMsgFormat,
        
        PS_Invoke_CloneNimVolume_Error_InputAccessPathAndAssignDriveLetter,
        PS_Invoke_CloneNimVolume_Error_InputAddToClusterAndAddToCSV,
        PS_Invoke_CloneNimVolume_Error_InvalidInitiatorGroup,
        PS_Invoke_CloneNimVolume_Error_InvalidIScsiFavoriteOption,

        /// <summary>
        /// PS_Error_DiskResignature is 88.
        /// </summary>
        PS_Error_DiskResignature,
        PS_Error_Multiple_Partitions_Detected,
        PS_Error_DiskResetSnapshotInfo,
        PS_Invoke_CloneNimVolume_Error_VolumeValidation,
        PS_Error_ResourceAdditionToClusterFailed,
        PS_Invoke_CloneNimVolume_Error_CreateDirectoryFailed,
        PS_Invoke_CloneNimVolume_Warning_Shortage_Of_DriveLetters,
        PS_Invoke_CloneNimVolume_Error_VSS_Related_Operations,
        PS_Invoke_CloneNimVolume_Connection_Finish_Message,
        PS_Invoke_CloneNimVolume_AddToCluster_Message,
        PS_Invoke_CloneNimVolume_Completed_Cluster_Operations_msg,
        PS_Invoke_CloneNimVolume_RollBack_Msg,
        PS_Invoke_CloneNimVolume_Supported_Config_Msg_MBR,
        PS_Invoke_CloneNimVolume_Unsupported_Config_msg_MBR,
        PS_Invoke_CloneNimVolume_Supported_Config_msg_GPT,
        PS_Invoke_CloneNimVolume_Unsupported_Config_msg_GPT,
        PS_Invoke_CloneNimVolume_Error_Volume_Id_missing,
        PS_Invoke_CloneNimVolume_Warning_Disk_With_Unknown_PartitionStyle_Found,
        PS_Invoke_CloneNimVolume_Sleep_Warning,
        PS_Invoke_CloneNimVolume_Initialized_Disk_With_No_Partitions,
        PS_Invoke_CloneNimVolumeCollection_Error,
        PS_Connect_NimVolume_Error_Volume_Already_Connected,
        PS_Invoke_CloneNimVolume_Error_Adding_Cluster_Resource_Failed,
        PS_Invoke_CloneNimVolumeCollection_AppSync_Disabled_VolColl,

    	/// <summary>
    	/// PS_ErrorParam_OneOrMoreMustBeSpecified is 112.
    	/// </summary>
    	PS_ErrorParam_OneOrMoreMustBeSpecified,
    	PS_ErrorParam_ObjectNotFound,
        PS_ErrorParam_ObjectNotFoundInSet,
        PS_ErrorParam_NotValidUnlessAnotherParamIsSpecified,
        PS_ErrorParam_InvalidDateTimeSpecified,
        PS_ErrorParam_InvalidDateTimeFromGreaterThanToSpecified,
        PS_ErrorParam_NimbleVolumeAccessPathNotFound,
        PS_ErrorParam_InvalidMountPoint,
        PS_ErrorParam_MultipleNimbleVolumeGroupMgmtIP,
        PS_ErrorParam_VolumeIsNotConnectedToWindowsHost,
    	PS_ErrorParam_SnapshotValidation,
    	PS_ErrorParam_DoNotConnectValidation,
    	PS_ErrorParam_SnapCollectionValidation,
    	PS_ErrorParam_SnapshotAndVolumeName_Cardinality_mismatch,
    	PS_ErrorParam_VolumeNameNotFound,
    	PS_ErrorParam_AccessPath_Invalid,
    	PS_ErrorParam_AccessPathInvalidForAddToCSV,
    	PS_ErrorParam_HyperVAppObjectQueryNotSupported,
        
        PS_Error_CmdletIncompatibleNimbleGroupVersion,
        PS_Error_CreatingSnapshotForVolume,
        PS_Error_CreatingSnapshotForVolumeCollection,
        PS_Error_OperationReturnedNullResponse,
        PS_Error_CreatingVSSSnapshotForVolumeCollection,
        PS_ErrorParam_InvokeCloneWindows2008R2ClusterParamsNotSupported,

        PS_ErrorParam_ConnectClone_AssignNewSignature_And_ResetVSS_Cant_Coexist,
        PS_ErrorParam_MisMatch_AccessPathLegth_And_InputVolumes,

        /// <summary>
        /// PS_Msg_ValidateValues is 138.
        /// </summary>
        PS_Msg_ValidateValues,
        PS_Msg_Executing_RESTAPI,
        PS_Msg_RESTAPI_Returned_Records,
        PS_Msg_Executing_ValidateValues,
        PS_Msg_Returned_Objects_To_Powershell,
        PS_Msg_Completed,
        PS_Msg_UserCancelled,
        PS_Msg_ErrorActionSetToContinue,
        PS_Msg_Connecting_VolumesToWindowsHost,
        PS_Msg_Discovering_TargetOnWindowsHost,
        PS_Msg_Connecting_TargetOnWindowsHost,
        PS_Msg_DisConnecting_TargetOnWindowsHost,
        PS_Msg_AlreadyConnected_TargetOnWindowsHost,
        PS_Msg_Waiting_for_Volumes_After_Resignature,
        PS_Msg_Done_With_Disk_And_Volume_Operations,
        PS_Msg_Waiting_For_VDS_Service,
        PS_Msg_Ranout_Of_DriveLetters,
        PS_Msg_WhatIf,
        PS_Msg_ProcessingObject,
        /// <summary>
        /// PS_Msg_Last is 157. The name marks the end of this group of progress messages, so
        /// members inserted before it move this value too.
        /// </summary>
        PS_Msg_Last,

        PS_Msg_Error_Disk_VolName_Not_Found,
        
        /// <summary>
        /// Error_EndPointPing is 159 and Error_iSCSI_Last is 162.
        /// </summary>
        Error_EndPointPing,
        Error_iSCSITargetNotFound,
        Error_iSCSI_NoDiscoveryIPCouldbePinged,
        Error_iSCSI_Last,

        /// <summary>
        /// Msg_Deleting_Snapshot_Counts is 163. The count-on numbering continues to the explicit
        /// 207 below.
        /// </summary>
        Msg_Deleting_Snapshot_Counts, 
        Msg_Deleting_Snapshot,
        Msg_Error_Deleting_Snapshot,
        Msg_Deleting_SnapshotCollection,
        Msg_Error_Deleting_SnapshotCollection,
        Msg_CreatingSnapshot,
        Msg_CreatingSnapshotCollection,
        Msg_CreatingSnapshotCollectionWait,
        Msg_Clone_Volume,
        Msg_Delete_Volume,
        Msg_Error_Delete_Volume,
        Msg_Error_Update_Volume,
        Msg_Add_InitiatorGroup,
        Msg_Issue_DiskRescan,
        Msg_Error_No_InitiatorGroup,
        Msg_Error_InitiatorGroup_Not_AssociatedWithVolume,
        Msg_Error_No_Specific_InitiatorGroup,
        Msg_Error_MultipleInitiatorGroup_ForVolume,
        Msg_DiskRescan_Completed,
        Msg_Error_DiskNotFound_After_DiskRescan, 
        Msg_CloningFailed_RollingBack,
        Msg_CouldNot_RollingBack_ManualCleanup,
        Msg_MemoryUsageMessage,
        Msg_Offline_Volumes,
        Msg_Delete_Volumes,       
        Msg_FailedTo_Delete_Volumes,
        Msg_FailedTo_Delete_Snapshots,
        Msg_Disconnect_WindowsVolumes,
        Msg_Error_Disconnect_Volume,
        Msg_FailedTo_Disconnnect_Volumes,
        Msg_Remove_VolumesWarningMsg,
        Msg_PS_Instruction_Manual_Cleanup,
        Msg_DisassociateInitiatorGroup_Volumes,
        Msg_Error_DisassociateInitiatorGroup_Volume,
        Msg_FailedTo_DisassociateInitiatorGroup_Volumes,
        Msg_Warn_UnrestrictedAccess_InitiatorGroup_CannotDisconnect,
        Msg_Validating_WMIConnectivity_To_Host,
        Msg_ExcludingClusterNode,
        Msg_NimbleVolumeInSpecifiedSet_NotConnectedToHost,
        Msg_Error_DeleteClusterResource_Volume,
        Msg_PS_Instruction_Manual_Cleanup_Cluster,      
        Msg_Delete_ClusterDiskResourceVolumes,
        Msg_Error_GetClusterDiskResourceForVolume,
        Msg_Error_DeviceIsBusySuggestion,
        Msg_Disconnect_VolumesWarningMsg,
        /// <summary>
        /// Pinned at 207, so this member and those after it keep their values whatever is inserted
        /// above. A later line is assigned 208 regardless of what comes before.
        /// </summary>
        Msg_Disconnect_Volumes_ClusterWarningMsg=207,
        Msg_Remove_Volumes_ClusterWarningMsg,
        Msg_Cluster_DisabledDueToLocalWindowsUser,
        Msg_Error_Delete_Mountpoint_Directory,
        Msg_Delete_Mountpoint_Directory,

        /// <summary>
        /// PS_MsgConnectingToNimbleGroup is 212.
        /// </summary>
        PS_MsgConnectingToNimbleGroup,
        WMI_Invoke_FailedWithReturnValue,
        PS_Error_iSCSI_CHAP_Volume_NotSupported,
        
        /// <summary>
        /// Msg_Cloned_Volume is 215, and the counting reaches 229 at
        /// Msg_Delete_Snapshot_WarningMsg.
        /// </summary>
        Msg_Cloned_Volume,
        Msg_Error_CreateInitiatorGroup,
        Msg_Error_DeleteInitiatorGroup,
        Msg_Error_NoFCHBAPorts,
        Msg_Error_NoiSCSIIQNs,
        Msg_Error_LocalIGNotCreated,
        Msg_Error_NotCluster,
        Msg_Error_ClusterNotRunningOrInvalidWindowsUser,
        Msg_Error_CannotSnapshot_ReplicaVolume,
        Msg_Error_CannotSnapshot_ReplicaVolumeCollection,
        Msg_Warn_Volume_MultipleInitiatorConnected,
        Msg_FailedTo_RestoreInitiatorGroups,
        Msg_Error_VolumeNotOnline,
        Msg_CloneAll_Database_WarningMsg,
        Msg_Delete_Snapshot_WarningMsg,
        
        /// <summary>
        /// Pinned at 230. The member just above counts to 229, so adding a member above this line
        /// without moving the pin would give two members the value 230.
        /// </summary>
        PS_Msg_ProgressLast=230,

        /// <summary>
        /// Pinned at 231, one past PS_Msg_ProgressLast. The debug messages below run from 232, with
        /// PS_DebugMessage_Last at 235.
        /// </summary>
        PS_ShouldContinueCaptionGeneric = 231,
        PS_DebugMessage_RollingBack,
        PS_DebugMessage_BeforeResignature,
        PS_DebugMessage_BeforeClusterResourceAdd,
        PS_DebugMessage_Last,
                              
        /// <summary>
        /// ErrorMultipleWindowsVolumesOnDisk is 236 and MsgAutoDLAssigned is 240.
        /// </summary>
        ErrorMultipleWindowsVolumesOnDisk,
        ErrorNotEnoughDriveLetters,
        Set_NimVolume_InvalidParameterCombination,
        MsgAccessPathAssigned,        
        MsgAutoDLAssigned,

        /// <summary>
        /// PS_Error_NULL_JobId_AppSync_Snap is 241.
        /// </summary>
        PS_Error_NULL_JobId_AppSync_Snap,
        PS_Error_CmdletIncompatibleNimbleGroupVersionForAppSyncSnap,
        PS_Error_CannotResolveVolumeName,
        PS_Invoke_NimSnapVolumeCollection_Error,
        PS_Invoke_NimSnapVolume_Error,
        PS_Remove_Snapshots_Error,

        /// <summary>
        /// The database command errors are 247 to 250. New messages belong after
        /// PS_Get_NimDatabase_Error so no existing ID moves.
        /// </summary>
        PS_Invoke_NimDatabaseClone_Error,
        PS_Get_NimDatabaseSnapshot_Error,
        PS_Invoke_NimDatabaseSnapshot_Error,
        PS_Get_NimDatabase_Error,
        NewDiskSignatureAssigned,
        DiskReadyOnlyAttributeCleared,
        DriveLetterAssigned,
        DriveHiddenAttributeCleared,
        DriveLetterAutoAssigned,
        MountpointAdded,
        RemovedDriveLetter,
        WMIInvokeError,
        HostNotFoundAuth,
        SS_WMI_DISCONSESION_DiskDeviceBusyError,
        E_131,
        E_132,
        E_134,
        E_169,
        E_170,
        E_172,
        E_173,
        E_174,
        E_215,
        E_241,
        E_243,
        ErrInitiatorGroupNotFound,
        ErrVolumeNotFound,
        ErrInitiatorVolumesAssociationFailed,
        ErrInitiatorVolumesDisassociationFailed,
        ErrInitiatorGroupCreationFailed,
        ErrInitiatorGroupDelFailed
        
        // End of ApplicationMessages
    } // MsgID

    /// <summary>
    /// ApplicationMessages enumeration the NCM module event log
    /// </summary>    
    public enum NCM_MsgID : Int32
    {
        /// <summary>
        /// Counts from 1, giving the values 1 to 5. These IDs overlap the other enums' ranges, so a
        /// number only has meaning together with the log it is written to.
        /// </summary>
        NCM_ChapRemovedForTarget = 1,
        NCM_ChapSetForTarget,
        NCM_GlobalDigestPolicyModified,
        NCM_TargetDigestPolicySet,
        NCM_TargetInheritGlobalDigestPolicySet
    } // MsgID

    /// <summary>
    /// ApplicationMessages enumeration for the NCS module event log
    /// </summary>    
    public enum NCS_EvtID : Int32
    {
        /// <summary>
        /// Values run from 1 for NCS_ReceivedStartReq to 14 for NCS_TargetIpChangeDetected. Append
        /// new events after the last one.
        /// </summary>
        NCS_ReceivedStartReq = 1,
        NCS_ReceivedStopReq,
        NCS_ReceivedShutdownReq,
        NCS_NoNetworkConnectivity,
        NCS_InitiatorPortChange,
        NCS_IscsiPathLimitReached,
        NCS_NoInitiatorPorts,
        NCS_NoHostNicsInVolsSubnet,
        NCS_ArrayModeChange,
        NCS_NdsmNotRunning,
        NCS_DigestPolMismatchFavoriteUpdated,
        NCS_ReceivedPauseReq,
        NCS_ReceivedResumeReq,
        NCS_TargetIpChangeDetected
    } // EvtId

    /// <summary>
    /// ApplicationMessages enumeration for the NWT module event log
    /// </summary>    
    public enum NWT_MsgID : Int32
    {
        /// <summary>
        /// The members use the NCS_ prefix but belong to this enum. Each value must stay equal to
        /// its line position, as the trailing comments state, so add new entries only at the end.
        /// </summary>
        NCS_CurrentNetworkInterfaces = 0,       // Line 0 is Event ID 0
        NCS_IpAddr_OpStatus,                    // Line 1 is Event ID 1
        NCS_HostNicCount,                       // Line 2 is Event ID 2
        NCS_VolDataNicCount,                    // Line 3 is Event Id 3
        NCS_IgnoreIfNwtNotInstalled,            // Line 4 is Event Id 4
        NCS_EnsureNwtInstalled                  // Line 5 is Event Id 5
    } // MsgID 

} // end of namespace MellaTia

// End of Source File
