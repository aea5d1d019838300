/*
 * Assigns fixed Int32 identifiers to the messages and events of several modules through six
 * separate enumerations. There are no methods or state, so the whole content is the mapping of
 * names to numbers. Most members take their value from their position, one more than the member
 * before, so the order of lines is part of that mapping. The ranges are: HFMON_EvtID 1 to 11,
 * ISCSI_MsgID 1001 to 1009 plus alias names, MsgID 0 to 518, NCM_MsgID 1 to 5, NCS_EvtID 1 to 14
 * and NWT_MsgID 0 to 5. The enums are distinct types, so mixing them needs a cast, yet their
 * numbers overlap: value 1 names a member in five of the six, and only ISCSI_MsgID stays clear of
 * all the others.
 */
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
        /// Every member here has an explicit value, so reordering or inserting lines leaves
        /// existing numbers unchanged, and a new member needs its own unused number.
        /// default(HFMON_EvtID) is 0, which names no member, so an uninitialised field of this type
        /// converts to the text "0" rather than a name.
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
        /// <summary>
        /// Highest value in this enum, so 12 is the next free number. The trailing comma is
        /// accepted by the compiler and has no effect on values.
        /// </summary>
        HFMON_NimbleDynamicDiskDetected = 11,
    } // EvtId

    /// <summary>
    /// ApplicationMessages enumeration for the ISCSI module event log
    /// </summary>    
    public enum ISCSI_MsgID : Int32
    {
        /// <summary>
        /// Only this first member is pinned. The following eight count up from it, giving
        /// ISCSI_LoginTgtSucceeded 1002 through ISCSI_LoginTgtFailed2 1009. Inserting a member
        /// anywhere in this run moves every later ISCSI_ value up by one. The aliases below refer
        /// to names rather than numbers, so they follow their targets to the new values.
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
        /// ISCSI_LoginTgtFailed2 is 1009, the only value in this enum that has no second name.
        /// </summary>
        ISCSI_LoginTgtFailed2,
        /// <summary>
        /// From here on, the members add no new values: each one is set equal to an earlier member,
        /// so LOGIN_LOGOUT_SUCCESS is 1002 and LOGOUT_FAILED_RECONNET is 1007. Two names for one
        /// number compare equal and convert to the same int. ToString and Enum.GetName on such a
        /// value may return either name, so code that logs or matches on the text of these members
        /// cannot count on which spelling appears.
        /// </summary>
        LOGIN_LOGOUT_SUCCESS = ISCSI_LoginTgtSucceeded,
        LOGIN_LOGOUT_FAILED = ISCSI_LoginTgtFailed,
        LOGOUT_SUCCESS = ISCSI_RemovedPath,
        LOGOUT_SUCCESS_RECONNECT = ISCSI_RemovedPathSessionId,
        LOGOUT_FAILED = ISCSI_LogoutTgtFailed,
        LOGOUT_FAILED_RECONNET = ISCSI_LogoutTgtFailedReconn,
        /// <summary>
        /// The digits ending this name agree with its value, 1008, which it gets through
        /// ISCSI_MofNotRegistered. A member appended after this line without an explicit value
        /// would take one more than 1008. That is 1009, the same value as ISCSI_LoginTgtFailed2, so
        /// a new distinct ID here needs an explicit number, 1010 being the next free one.
        /// </summary>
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
        /// UnknownError is 1. From here the members count up implicitly, and blank lines and
        /// comment lines add nothing to the count. For example, ErrorNoTargetMappings is 3 and
        /// Msg_Warn_ClusterDiskEmptyAccessPath, which ends this run, is 65.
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
        /// The count continues across the blank line, so PS_ProcessError_MsgFormat is 66 and
        /// PS_NimbleWMIException_ErrorMsgFormat is 83. The gap only groups the source and leaves no
        /// gap in the numbers.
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
        
        /// <summary>
        /// These four take 84 to 87.
        /// </summary>
        PS_Invoke_CloneNimVolume_Error_InputAccessPathAndAssignDriveLetter,
        PS_Invoke_CloneNimVolume_Error_InputAddToClusterAndAddToCSV,
        PS_Invoke_CloneNimVolume_Error_InvalidInitiatorGroup,
        PS_Invoke_CloneNimVolume_Error_InvalidIScsiFavoriteOption,

        /// <summary>
        /// This group runs from 88 to 111, ending at
        /// PS_Invoke_CloneNimVolumeCollection_AppSync_Disabled_VolColl.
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
    	/// This group runs from 112 to 129. Some of its lines are indented with tabs rather than
    	/// spaces, which has no effect on values.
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
        
        /// <summary>
        /// 130 to 135.
        /// </summary>
        PS_Error_CmdletIncompatibleNimbleGroupVersion,
        PS_Error_CreatingSnapshotForVolume,
        PS_Error_CreatingSnapshotForVolumeCollection,
        PS_Error_OperationReturnedNullResponse,
        PS_Error_CreatingVSSSnapshotForVolumeCollection,
        PS_ErrorParam_InvokeCloneWindows2008R2ClusterParamsNotSupported,

        /// <summary>
        /// 136 and 137.
        /// </summary>
        PS_ErrorParam_ConnectClone_AssignNewSignature_And_ResetVSS_Cant_Coexist,
        PS_ErrorParam_MisMatch_AccessPathLegth_And_InputVolumes,

        /// <summary>
        /// The PS_Msg_ run covers 138 to 157, from PS_Msg_ValidateValues to PS_Msg_Last.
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
        /// PS_Msg_Last is 157 and is an ordinary member, not a count.
        /// PS_Msg_Error_Disk_VolName_Not_Found, two lines down, takes 158. A member added between
        /// them would push that one and every member after it up by one, as far as the pinned value
        /// 207.
        /// </summary>
        PS_Msg_Last,

        /// <summary>
        /// 158.
        /// </summary>
        PS_Msg_Error_Disk_VolName_Not_Found,
        
        /// <summary>
        /// 159 to 162, ending at Error_iSCSI_Last.
        /// </summary>
        Error_EndPointPing,
        Error_iSCSITargetNotFound,
        Error_iSCSI_NoDiscoveryIPCouldbePinged,
        Error_iSCSI_Last,

        /// <summary>
        /// This run climbs from 163 to 206 and is the last stretch before the explicit 207. Adding
        /// or removing a member anywhere between the top of MsgID and here changes where the
        /// implicit count ends before that pin.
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
        /// <summary>
        /// Msg_Error_DeviceIsBusySuggestion is 206, reached purely by position.
        /// </summary>
        Msg_Error_DeviceIsBusySuggestion,
        /// <summary>
        /// The explicit 207 equals the value the implicit count would give here, so as the list
        /// stands no number is skipped or repeated. If one member is added above,
        /// Msg_Error_DeviceIsBusySuggestion also becomes 207 and two names share that value. If one
        /// is removed, the members below it drop by one and 206 goes unused.
        /// </summary>
        Msg_Disconnect_Volumes_ClusterWarningMsg=207,
        Msg_Remove_Volumes_ClusterWarningMsg,
        Msg_Cluster_DisabledDueToLocalWindowsUser,
        Msg_Error_Delete_Mountpoint_Directory,
        Msg_Delete_Mountpoint_Directory,

        /// <summary>
        /// 212 to 214.
        /// </summary>
        PS_MsgConnectingToNimbleGroup,
        WMI_Invoke_FailedWithReturnValue,
        PS_Error_iSCSI_CHAP_Volume_NotSupported,
        
        /// <summary>
        /// 215 to 229, ending at Msg_Delete_Snapshot_WarningMsg.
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
        /// Pinned at 230, which is again the value the count would reach after 229. The same rule
        /// holds as at the 207 pin: a change in the number of members between the two pins makes
        /// two names meet at 230 or leaves a gap.
        /// </summary>
        PS_Msg_ProgressLast=230,

        /// <summary>
        /// Pinned at 231, which also matches the implicit count. This is the last explicit value in
        /// MsgID, so every member below it is numbered only by position.
        /// </summary>
        PS_ShouldContinueCaptionGeneric = 231,
        PS_DebugMessage_RollingBack,
        PS_DebugMessage_BeforeResignature,
        PS_DebugMessage_BeforeClusterResourceAdd,
        /// <summary>
        /// PS_DebugMessage_Last is 235.
        /// </summary>
        PS_DebugMessage_Last,
                              
        /// <summary>
        /// 236 to 240.
        /// </summary>
        ErrorMultipleWindowsVolumesOnDisk,
        ErrorNotEnoughDriveLetters,
        Set_NimVolume_InvalidParameterCombination,
        MsgAccessPathAssigned,        
        MsgAutoDLAssigned,

        /// <summary>
        /// 241 to 246.
        /// </summary>
        PS_Error_NULL_JobId_AppSync_Snap,
        PS_Error_CmdletIncompatibleNimbleGroupVersionForAppSyncSnap,
        PS_Error_CannotResolveVolumeName,
        PS_Invoke_NimSnapVolumeCollection_Error,
        PS_Invoke_NimSnapVolume_Error,
        PS_Remove_Snapshots_Error,

        /// <summary>
        /// Starts at 247; the run reaches 277 at ErrInitiatorGroupDelFailed.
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
        /// <summary>
        /// The digits in these E_ names play no part in their values, which come from position:
        /// E_131 is 261 and E_243 is 271.
        /// </summary>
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
        ErrInitiatorGroupDelFailed,
        // 007 AlviviaPowershell
        ADD_IG_TO_CLONED_AND_CONNECT_VOL,
        /// <summary>
        /// The count continues past the comment line, so ADD_IG_TO_CLONED_AND_CONNECT_VOL above is
        /// 278 and this member is 279. From there to msgObjectFound, the names are in ordinal,
        /// case-sensitive order, with upper-case letters before lower-case ones. That is why ADD_
        /// and ALVIVIA_ come before AccessPath. Slotting a new name into that order renumbers every
        /// member after it to the end of the enum, because nothing below carries an explicit value.
        /// </summary>
        ALVIVIA_CONNECT_NO_PARAM_SPECIFIED,
        ALVIVIA_DEVICE_NOT_FOUND_1,
        APP_CONSISTENT_SNAP_NOT_SUPPORTED,
        ARG_MISSING_1,
        AccessPathCountDoesNotMatchNumberOfVolumes,
        AccessPathFailedToCreateNewDirectory,
        AddToClusterOrAddToCSVOptionCoExist,
        AllDBCloneWarning,
        AssignDriveLetterAccessPathOptionCoExist,
        AssignDriveLetterAndAccessPathNotApplicableWhenUsingAddToCSV,
        AssignDriveLetterHostHasInsufficientDriveLetters,
        AssignDriveLetterWarnHostHasInsufficientDriveLettersLeft,
        AssigningInitiatorGroupToVolume,
        AttachAccessPathVolSupportOnlyDiskWithNeverAssignedAnyPartition,
        AttachingClonedVolumesToClusterNodes,
        BAD_CFG_FILE,
        BRING_CLUSTER_RESOURCE_ONLINE_EXCEPTION,
        CANT_PROVIDE_RESET_RESIGNATURE_TOGETHER,
        CLEAR_NWT_FAILED,
        CMDLET_DISCONNECT_NIMVOLUME,
        COMMON_ERR_MSG,
        COMMON_VERBOSE_DELETE_MOUNT_POINT,
        COMMON_VERBOSE_DELETE_VOLUME_CLUSTER_RESOURCE,
        COMMON_VERBOSE_DISASSOCIATE_INITIATORGROUP_ON_ARRAY_OBJECTS,
        COMMON_VERBOSE_DISCONNECT_VOLUME_ANY_ACCESSCONTROLRECORD_FOUND,
        COMMON_VERBOSE_DISCONNECT_VOLUME_INVALID_ACCESSCONTROLRECORD,
        COMMON_VERBOSE_DISCONNECT_VOLUME_MORETHAN_ONE_ACCESSCONTROLRECORD,
        COMMON_VERBOSE_DISCONNECT_VOLUME_NO_MATCHING_ACCESSCONTROLRECORD,
        COMMON_VERBOSE_INVALID_VALUE,
        COMMON_VERBOSE_INVALID_VOLUME_MASK,
        COMMON_VERBOSE_NO_VOLUME_TO_DISCONNECT_LOCALLY,
        COMMON_VERBOSE_VALIDATEINPUT_SUCCESSFUL,
        COMMON_VERBOSE_VOLUME_DELETE_PROCESS_FAILED,
        COMMON_VERBOSE_VOLUME_DELETE_PROCESS_FAILED_ON_CLUSTER,
        COMMON_VERBOSE_VOLUME_DISASSOCIATE_INITIATOR_GROUP_FAILED,
        COMMON_VERBOSE_VOLUME_DISCONNECT_FAILED,
        CONNECT_NIMVOLUME,
        CONNECT_NIMVOLUME_SYNOPSIS,
        CONTINUE,
        CONTINUE_MSG,
        CONTINUE_OP,
        CannotEnumerateDevices,
        CloneAllDatabase,
        Cmdlets_DBClone,
        /// <summary>
        /// Common_progri_This_may_take_some_time is 322. Like every other member of this block, its
        /// value comes only from how many names sort ahead of it.
        /// </summary>
        Common_progri_This_may_take_some_time,
        CouldNotFindMappedVolumeForDiskNumber,
        CrashDebugDoneBulkOperation_DoDiskOperationsInBulk,
        CrashDebugDoneBulkOperation_SetFileSystemLabel,
        CrashDebugDone_EditDiskSignature,
        CrashDebugVolumesAttachedAfterConnect,
        CrashDebugVolumesAttachedBeforeAddingOtherNodes,
        CrashDebugVolumesAttachedBeforeRollback,
        CreatedTempSnapshotForVolume,
        DBDeleteFail,
        DELETE_VOL_CLUSTER_RESOURCES_EXCEPTION,
        DELETE_VOL_CLUSTER_RESOURCE_EXCEPTION,
        DESCR_CMDLET_GET_NIMSNAPSHOT,
        DESCR_CMDLET_REMOVE_NIMVOLUME,
        DISCONNECT_NIMVOLUME,
        DISK_BECOMING_INACCESSIBLE,
        DebugInfoInput,
        DeletingClonedVolumes,
        DisassociateInitiatorGroupfromVolumeFailed,
        DiskHasNoPartitionStyle,
        DiskHasSupportedPartitonConfigStyleGPT,
        DiskHasSupportedPartitonConfigStyleMBR,
        DiskHasUnSupportedPartitonConfigStyleGPT,
        DiskHasUnSupportedPartitonConfigStyleMBR,
        DiskUnSupportedErrorString,
        DoneAttachingClonedVolumesToClusterNodes,
        DotNETMemUsageinMB,
        EITHER_ACCESSPATH_OR_ASSIGN_DRIVE,
        EXECUTE_PROCESS_BEGIN_INFO,
        EXECUTE_PROCESS_END_INFO,
        EmptyListOfDriveLettersOrAccessPath,
        ErrNOSVer4CmdletNotSupported,
        ErrPSParamDateTimeFromAfterTo,
        ErrPSParamDateTimeRange,
        ErrVolHasNoApp,
        ErrorMsgNotFound,
        FAILED_TO_INIT_PS_LOG,
        FOUND_INVALID_CHAR,
        FailedAddingClusterResources,
        FailedDisassociateInitiatorGrpWithVol,
        FailedRemoveSnapshot,
        FailedToDeleteClonedVolumes,
        FailedToDeleteTempSnapshots,
        FailedToDisconnectTheVolumes,
        FailedToRemoveClusterRecourceVolume,
        FailedToResetSnapshotInfoOnClonedDisk,
        GETTING_OBJECT_FROM_ARRAY_1,
        GET_CFG_GENERIC_ERROR,
        GROUP_CONNECT_FAILED,
        GROUP_MGMT_IP_INPUT_ERR,
        GetNimVol_progei_EnumerateNimble,
        GetNimVol_progei_EnumerateWin32NimbleVolumes,
        GetNimVol_progei_EnumerateWin32VolumesMounted,
        INPUT_MULTIARRAY_MSG,
        INPUT_NTOE_PROVIDED_ERROR_MSG,
        INPUT_VALIDATION_ERROR_MSG,
        INPUT_VOL_ACCSS_PATH_ERR1,
        INVALID_COMBINATION_CONNECT_SWITCH,
        INVOKE_NIM_SNAPSHOT_VOLCOLLECTION,
        INVOKE_NIM_SNAPSHOT_VOLUME,
        INVOKE_SINGLE_VOLUME_SNAP_SUCCESS,
        INVOKE_SPECIFIED_2008r2,
        ISCSI_NO_GROUP_PINGABLE,
        ISCSI_NO_PING_RESPONSE,
        InitiatorGroupAccessProtocolShouldBeiSCSI,
        InputWindowsHostToCmdletNotClusterEnabled,
        InternalError,
        InvalidInitiatorGroupName,
        InvalidPathSpecifiedForAccessPath,
        InvokedPSExposeNVolumesSuccessfullyToHost,
        MISSING_SNAP_PARENTVOL,
        NIM_PS_CMDLET_REMOVE_NIM_SNAPSHOT_HELP,
        NIM_PS_COMMON_CONFIRM,
        NIM_PS_COMMON_CONTINUE,
        NIM_PS_COMMON_EXCEPTION_MSG,
        NIM_PS_COMMON_PROCESSING_INPUT,
        NIM_PS_COMMON_VALIDATING_INPUT,
        NIM_PS_DELETE_SNAP_WARNING,
        NIM_PS_SNAPXML_ERR_VOL_SNAP_NAMECOUNT_MISMATCH,
        NOT_DEFINED_MESSAGE,
        NRPG_INTERNAL_SERVER_ERROR,
        NULL_PARAMETER,
        NWT_CLEAR_IP_PROMPT,
        NWT_CLEAR_PROFILE_PROMPT,
        NewVolumeNameNotFound,
        NoFCHBAPortsFoundOnHost,
        No_NVols_Found,
        NoiSCSIInitiatorFoundOnHost,
        NumberOfClonedVolumeToDisconnect,
        OPERATION_CANNOT_BE_UNDONE,
        PSCmdletCompleted,
        PSCmdletStopped,
        PSExceptionContinueFlow,
        PSExceptionInWhatIfMode,
        PSMultiUserGroupMgmtConfigMsg,
        PSPasswordDecryptFailed,
        PSUserMapNotFound,
        PSUserMapNotFoundGroupMgmtIP,
        PS_CMDLET_REMOVE_NIMVOLUME_BEGIN_DELETE,
        PS_CMDLET_REMOVE_NIMVOLUME_DELETE_BASESNAP_INFO,
        PS_CMDLET_REMOVE_NIMVOLUME_DELETE_CONFIRM,
        PS_CMDLET_REMOVE_NIMVOLUME_DELETE_CONFIRM__CLUSTER,
        PS_CMDLET_REMOVE_NIMVOLUME_DELETE_SUMMARY,
        PS_CMDLET_SNAPSHOT_NIMVOLUMEACCESSPATH_ERROR,
        PS_COMMAND_NOT_SUPPORTED_UNDER_NOS_VERSION,
        PS_DB_CLONE_COMMANDLET,
        PS_GETCMDLET_DEMO,
        ParamInputIsInvalid,
        ParamPathFormatIsInvalid,
        PowerShellInvokeCloneFailedDuringDiskSignatureEditAndDeviceEnableDisable,
        PowerShell_InitiatorGroup__NOT_FOUND,
        PsEstablishingConnection,
        PsGeneralClientErrWithMsg,
        PsGroupConnectionFailed,
        PsGroupMgmtClErrMsg,
        PsGroupMgmtSerErrMsg,
        PsSystemErrWithMsg,
        PsUnableToCreateNimSession,
        PsUnauthorized,
        RESULT_ENTRIES_COUNT_FOUND_1,
        RESULT_ENTRIES_COUNT_FOUND_2,
        RollingBackTheOperations,
        SETUP_WIN_NODE_WMI_CLUSTER_STATE_DOWN,
        SETUP_WIN_NODE_WMI_CLUSTER_STATE_UNKNOWN,
        SETUP_WIN_NODE_WMI_INIT,
        SHOULD_PROCESS,
        SNAPCOLL_NOT_FOUND_ERROR_MSG,
        SNAPSHOTNAME_NIMBLEVOLUMENAME,
        SNAP_EXECUTE_VOL_NUM_SNAP_INFO,
        SNAP_INVALID_ATTRIBUTE,
        SPOOL_POWERSHELL_GET_NIMAFGROUP_START,
        SomeOperationsFailedDuringCleanUpForAssignDriveLetter,
        SomeOperationsFailedDuringCleanUpForClusterConnect,
        SuccessfullyConnectedTheGivenVolumesToHost,
        UseForceParameter,
        VALUE_VALIDATION_BEGIN_INFO,
        VERBOSE_NIMBLE_VOLUME_CONNECT_WIN_NODE,
        VERBOSE_NIMBLE_VOLUME_CONNECT_WIN_NODE_GST_SKIP,
        VERBOSE_NIMBLE_VOLUME_DISCONNECT_WIN_NODE,
        VERBOSE_NIMBLE_VOLUME_DISCOVER_TARGET,
        VERBOSE_RESCAN_DISKS,
        VERBOSE_RESCAN_DISKS_COMPLETED,
        VERBOSE_SEARCHING_VOLUME_POOL,
        VERBOSE_SEARCHING_VOLUME_POOL_BEGIN,
        VERBOSE_SEARCHING_VOLUME_POOL_END,
        VERBOSE_SETUP_ISCSI_WINDOWS_NODE,
        VERBOSE_USER_INPUT_ARG_ERROR,
        VERBOSE_USER_INPUT_VOLUMES_ERROR,
        VERBOSE_VOLUME_IS_OFFLINE,
        VOLUME_ALREADY_CONNECTED,
        VOLUME_ALREADY_CONNECTED_TO_HOST,
        VOLUME_COLLECTION_NOT_EXIST,
        VOLUME_NOT_FOUND_ERROR_MSG,
        VOL_DEFLTDRVLTR_NO,
        VOL_DEFLTDRVLTR_YES,
        VOL_HIDDEN,
        VOL_MOUNT_POINT_ASSIGNED_SUCCESS,
        VOL_MOUNT_POINT_SET_SUCCESSFUL,
        VOL_SET_FAILED,
        VOL_SET_RO,
        VOL_SET_RW,
        VOL_SET_SUCCESS,
        VOL_SHADOWCOPY_DSBLD,
        VOL_SHADOWCOPY_ENBLD,
        VOL_SNAPINFO_RESET,
        VOL_VISIBLE,
        VSS_CLONED_SNAPCOLLECTION_SUCCESSFULLY,
        VSS_SNAP_TO_VOL,
        /// <summary>
        /// The VdsFlagClearedBit members are in text order, not numeric order, and take consecutive
        /// values from their position. VdsFlagClearedBit1 is 491, VdsFlagClearedBit1024 is 492 and
        /// VdsFlagClearedBit8 is 501, so no arithmetic on the bit number in a name yields its
        /// member.
        /// </summary>
        VdsFlagClearedBit1,
        VdsFlagClearedBit1024,
        VdsFlagClearedBit128,
        VdsFlagClearedBit16,
        VdsFlagClearedBit2,
        VdsFlagClearedBit256,
        VdsFlagClearedBit32,
        VdsFlagClearedBit4,
        VdsFlagClearedBit512,
        VdsFlagClearedBit64,
        VdsFlagClearedBit8,
        Virtualization_Nimble_Not_Found,
        VolumeCollNotfound,
        VolumeHasNoAccessControlRecordsAndNoInitiatorGroup,
        VolumeToCloneNotFound,
        VolumeWithChapNotSupported,
        WRONG_VARIABLE_VALUE,
        errPSDisconVolFailed,
        errPSNeedAllKindArgument,
        errPSObjectNotFoundErr,
        errPsRemMountPtErr,
        errPsRemVolErr,
        errValCannotNulType,
        /// <summary>
        /// msgObjectFound is 514, the last member of the sorted block.
        /// </summary>
        msgObjectFound,
        // 001 CsharpInterface, 008 MigrateNWT
        CSWRPR_CMDLET_NAME,
        /// <summary>
        /// Numbering carries on past the comment line: CSWRPR_CMDLET_NAME above is 515 and
        /// NOT_CONFIGURED_NWT is 516.
        /// </summary>
        NOT_CONFIGURED_NWT,
        USER_DATA_DOES_NOT_EXIST,
        /// <summary>
        /// Msg_Disconnect_VolumesWarningMsg is 518, the highest MsgID. It is a separate member from
        /// Msg_Disconnect_Volumes_ClusterWarningMsg, which is 207. It has no trailing comma, so one
        /// must be added before another member is appended.
        /// </summary>
        Msg_Disconnect_VolumesWarningMsg
        
        // End of ApplicationMessages
    } // MsgID

    /// <summary>
    /// ApplicationMessages enumeration the NCM module event log
    /// </summary>    
    public enum NCM_MsgID : Int32
    {
        /// <summary>
        /// Values run from 1 at NCM_ChapRemovedForTarget to 5 at
        /// NCM_TargetInheritGlobalDigestPolicySet. These are the same ints as HFMON_OnChanged
        /// through HFMON_GetHotfixXmlFolderException, so once cast to int, nothing tells the two
        /// apart. default(NCM_MsgID) is 0, which names no member.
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
        /// Pinned at 1; the rest follow by position, so NCS_ReceivedShutdownReq is 3 and
        /// NCS_ArrayModeChange is 9. A value of 0 names no member.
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
        /// <summary>
        /// NCS_TargetIpChangeDetected is 14, the highest value here and the end of the implicit
        /// count.
        /// </summary>
        NCS_TargetIpChangeDetected
    } // EvtId

    /// <summary>
    /// ApplicationMessages enumeration for the NWT module event log
    /// </summary>    
    public enum NWT_MsgID : Int32
    {
        /// <summary>
        /// Starting at 0 makes default(NWT_MsgID) equal to NCS_CurrentNetworkInterfaces rather than
        /// an unnamed value. The member names share the NCS_ prefix with NCS_EvtID, but the types
        /// stay separate: NWT_MsgID.NCS_HostNicCount and NCS_EvtID.NCS_ReceivedStopReq are both 2,
        /// yet comparing them needs a cast.
        /// </summary>
        NCS_CurrentNetworkInterfaces = 0,       // Line 0 is Event ID 0
        NCS_IpAddr_OpStatus,                    // Line 1 is Event ID 1
        NCS_HostNicCount,                       // Line 2 is Event ID 2
        NCS_VolDataNicCount,                    // Line 3 is Event Id 3
        NCS_IgnoreIfNwtNotInstalled,            // Line 4 is Event Id 4
        /// <summary>
        /// Only the first member here is pinned, so inserting a member above this line shifts the
        /// ones after it. The trailing line-number notes would then no longer match the values.
        /// </summary>
        NCS_EnsureNwtInstalled                  // Line 5 is Event Id 5
    } // MsgID 

} // end of namespace MellaTia

// End of Source File
