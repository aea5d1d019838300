/*
 * Models one iSCSI target, or a LUN beneath it, as a row bound to a WPF view. It exposes display
 * strings and status icons and raises PropertyChanged so bindings refresh. Live state comes from
 * the ConnectedTarget held in _connectedTarget, which Update and UpdateTargetProperties replace or
 * refresh. Disk size, mount points, CHAP credential state and persistent logins are then read from
 * it or from WindowsBridge. Most derived properties are computed on every read, so after changing
 * state callers raise notifications, for example through UpdateUiProperties. Icons are static and
 * loaded when the first instance is built.
 */
using Alvivia.Common.Configuration;
using Alvivia.Common.iSCSI;
using static Alvivia.Common.iSCSI.WindowsBridge;
using Alvivia.Common.Logging;
using Alvivia.WinStorageMgmt;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Management;
using MellaTia;
using System.Windows.Media.Imaging;

namespace Alvivia.ConnectionManager
{
    public class IscsiTarget : INotifyPropertyChanged, IComparable<IscsiTarget>, IEquatable<IscsiTarget>
    {
        #region images
        /// <summary>
        /// Shared by all instances. They are loaded by InitializeStaticBimtmapImages from the
        /// constructor, which uses a null _favoritesImage as the not-yet-loaded signal.
        /// </summary>
        private static BitmapImage _onlineImage;
        private static BitmapImage _offlineImage;
        private static BitmapImage _chapImage;
        private static BitmapImage _badchapImage;
        private static BitmapImage _favoritesImage;
        private static BitmapImage _unfavoritesImage;
        private static BitmapImage _inconsistentFavoriteImage;
        /// <summary>
        /// The same empty picture is decoded at both icon sizes: 13 pixels for the favorites column
        /// and 16 pixels for the others.
        /// </summary>
        private static BitmapImage _emptyImage13;
        private static BitmapImage _emptyImage16;
        private static BitmapImage _connectedImage;
        private static BitmapImage _reconnectingImage;
        private static BitmapImage _disconnectedImage;
        private static BitmapImage _snapshotImage;
        private static BitmapImage _allsessionsreconnectingImage;
        #endregion

        public IscsiError LastChapError;

        #region handle UI events
        /// <summary>
        /// Backing delegate for PropertyChanged; it is replaced whole on every subscribe or
        /// unsubscribe, never edited in place.
        /// </summary>
        private PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Subscribing and unsubscribing are lock-free. Each builds a new delegate from the value
        /// it read and publishes it with CompareExchange only if the field still holds that value;
        /// otherwise it retries with the newer value. This way concurrent subscribers cannot
        /// overwrite each other.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler initialHandler = this._propertyChanged;
                PropertyChangedEventHandler desiredHandler;
                do
                {
                    desiredHandler = initialHandler;
                    PropertyChangedEventHandler changedHandler = (PropertyChangedEventHandler)Delegate.Combine(desiredHandler, value);
                    initialHandler = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref _propertyChanged, changedHandler, desiredHandler);
                } while (initialHandler != desiredHandler);
            }
            remove
            {
                PropertyChangedEventHandler initialHandler = this._propertyChanged;
                PropertyChangedEventHandler desiredHandler;
                do
                {
                    desiredHandler = initialHandler;
                    PropertyChangedEventHandler changedHandler = (PropertyChangedEventHandler)Delegate.Remove(desiredHandler, value);
                    initialHandler = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref _propertyChanged, changedHandler, desiredHandler);
                } while (initialHandler != desiredHandler);
            }
        }
        #endregion

        private string _targetName;
        public string FullName { get { return _targetName; } }

        private bool _isChildLun;
        public bool IsChildLun { get { return _isChildLun; } }
        private string _targetFriendlyName = String.Empty;
        public string TargetFriendlyName { get { return _targetFriendlyName; } }
        private string _friendlyName = String.Empty;
        public string FriendlyName { get { return _friendlyName; } }
        private string _friendlyNameTooltip = String.Empty;
        public string FriendlyNameTooltip { get { return _friendlyNameTooltip; } }

        /// <summary>
        /// LUN details are shown for child LUNs, or for a target whose connected target exists and
        /// is not IsLikelyGST. It reads the field, so it never creates a ConnectedTarget.
        /// </summary>
        private bool ShowLunDetails { get { return _isChildLun || (_connectedTarget != null && !_connectedTarget.IsLikelyGST); } }

        private ulong _size;
        /// <summary>
        /// Stored as a number and formatted by DiskDevice.CapacityToText on read. The setter
        /// accepts only text parsing as an unsigned 64-bit value; anything else, such as "12 GB",
        /// leaves the size unchanged and raises no notification.
        /// </summary>
        public string Size
        {
            get { return DiskDevice.CapacityToText(_size); }
            set
            {
                ulong size;
                if (UInt64.TryParse(value, out size)) 
                {
                    _size = size;
                    NotifyPropertyChanged("Size");
                }
            }
        }

        private string _deviceId;
        public string DeviceId { get { return _deviceId; } }

        private string _mountPoints;
        /// <summary>
        /// Built by Update as "Disk N", optionally followed by a volume name; the setter raises no
        /// notification.
        /// </summary>
        public string MappingInfo {
            get { return _mountPoints; }
            set { _mountPoints = value; }
        }

        public bool IsSnapshot { get; set; }

        private bool _removeFavorites;
        /// <summary>
        /// True only when the persistent login list is non-null and holds at least one entry.
        /// </summary>
        public bool IsFavorite {
            get {
                bool bFavorite = false;
                if (_persistentLogins != null)
                {
                    bFavorite = _persistentLogins.Count > 0 ? true : false;
                }
                return bFavorite;
            }
        }
        public bool RemoveFavorites
        {
            get { return _removeFavorites; }
            set { _removeFavorites = value; }    
        }

        private bool _isWritable = true;
        public bool IsWritable
        {
            get { return _isWritable; }
            set { _isWritable = value; }
        }

        private bool _isOnline = true;
        public bool IsOnline
        {
            get { return _isOnline; }
            set { _isOnline = value; }
        }

        private bool _persistentLoginIsChapRequired;
        private bool _validChapCreds;

        public bool IsChapEnabled
        {
            get
            {
                // Valid chap creds or persistent login is chap
                if (_validChapCreds || _persistentLoginIsChapRequired)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// With valid CHAP credentials, the target is consistent when it has no persistent logins
        /// or at least one login requires CHAP. Without valid credentials it is never consistent.
        /// For example, valid credentials plus two logins that use no CHAP give false.
        /// </summary>
        public bool ConsistentChapCreds
        {
            get
            {
                bool consistent = false;

                // If there is no persistent login and there exists,
                // a chap creds entry for the target, then we consider it to be consistent
                if (_validChapCreds && _persistentLogins == null)
                {
                    consistent = true;
                }
                else if (_validChapCreds && _persistentLogins.Count == 0)
                {
                    consistent = true;
                }
                else if (_validChapCreds && _persistentLoginIsChapRequired)
                {
                    consistent = true;
                }
                else
                {
                    // there maybe a problem so display a different icon
                    consistent = false;      
                }

                return consistent;
            }
        }

        /// <summary>
        /// Reads the field rather than ConnectedTgt, so checking connection state never creates a
        /// ConnectedTarget as a side effect.
        /// </summary>
        public bool IsConnected 
        {
            get 
            {
                bool isConnected = false;
                if (_connectedTarget != null && _connectedTarget.TargetSessions.Count > 0)
                {
                    isConnected = true;
                }
                return isConnected;
            }
        }
        
        private string _arrayCount;
        public string ArrayCount
        {
            get { return _arrayCount; }
            set { _arrayCount = value; }
        }

        /// <summary>
        /// Empty text when disconnected. When connected it starts from "Unknown": a 1.x array is
        /// always "Manual", and a 2.x or later array maps its ArrayMode to "Automatic" or "Manual".
        /// Any other result keeps "Unknown".
        /// </summary>
        public string ArrayMode
        {
            get
            {
                string mode = string.Empty;
                if (IsConnected)
                {
                    mode = "Unknown";
                    if (IsArray1x())
                    {
                        mode = "Manual";
                    }
                    else if (IsArray2xOrGreater())
                    {
                        if (_connectedTarget.ArrayMode == Array_Mode.ARRAY_MODE_AUTO)
                        {
                            mode = "Automatic";
                        }
                        else if (_connectedTarget.ArrayMode == Array_Mode.ARRAY_MODE_MANUAL)
                        {
                            mode = "Manual";
                        }
                    }
                }
                return mode;
            }
        }

        /// <summary>
        /// Number of sessions on the connected target, shown only for a top-level target; child
        /// LUNs and disconnected targets give empty text.
        /// </summary>
        public string Connections
        {
            get
            {
                string count = string.Empty;
                if (!_isChildLun && IsConnected)
                {
                    count = _connectedTarget.TargetSessions.Count.ToString();
                }
                return count;
            }
        }

        private string _arrayVersion = String.Empty;
        /// <summary>
        /// Shows only the major version followed by ".x", so "3.2.1" becomes "3.x". Child LUNs,
        /// disconnected targets and any exception give empty text.
        /// </summary>
        public string ArrayVersion
        {
            get
            {
                string arrayVersion = string.Empty;
                if (!_isChildLun && IsConnected)
                {
                    try
                    {
                        string version = _connectedTarget.ArrayVersion;
                        if (!String.IsNullOrEmpty(version))
                        {
                            string[] versionSplit = version.Split('.');
                            if (versionSplit.Length > 0)
                            {
                                arrayVersion = versionSplit[0];
                            }
                            else
                            {
                                arrayVersion = version.Substring(0, 1);
                            }
                            arrayVersion += ".x";
                        }
                    }
                    catch (Exception e)
                    {
                       // ignore errors
                    }
                }

                return arrayVersion;
            }
        }

        private Dictionary<string, WindowsBridge.TargetPortal> _targetPortals;
        public Dictionary<string, WindowsBridge.TargetPortal> TargetPortals
        {
            get => _targetPortals;
            set => _targetPortals = value;
        }

        /// <summary>
        /// A new empty list when not connected, otherwise the connected target's TargetSessions.
        /// </summary>
        public List<TargetSession> Sessions
        {
            get
            {
                List<TargetSession> sessions = new List<TargetSession>();
                if (IsConnected)
                {
                    sessions = _connectedTarget.TargetSessions;
                }
                return sessions;
            }
        }

        /// <summary>
        /// Public field behind SnapShotList. Writing it directly skips the SnapShotList
        /// notification that the property setter raises.
        /// </summary>
        public List<IscsiTarget> _snapShotList;
        public List<IscsiTarget> SnapShotList
        {
            get => _snapShotList;
            set
            {
                _snapShotList = value;
                NotifyPropertyChanged("SnapShotList");
            }
        }

        /// <summary>
        /// Both names must be non-empty. A child LUN starts with a null friendly name and becomes
        /// valid only once Update has filled it from its device.
        /// </summary>
        public bool IsValid
        {
            get
            {
                bool isValid = false;
                if (!String.IsNullOrEmpty(FriendlyName) && !String.IsNullOrEmpty(FullName))
                {
                    isValid = true;
                }

                return isValid;
            }
        }

        private ConnectedTarget _connectedTarget;
        /// <summary>
        /// Creates a ConnectedTarget for FullName on first read, so this getter never returns null.
        /// Members that must tell whether a target is connected read _connectedTarget instead.
        /// </summary>
        public ConnectedTarget ConnectedTgt
        {
            get
            {
                if (_connectedTarget == null)
                {
                    _connectedTarget = new ConnectedTarget(FullName);
                }
                return _connectedTarget;
            }
            set => _connectedTarget = value;
        }

        public bool IsSelected { get; set; }

        /// <summary>
        /// Starts empty, but RefreshPersistentLogins and the setters can make it null, which is why
        /// readers check for null.
        /// </summary>
        private List<PERSISTENT_ISCSI_LOGIN_INFO> _persistentLogins = new List<PERSISTENT_ISCSI_LOGIN_INFO>();
        public List<PERSISTENT_ISCSI_LOGIN_INFO> PersistentLogins

        {
            get => _persistentLogins;
            set => _persistentLogins = value;
        }

        private DigestPolicy _digestPolicy;
        public DigestPolicy TargetDigestPolicy
        {
            get => _digestPolicy;
            set => _digestPolicy = value;
        }

        public BitmapImage OnlineImage
        {
            get
            {
                BitmapImage onlineImage = _offlineImage;
                if (IsOnline)
                {
                    onlineImage = _onlineImage;
                }
                return onlineImage;
            }
        }

        /// <summary>
        /// Blank for child LUNs and when CHAP is off. Otherwise the normal CHAP icon is shown when
        /// the login list is empty, or when it is null or consistent. The bad-CHAP icon is shown
        /// otherwise, for example when a persistent login requires CHAP but no valid credential
        /// entry exists.
        /// </summary>
        public BitmapImage ChapImage
        {
            get
            {
                BitmapImage chapImage = _emptyImage16;

                if (IsChapEnabled && !_isChildLun)
                {
                    if ((_persistentLogins != null) && (_persistentLogins.Count == 0))
                    {
                        chapImage = _chapImage;
                    }
                    // has chap entry on GUI, and consistent chap vault entries... yellow
                    else if (ConsistentChapCreds)
                    {
                        chapImage = _chapImage;
                    }
                    // has chap entry on GUI, and inconsistent chap vault entries... red
                    else
                    {
                        chapImage = _badchapImage;
                    }
                }

                return chapImage;
            }
        }

        /// <summary>
        /// Shown only for a top-level target with at least one persistent login. It is the normal
        /// favorite icon when all logins share one authentication type, and the inconsistent icon
        /// when they do not.
        /// </summary>
        public BitmapImage FavoritesImage
        {
            get
            {
                BitmapImage favImage = _emptyImage13;
                // Ignore children
                if (_persistentLogins != null && _persistentLogins.Count > 0 && !_isChildLun)
                {
                    if (ArePersistentLoginsConsistent())
                    {
                        favImage = _favoritesImage;
                    }
                    else
                    {
                        favImage = _inconsistentFavoriteImage;
                    }
                }

                return favImage;
            }
        }

        public BitmapImage EmptyImage
        {
            get { return _emptyImage16; }
        }

        /// <summary>
        /// Child LUNs get a blank icon and disconnected targets the disconnected icon. A connected
        /// target with reconnecting paths shows the all-reconnecting icon when every session is
        /// reconnecting (4 of 4). It shows the partial icon otherwise (2 of 4).
        /// </summary>
        public BitmapImage ConnectedImage
        {
            get
            {
                BitmapImage connectedImage = _disconnectedImage;
                if (_isChildLun)
                {
                    connectedImage = _emptyImage16;
                }
                else if (IsConnected)
                {
                    connectedImage = _connectedImage;
                    if (_connectedTarget.ReconnectingPaths.Count > 0)
                    {
                        if (_connectedTarget.ReconnectingPaths.Count == _connectedTarget.TargetSessions.Count)
                        {
                            connectedImage = _allsessionsreconnectingImage;
                        }
                        else
                        {
                            connectedImage = _reconnectingImage;
                        }
                    }
                }
                return connectedImage;
            }
        }

        /// <summary>
        /// Null rather than an empty image when the target is not a snapshot.
        /// </summary>
        public BitmapImage SnapshotImage
        {
            get
            {
                BitmapImage snapImage = null;
                if (IsSnapshot)
                {
                    snapImage = _snapshotImage;
                }

                return snapImage;
            }
        }

        public List<IscsiTarget> Children
        {
            get { return SnapShotList; }
        }

        /// <summary>
        /// A top-level target is named after its group name when one is found for the full name.
        /// Otherwise it uses the text GetVolumeName cuts from the full name. A child LUN keeps a
        /// null friendly name until Update and stores the parent's friendly name. The tooltip
        /// starts as the full name.
        /// </summary>
        public IscsiTarget(string targetName, string tgtFriendlyName = null, bool childLun = false)
        {
            IsSelected = false;
            if (_favoritesImage == null)
            {
                InitializeStaticBimtmapImages();
            }

            _targetName = targetName;
            _isChildLun = childLun;
            _friendlyName = null;
            _friendlyNameTooltip = targetName;

            if (childLun == false)
            {
                string groupName;
                if (ConnectedTarget.TryGetGroupName(targetName, out groupName))
                {
                    _friendlyName = "Group Name:  " + groupName;
                }
                else
                {
                    _friendlyName = GetVolumeName();
                }
            }
            else
            {
                _targetFriendlyName = tgtFriendlyName;
            }
        }

        /// <summary>
        /// Two targets are equal when their full names match ignoring case.
        /// </summary>
        public bool Equals(IscsiTarget other)
        {
            if (String.Compare(this.FullName, other.FullName, true) != 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads an image from a URI, decoding it square at the given size, or at its own size when
        /// the argument is -1. On any failure it logs the error and returns an empty, unloaded
        /// BitmapImage, so callers never receive null.
        /// </summary>
        public static BitmapImage SafeLoadBitmapImage(string imagePath, int imageWidthAndHeight = -1)
        {
            BitmapImage bi = null;
            try
            {
                bi = new BitmapImage();
                bi.BeginInit();
                bi.UriSource = new Uri(imagePath);
                if (imageWidthAndHeight != -1)
                {
                    // Setting both decode dimensions forces a square result, even if the source
                    // image is not square.
                    bi.DecodePixelHeight = imageWidthAndHeight;
                    bi.DecodePixelWidth = imageWidthAndHeight;
                }
                bi.EndInit();

                // Prevent double "locking" error by C# (Cross thread usage).
                bi.Freeze();
            }
            catch (Exception ex)
            {
                Log.Warning("Exception loading image {0}",imagePath);
                Log.Error(ex);
                bi = new BitmapImage();
            }

            return bi;
        }

        /// <summary>
        /// Loads every status icon from application pack resources. Favorites icons and the small
        /// empty icon are 13 pixels; all others are 16 pixels.
        /// </summary>
        public static void InitializeStaticBimtmapImages()
        {
            try
            {
                int myWidthHeight = 13;
                int myWidthHeight2 = 16;

                _onlineImage = SafeLoadBitmapImage("pack://application:,,,/Images/online.png", myWidthHeight2);
                _offlineImage = SafeLoadBitmapImage("pack://application:,,,/Images/offline.png", myWidthHeight2);
                _chapImage = SafeLoadBitmapImage("pack://application:,,,/Images/chap.png", myWidthHeight2);
                _badchapImage = SafeLoadBitmapImage("pack://application:,,,/Images/badchap.png", myWidthHeight2);

                _favoritesImage = SafeLoadBitmapImage("pack://application:,,,/Images/favorite.png", myWidthHeight);
                _inconsistentFavoriteImage = SafeLoadBitmapImage("pack://application:,,,/Images/Inconsistentfavorite.png", myWidthHeight);
                _unfavoritesImage = SafeLoadBitmapImage("pack://application:,,,/Images/unfavorite.png", myWidthHeight);
                _emptyImage13 = SafeLoadBitmapImage("pack://application:,,,/Images/empty.png", myWidthHeight);
                _emptyImage16 = SafeLoadBitmapImage("pack://application:,,,/Images/empty.png", myWidthHeight2);

                _connectedImage = SafeLoadBitmapImage("pack://application:,,,/Images/connected.png", myWidthHeight2);
                _reconnectingImage = SafeLoadBitmapImage("pack://application:,,,/Images/reconnecting.png", myWidthHeight2);
                _disconnectedImage = SafeLoadBitmapImage("pack://application:,,,/Images/disconnected.png", myWidthHeight2);
                _snapshotImage = SafeLoadBitmapImage("pack://application:,,,/Images/snapshot.png", myWidthHeight2);
                _allsessionsreconnectingImage = SafeLoadBitmapImage("pack://application:,,,/Images/allsessionsreconnecting.png", myWidthHeight2);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Returns true when the two targets differ in CHAP state, connection state, favorite
        /// state, mapping info (ignoring case), or snapshot list presence or count. Inside,
        /// "changed" starts true and is set to false on a difference, and the result is inverted.
        /// For example, identical targets give false, and snapshot counts of 2 and 3 give true.
        /// </summary>
        public bool HasChanged(IscsiTarget other)
        {
            bool changed=true;

            if (this.IsChapEnabled != other.IsChapEnabled)
            {
                changed = false;
            }
            else if (this.IsConnected != other.IsConnected)
            {
                changed = false;
            }
            else if (this.IsFavorite != other.IsFavorite)
            {
                changed = false;
            }
            else if (String.Compare(this.MappingInfo, other.MappingInfo, true) != 0)
            {
                changed = false;
            }
            else if (SnapShotList != null && other.SnapShotList == null)
            {
                changed = false;
            }
            else if (SnapShotList == null && other.SnapShotList != null)
            {
                changed = false;
            }
            // This count check runs whatever the chain above decided, so differing snapshot counts
            // always count as a change.
            if (SnapShotList != null && other.SnapShotList != null)
            {
                if (SnapShotList.Count != other.SnapShotList.Count)
                {
                    changed = false;
                }
            }
            return !changed;
        }

        /// <summary>
        /// False when no connected target exists or when the check throws.
        /// </summary>
        public bool IsArray1x()
        {
            bool is1x = false;
            if (_connectedTarget != null)
            {
                try
                {
                    is1x = _connectedTarget.IsArray1x();
                }
                catch (Exception)
                {
                }
            }

            return is1x;
        }

        /// <summary>
        /// Like IsArray1x, this gives false when no connected target exists or when the check
        /// throws.
        /// </summary>
        public bool IsArray2xOrGreater()
        {
            bool is2x = false;
            if (_connectedTarget != null)
            {
                try
                {
                    is2x = _connectedTarget.IsArray2xOrGreater();
                }
                catch (Exception)
                {
                }
            }
            return is2x;
        }

        /// <summary>
        /// Merges a freshly read ConnectedTarget and its disk device into this row, then raises the
        /// UI notifications. The argument replaces the current connected target when it has disk
        /// devices, or when the current one is missing or has none. Otherwise the current one is
        /// kept and only its sessions are copied from the argument near the end.
        /// </summary>
        public void Update(ConnectedTarget argConnectedTgt, DiskDevice device)
        {
            if (argConnectedTgt._DiskDevices.Count != 0)
            {
                _connectedTarget = argConnectedTgt;
            }
            else if ((_connectedTarget == null) || (_connectedTarget._DiskDevices.Count == 0))
            {
                _connectedTarget = argConnectedTgt;
                if (_connectedTarget._DiskDevices.Count == 0)
                {
                    // With no disk devices on the new connected target, the disk refresh is tried
                    // a second time if the first refresh still finds none.
                    _connectedTarget.RefreshDiskDevice();
                    if (_connectedTarget._DiskDevices.Count == 0)
                    {
                        _connectedTarget = argConnectedTgt;
                        _connectedTarget.RefreshDiskDevice();
                    }
                }

            }

            // Size, array count and mapping are cleared first, so a row without LUN details, or
            // without a device, shows them empty.
            _size = 0;
            _arrayCount = null;
            _mountPoints = null;

            if (device != null)
            {
                if (ShowLunDetails)
                {
                    _size = device.Size;
                    _arrayCount = device.ArrayCount.ToString();

                    if (_isChildLun)
                    {
                        // Child LUN names are indented with three spaces and taken from the
                        // device's volume name.
                        _friendlyName = "   " + device.VolumeName;
                    }
                }

                if (_isChildLun)
                {
                    _friendlyNameTooltip = String.Format("LUN {0}", device.ScsiLun);
                }
            }
            else
            {
                Log.Error("Unable to get Disk Device for Target={0}", _connectedTarget.TargetName);
            }

            // The mapping text needs a device id and LUN details to be shown.
            if (_connectedTarget != null && device != null && device.DeviceId != null && ShowLunDetails)
            {
                _deviceId = device.DeviceId.ToLower();
                string diskNumber = _deviceId.ToLower();
                // The lowercased device id loses its physical drive prefix, leaving the disk
                // number: a device id ending in physicaldrive3 gives "3" and the mapping "Disk 3".
                diskNumber = diskNumber.Replace("\\\\.\\physicaldrive", "");
                _mountPoints += String.Format("Disk {0}", diskNumber);
                // The volume list is keyed by disk number, compared here as text. Only the first
                // entry for the disk is used, and its name is appended unless it is an unnamed
                // volume GUID path.
                foreach (KeyValuePair<int, Win32_Volume> entry in _connectedTarget.Win32Volume)
                {   
                    if (entry.Key.ToString() == diskNumber)
                    {
                        if (_connectedTarget.Win32Volume != null &&
                            !(entry.Value.Name.StartsWith("\\\\?\\Volume")))
                        {
                            // volumes are now all unnamed in windows 10 build 1709, just leave it blank
                            _mountPoints += String.Format(", {0}", entry.Value.Name);
                        }
                        break;
                    }
                }
            }

            ChapLoginInfo chapInfo;
            // Whether a CHAP credential entry exists for this target's full name decides
            // IsChapEnabled and ConsistentChapCreds.
            _validChapCreds = ConnectedTarget.GetChapCredentials(FullName, out chapInfo, true);

            // Sessions always come from the argument, even when the previously held connected
            // target was kept above.
            _connectedTarget.SetSessions(argConnectedTgt);
            _persistentLogins = _connectedTarget.PersistentLogins;

            UpdateUiProperties();
        }

        /// <summary>
        /// Drops the link to the connected target, so IsConnected and the icons report
        /// disconnected. Only Size is notified here.
        /// </summary>
        public void RemoveConnectedTarget()
        {
            _connectedTarget = null;
            _size = 0;
            NotifyPropertyChanged("Size");
        }

        public void NotifyPropertyChanged(String property)
        {
            if (this._propertyChanged != null)
            {
                this._propertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        /// <summary>
        /// Returns the first portal, in dictionary enumeration order, whose subnet contains the
        /// initiator port, or null when none does.
        /// </summary>
        public WindowsBridge.TargetPortal FindTargetPortal(InitiatorPort itorPort)
        {
            WindowsBridge.TargetPortal portal = null;
            foreach (KeyValuePair<string, WindowsBridge.TargetPortal> tp in TargetPortals)
            {
                if (tp.Value.IsPortalInSubnet(itorPort))
                {
                    portal = tp.Value;
                    break;
                }
            }
            return portal;
        }

        /// <summary>
        /// Refreshes sessions, connection categories, persistent logins and disk data for this
        /// target. The ref argument is overwritten, not added to, with the connection count the
        /// session refresh reports.
        /// </summary>
        public void UpdateTargetProperties(ref int totalIscsiConnections, Dictionary<string, InitiatorPort> itorPortsWithAccessToTargetPortals)
        {
            int connectionsPerSession = 0;

            //  At this point in the code path, we would've already found the ConnectedTgt.
            //  Logging out and logging in should not reset ConnectedTarget.
            if (_connectedTarget == null)
            {
                _connectedTarget = new ConnectedTarget(this.FullName);
            }

            var sessions = _connectedTarget.UpdateTargetSessions(out connectionsPerSession);
            _connectedTarget.CategorizeCurrentConnections(itorPortsWithAccessToTargetPortals, null);
            totalIscsiConnections = connectionsPerSession;

            RefreshPersistentLogins();

            // Disk data is read only when at least one session exists. With none, every
            // disk-derived value is cleared, including the connected target's disk device list.
            if (sessions > 0)
            {
                if (_connectedTarget.RefreshDiskDevice())
                {
                    if(_connectedTarget.ValidDiskDevice)
                    {
                        UpdateTargetDiskProperties();
                    }
                }
            }
            else
            {
                // No sessions, clear properties
                _arrayVersion = string.Empty;
                _arrayCount = string.Empty;
                _size = 0;
                _connectedTarget._DiskDevices.Clear();
                _mountPoints = string.Empty;
                _deviceId= string.Empty;
            }
        }

        /// <summary>
        /// Matches a device to this target by the device id Update stored, ignoring case, then
        /// copies its size and array count. It does nothing when no device matches.
        /// </summary>
        public void UpdateTargetDiskProperties()
        {
            if (_connectedTarget != null && _connectedTarget.ValidDiskDevice)
            {
                // Search over all devices to find the one for this target
                foreach (var device in _connectedTarget._DiskDevices)
                {
                    if (string.Equals(device.DeviceId, DeviceId,
                        StringComparison.OrdinalIgnoreCase))
                    {
                        _size = device.Size;
                        _arrayCount = device.ArrayCount.ToString();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Notifies the bindings for the values Update and UpdateTargetProperties change. ChapImage
        /// is notified separately by SetChapState.
        /// </summary>
        public void UpdateUiProperties()
        {
            NotifyPropertyChanged("MappingInfo");
            NotifyPropertyChanged("Size");
            NotifyPropertyChanged("Connections");
            NotifyPropertyChanged("ArrayMode");
            NotifyPropertyChanged("ArrayCount");
            NotifyPropertyChanged("ArrayVersion");
            NotifyPropertyChanged("IsChapEnabled");
            NotifyPropertyChanged("ConnectedImage");
            NotifyPropertyChanged("FavoritesImage");
        }

        /// <summary>
        /// Reads all persistent logins from WindowsBridge, grouped by target name, and keeps the
        /// group for this full name. A missing entry makes the list null, which IsFavorite and the
        /// icon getters treat as no logins. The logged total covers all targets, not just this one.
        /// </summary>
        public void RefreshPersistentLogins()
        {
            int persistentLogins;
            Dictionary<string, List<PERSISTENT_ISCSI_LOGIN_INFO>> persistentLoginsDictionary = WindowsBridge.GetPersistentLogins(out persistentLogins);
            List<PERSISTENT_ISCSI_LOGIN_INFO> logins;
            persistentLoginsDictionary.TryGetValue(FullName, out logins);
            _persistentLogins = logins;
            Log.Information("Total Persistent Logins={0}", persistentLogins);
        }

        /// <summary>
        /// True when every persistent login uses the same authentication type as the first one, and
        /// also when the list is null or empty. A CHAP login followed by one without authentication
        /// gives false.
        /// </summary>
        public bool ArePersistentLoginsConsistent()
        {
            bool consistent=true;
            if (_persistentLogins != null)
            {
                if (_persistentLogins.Count > 0)
                {
                    var authType = _persistentLogins[0].LoginOptions.AuthType;
                    for (int i = 1; i < _persistentLogins.Count; i++)
                    {
                        if (_persistentLogins[i].LoginOptions.AuthType != authType)
                        {
                            consistent = false;
                            break;
                        }
                    }
                }
                else
                {
                    consistent = true;
                }
            }
            return consistent;
        }

        /// <summary>
        /// Returns the text between the first ':' and the last "-v", or the whole name when either
        /// marker is missing. For "abc:store-v9", the colon at 3 gives start 4 and "-v" is at 9, so
        /// the result is "store".
        /// </summary>
        public string GetVolumeName()
        {
            string volumeName = _targetName;
            int index = _targetName.IndexOf(':'); index++;
            if (index > 0)
            {
                int vIndex = _targetName.LastIndexOf("-v");
                if (vIndex > -1)
                {
                    volumeName = _targetName.Substring(index, vIndex - index);
                }
            }
            return volumeName;
        }

        /// <summary>
        /// Sorts by friendly name, ignoring case.
        /// </summary>
        public int CompareTo(IscsiTarget other)
        {
            return String.Compare(this.FriendlyName, other.FriendlyName, true);
        }

        /// <summary>
        /// Only the favorites icon is notified, although IsFavorite and ChapImage also depend on
        /// this list.
        /// </summary>
        public void SetPersistentLogins(List<PERSISTENT_ISCSI_LOGIN_INFO> persistentLoginList)
        {
            _persistentLogins = persistentLoginList;
            NotifyPropertyChanged("FavoritesImage");
        }

        /// <summary>
        /// Call this after the persistent logins are set, because it reads them. A target missing
        /// from the dictionary gets _validChapCreds false. CHAP counts as required when any
        /// persistent login uses the CHAP authentication type.
        /// </summary>
        public void SetChapState(Dictionary<string, bool> TargetsWithChapEntries)
        {
            TargetsWithChapEntries.TryGetValue(this.FullName, out _validChapCreds);

            _persistentLoginIsChapRequired = false;
            if (_persistentLogins != null && _persistentLogins.Count > 0)
            {
                foreach (PERSISTENT_ISCSI_LOGIN_INFO login in _persistentLogins)
                {
                    PERSISTENT_ISCSI_LOGIN_INFO _persistentLogin = login;
                    if (_persistentLogin.LoginOptions.AuthType == ISCSI_AUTH_TYPES.ISCSI_CHAP_AUTH_TYPE)
                    {
                        _persistentLoginIsChapRequired = true;
                        break;
                    }
                }
            }

            NotifyPropertyChanged("ChapImage");
        }

        /// <summary>
        /// A target missing from the dictionary keeps its previous digest policy.
        /// </summary>
        internal void SetDigestPolicy(Dictionary<string, DigestPolicy> tgtDigestPolicyDictionary)
        {
            DigestPolicy policy;
            if (tgtDigestPolicyDictionary.TryGetValue(this.FullName, out policy))
            {
                _digestPolicy = policy;
            }
        }
    }
}
