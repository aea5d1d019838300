// Stand-in for Windows/WMI: the root\cimv2 classes of the stand-in host (operating system, server
// features, services, disk drives, PnP devices, volumes, logical disks), with Windows' documented
// property names and CIM types, read from the host state and changed by their methods.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace System.Management.Host
{
    internal static class CimV2Classes
    {
        private const string NS = HostProvider.CimV2;
        private static readonly PropDef[] None = new PropDef[0];

        public static void Register(List<ClassDef> classes)
        {
            classes.Add(new ClassDef(NS, "Win32_OperatingSystem", "Name")
                .P("Name", CimType.String).P("Caption", CimType.String).P("Version", CimType.String).P("BuildNumber", CimType.String)
                .P("ProductType", CimType.UInt32).P("OSType", CimType.UInt16).P("OSArchitecture", CimType.String)
                .P("CSName", CimType.String).P("SystemDirectory", CimType.String).P("WindowsDirectory", CimType.String)
                .P("SystemDrive", CimType.String).P("ServicePackMajorVersion", CimType.UInt16).P("ServicePackMinorVersion", CimType.UInt16)
                .P("CSDVersion", CimType.String).P("OperatingSystemSKU", CimType.UInt32).P("LastBootUpTime", CimType.DateTime)
                .P("Manufacturer", CimType.String));
            Def("Win32_OperatingSystem").Rows = s => new[] { OsRow(s) };

            classes.Add(new ClassDef(NS, "Win32_ComputerSystem", "Name")
                .P("Name", CimType.String).P("DNSHostName", CimType.String).P("Domain", CimType.String).P("PartOfDomain", CimType.Boolean)
                .P("Workgroup", CimType.String).P("Manufacturer", CimType.String).P("Model", CimType.String).P("DomainRole", CimType.UInt16));
            Def("Win32_ComputerSystem").Rows = s => new[]
            {
                new Row
                {
                    { "Name", s.ComputerName }, { "DNSHostName", s.ComputerName.ToLowerInvariant() }, { "Domain", s.Domain },
                    { "PartOfDomain", false }, { "Workgroup", s.Domain }, { "Manufacturer", "Alvivia stand-in" },
                    { "Model", "Windows host stand-in" }, { "DomainRole", (ushort)2 },
                },
            };

            classes.Add(new ClassDef(NS, "Win32_ServerFeature", "ID")
                .P("ID", CimType.UInt32).P("ParentID", CimType.UInt32).P("Name", CimType.String));
            Def("Win32_ServerFeature").Rows = s => s.ServerFeatures.Select(f => new Row { Entity = f, ["ID"] = f.ID, ["ParentID"] = f.ParentID, ["Name"] = f.Name });

            classes.Add(ServiceClass());
            classes.Add(DiskDriveClass());
            classes.Add(PnpEntityClass());
            classes.Add(VolumeClass());
            classes.Add(new ClassDef(NS, "Win32_LogicalDisk", "DeviceID")
                .P("DeviceID", CimType.String).P("Caption", CimType.String).P("Name", CimType.String).P("DriveType", CimType.UInt32)
                .P("MediaType", CimType.UInt32).P("FileSystem", CimType.String).P("Size", CimType.UInt64).P("FreeSpace", CimType.UInt64)
                .P("VolumeName", CimType.String).P("VolumeSerialNumber", CimType.String).P("ProviderName", CimType.String));
            Def("Win32_LogicalDisk").Rows = LogicalDisks;
        }

        private static ClassDef Def(string name)
        {
            return HostProvider.Def(NS, name);
        }

        private static Row OsRow(HostState s)
        {
            OsInfo os = s.Os;
            string build = os.Version.Split('.').Last();
            // Name always ends in \Device\Harddisk0\Partition3, and OperatingSystemSKU and the
            // service pack numbers are fixed here, whatever disks and edition the host state
            // holds; on Windows they follow the real system partition, edition and service pack.
            return new Row
            {
                { "Name", os.Caption + "|" + os.WindowsDirectory + @"|\Device\Harddisk0\Partition3" },
                { "Caption", os.Caption }, { "Version", os.Version }, { "BuildNumber", build }, { "ProductType", os.ProductType },
                { "OSType", (ushort)18 }, { "OSArchitecture", os.OSArchitecture }, { "CSName", s.ComputerName },
                { "SystemDirectory", os.SystemDirectory }, { "WindowsDirectory", os.WindowsDirectory }, { "SystemDrive", os.SystemDrive },
                { "ServicePackMajorVersion", (ushort)0 }, { "ServicePackMinorVersion", (ushort)0 }, { "CSDVersion", null },
                { "OperatingSystemSKU", (uint)7 }, { "LastBootUpTime", CimValue.DateTime(os.LastBootUpTime) },
                { "Manufacturer", "Microsoft Corporation" },
            };
        }

        private static ClassDef ServiceClass()
        {
            PropDef[] outNone = None;
            ClassDef c = new ClassDef(NS, "Win32_Service", "Name")
                .P("Name", CimType.String).P("DisplayName", CimType.String).P("Caption", CimType.String).P("Description", CimType.String)
                .P("ServiceType", CimType.String).P("PathName", CimType.String).P("StartMode", CimType.String).P("StartName", CimType.String)
                .P("Status", CimType.String).P("State", CimType.String).P("Started", CimType.Boolean).P("AcceptPause", CimType.Boolean)
                .P("AcceptStop", CimType.Boolean).P("ProcessId", CimType.UInt32).P("ExitCode", CimType.UInt32);
            c.Rows = s => s.Services.Select(ServiceRow);
            c.M("StartService", false, None, outNone, call => Services.Start(call.Entity<ServiceInfo>()));
            c.M("StopService", false, None, outNone, call => Services.Stop(call.Entity<ServiceInfo>()));
            c.M("PauseService", false, None, outNone, call => Services.Pause(call.Entity<ServiceInfo>()));
            c.M("ResumeService", false, None, outNone, call => Services.Resume(call.Entity<ServiceInfo>()));
            c.M("UserControlService", false, new[] { new PropDef("ControlCode", CimType.UInt8) }, outNone,
                call => Services.UserControl(call.Entity<ServiceInfo>(), call.Arg("ControlCode") == null ? (byte)0 : (byte)call.Arg("ControlCode")));
            return c;
        }

        private static Row ServiceRow(ServiceInfo v)
        {
            string state = Services.StateOf(v);
            // Status is always "OK" and ExitCode always 0 in this stub; on Windows they report the
            // service's health and its last exit code, which can be other values.
            return new Row
            {
                Entity = v,
                ["Name"] = v.Name, ["DisplayName"] = v.DisplayName, ["Caption"] = v.DisplayName, ["Description"] = v.Description,
                ["ServiceType"] = v.ServiceType, ["PathName"] = v.PathName, ["StartMode"] = v.StartMode, ["StartName"] = v.StartName,
                ["Status"] = "OK", ["State"] = state, ["Started"] = state != "Stopped", ["AcceptPause"] = state != "Stopped" && v.AcceptPause,
                ["AcceptStop"] = state != "Stopped" && v.AcceptStop, ["ProcessId"] = Services.ProcessIdOf(v), ["ExitCode"] = 0u,
            };
        }

        private static ClassDef DiskDriveClass()
        {
            ClassDef c = new ClassDef(NS, "Win32_DiskDrive", "DeviceID")
                .P("DeviceID", CimType.String).P("Index", CimType.UInt32).P("InterfaceType", CimType.String).P("PNPDeviceID", CimType.String)
                .P("SCSIBus", CimType.UInt32).P("SCSILogicalUnit", CimType.UInt16).P("SCSIPort", CimType.UInt16).P("SCSITargetId", CimType.UInt16)
                .P("Size", CimType.UInt64).P("SerialNumber", CimType.String).P("Model", CimType.String).P("Caption", CimType.String)
                .P("Name", CimType.String).P("Manufacturer", CimType.String).P("MediaType", CimType.String).P("Partitions", CimType.UInt32)
                .P("BytesPerSector", CimType.UInt32).P("FirmwareRevision", CimType.String).P("Status", CimType.String)
                .P("ConfigManagerErrorCode", CimType.UInt32);
            // InterfaceType, MediaType, Manufacturer and BytesPerSector are the same for every
            // disk here, while Windows reports each drive's own bus type, media and sector size.
            c.Rows = s => s.AttachedDisks.Select(d => new Row
            {
                Entity = d,
                ["DeviceID"] = @"\\.\PHYSICALDRIVE" + d.Number, ["Index"] = d.Number, ["InterfaceType"] = "SCSI",
                ["PNPDeviceID"] = HostModel.PnpDeviceId(d), ["SCSIBus"] = d.ScsiBus, ["SCSILogicalUnit"] = (ushort)d.Lun,
                ["SCSIPort"] = (ushort)d.ScsiPort, ["SCSITargetId"] = d.ScsiTargetId, ["Size"] = d.Size, ["SerialNumber"] = d.SerialNumber,
                ["Model"] = HostModel.Model(d), ["Caption"] = HostModel.Model(d), ["Name"] = @"\\.\PHYSICALDRIVE" + d.Number,
                ["Manufacturer"] = "(Standard disk drives)", ["MediaType"] = "Fixed hard disk media",
                ["Partitions"] = (uint)d.Partitions.Count, ["BytesPerSector"] = 512u, ["FirmwareRevision"] = d.Revision,
                ["Status"] = "OK", ["ConfigManagerErrorCode"] = 0u,
            });
            return c;
        }

        private static ClassDef PnpEntityClass()
        {
            PropDef[] reboot = { new PropDef("RebootNeeded", CimType.Boolean) };
            ClassDef c = new ClassDef(NS, "Win32_PnPEntity", "DeviceID")
                .P("DeviceID", CimType.String).P("PNPDeviceID", CimType.String).P("Name", CimType.String).P("Caption", CimType.String)
                .P("Description", CimType.String).P("ClassGuid", CimType.String).P("PNPClass", CimType.String).P("Manufacturer", CimType.String)
                .P("Service", CimType.String).P("Status", CimType.String).P("ConfigManagerErrorCode", CimType.UInt32).P("Present", CimType.Boolean);
            // Only attached disks appear as Plug and Play devices here, while Windows lists every
            // Plug and Play device of the machine in Win32_PnPEntity, of every device class.
            c.Rows = s => s.Disks.Where(d => d.Attached).OrderBy(d => d.Number).Select(d => new Row
            {
                Entity = d,
                ["DeviceID"] = HostModel.PnpDeviceId(d), ["PNPDeviceID"] = HostModel.PnpDeviceId(d), ["Name"] = HostModel.Model(d),
                ["Caption"] = HostModel.Model(d), ["Description"] = "Disk drive", ["ClassGuid"] = "{4d36e967-e325-11ce-bfc1-08002be10318}",
                ["PNPClass"] = "DiskDrive", ["Manufacturer"] = "(Standard disk drives)", ["Service"] = "disk",
                ["Status"] = d.Enabled ? "OK" : "Error", ["ConfigManagerErrorCode"] = d.Enabled ? 0u : 22u, ["Present"] = true,
            });
            c.M("Enable", false, None, reboot, call =>
            {
                call.Entity<Disk>().Enabled = true;
                call.Out["RebootNeeded"] = false;
                return 0;
            });
            c.M("Disable", false, None, reboot, call =>
            {
                Disk d = call.Entity<Disk>();
                if (d.IsBoot || d.IsSystem)
                {
                    // The boot disk cannot be stopped without a restart.
                    call.Out["RebootNeeded"] = true;
                    return 0;
                }
                d.Enabled = false;
                call.Out["RebootNeeded"] = false;
                return 0;
            });
            return c;
        }

        private static ClassDef VolumeClass()
        {
            ClassDef c = new ClassDef(NS, "Win32_Volume", "DeviceID")
                .P("DeviceID", CimType.String).P("Name", CimType.String).P("Caption", CimType.String).P("Label", CimType.String, writable: true)
                .P("DriveLetter", CimType.String, writable: true).P("DriveType", CimType.UInt32).P("FileSystem", CimType.String)
                .P("Capacity", CimType.UInt64).P("FreeSpace", CimType.UInt64).P("BlockSize", CimType.UInt64).P("BootVolume", CimType.Boolean)
                .P("SystemVolume", CimType.Boolean).P("PageFilePresent", CimType.Boolean).P("SerialNumber", CimType.UInt32)
                .P("PNPDeviceID", CimType.String).P("Automount", CimType.Boolean);
            c.Rows = s => HostModel.MountedPartitions(s).Select(p =>
            {
                Volume v = p.Volume;
                string dl = HostModel.DriveLetterPath(p);
                string name = dl ?? p.AccessPaths.FirstOrDefault() ?? HostModel.VolumePath(v);
                bool raw = string.IsNullOrEmpty(v.FileSystem);
                // BlockSize is always 4096 and Automount always true in this stub; on Windows
                // BlockSize is the volume's own cluster size and Automount follows the volume's
                // mount setting.
                return new Row
                {
                    Entity = p,
                    ["DeviceID"] = HostModel.VolumePath(v), ["Name"] = name, ["Caption"] = name, ["Label"] = raw ? null : v.Label,
                    ["DriveLetter"] = dl == null ? null : dl.Substring(0, 2), ["DriveType"] = 3u, ["FileSystem"] = raw ? null : v.FileSystem,
                    ["Capacity"] = raw ? (object)null : p.Size, ["FreeSpace"] = raw ? (object)null : v.SizeRemaining, ["BlockSize"] = 4096UL,
                    ["BootVolume"] = p.IsBoot, ["SystemVolume"] = p.IsSystem, ["PageFilePresent"] = v.PageFilePresent,
                    ["SerialNumber"] = raw ? (object)null : v.SerialNumber, ["PNPDeviceID"] = null, ["Automount"] = true,
                };
            });
            c.Put = (s, row, changed) =>
            {
                Partition p = (Partition)row.Entity;
                object label;
                if (changed.TryGetValue("Label", out label))
                {
                    p.Volume.Label = (string)label ?? string.Empty;
                }
                object letter;
                if (changed.TryGetValue("DriveLetter", out letter))
                {
                    string old = HostModel.DriveLetterPath(p);
                    if (old != null)
                    {
                        p.AccessPaths.Remove(old);
                    }
                    string l = letter as string;
                    if (!string.IsNullOrEmpty(l))
                    {
                        string path = HostModel.NormalizeAccessPath(l.Substring(0, Math.Min(2, l.Length)));
                        if (HostModel.UsedLetters(s).Contains(path[0]))
                        {
                            throw new ManagementException(ManagementStatus.AlreadyExists, null);
                        }
                        p.AccessPaths.Insert(0, path);
                    }
                }
            };
            return c;
        }

        private static IEnumerable<Row> LogicalDisks(HostState s)
        {
            // Only lettered partitions of mounted local disks are listed, each as a fixed local
            // disk; on Windows Win32_LogicalDisk also lists removable, optical and mapped network
            // drives, with their own DriveType and, for network drives, a ProviderName.
            return HostModel.MountedPartitions(s).Where(p => HostModel.DriveLetter(p).HasValue).OrderBy(p => HostModel.DriveLetter(p)).Select(p =>
            {
                Volume v = p.Volume;
                string id = HostModel.DriveLetter(p).Value + ":";
                bool raw = string.IsNullOrEmpty(v.FileSystem);
                return new Row
                {
                    Entity = p,
                    ["DeviceID"] = id, ["Caption"] = id, ["Name"] = id, ["DriveType"] = 3u, ["MediaType"] = 12u,
                    ["FileSystem"] = raw ? null : v.FileSystem, ["Size"] = raw ? (object)null : p.Size, ["FreeSpace"] = raw ? (object)null : v.SizeRemaining,
                    ["VolumeName"] = v.Label, ["VolumeSerialNumber"] = raw ? null : v.SerialNumber.ToString("X8", CultureInfo.InvariantCulture),
                    ["ProviderName"] = null,
                };
            });
        }
    }
}
