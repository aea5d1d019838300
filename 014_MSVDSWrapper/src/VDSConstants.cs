namespace MSVDSWrapper
{
    /// <summary>
    /// Constants of the volume management requests that VDSAdapter.DoWork accepts besides the
    /// VDSOperationType bits.
    /// </summary>
    public static class VDSConstants
    {
        /// <summary>
        /// Volume flags requested by Set-NimVolume. They use the bits above VDSOperationType, so
        /// one mask can carry both kinds.
        /// </summary>
        public enum VolumeMgmtFlags : uint
        {
            Reset_SnapShot_Info = 0x00000800,
            ReadOnly = 0x00001000,
            ReadWrite = 0x00002000,
            No_DefaultDriveLetter = 0x00004000,
            DefaultDriveLetter = 0x00008000,
            ShadowCopyEnabled = 0x00010000,
            ShadowCopyDisabled = 0x00020000,
            Hidden = 0x00040000,
            Visible = 0x00080000,
            Online = 0x00100000,
            Offline = 0x00200000,
            AddorChangeDriveLetter = 0x00400000
        }
    }

    /// <summary>
    /// The VolumeMgmtFlags requests as they are reported back in VDSOperationStatus.
    /// </summary>
    public enum VolumeMgmtOperations : uint
    {
        Nothing_Requested = 0,
        Reset_SnapShot_Info = (uint)VDSConstants.VolumeMgmtFlags.Reset_SnapShot_Info,
        ReadOnly = (uint)VDSConstants.VolumeMgmtFlags.ReadOnly,
        ReadWrite = (uint)VDSConstants.VolumeMgmtFlags.ReadWrite,
        No_DefaultDriveLetter = (uint)VDSConstants.VolumeMgmtFlags.No_DefaultDriveLetter,
        DefaultDriveLetter = (uint)VDSConstants.VolumeMgmtFlags.DefaultDriveLetter,
        ShadowCopyEnabled = (uint)VDSConstants.VolumeMgmtFlags.ShadowCopyEnabled,
        ShadowCopyDisabled = (uint)VDSConstants.VolumeMgmtFlags.ShadowCopyDisabled,
        Hidden = (uint)VDSConstants.VolumeMgmtFlags.Hidden,
        Visible = (uint)VDSConstants.VolumeMgmtFlags.Visible,
        Online = (uint)VDSConstants.VolumeMgmtFlags.Online,
        Offline = (uint)VDSConstants.VolumeMgmtFlags.Offline,
        AddorChangeDriveLetter = (uint)VDSConstants.VolumeMgmtFlags.AddorChangeDriveLetter
    }

    /// <summary>
    /// Status codes returned by the VDSAdapter operations (VDS HRESULT values).
    /// </summary>
    public enum VDSErrorCode : uint
    {
        VDS_SUCCESS = 0,
        VDS_E_NOT_SUPPORTED = 0x80042400,
        VDS_E_OBJECT_NOT_FOUND = 0x80042405
    }

    /// <summary>
    /// MSFT_Disk PartitionStyle values.
    /// </summary>
    public enum StorageCollectionPartitionStyle : ushort
    {
        Unknown = 0,
        MBR = 1,
        GPT = 2
    }
}
