/*
 * A confirmation dialog shown before disconnecting an iSCSI target. The constructor filters the
 * discovered targets down to those sharing the chosen target's FullName and binds them to the list
 * view. It also shows the session count and the friendly name, and warns when a connected volume
 * holds the boot, page file or system volume. The Yes handler records the favorite-removal choice
 * on both the public field and the target, then closes with a true result; No closes with false.
 * The caller reads DialogResult and RemoveFavorites after the dialog closes.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

#endregion

namespace Alvivia.ConnectionManager
{
    /// <summary>
    /// Interaction logic for DisconnectAreYouSure.xaml
    /// </summary>
    public partial class DisconnectAreYouSure : Window
    {
        /// <summary>
        /// Becomes true only when Yes is clicked with the checkbox checked; it stays false
        /// otherwise.
        /// </summary>
        public bool RemoveFavorites;
        /// <summary>
        /// Holds each discovered entry whose FullName equals the chosen target's, so it can hold
        /// several entries or none.
        /// </summary>
        ObservableCollection<IscsiTarget> _disconnectIscsiTargetList = new ObservableCollection<IscsiTarget>();
        private IscsiTarget _target;

        public DisconnectAreYouSure(ObservableCollection<IscsiTarget> discoveredIscsiTargetList, IscsiTarget tgt)
        {
            InitializeComponent();
            _target = tgt;
            // The checkbox starts checked, so Yes removes favorites unless the user clears it.
            _RemoveFavoritesCb.IsChecked = true;

            foreach (IscsiTarget iscsiTarget in discoveredIscsiTargetList)
            {
                if (iscsiTarget.FullName == tgt.FullName)
                    _disconnectIscsiTargetList.Add(iscsiTarget);
            }
            _volumesListView.ItemsSource = _disconnectIscsiTargetList;
            // The target's flag is cleared here, so it ends up true only if Yes in this dialog
            // sets it.
            _target.RemoveFavorites = false;
            // The count comes from tgt.Sessions; for example, two sessions give "The total number
            // of active connections is 2."
            _numberOfConnections.Text = string.Format("The total number of active connections is {0}.", tgt.Sessions.Count);
            var tgtFriendlyName = tgt.FriendlyName;
            _friendlyName.Text = string.Format("Ensure \"{0}\" is not in use before disconnecting.", tgtFriendlyName);
            SetSystemVolumeText(tgt);
        }

        /// <summary>
        /// Walks the connected target's volumes and writes at most one warning, because volumes are
        /// skipped once SystemDiskTB.Text is non-empty. Within one volume, the boot check wins over
        /// the page file check, which wins over the system check. If volume C is only a system
        /// volume and a later volume is the boot volume, C's system warning is the one shown.
        /// Returns true when a warning was written; the constructor ignores the result.
        /// </summary>
        private bool SetSystemVolumeText(IscsiTarget tgt)
        {
            var retVal = false; // used to determine if we 'zapped' SystemDiskTB.Text
            foreach (var drive in tgt.ConnectedTgt.Win32Volume)
            {
                if (tgt.ConnectedTgt != null && SystemDiskTB.Text.Length == 0)
                {
                    // Is this the boot drive?
                    if (drive.Value.IsBootVolume)
                    {
                        retVal = true;
                        SystemDiskTB.Visibility = Visibility.Visible;
                        SystemDiskTB.Text = (string.Format("Warning: \"{0}\" contains the Boot Volume!", tgt.FriendlyName));
                    }
                    else if (drive.Value.IsPageFilePresent)
                    {
                        retVal = true;
                        SystemDiskTB.Visibility = Visibility.Visible;
                        SystemDiskTB.Text = (string.Format("Warning: \"{0}\" contains the Page File Volume!", tgt.FriendlyName));
                    }
                    else if (drive.Value.IsSystemVolume)
                    {
                        retVal = true;
                        SystemDiskTB.Visibility = Visibility.Visible;
                        SystemDiskTB.Text = (string.Format("Warning: \"{0}\" contains the System Volume!", tgt.FriendlyName));
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Find Boot Drive Location
        /// Gets disk locations from crashdump registry location
        /// </summary>
        /// <returns>List of disk locations</returns>
        private List<string> GetCrashDumpLocation()
        {
            // Collects drive roots from the CrashControl values DumpFile and MinidumpDir, adding
            // each root at most once.
            var retVal = new List<string>();

            // Any registry failure is swallowed, and whatever roots were gathered before it are
            // returned, possibly none.
            try
            {
                var localMachineRegistry = Registry.LocalMachine;
                var systemReg = localMachineRegistry.OpenSubKey("System");
                if (systemReg != null)
                {
                    var names = systemReg.GetSubKeyNames();
                    foreach (var name in names)
                    {
                        Console.WriteLine(name);
                    }

                    var currentcontrolsetRegistry = systemReg.OpenSubKey("CurrentControlSet");
                    if (currentcontrolsetRegistry != null)
                    {
                        var controlRegistry = currentcontrolsetRegistry.OpenSubKey("Control");
                        if (controlRegistry != null)
                        {
                            var crashcontrolRegistry = controlRegistry.OpenSubKey("CrashControl");
                            if (crashcontrolRegistry != null)
                            {
                                var dumpFile = crashcontrolRegistry.GetValue("DumpFile") as string;
                                if (!string.IsNullOrEmpty(dumpFile))
                                {
                                    // A path such as C:\Windows\MEMORY.DMP has the root "C:\",
                                    // which is trimmed to "C:".
                                    retVal.Add(Path.GetPathRoot(dumpFile).TrimEnd('\\'));
                                }

                                var minDump = crashcontrolRegistry.GetValue("MinidumpDir") as string;
                                if (!string.IsNullOrEmpty(minDump))
                                {
                                    var root = Path.GetPathRoot(minDump).TrimEnd('\\');
                                    // When both dump paths are on the same drive, only one entry
                                    // is kept.
                                    if (!retVal.Contains(root))
                                    {
                                        retVal.Add(root);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Don't let this cause an error.
            }

            return retVal;
        }

        /// <summary>
        /// _YesBtn_Click will see if the user selected to remove the favorite, then close the dialog
        /// </summary>
        private void _YesBtn_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool; a null (indeterminate) state is treated like
            // unchecked.
            if (_RemoveFavoritesCb.IsChecked != null)
            {
                if (_RemoveFavoritesCb.IsChecked.Value)
                {
                    RemoveFavorites = true;
                    _target.RemoveFavorites = true;
                }
            }
            // In WPF, setting DialogResult on a window shown with ShowDialog closes it and hands
            // this value back to the caller.
            DialogResult = true;
        }

        /// <summary>
        /// _NoBtn_Click closes the dialog without disconnecting any volumes
        /// </summary>
        private void _NoBtn_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        /// <summary>
        /// Window_Initialized sets the main window as the owner of the dialog
        /// </summary>
        private void Window_Initialized(object sender, EventArgs e)
        {
            var currentApplication = Application.Current;
            // Making the main window the owner keeps the dialog above it and ties their minimizing
            // together.
            Owner = currentApplication.MainWindow;
        }
    }
}
