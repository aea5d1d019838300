// Stand-in for Windows/WMI: the iSCSI initiator of the stand-in host. Target discovery asks the
// array stand-in which targets and LUNs a discovery portal serves (GET {ALVIVIA_ARRAY_URL}/stub/iscsi/
// discovery?portal=&initiator=); a login creates a session with its connection and makes each LUN's
// disk appear; a logout removes them.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;

namespace System.Management.Host
{
    /// <summary>
    /// Keeps the host's iSCSI bookkeeping in HostState. Discover turns the array's JSON reply into
    /// IscsiTarget objects, and Merge folds them into s.Targets by node address; a target the
    /// portal stops reporting is kept while it still has a session. AddPortal, Refresh,
    /// AddPortalTargets and Login all discover and then merge. Login also fetches the LUNs again,
    /// records a session with its connection, can write a persistent login through
    /// PersistentTargets, and attaches one disk per LUN, reusing a disk already known by its
    /// serial. Logout hands each of the session's disks to another session that presents it, or
    /// else detaches the disk.
    /// </summary>
    internal static class Iscsi
    {
        /// <summary>Asks the array which targets the portal serves to this initiator.</summary>
        public static List<IscsiTarget> Discover(HostState s, string portalAddress, ushort port)
        {
            string baseUrl = Environment.GetEnvironmentVariable("ALVIVIA_ARRAY_URL");
            if (string.IsNullOrEmpty(baseUrl))
            {
                baseUrl = "https://127.0.0.1:" + (Environment.GetEnvironmentVariable("ALVIVIA_ARRAY_PORT") ?? "5392");
            }
            string url = baseUrl.TrimEnd('/') + "/stub/iscsi/discovery?portal=" + Uri.EscapeDataString(portalAddress + ":" + port) +
                "&initiator=" + Uri.EscapeDataString(s.Initiator.NodeAddress);
            string body;
            try
            {
                // A real initiator finds targets with an iSCSI SendTargets exchange on the portal
                // itself. This stub sends an HTTP GET to the array's management URL instead, so
                // the portal address and port only select which reply the array gives.
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.Timeout = 15000;
                req.ReadWriteTimeout = 15000;
                using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
                {
                    body = reader.ReadToEnd();
                }
            }
            catch (WebException ex)
            {
                // As on Windows when a portal cannot be reached: the login to the portal failed.
                throw new ManagementException(ManagementStatus.Failed, "Connection to the target portal " + portalAddress + ":" + port + " failed: " + ex.Message);
            }

            List<IscsiTarget> result = new List<IscsiTarget>();
            JObject doc = JObject.Parse(body);
            JToken group = doc["group"];
            foreach (JToken t in (JArray)doc["targets"] ?? new JArray())
            {
                IscsiTarget target = new IscsiTarget
                {
                    NodeAddress = (string)t["name"],
                    DiscoveredBy = portalAddress,
                    Scope = (string)t["scope"],
                    GroupName = group == null ? null : (string)group["name"],
                    GroupId = group == null ? null : (string)group["id"],
                    ArrayName = (string)doc["array"],
                    ArrayVersion = (string)doc["version"],
                    ManagementIp = new Uri(baseUrl).Host,
                };
                string tp = (string)t["portal"];
                target.TargetPortals.Add(string.IsNullOrEmpty(tp) ? portalAddress + ":" + port : tp);
                foreach (JToken l in (JArray)t["luns"] ?? new JArray())
                {
                    target.Luns.Add(new Lun
                    {
                        Number = (uint)(l["lun"] ?? 0),
                        Serial = (string)l["serial"],
                        Size = (ulong)(l["size"] ?? 0),
                        Volume = (string)l["volume"],
                        DataOf = (string)l["data_of"],
                    });
                }
                result.Add(target);
            }
            return result;
        }

        /// <summary>Adds a discovery portal and the targets it reports.</summary>
        public static TargetPortal AddPortal(HostState s, string address, ushort port, string initiatorPortal, bool hdr, bool data, string auth, string chapUser)
        {
            if (s.Portals.Any(p => string.Equals(p.Address, address, StringComparison.OrdinalIgnoreCase) && p.Port == port))
            {
                throw new ManagementException(ManagementStatus.AlreadyExists, null);
            }
            List<IscsiTarget> found = Discover(s, address, port);
            TargetPortal portal = new TargetPortal
            {
                Address = address,
                Port = port,
                InitiatorInstanceName = s.Initiator.InstanceName,
                InitiatorPortalAddress = initiatorPortal,
                IsHeaderDigest = hdr,
                IsDataDigest = data,
                AuthenticationType = string.IsNullOrEmpty(auth) ? "NONE" : auth,
                ChapUsername = chapUser,
            };
            s.Portals.Add(portal);
            Merge(s, address, found);
            return portal;
        }

        public static void RemovePortal(HostState s, TargetPortal portal)
        {
            s.Portals.Remove(portal);
            s.Targets.RemoveAll(t => string.Equals(t.DiscoveredBy, portal.Address, StringComparison.OrdinalIgnoreCase) && !IsConnected(s, t.NodeAddress));
        }

        /// <summary>Rediscovers the targets of every portal (MSFT_iSCSITarget.Update).</summary>
        public static void Refresh(HostState s)
        {
            foreach (TargetPortal p in s.Portals.ToList())
            {
                try
                {
                    Merge(s, p.Address, Discover(s, p.Address, p.Port));
                }
                catch (ManagementException)
                {
                    // A portal that cannot be reached keeps the targets it reported before.
                }
            }
        }

        private static void Merge(HostState s, string portalAddress, List<IscsiTarget> found)
        {
            s.Targets.RemoveAll(t => string.Equals(t.DiscoveredBy, portalAddress, StringComparison.OrdinalIgnoreCase) &&
                !found.Any(f => string.Equals(f.NodeAddress, t.NodeAddress, StringComparison.OrdinalIgnoreCase)) &&
                !IsConnected(s, t.NodeAddress));
            foreach (IscsiTarget f in found)
            {
                IscsiTarget existing = FindTarget(s, f.NodeAddress);
                if (existing == null)
                {
                    s.Targets.Add(f);
                }
                else
                {
                    if (!existing.TargetPortals.SequenceEqual(f.TargetPortals, StringComparer.OrdinalIgnoreCase))
                    {
                        // The multipath driver counts target address changes (005's bridge polls it).
                        s.DsmTargetIpChangeCount++;
                    }
                    existing.DiscoveredBy = f.DiscoveredBy;
                    existing.TargetPortals = f.TargetPortals;
                    existing.Luns = f.Luns;
                    existing.Scope = f.Scope;
                    existing.GroupName = f.GroupName;
                    existing.GroupId = f.GroupId;
                    existing.ArrayName = f.ArrayName;
                    existing.ArrayVersion = f.ArrayVersion;
                    existing.ManagementIp = f.ManagementIp;
                }
            }
        }

        public static IscsiTarget FindTarget(HostState s, string nodeAddress)
        {
            return s.Targets.FirstOrDefault(t => string.Equals(t.NodeAddress, nodeAddress, StringComparison.OrdinalIgnoreCase));
        }

        public static bool IsConnected(HostState s, string nodeAddress)
        {
            return s.Sessions.Any(x => string.Equals(x.TargetNodeAddress, nodeAddress, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Logs in to a target: one session with one connection; each LUN's disk appears.</summary>
        public static IscsiSession Login(HostState s, string nodeAddress, string targetPortalAddress, ushort targetPort,
            string initiatorPortalAddress, bool persistent, bool hdr, bool data, string auth, string chapUser, bool multipath)
        {
            IscsiTarget target = FindTarget(s, nodeAddress);
            if (target == null)
            {
                throw new ManagementException(ManagementStatus.NotFound, "The target name is not found or is marked as hidden from login.");
            }
            if (!multipath && IsConnected(s, target.NodeAddress))
            {
                throw new ManagementException(ManagementStatus.AlreadyExists, "The target has already been logged in via an iSCSI session.");
            }

            // The LUNs are read again at login: the new session presents those the array serves now. A
            // connected target whose volume the array no longer offers (offline) gets a session with no disk.
            List<Lun> luns = target.Luns;
            TargetPortal portal = s.Portals.FirstOrDefault(p => string.Equals(p.Address, target.DiscoveredBy, StringComparison.OrdinalIgnoreCase));
            if (portal != null)
            {
                List<IscsiTarget> all = Discover(s, portal.Address, portal.Port);
                IscsiTarget served = all.FirstOrDefault(t => string.Equals(t.NodeAddress, target.NodeAddress, StringComparison.OrdinalIgnoreCase));
                if (served == null && !IsConnected(s, target.NodeAddress))
                {
                    throw new ManagementException(ManagementStatus.NotFound, "The target name is not found or is marked as hidden from login.");
                }
                Merge(s, portal.Address, all);
                luns = served == null ? new List<Lun>() : served.Luns;
            }

            string tpAddress = targetPortalAddress;
            ushort tpPort = targetPort;
            if (string.IsNullOrEmpty(tpAddress))
            {
                string first = target.TargetPortals.FirstOrDefault() ?? (target.DiscoveredBy + ":3260");
                int colon = first.LastIndexOf(':');
                tpAddress = colon > 0 ? first.Substring(0, colon) : first;
                tpPort = colon > 0 ? ushort.Parse(first.Substring(colon + 1), CultureInfo.InvariantCulture) : (ushort)3260;
            }
            if (tpPort == 0)
            {
                tpPort = 3260;
            }
            string initiatorAddress = initiatorPortalAddress;
            if (string.IsNullOrEmpty(initiatorAddress) || initiatorAddress == "0.0.0.0")
            {
                Nic nic = s.Nics.FirstOrDefault(n => n.IPv4.Count > 0);
                initiatorAddress = nic != null ? nic.IPv4[0] : "127.0.0.1";
            }

            ulong n1 = s.Next();
            // In iSCSI the initiator picks the ISID and the target assigns the TSIH. Here both are
            // made locally, from the host counter n1 and a hash of the initiator name, and no
            // exchange with a target takes place.
            string isid = "ffffe000" + (0x10000000UL + (ulong)s.Initiator.NodeAddress.GetHashCode() % 0x0fffffff).ToString("x8", CultureInfo.InvariantCulture);
            // Digest and CHAP settings are only stored on the session. Unlike a real login, no
            // CHAP secret is asked for and nothing is authenticated. ScsiPort is fixed at 3 rather
            // than taken from an adapter.
            IscsiSession session = new IscsiSession
            {
                InitiatorSideIdentifier = "400001370000" + n1.ToString("x4", CultureInfo.InvariantCulture),
                TargetSideIdentifier = (0x2000 + n1).ToString("x4", CultureInfo.InvariantCulture),
                TargetNodeAddress = target.NodeAddress,
                InitiatorInstanceName = s.Initiator.InstanceName,
                InitiatorPortalAddress = initiatorAddress,
                TargetPortalAddress = tpAddress,
                TargetPortalPortNumber = tpPort,
                IsPersistent = persistent,
                IsHeaderDigest = hdr,
                IsDataDigest = data,
                IsMultipathEnabled = multipath,
                AuthenticationType = string.IsNullOrEmpty(auth) ? "NONE" : auth,
                ChapUsername = chapUser,
                ScsiPort = 3,
                ScsiBus = 0,
                ScsiTargetId = (ushort)(s.Sessions.Count == 0 ? 0 : s.Sessions.Max(x => x.ScsiTargetId) + 1),
            };
            session.SessionIdentifier = isid + "-" + session.InitiatorSideIdentifier;
            // The session gets one connection. Its initiator TCP port comes from the counter
            // rather than the network stack, as 49152 plus n1 mod 16000, so n1 = 20 gives port
            // 49172.
            session.Connections.Add(new IscsiConnection
            {
                ConnectionIdentifier = isid + "-" + (n1 + 0x10).ToString("x", CultureInfo.InvariantCulture),
                InitiatorAddress = initiatorAddress,
                InitiatorPortNumber = (uint)(49152 + (n1 % 16000)),
                TargetAddress = tpAddress,
                TargetPortNumber = tpPort,
            });
            s.Sessions.Add(session);

            if (persistent)
            {
                AddPersistentLogin(s, session);
            }

            session.LunSerials = luns.Select(l => l.Serial).ToList();
            foreach (Lun lun in luns)
            {
                AttachLun(s, session, lun);
            }
            return session;
        }

        /// <summary>Keeps a session's login so it is made again at start (MSFT_iSCSISession.Register).</summary>
        public static void AddPersistentLogin(HostState s, IscsiSession session)
        {
            if (PersistentTargets.List().Any(p => SameLogin(p, session)))
            {
                return;
            }
            PersistentTargets.Add(new PersistentLogin
            {
                TargetNodeAddress = session.TargetNodeAddress,
                InitiatorInstanceName = session.InitiatorInstanceName,
                InitiatorPortalAddress = session.InitiatorPortalAddress,
                TargetPortalAddress = session.TargetPortalAddress,
                TargetPortalPortNumber = session.TargetPortalPortNumber,
                IsHeaderDigest = session.IsHeaderDigest,
                IsDataDigest = session.IsDataDigest,
                IsMultipathEnabled = session.IsMultipathEnabled,
                AuthenticationType = session.AuthenticationType,
                ChapUsername = session.ChapUsername,
            });
        }

        /// <summary>Drops the persistent login of a session (MSFT_iSCSISession.Unregister).</summary>
        public static bool RemovePersistentLogin(HostState s, IscsiSession session)
        {
            List<PersistentLogin> found = PersistentTargets.List().Where(p => SameLogin(p, session)).ToList();
            foreach (PersistentLogin p in found)
            {
                PersistentTargets.Remove(p);
            }
            return found.Count > 0;
        }

        /// <summary>Rediscovers the targets of one portal (MSFT_iSCSITargetPortal.Update).</summary>
        public static void AddPortalTargets(HostState s, TargetPortal portal)
        {
            Merge(s, portal.Address, Discover(s, portal.Address, portal.Port));
        }

        internal static bool SameLogin(PersistentLogin p, IscsiSession x)
        {
            return string.Equals(p.TargetNodeAddress, x.TargetNodeAddress, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(p.TargetPortalAddress, x.TargetPortalAddress, StringComparison.OrdinalIgnoreCase) &&
                p.TargetPortalPortNumber == x.TargetPortalPortNumber;
        }

        /// <summary>Makes a LUN's disk appear. A disk seen before (same serial) comes back with its
        /// partitions, volumes and online state; a new one is raw and offline or online by the SAN policy.</summary>
        private static void AttachLun(HostState s, IscsiSession session, Lun lun)
        {
            Disk disk = s.Disks.FirstOrDefault(d => string.Equals(d.SerialNumber, lun.Serial, StringComparison.OrdinalIgnoreCase));
            if (disk != null && disk.Attached)
            {
                // Another path (multipath session) to a disk that is already there.
                return;
            }
            if (disk == null)
            {
                disk = new Disk
                {
                    SerialNumber = lun.Serial,
                    PartitionStyle = 0,
                };
                // A snapshot's or clone's LUN holds the blocks of the volume it was taken from: its
                // disk starts with that disk's layout (same disk id and partitions, each volume a new
                // mount point without access paths), when this host has seen that disk.
                Disk source = s.Disks.FirstOrDefault(d => string.Equals(d.SerialNumber, lun.DataOf, StringComparison.OrdinalIgnoreCase));
                if (source != null)
                {
                    disk.PartitionStyle = source.PartitionStyle;
                    disk.Signature = source.Signature;
                    disk.Guid = source.Guid;
                    disk.Partitions = JArray.FromObject(source.Partitions).ToObject<List<Partition>>();
                    foreach (Partition p in disk.Partitions)
                    {
                        p.AccessPaths.Clear();
                        if (p.Volume != null)
                        {
                            p.Volume.VolumeGuid = "{" + Guid.NewGuid() + "}";
                        }
                    }
                }
                HostModel.SetOffline(disk, s.NewDiskPolicy != 1);
                disk.OfflineReason = disk.IsOffline ? (ushort)1 : (ushort)0;
                s.Disks.Add(disk);
            }
            disk.Number = HostModel.LowestFreeDiskNumber(s);
            disk.Attached = true;
            disk.Enabled = true;
            disk.Size = lun.Size;
            disk.Vendor = s.ArrayDiskVendor;
            disk.Product = s.ArrayDiskProduct;
            disk.BusType = 9;
            disk.SessionIdentifier = session.SessionIdentifier;
            disk.TargetNodeAddress = session.TargetNodeAddress;
            disk.Lun = lun.Number;
            disk.ArrayVolume = lun.Volume;
            disk.ScsiPort = session.ScsiPort;
            disk.ScsiBus = session.ScsiBus;
            disk.ScsiTargetId = session.ScsiTargetId;
            disk.InstanceSuffix = "1&7F6AC24&0&" + (lun.Serial ?? string.Empty).ToUpperInvariant();
        }

        /// <summary>Whether a session presents the disk: a session of its target that was served its LUN at login
        /// (a session from a state written before LunSerials presents every disk of its target).</summary>
        public static bool Presents(IscsiSession x, Disk d)
        {
            return string.Equals(x.TargetNodeAddress, d.TargetNodeAddress, StringComparison.OrdinalIgnoreCase) &&
                (x.LunSerials == null || x.LunSerials.Contains(d.SerialNumber, StringComparer.OrdinalIgnoreCase));
        }

        /// <summary>Logs a session out; disks with no other session presenting them go away.</summary>
        public static void Logout(HostState s, IscsiSession session)
        {
            s.Sessions.Remove(session);
            foreach (Disk d in s.Disks.Where(d => d.Attached && d.SessionIdentifier == session.SessionIdentifier))
            {
                IscsiSession other = s.Sessions.FirstOrDefault(x => Presents(x, d));
                if (other != null)
                {
                    d.SessionIdentifier = other.SessionIdentifier;
                }
                else
                {
                    d.Attached = false;
                }
            }
        }
    }
}
