// Stand-in for Windows/WMI: the root\Microsoft\Windows\Storage classes of the stand-in host (Windows
// Server 2012 R2 forms): disks, partitions, volumes, the storage settings, the initiator port and the
// iSCSI initiator (target portals, targets, sessions, connections). Methods return the MSFT_* codes
// (0 success, 1 not supported, 4 failed, 5 invalid parameter, 42002 access path in use, 42007 access
// path not valid).
using System.Collections.Generic;
using System.Linq;

namespace System.Management.Host
{
    /// <summary>
    /// Builds the class definitions for disks, partitions, volumes, storage settings, the initiator
    /// port and the iSCSI initiator, and hands them to the host through Register. Each class
    /// projects the shared host state into rows through its Rows function, and its methods change
    /// that same state and return MSFT_* status codes. Rows set an Entity, and the methods read it
    /// back through call.Entity to act on that object. The association classes link rows by
    /// building references with the same key values their target classes list.
    /// </summary>
    internal static class StorageClasses
    {
        private const string NS = HostProvider.Storage;
        private const uint Ok = 0;
        private const uint NotSupported = 1;
        private const uint Failed = 4;
        private const uint InvalidParameter = 5;
        private const uint AccessPathInUse = 42002;
        private const uint AccessPathNotValid = 42007;

        private static readonly PropDef[] None = new PropDef[0];
        private static readonly PropDef[] Extended = { new PropDef("ExtendedStatus", CimType.Object) };

        private static PropDef P(string name, CimType type, bool isArray = false)
        {
            return new PropDef(name, type, isArray);
        }

        public static void Register(List<ClassDef> classes)
        {
            classes.Add(DiskClass());
            classes.Add(PartitionClass());
            classes.Add(VolumeClass());

            ClassDef setting = new ClassDef(NS, "MSFT_StorageSetting").P("NewDiskPolicy", CimType.UInt16).P("ScrubPolicy", CimType.UInt32);
            setting.Rows = s => new[] { new Row { ["NewDiskPolicy"] = s.NewDiskPolicy, ["ScrubPolicy"] = 0u } };
            // The host model is never stale, so a cache refresh has nothing left to read again.
            setting.M("UpdateHostStorageCache", true, None, Extended, call => Ok);
            // Set ignores a ScrubPolicy argument, and ScrubPolicy always reads 0, unlike Windows,
            // which stores the scrub policy it is given.
            setting.M("Set", true, new[] { P("NewDiskPolicy", CimType.UInt16), P("ScrubPolicy", CimType.UInt32) }, Extended, call =>
            {
                if (call.Has("NewDiskPolicy"))
                {
                    ushort policy = (ushort)call.Arg("NewDiskPolicy");
                    if (policy < 1 || policy > 4)
                    {
                        return InvalidParameter;
                    }
                    call.State.NewDiskPolicy = policy;
                }
                return Ok;
            });
            classes.Add(setting);

            ClassDef port = new ClassDef(NS, "MSFT_InitiatorPort", "ObjectId")
                .P("ObjectId", CimType.String).P("InstanceName", CimType.String).P("NodeAddress", CimType.String).P("PortAddress", CimType.String)
                .P("ConnectionType", CimType.UInt16).P("PortType", CimType.UInt16).P("OtherConnectionTypeDescription", CimType.String)
                .P("OperationalStatus", CimType.UInt16, true).P("Description", CimType.String);
            // There is always exactly one fixed iSCSI port row, whatever the host holds, unlike
            // Windows, which lists every initiator port of its adapters, Fibre Channel and SAS
            // included, each with its own status.
            port.Rows = s => new[]
            {
                new Row
                {
                    ["ObjectId"] = @"ROOT/ISCSIPRT\0000_0:ISCSI ANY PORT", ["InstanceName"] = s.Initiator.InstanceName,
                    ["NodeAddress"] = s.Initiator.NodeAddress, ["PortAddress"] = "ISCSI ANY PORT", ["ConnectionType"] = (ushort)2,
                    ["PortType"] = (ushort)3, ["OtherConnectionTypeDescription"] = null, ["OperationalStatus"] = new ushort[] { 2 },
                    ["Description"] = "iSCSI Initiator",
                },
            };
            port.M("SetNodeAddress", false, new[] { P("NodeAddress", CimType.String) }, None, call =>
            {
                string iqn = call.Str("NodeAddress");
                if (string.IsNullOrEmpty(iqn))
                {
                    return InvalidParameter;
                }
                call.State.Initiator.NodeAddress = iqn;
                return Ok;
            });
            classes.Add(port);

            classes.Add(new ClassDef(NS, "MSFT_StorageExtendedStatus")
                .P("Message", CimType.String).P("StatusCode", CimType.UInt32));

            classes.Add(PortalClass());
            classes.Add(TargetClass());
            classes.Add(SessionClass());
            ClassDef connection = new ClassDef(NS, "MSFT_iSCSIConnection", "ConnectionIdentifier")
                .P("ConnectionIdentifier", CimType.String).P("InitiatorAddress", CimType.String).P("InitiatorPortNumber", CimType.UInt32)
                .P("TargetAddress", CimType.String).P("TargetPortNumber", CimType.UInt32);
            connection.Rows = s => s.Sessions.SelectMany(x => x.Connections).Select(c => new Row
            {
                Entity = c,
                ["ConnectionIdentifier"] = c.ConnectionIdentifier, ["InitiatorAddress"] = c.InitiatorAddress,
                ["InitiatorPortNumber"] = c.InitiatorPortNumber, ["TargetAddress"] = c.TargetAddress, ["TargetPortNumber"] = c.TargetPortNumber,
            });
            classes.Add(connection);
            classes.Add(PersistentLoginClass());
            Associations(classes);
        }

        /// <summary>The associations the initiator's objects are navigated through; their
        /// properties are object paths (references).</summary>
        private static void Associations(List<ClassDef> classes)
        {
            ClassDef targetPortal = new ClassDef(NS, "MSFT_iSCSITargetToiSCSITargetPortal", "iSCSITarget", "iSCSITargetPortal")
                .P("iSCSITarget", CimType.Reference).P("iSCSITargetPortal", CimType.Reference);
            targetPortal.Rows = s => s.Targets.SelectMany(t => t.TargetPortals.Select(tp =>
            {
                int colon = tp.LastIndexOf(':');
                Row portal = new Row
                {
                    ["TargetPortalAddress"] = colon > 0 ? tp.Substring(0, colon) : tp,
                    ["TargetPortalPortNumber"] = colon > 0 ? ushort.Parse(tp.Substring(colon + 1)) : (ushort)3260,
                };
                return new Row
                {
                    ["iSCSITarget"] = HostProvider.Reference(NS, "MSFT_iSCSITarget", new Row { ["NodeAddress"] = t.NodeAddress }, s.ComputerName),
                    ["iSCSITargetPortal"] = HostProvider.Reference(NS, "MSFT_iSCSITargetPortal", portal, s.ComputerName),
                };
            }));
            classes.Add(targetPortal);

            ClassDef sessionConnection = new ClassDef(NS, "MSFT_iSCSISessionToiSCSIConnection", "iSCSISession", "iSCSIConnection")
                .P("iSCSISession", CimType.Reference).P("iSCSIConnection", CimType.Reference);
            sessionConnection.Rows = s => s.Sessions.SelectMany(x => x.Connections.Select(c => new Row
            {
                ["iSCSISession"] = HostProvider.Reference(NS, "MSFT_iSCSISession", SessionRow(x), s.ComputerName),
                ["iSCSIConnection"] = HostProvider.Reference(NS, "MSFT_iSCSIConnection", new Row { ["ConnectionIdentifier"] = c.ConnectionIdentifier }, s.ComputerName),
            }));
            classes.Add(sessionConnection);

            // Each session presents the LUNs the array served to it at its login (one disk, several paths).
            ClassDef sessionDisk = new ClassDef(NS, "MSFT_iSCSISessionToDisk", "iSCSISession", "Disk")
                .P("iSCSISession", CimType.Reference).P("Disk", CimType.Reference);
            sessionDisk.Rows = s => s.Sessions.SelectMany(x => s.AttachedDisks
                .Where(d => Iscsi.Presents(x, d))
                .Select(d => new Row
                {
                    ["iSCSISession"] = HostProvider.Reference(NS, "MSFT_iSCSISession", SessionRow(x), s.ComputerName),
                    ["Disk"] = HostProvider.Reference(NS, "MSFT_Disk", DiskRow(d), s.ComputerName),
                }));
            classes.Add(sessionDisk);
        }

        /// <summary>The logins the initiator makes again at start (Connect with IsPersistent).</summary>
        private static ClassDef PersistentLoginClass()
        {
            ClassDef c = new ClassDef(NS, "MSFT_iSCSIPersistentLoginSession", "TargetNodeAddress", "TargetPortalAddress", "TargetPortalPortNumber")
                .P("TargetNodeAddress", CimType.String).P("InitiatorInstanceName", CimType.String).P("InitiatorPortNumber", CimType.UInt32)
                .P("InitiatorPortalAddress", CimType.String).P("TargetPortalAddress", CimType.String).P("TargetPortalPortNumber", CimType.UInt16)
                .P("IsHeaderDigest", CimType.Boolean).P("IsDataDigest", CimType.Boolean).P("IsMultipathEnabled", CimType.Boolean)
                .P("AuthenticationType", CimType.String);
            c.Rows = s => PersistentTargets.List().Select(p => new Row
            {
                Entity = p,
                ["TargetNodeAddress"] = p.TargetNodeAddress, ["InitiatorInstanceName"] = s.Initiator.InstanceName,
                ["InitiatorPortNumber"] = p.InitiatorPortNumber, ["InitiatorPortalAddress"] = p.InitiatorPortalAddress,
                ["TargetPortalAddress"] = p.TargetPortalAddress, ["TargetPortalPortNumber"] = p.TargetPortalPortNumber,
                ["IsHeaderDigest"] = p.IsHeaderDigest, ["IsDataDigest"] = p.IsDataDigest, ["IsMultipathEnabled"] = p.IsMultipathEnabled,
                ["AuthenticationType"] = p.AuthenticationType,
            });
            c.M("Unregister", false, None, None, call =>
            {
                PersistentTargets.Remove(call.Entity<PersistentLogin>());
                return Ok;
            });
            return c;
        }

        internal static string DiskObjectId(Disk d)
        {
            return HostModel.DevicePath(d);
        }

        internal static Row DiskRow(Disk d)
        {
            ulong used = d.Partitions.Count == 0 ? 0 : d.Partitions.Max(p => p.Offset + p.Size);
            bool gpt = d.PartitionStyle == 2;
            bool mbr = d.PartitionStyle == 1;
            // Every disk reports fixed 512-byte logical and 4096-byte physical sectors,
            // HealthStatus 0 and IsClustered false, unlike Windows, which reads these from the
            // device and the cluster service.
            return new Row
            {
                Entity = d,
                ["ObjectId"] = DiskObjectId(d), ["UniqueId"] = d.SerialNumber, ["UniqueIdFormat"] = (ushort)(HostModel.IsArrayDisk(d) ? 3 : 8),
                ["Path"] = HostModel.DevicePath(d), ["Location"] = "Integrated : Adapter " + d.ScsiPort + " : Port 0 : Target " + d.ScsiTargetId + " : LUN " + d.Lun,
                ["FriendlyName"] = HostModel.Model(d), ["Number"] = d.Number, ["SerialNumber"] = d.SerialNumber,
                ["FirmwareVersion"] = d.Revision, ["Manufacturer"] = d.Vendor, ["Model"] = d.Product, ["Size"] = d.Size,
                ["AllocatedSize"] = used, ["LogicalSectorSize"] = 512u, ["PhysicalSectorSize"] = 4096u,
                ["LargestFreeExtent"] = d.PartitionStyle == 0 ? 0UL : (d.Size > used + 1048576 ? d.Size - used - 1048576 : 0UL),
                ["NumberOfPartitions"] = (uint)d.Partitions.Count, ["ProvisioningType"] = (ushort)(HostModel.IsArrayDisk(d) ? 1 : 2),
                ["OperationalStatus"] = new ushort[] { (ushort)(d.IsOffline ? 0xD013 : 0xD010) }, ["HealthStatus"] = (ushort)0,
                ["BusType"] = d.BusType, ["PartitionStyle"] = d.PartitionStyle, ["Signature"] = mbr ? (object)d.Signature : null,
                ["Guid"] = gpt ? d.Guid : null, ["IsOffline"] = d.IsOffline, ["OfflineReason"] = d.IsOffline ? (object)d.OfflineReason : null,
                ["IsReadOnly"] = d.IsReadOnly, ["IsSystem"] = d.IsSystem, ["IsClustered"] = false, ["IsBoot"] = d.IsBoot, ["BootFromDisk"] = d.IsBoot,
            };
        }

        private static ClassDef DiskClass()
        {
            ClassDef c = new ClassDef(NS, "MSFT_Disk", "ObjectId")
                .P("ObjectId", CimType.String).P("UniqueId", CimType.String).P("UniqueIdFormat", CimType.UInt16).P("Path", CimType.String)
                .P("Location", CimType.String).P("FriendlyName", CimType.String).P("Number", CimType.UInt32).P("SerialNumber", CimType.String)
                .P("FirmwareVersion", CimType.String).P("Manufacturer", CimType.String).P("Model", CimType.String).P("Size", CimType.UInt64)
                .P("AllocatedSize", CimType.UInt64).P("LogicalSectorSize", CimType.UInt32).P("PhysicalSectorSize", CimType.UInt32)
                .P("LargestFreeExtent", CimType.UInt64).P("NumberOfPartitions", CimType.UInt32).P("ProvisioningType", CimType.UInt16)
                .P("OperationalStatus", CimType.UInt16, true).P("HealthStatus", CimType.UInt16).P("BusType", CimType.UInt16)
                .P("PartitionStyle", CimType.UInt16).P("Signature", CimType.UInt32).P("Guid", CimType.String).P("IsOffline", CimType.Boolean)
                .P("OfflineReason", CimType.UInt16).P("IsReadOnly", CimType.Boolean).P("IsSystem", CimType.Boolean)
                .P("IsClustered", CimType.Boolean).P("IsBoot", CimType.Boolean).P("BootFromDisk", CimType.Boolean);
            c.Rows = s => s.AttachedDisks.Select(DiskRow);
            c.M("Online", false, None, Extended, call =>
            {
                HostModel.SetOffline(call.Entity<Disk>(), false);
                return Ok;
            });
            c.M("Offline", false, None, Extended, call =>
            {
                Disk d = call.Entity<Disk>();
                if (d.IsBoot || d.IsSystem)
                {
                    return Failed;
                }
                HostModel.SetOffline(d, true);
                return Ok;
            });
            c.M("SetAttributes", false, new[] { P("IsReadOnly", CimType.Boolean), P("Signature", CimType.UInt32), P("Guid", CimType.String) }, Extended, call =>
            {
                Disk d = call.Entity<Disk>();
                if ((call.Has("Signature") && d.PartitionStyle != 1) || (call.Has("Guid") && d.PartitionStyle != 2))
                {
                    return InvalidParameter;
                }
                if (call.Has("Guid"))
                {
                    Guid g;
                    if (!System.Guid.TryParse(call.Str("Guid"), out g))
                    {
                        return InvalidParameter;
                    }
                    d.Guid = "{" + g + "}";
                }
                if (call.Has("Signature"))
                {
                    d.Signature = (uint)call.Arg("Signature");
                }
                if (call.Has("IsReadOnly"))
                {
                    d.IsReadOnly = call.Flag("IsReadOnly");
                    foreach (Partition p in d.Partitions)
                    {
                        p.IsReadOnly = d.IsReadOnly;
                    }
                }
                return Ok;
            });
            c.M("Initialize", false, new[] { P("PartitionStyle", CimType.UInt16) }, Extended, call =>
            {
                Disk d = call.Entity<Disk>();
                ushort style = call.Has("PartitionStyle") ? (ushort)call.Arg("PartitionStyle") : (ushort)2;
                if (d.PartitionStyle != 0 || d.IsOffline || d.IsReadOnly || (style != 1 && style != 2))
                {
                    return d.PartitionStyle != 0 ? NotSupported : InvalidParameter;
                }
                d.PartitionStyle = style;
                if (style == 1)
                {
                    d.Signature = (uint)new Random().Next(1, int.MaxValue);
                }
                else
                {
                    d.Guid = "{" + System.Guid.NewGuid() + "}";
                    // A GPT disk larger than 16 GB gets the 128 MB Microsoft reserved partition.
                    ulong msr = d.Size >= 16UL * 1024 * 1024 * 1024 ? 128UL * 1024 * 1024 : 32UL * 1024 * 1024;
                    d.Partitions.Add(new Partition
                    {
                        PartitionNumber = 1, Offset = 17408, Size = msr, GptType = HostModel.ReservedGpt,
                        Guid = "{" + System.Guid.NewGuid() + "}", IsHidden = true, NoDefaultDriveLetter = true,
                    });
                }
                return Ok;
            });
            PropDef[] createIn =
            {
                P("Size", CimType.UInt64), P("UseMaximumSize", CimType.Boolean), P("Offset", CimType.UInt64), P("Alignment", CimType.UInt32),
                P("DriveLetter", CimType.Char16), P("AssignDriveLetter", CimType.Boolean), P("MbrType", CimType.UInt16), P("GptType", CimType.String),
                P("IsHidden", CimType.Boolean), P("IsActive", CimType.Boolean),
            };
            c.M("CreatePartition", false, createIn, new[] { P("CreatedPartition", CimType.Object), P("ExtendedStatus", CimType.Object) }, call =>
            {
                Disk d = call.Entity<Disk>();
                if (d.PartitionStyle == 0 || d.IsOffline || d.IsReadOnly)
                {
                    return Failed;
                }
                ulong align = 1048576;
                ulong start = d.Partitions.Count == 0 ? align : d.Partitions.Max(p => p.Offset + p.Size);
                start = (start + align - 1) / align * align;
                ulong end = d.Size - 1048576;
                if (start >= end)
                {
                    return Failed;
                }
                ulong size = call.Flag("UseMaximumSize") || !call.Has("Size") ? end - start : (ulong)call.Arg("Size");
                if (size == 0 || start + size > end)
                {
                    return InvalidParameter;
                }
                Partition part = new Partition
                {
                    PartitionNumber = d.Partitions.Count == 0 ? 1 : d.Partitions.Max(p => p.PartitionNumber) + 1,
                    Offset = start,
                    Size = size,
                    GptType = d.PartitionStyle == 2 ? (call.Str("GptType") ?? HostModel.BasicDataGpt) : null,
                    MbrType = d.PartitionStyle == 1 ? (call.Has("MbrType") ? (ushort)call.Arg("MbrType") : (ushort)7) : (ushort)0,
                    Guid = d.PartitionStyle == 2 ? "{" + System.Guid.NewGuid() + "}" : null,
                    IsHidden = call.Flag("IsHidden"),
                    IsActive = call.Flag("IsActive"),
                    Volume = new Volume { VolumeGuid = "{" + System.Guid.NewGuid() + "}" },
                };
                d.Partitions.Add(part);
                if (call.Has("DriveLetter"))
                {
                    char letter = char.ToUpperInvariant((char)call.Arg("DriveLetter"));
                    if (HostModel.UsedLetters(call.State).Contains(letter))
                    {
                        d.Partitions.Remove(part);
                        return AccessPathInUse;
                    }
                    part.AccessPaths.Add(letter + @":\");
                }
                else if (call.Flag("AssignDriveLetter"))
                {
                    char? letter = HostModel.FreeLetter(call.State);
                    if (letter.HasValue)
                    {
                        part.AccessPaths.Add(letter.Value + @":\");
                    }
                }
                call.Out["CreatedPartition"] = HostProvider.Embedded(NS, "MSFT_Partition", PartitionRow(d, part));
                return Ok;
            });
            return c;
        }

        internal static Row PartitionRow(Disk d, Partition p)
        {
            string diskId = DiskObjectId(d);
            char? letter = d.IsOffline ? null : HostModel.DriveLetter(p);
            return new Row
            {
                Entity = p,
                ["ObjectId"] = diskId + ":PR:{" + p.Offset + "}", ["DiskId"] = diskId, ["DiskNumber"] = d.Number,
                ["PartitionNumber"] = p.PartitionNumber, ["DriveLetter"] = letter.HasValue ? (object)letter.Value : null,
                ["AccessPaths"] = d.IsOffline ? null : HostModel.AccessPaths(p), ["Offset"] = p.Offset, ["Size"] = p.Size,
                ["MbrType"] = d.PartitionStyle == 1 ? (object)p.MbrType : null, ["GptType"] = d.PartitionStyle == 2 ? p.GptType : null,
                ["Guid"] = d.PartitionStyle == 2 ? p.Guid : null, ["IsReadOnly"] = p.IsReadOnly || d.IsReadOnly, ["IsOffline"] = d.IsOffline,
                ["IsSystem"] = p.IsSystem, ["IsBoot"] = p.IsBoot, ["IsActive"] = p.IsActive, ["IsHidden"] = p.IsHidden,
                ["IsShadowCopy"] = p.IsShadowCopy, ["NoDefaultDriveLetter"] = p.NoDefaultDriveLetter,
                ["OperationalStatus"] = (ushort)(d.IsOffline ? 4 : 1), ["TransitionState"] = (ushort)1,
            };
        }

        private static Disk DiskOf(HostState s, Partition p)
        {
            return s.AttachedDisks.First(d => d.Partitions.Contains(p));
        }

        private static ClassDef PartitionClass()
        {
            ClassDef c = new ClassDef(NS, "MSFT_Partition", "DiskId", "Offset")
                .P("ObjectId", CimType.String).P("DiskId", CimType.String).P("DiskNumber", CimType.UInt32).P("PartitionNumber", CimType.UInt32)
                .P("DriveLetter", CimType.Char16).P("AccessPaths", CimType.String, true).P("Offset", CimType.UInt64).P("Size", CimType.UInt64)
                .P("MbrType", CimType.UInt16).P("GptType", CimType.String).P("Guid", CimType.String).P("IsReadOnly", CimType.Boolean)
                .P("IsOffline", CimType.Boolean).P("IsSystem", CimType.Boolean).P("IsBoot", CimType.Boolean).P("IsActive", CimType.Boolean)
                .P("IsHidden", CimType.Boolean).P("IsShadowCopy", CimType.Boolean).P("NoDefaultDriveLetter", CimType.Boolean)
                .P("OperationalStatus", CimType.UInt16).P("TransitionState", CimType.UInt16);
            c.Rows = s => s.AttachedDisks.SelectMany(d => d.Partitions.OrderBy(p => p.PartitionNumber).Select(p => PartitionRow(d, p)));
            c.M("AddAccessPath", false, new[] { P("AccessPath", CimType.String), P("AssignDriveLetter", CimType.Boolean) }, Extended, call =>
            {
                Partition p = call.Entity<Partition>();
                Disk d = DiskOf(call.State, p);
                if (d.IsOffline || p.Volume == null)
                {
                    return Failed;
                }
                string path;
                if (call.Flag("AssignDriveLetter"))
                {
                    if (HostModel.DriveLetter(p).HasValue)
                    {
                        return Ok;
                    }
                    char? letter = HostModel.FreeLetter(call.State);
                    if (!letter.HasValue)
                    {
                        return Failed;
                    }
                    path = letter.Value + @":\";
                }
                else
                {
                    string given = call.Str("AccessPath");
                    if (string.IsNullOrWhiteSpace(given) || given.Trim().Length < 2 || given.Trim()[1] != ':')
                    {
                        return AccessPathNotValid;
                    }
                    path = HostModel.NormalizeAccessPath(given);
                    bool isLetter = path.Length == 3;
                    if (isLetter && HostModel.DriveLetter(p).HasValue)
                    {
                        return AccessPathInUse;
                    }
                    bool used = HostModel.MountedPartitions(call.State).Any(o => o.AccessPaths.Any(a => string.Equals(a, path, StringComparison.OrdinalIgnoreCase)));
                    if (used)
                    {
                        return AccessPathInUse;
                    }
                }
                p.AccessPaths.Add(path);
                return Ok;
            });
            c.M("RemoveAccessPath", false, new[] { P("AccessPath", CimType.String) }, Extended, call =>
            {
                Partition p = call.Entity<Partition>();
                string path = HostModel.NormalizeAccessPath(call.Str("AccessPath"));
                string found = p.AccessPaths.FirstOrDefault(a => string.Equals(a, path, StringComparison.OrdinalIgnoreCase));
                if (found == null)
                {
                    return AccessPathNotValid;
                }
                p.AccessPaths.Remove(found);
                return Ok;
            });
            c.M("GetAccessPaths", false, None, new[] { P("AccessPaths", CimType.String, true), P("ExtendedStatus", CimType.Object) }, call =>
            {
                Partition p = call.Entity<Partition>();
                call.Out["AccessPaths"] = DiskOf(call.State, p).IsOffline ? new string[0] : HostModel.AccessPaths(p);
                return Ok;
            });
            PropDef[] attrs =
            {
                P("IsReadOnly", CimType.Boolean), P("NoDefaultDriveLetter", CimType.Boolean), P("IsActive", CimType.Boolean),
                P("IsHidden", CimType.Boolean), P("IsShadowCopy", CimType.Boolean), P("IsDAX", CimType.Boolean),
                P("MbrType", CimType.UInt16), P("GptType", CimType.String),
            };
            c.M("SetAttributes", false, attrs, Extended, call =>
            {
                Partition p = call.Entity<Partition>();
                Disk d = DiskOf(call.State, p);
                if ((call.Has("MbrType") && d.PartitionStyle != 1) || (call.Has("GptType") && d.PartitionStyle != 2) ||
                    (call.Has("IsActive") && d.PartitionStyle != 1) || call.Flag("IsDAX"))
                {
                    return InvalidParameter;
                }
                if (call.Has("IsReadOnly")) p.IsReadOnly = call.Flag("IsReadOnly");
                if (call.Has("NoDefaultDriveLetter")) p.NoDefaultDriveLetter = call.Flag("NoDefaultDriveLetter");
                if (call.Has("IsActive")) p.IsActive = call.Flag("IsActive");
                if (call.Has("IsHidden")) p.IsHidden = call.Flag("IsHidden");
                if (call.Has("IsShadowCopy")) p.IsShadowCopy = call.Flag("IsShadowCopy");
                if (call.Has("MbrType")) p.MbrType = (ushort)call.Arg("MbrType");
                if (call.Has("GptType")) p.GptType = call.Str("GptType");
                return Ok;
            });
            return c;
        }

        internal static Row VolumeRow(HostState s, Partition p)
        {
            Volume v = p.Volume;
            char? letter = HostModel.DriveLetter(p);
            // DriveType 3, HealthStatus 0 and DedupMode 4 are fixed for every volume here, unlike
            // Windows, which reports each volume's actual values.
            return new Row
            {
                Entity = p,
                ["ObjectId"] = HostModel.VolumePath(v), ["UniqueId"] = HostModel.VolumePath(v), ["Path"] = HostModel.VolumePath(v),
                ["DriveLetter"] = letter.HasValue ? (object)letter.Value : null, ["DriveType"] = 3u, ["FileSystem"] = v.FileSystem,
                ["FileSystemLabel"] = v.Label, ["Size"] = string.IsNullOrEmpty(v.FileSystem) ? 0UL : p.Size,
                ["SizeRemaining"] = string.IsNullOrEmpty(v.FileSystem) ? 0UL : v.SizeRemaining, ["HealthStatus"] = (ushort)0, ["DedupMode"] = 4u,
            };
        }

        private static ClassDef VolumeClass()
        {
            ClassDef c = new ClassDef(NS, "MSFT_Volume", "ObjectId")
                .P("ObjectId", CimType.String).P("UniqueId", CimType.String).P("Path", CimType.String).P("DriveLetter", CimType.Char16)
                .P("DriveType", CimType.UInt32).P("FileSystem", CimType.String).P("FileSystemLabel", CimType.String).P("Size", CimType.UInt64)
                .P("SizeRemaining", CimType.UInt64).P("HealthStatus", CimType.UInt16).P("DedupMode", CimType.UInt32);
            c.Rows = s => HostModel.MountedPartitions(s).Select(p => VolumeRow(s, p));
            c.M("SetFileSystemLabel", false, new[] { P("FileSystemLabel", CimType.String) }, Extended, call =>
            {
                Volume v = call.Entity<Partition>().Volume;
                if (string.IsNullOrEmpty(v.FileSystem))
                {
                    return NotSupported;
                }
                string label = call.Str("FileSystemLabel") ?? string.Empty;
                if (label.Length > 32)
                {
                    return InvalidParameter;
                }
                v.Label = label;
                return Ok;
            });
            PropDef[] formatIn =
            {
                P("FileSystem", CimType.String), P("FileSystemLabel", CimType.String), P("AllocationUnitSize", CimType.UInt32),
                P("Full", CimType.Boolean), P("Force", CimType.Boolean), P("Compress", CimType.Boolean),
            };
            // Format writes nothing to the partition, and it ignores AllocationUnitSize, Full,
            // Force and Compress. It sets the free space to the partition size less a fixed 64 MB,
            // whatever the file system is. Windows, by contrast, honours these arguments and
            // reports the space the new file system actually leaves free.
            c.M("Format", false, formatIn, new[] { P("FormattedVolume", CimType.Object), P("ExtendedStatus", CimType.Object) }, call =>
            {
                Partition p = call.Entity<Partition>();
                string fs = call.Str("FileSystem") ?? "NTFS";
                if (!new[] { "NTFS", "ReFS", "FAT32", "FAT", "exFAT" }.Contains(fs, StringComparer.OrdinalIgnoreCase) || p.IsReadOnly)
                {
                    return InvalidParameter;
                }
                Volume v = p.Volume;
                v.FileSystem = fs.ToUpperInvariant() == "REFS" ? "ReFS" : fs.ToUpperInvariant() == "EXFAT" ? "exFAT" : fs.ToUpperInvariant();
                v.Label = call.Str("FileSystemLabel") ?? string.Empty;
                v.SizeRemaining = p.Size - Math.Min(p.Size, 64UL * 1024 * 1024);
                v.SerialNumber = (uint)new Random().Next();
                call.Out["FormattedVolume"] = HostProvider.Embedded(NS, "MSFT_Volume", VolumeRow(call.State, p));
                return Ok;
            });
            return c;
        }

        private static Row PortalRow(TargetPortal p)
        {
            return new Row
            {
                Entity = p,
                ["TargetPortalAddress"] = p.Address, ["TargetPortalPortNumber"] = p.Port, ["InitiatorInstanceName"] = p.InitiatorInstanceName,
                ["InitiatorPortalAddress"] = p.InitiatorPortalAddress, ["IsHeaderDigest"] = p.IsHeaderDigest, ["IsDataDigest"] = p.IsDataDigest,
            };
        }

        private static ClassDef PortalClass()
        {
            ClassDef c = new ClassDef(NS, "MSFT_iSCSITargetPortal", "TargetPortalAddress", "TargetPortalPortNumber")
                .P("TargetPortalAddress", CimType.String).P("TargetPortalPortNumber", CimType.UInt16).P("InitiatorInstanceName", CimType.String)
                .P("InitiatorPortalAddress", CimType.String).P("IsHeaderDigest", CimType.Boolean).P("IsDataDigest", CimType.Boolean);
            c.Rows = s => s.Portals.Select(PortalRow);
            PropDef[] newIn =
            {
                P("TargetPortalAddress", CimType.String), P("TargetPortalPortNumber", CimType.UInt16), P("InitiatorInstanceName", CimType.String),
                P("InitiatorPortalAddress", CimType.String), P("AuthenticationType", CimType.String), P("ChapUsername", CimType.String),
                P("ChapSecret", CimType.String), P("IsHeaderDigest", CimType.Boolean), P("IsDataDigest", CimType.Boolean),
            };
            c.M("New", true, newIn, new[] { P("CreatedTargetPortal", CimType.Object) }, call =>
            {
                string address = call.Str("TargetPortalAddress");
                if (string.IsNullOrEmpty(address))
                {
                    return InvalidParameter;
                }
                ushort port = call.Has("TargetPortalPortNumber") ? (ushort)call.Arg("TargetPortalPortNumber") : (ushort)3260;
                TargetPortal portal = Iscsi.AddPortal(call.State, address, port, call.Str("InitiatorPortalAddress"), call.Flag("IsHeaderDigest"),
                    call.Flag("IsDataDigest"), call.Str("AuthenticationType"), call.Str("ChapUsername"));
                call.Out["CreatedTargetPortal"] = HostProvider.Embedded(NS, "MSFT_iSCSITargetPortal", PortalRow(portal));
                return Ok;
            });
            PropDef[] removeIn =
            {
                P("InitiatorInstanceName", CimType.String), P("InitiatorPortalAddress", CimType.String),
                P("TargetPortalAddress", CimType.String), P("TargetPortalPortNumber", CimType.UInt16),
            };
            c.M("Remove", false, removeIn, None, call =>
            {
                Iscsi.RemovePortal(call.State, call.Entity<TargetPortal>());
                return Ok;
            });
            c.M("Update", false, new[] { P("InitiatorInstanceName", CimType.String), P("InitiatorPortalAddress", CimType.String) }, None, call =>
            {
                TargetPortal p = call.Entity<TargetPortal>();
                Iscsi.AddPortalTargets(call.State, p);
                return Ok;
            });
            return c;
        }

        private static ClassDef TargetClass()
        {
            ClassDef c = new ClassDef(NS, "MSFT_iSCSITarget", "NodeAddress")
                .P("NodeAddress", CimType.String).P("IsConnected", CimType.Boolean).P("IsDiscovered", CimType.Boolean);
            c.Rows = s => s.Targets.Select(t => new Row
            {
                Entity = t,
                ["NodeAddress"] = t.NodeAddress, ["IsConnected"] = Iscsi.IsConnected(s, t.NodeAddress), ["IsDiscovered"] = true,
            });
            PropDef[] connectIn =
            {
                P("NodeAddress", CimType.String), P("TargetPortalAddress", CimType.String), P("TargetPortalPortNumber", CimType.UInt16),
                P("InitiatorInstanceName", CimType.String), P("InitiatorPortalAddress", CimType.String), P("AuthenticationType", CimType.String),
                P("ChapUsername", CimType.String), P("ChapSecret", CimType.String), P("IsPersistent", CimType.Boolean),
                P("IsHeaderDigest", CimType.Boolean), P("IsDataDigest", CimType.Boolean), P("IsMultipathEnabled", CimType.Boolean),
                P("ReportToPnP", CimType.Boolean),
            };
            // Connect never checks ChapSecret and ignores ReportToPnP, so a CHAP login succeeds
            // with any secret. Windows, by contrast, has the target verify the CHAP secret and
            // fails the login on a mismatch.
            c.M("Connect", true, connectIn, new[] { P("CreatedSession", CimType.Object) }, call =>
            {
                string iqn = call.Str("NodeAddress");
                if (string.IsNullOrEmpty(iqn))
                {
                    return InvalidParameter;
                }
                string auth = call.Str("AuthenticationType");
                if (string.IsNullOrEmpty(auth) && call.Has("ChapUsername"))
                {
                    auth = "ONEWAYCHAP";
                }
                IscsiSession session = Iscsi.Login(call.State, iqn, call.Str("TargetPortalAddress"),
                    call.Has("TargetPortalPortNumber") ? (ushort)call.Arg("TargetPortalPortNumber") : (ushort)0, call.Str("InitiatorPortalAddress"),
                    call.Flag("IsPersistent"), call.Flag("IsHeaderDigest"), call.Flag("IsDataDigest"), auth, call.Str("ChapUsername"),
                    call.Flag("IsMultipathEnabled"));
                call.Out["CreatedSession"] = HostProvider.Embedded(NS, "MSFT_iSCSISession", SessionRow(session));
                return Ok;
            });
            c.M("Disconnect", false, new[] { P("SessionIdentifier", CimType.String) }, None, call =>
            {
                IscsiTarget t = call.Entity<IscsiTarget>();
                string id = call.Str("SessionIdentifier");
                List<IscsiSession> sessions = call.State.Sessions.Where(x => string.Equals(x.TargetNodeAddress, t.NodeAddress, StringComparison.OrdinalIgnoreCase) &&
                    (string.IsNullOrEmpty(id) || string.Equals(x.SessionIdentifier, id, StringComparison.OrdinalIgnoreCase))).ToList();
                if (sessions.Count == 0)
                {
                    throw new ManagementException(ManagementStatus.NotFound, "The session does not exist.");
                }
                foreach (IscsiSession x in sessions)
                {
                    Iscsi.Logout(call.State, x);
                }
                return Ok;
            });
            // Update refreshes the targets of every portal; it acts on the class, so any path will do.
            c.M("Update", true, None, None, call =>
            {
                Iscsi.Refresh(call.State);
                return Ok;
            });
            return c;
        }

        internal static Row SessionRow(IscsiSession x)
        {
            return new Row
            {
                Entity = x,
                ["SessionIdentifier"] = x.SessionIdentifier, ["InitiatorSideIdentifier"] = x.InitiatorSideIdentifier,
                ["TargetSideIdentifier"] = x.TargetSideIdentifier, ["TargetNodeAddress"] = x.TargetNodeAddress,
                ["InitiatorInstanceName"] = x.InitiatorInstanceName, ["InitiatorNodeAddress"] = null, ["InitiatorPortalAddress"] = x.InitiatorPortalAddress,
                ["IsConnected"] = true, ["IsDiscovered"] = true, ["IsPersistent"] = x.IsPersistent, ["IsHeaderDigest"] = x.IsHeaderDigest,
                ["IsDataDigest"] = x.IsDataDigest, ["AuthenticationType"] = x.AuthenticationType, ["NumberOfConnections"] = (uint)x.Connections.Count,
                ["TargetPortalAddress"] = x.TargetPortalAddress, ["TargetPortalPortNumber"] = x.TargetPortalPortNumber,
            };
        }

        private static ClassDef SessionClass()
        {
            ClassDef c = new ClassDef(NS, "MSFT_iSCSISession", "SessionIdentifier")
                .P("SessionIdentifier", CimType.String).P("InitiatorSideIdentifier", CimType.String).P("TargetSideIdentifier", CimType.String)
                .P("TargetNodeAddress", CimType.String).P("InitiatorInstanceName", CimType.String).P("InitiatorNodeAddress", CimType.String)
                .P("InitiatorPortalAddress", CimType.String).P("IsConnected", CimType.Boolean).P("IsDiscovered", CimType.Boolean)
                .P("IsPersistent", CimType.Boolean).P("IsHeaderDigest", CimType.Boolean).P("IsDataDigest", CimType.Boolean)
                .P("AuthenticationType", CimType.String).P("NumberOfConnections", CimType.UInt32)
                .P("TargetPortalAddress", CimType.String).P("TargetPortalPortNumber", CimType.UInt16);
            c.Rows = s =>
            {
                List<PersistentLogin> logins = PersistentTargets.List();
                return s.Sessions.Select(x =>
                {
                    Row r = SessionRow(x);
                    r["InitiatorNodeAddress"] = s.Initiator.NodeAddress;
                    r["IsPersistent"] = logins.Any(p => Iscsi.SameLogin(p, x));
                    return r;
                });
            };
            c.M("Register", false, new[] { P("IsMultipathEnabled", CimType.Boolean), P("ChapUsername", CimType.String), P("ChapSecret", CimType.String) }, None, call =>
            {
                IscsiSession x = call.Entity<IscsiSession>();
                if (call.Has("IsMultipathEnabled"))
                {
                    x.IsMultipathEnabled = call.Flag("IsMultipathEnabled");
                }
                Iscsi.AddPersistentLogin(call.State, x);
                return Ok;
            });
            c.M("Unregister", false, None, None, call =>
            {
                IscsiSession x = call.Entity<IscsiSession>();
                if (!Iscsi.RemovePersistentLogin(call.State, x))
                {
                    throw new ManagementException(ManagementStatus.NotFound, "The persistent login does not exist.");
                }
                return Ok;
            });
            return c;
        }
    }
}
