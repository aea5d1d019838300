// Stand-in for Windows/WMI: the root\WMI classes of the stand-in host: the iSCSI initiator's
// portal information (MSiSCSI_PortalInfoClass, one portal per IPv4 address of the host's NICs), the
// Fibre Channel HBA ports (none on this host) and the classes of the multipath driver (PeltaNo DSM),
// which exist only while its service runs.
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace System.Management.Host
{
    internal static class WmiClasses
    {
        private const string NS = HostProvider.Wmi;

        /// <summary>
        /// A real root\WMI namespace holds many more classes, such as the MSNdis_ network classes.
        /// In this stub only the classes added below exist there, and any other class name in this
        /// namespace fails in FindClass with InvalidClass.
        /// </summary>
        public static void Register(List<ClassDef> classes)
        {
            classes.Add(new ClassDef(NS, "ISCSI_IP_Address")
                .P("Type", CimType.UInt32).P("IpV4Address", CimType.UInt32).P("IpV6Address", CimType.UInt8, true)
                .P("IpV6FlowInfo", CimType.UInt32).P("IpV6ScopeId", CimType.UInt32).P("TextAddress", CimType.String));
            classes.Add(new ClassDef(NS, "MSiSCSI_PortalInfo")
                .P("Index", CimType.UInt32).P("PortalType", CimType.UInt8).P("PortalTag", CimType.UInt16).P("Port", CimType.UInt32)
                .P("IPAddr", CimType.Object));
            ClassDef portals = new ClassDef(NS, "MSiSCSI_PortalInfoClass", "InstanceName")
                .P("InstanceName", CimType.String).P("Active", CimType.Boolean).P("PortalInfoCount", CimType.UInt32)
                .P("PortalInformation", CimType.Object, true);
            portals.Rows = s => new[] { PortalInfoRow(s) };
            classes.Add(portals);

            classes.Add(new ClassDef(NS, "MSFC_HBAPortAttributesResults")
                .P("NodeWWN", CimType.UInt8, true).P("PortWWN", CimType.UInt8, true).P("PortFcId", CimType.UInt32).P("PortType", CimType.UInt32)
                .P("PortState", CimType.UInt32).P("PortSpeed", CimType.UInt32));
            ClassDef fc = new ClassDef(NS, "MSFC_FibrePortHBAAttributes", "InstanceName")
                .P("InstanceName", CimType.String).P("Active", CimType.Boolean).P("HBAStatus", CimType.UInt32).P("UniquePortId", CimType.UInt64)
                .P("Attributes", CimType.Object);
            // A plain iSCSI host has no Fibre Channel HBA ports.
            fc.Rows = s => new Row[0];
            classes.Add(fc);

            ClassDef dsm = new ClassDef(NS, "PELTANO_WMI_GLOBAL_METHODS", "InstanceName")
                .P("InstanceName", CimType.String).P("Active", CimType.Boolean).P("TargetIpChangeCount", CimType.UInt32)
                .P("TraceEnabled", CimType.UInt32).P("TraceMask", CimType.UInt32);
            dsm.Rows = s => DsmRunning(s)
                ? new[]
                {
                    new Row
                    {
                        ["InstanceName"] = @"MPIO\PeltaNo_0", ["Active"] = true, ["TargetIpChangeCount"] = s.DsmTargetIpChangeCount,
                        ["TraceEnabled"] = s.DsmTraceEnabled, ["TraceMask"] = s.DsmTraceMask,
                    },
                }
                : new Row[0];
            PropDef[] status = { new PropDef("status", CimType.UInt32) };
            dsm.M("SynchronizeDsmWithArray", false, new[] { new PropDef("Timeout", CimType.UInt32) }, status, call =>
            {
                // The driver re-reads the array state of its claimed disks from the targets' portals.
                Iscsi.Refresh(call.State);
                call.Out["status"] = 0u;
                return 0;
            });
            dsm.M("SetTraceParms", false, new[] { new PropDef("EnableTrace", CimType.UInt32), new PropDef("TraceMask", CimType.UInt32) }, status, call =>
            {
                call.State.DsmTraceEnabled = call.Has("EnableTrace") ? (uint)call.Arg("EnableTrace") : 0u;
                call.State.DsmTraceMask = call.Has("TraceMask") ? (uint)call.Arg("TraceMask") : 0u;
                call.Out["status"] = 0u;
                return 0;
            });
            classes.Add(dsm);

            // The disks the driver claims: each array disk an iSCSI login made appear.
            ClassDef claimed = new ClassDef(NS, "PELTANO_WMI_CLAIMED_VOLUME", "SerialNumber")
                .P("SerialNumber", CimType.String).P("TargetName", CimType.String).P("VolumeName", CimType.String).P("DiskNumber", CimType.UInt32)
                .P("PathCount", CimType.UInt32).P("ArrayCount", CimType.UInt32).P("ArrayMode", CimType.UInt32).P("TargetType", CimType.UInt32)
                .P("ArrayVersion", CimType.String).P("GroupManagementIP", CimType.String);
            claimed.Rows = s => Claimed(s).Select(d =>
            {
                IscsiTarget t = Iscsi.FindTarget(s, d.TargetNodeAddress);
                return new Row
                {
                    Entity = d,
                    ["SerialNumber"] = d.SerialNumber, ["TargetName"] = d.TargetNodeAddress, ["VolumeName"] = d.ArrayVolume,
                    ["DiskNumber"] = d.Number, ["PathCount"] = (uint)Paths(s, d).Count(), ["ArrayCount"] = ArrayCount(t),
                    // Array_Mode 0 = auto; Target_Type 0 = volume-scoped (discovered) target, 1 = group-scoped.
                    ["ArrayMode"] = 0u, ["TargetType"] = t != null && t.Scope == "group" ? 1u : 0u,
                    ["ArrayVersion"] = t == null ? null : t.ArrayVersion, ["GroupManagementIP"] = t == null ? null : t.ManagementIp,
                };
            });
            classes.Add(claimed);

            ClassDef paths = new ClassDef(NS, "PELTANO_WMI_MPIO_PATH", "PathId")
                .P("SerialNumber", CimType.String).P("PathId", CimType.UInt64).P("InitiatorAddress", CimType.String).P("TargetAddress", CimType.String)
                .P("TargetPort", CimType.UInt32).P("SessionId", CimType.String).P("State", CimType.String).P("ReadRequests", CimType.UInt64)
                .P("WriteRequests", CimType.UInt64).P("BytesRead", CimType.UInt64).P("BytesWritten", CimType.UInt64).P("Errors", CimType.UInt64);
            // No I/O runs through the stand-in, so the path statistics stay 0.
            paths.Rows = s => Claimed(s).SelectMany(d => Paths(s, d).SelectMany(x => x.Connections.Select(c => new Row
            {
                ["SerialNumber"] = d.SerialNumber,
                ["PathId"] = (0x77UL << 24) | ((ulong)x.ScsiPort << 16) | ((ulong)x.ScsiBus << 8) | x.ScsiTargetId,
                ["InitiatorAddress"] = c.InitiatorAddress, ["TargetAddress"] = c.TargetAddress, ["TargetPort"] = c.TargetPortNumber,
                ["SessionId"] = x.SessionIdentifier, ["State"] = "Active", ["ReadRequests"] = 0UL, ["WriteRequests"] = 0UL,
                ["BytesRead"] = 0UL, ["BytesWritten"] = 0UL, ["Errors"] = 0UL,
            })));
            classes.Add(paths);

            ClassDef binmap = new ClassDef(NS, "PELTANO_WMI_ARRAY_BINMAP", "SerialNumber")
                .P("SerialNumber", CimType.String).P("ArrayCount", CimType.UInt32).P("BinCount", CimType.UInt32).P("BinMapVersion", CimType.UInt32)
                .P("Arrays", CimType.String, true);
            // A volume of a one-array pool lies in one bin on that array.
            binmap.Rows = s => Claimed(s).Select(d =>
            {
                IscsiTarget t = Iscsi.FindTarget(s, d.TargetNodeAddress);
                string array = t == null ? null : (t.ArrayName ?? t.GroupName);
                return new Row
                {
                    ["SerialNumber"] = d.SerialNumber, ["ArrayCount"] = ArrayCount(t), ["BinCount"] = ArrayCount(t), ["BinMapVersion"] = 1u,
                    ["Arrays"] = array == null ? new string[0] : new[] { array },
                };
            });
            classes.Add(binmap);

            ClassDef groups = new ClassDef(NS, "PELTANO_WMI_GROUP_MGMT_IP", "GroupName")
                .P("GroupName", CimType.String).P("GroupId", CimType.String).P("ManagementIP", CimType.String);
            groups.Rows = s => Claimed(s).Select(d => Iscsi.FindTarget(s, d.TargetNodeAddress)).Where(t => t != null)
                .GroupBy(t => (t.GroupName ?? string.Empty) + "|" + t.ManagementIp).Select(g => new Row
                {
                    ["GroupName"] = g.First().GroupName, ["GroupId"] = g.First().GroupId, ["ManagementIP"] = g.First().ManagementIp,
                });
            classes.Add(groups);
        }

        private static IEnumerable<Disk> Claimed(HostState s)
        {
            return DsmRunning(s) ? s.AttachedDisks.Where(HostModel.IsArrayDisk) : new Disk[0];
        }

        private static IEnumerable<IscsiSession> Paths(HostState s, Disk d)
        {
            return s.Sessions.Where(x => Iscsi.Presents(x, d));
        }

        private static uint ArrayCount(IscsiTarget t)
        {
            return t == null ? 0u : 1u;
        }

        internal static bool DsmRunning(HostState s)
        {
            ServiceInfo svc = s.Services.FirstOrDefault(v => string.Equals(v.Name, "PeltaNo", StringComparison.OrdinalIgnoreCase));
            return svc != null && Services.StateOf(svc) == "Running";
        }

        private static Row PortalInfoRow(HostState s)
        {
            List<ManagementBaseObject> list = new List<ManagementBaseObject>();
            uint index = 0;
            foreach (Nic nic in s.Nics)
            {
                foreach (string ip in nic.IPv4)
                {
                    IPAddress address = IPAddress.Parse(ip);
                    // IpV4Address holds the address bytes in network order, read as a little-endian
                    // number (what IPAddress(long) takes).
                    uint raw = BitConverter.ToUInt32(address.GetAddressBytes(), 0);
                    ManagementBaseObject ipObj = HostProvider.Embedded(NS, "ISCSI_IP_Address", new Row
                    {
                        ["Type"] = 1u, ["IpV4Address"] = raw, ["IpV6Address"] = new byte[16], ["IpV6FlowInfo"] = 0u, ["IpV6ScopeId"] = 0u,
                        ["TextAddress"] = string.Empty,
                    });
                    list.Add(HostProvider.Embedded(NS, "MSiSCSI_PortalInfo", new Row
                    {
                        ["Index"] = index, ["PortalType"] = (byte)0, ["PortalTag"] = (ushort)(index + 1), ["Port"] = 0u, ["IPAddr"] = ipObj,
                    }));
                    index++;
                }
            }
            return new Row
            {
                ["InstanceName"] = s.Initiator.InstanceName, ["Active"] = true, ["PortalInfoCount"] = (uint)list.Count,
                ["PortalInformation"] = list.ToArray(),
            };
        }
    }
}
