namespace MSVDSWrapper
{
    /// <summary>
    /// Disk and volume operations requested from VDSAdapter, ORed together into one mask. Each
    /// operation that succeeds sets its bit in VDSOperationStatus.SuccessfulOperations.
    /// </summary>
    public enum VDSOperationType : uint
    {
        NONE = 0,
        NEW_SIGNATURE_BASIC_DISK = 0x0001,
        CLEAR_READONLY_DISK_OR_VOLUME = 0x0002,
        ASSING_DRIVE_LETTER = 0x0004,
        CLEAR_NOT_VISIBLE = 0x0008,
        AUTO_ASSIGN_DRIVE_LETTER = 0x0010,
        ADD_MOUNT_POINT = 0x0020,
        DELETE_DRIVE_LETTER = 0x0040,
        ENABLE_DEVICE = 0x0080,
        FLUSH_CACHES = 0x0100
    }
}
