/*
 * Models stored group management profiles and looks them up. GroupMgmtProfileConfigInfo holds one
 * profile's IP, user names and password forms, and builds a key name from the IP and both user
 * names. GroupMgmtProfileContainer wraps a dictionary of these keyed by profile name and answers
 * each query with a linear scan: profiles by IP, by IP plus Windows user, and the IP list with or
 * without repeats. SearchGroupMgmtProfileNames adds rules for the local SYSTEM account on top of
 * SearchGroupMgmtProfiles and CheckRegEntryForCurrentRunningUser.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Net;
using Alvivia.Common.Helpers;

namespace Alvivia.Powershell.DataObjects
{
    public class GroupMgmtProfileConfigInfo
    {
        /// <summary>
        /// A public field rather than a property, held apart from EncryptedPwdBuffer.
        /// </summary>
        public System.Security.SecureString UserPwd;

        public IPAddress GroupMgmtIP { get; set; }
        public string UserName { get; set; }
        public byte[] EncryptedPwdBuffer { get; set; }
        public string WindowsUser { get; set; }

        public static string FormatGroupMgmtProfileRegKeyValueName
            (IPAddress IP, string WindowsUser, string AlviviaGroupUserName)
        {
            string windowsUser = WindowsUser.Replace("\\", "-").Replace("@", "-").Trim();
            string alviviaGroupUserName = AlviviaGroupUserName.Replace("\\", "-").Replace("@", "-").Trim();

            return IP.ToString() + "+" + windowsUser + "+" + alviviaGroupUserName;
        }
    }

    public class GroupMgmtProfileContainer
    {
        /// <summary>
        /// Keeps the caller's dictionary reference rather than a copy, so every query sees later
        /// changes made to that dictionary.
        /// </summary>
        public GroupMgmtProfileContainer(Dictionary<string, GroupMgmtProfileConfigInfo> GroupMgmtProfiles)
        {
            this.GroupMgmtProfiles = GroupMgmtProfiles;
        }

        public Dictionary<string, GroupMgmtProfileConfigInfo> GroupMgmtProfiles { get; private set; }

        public int Count()
        {
            return GroupMgmtProfiles.Count;
        }

        /// <summary>
        /// Returns every profile whose IP equals the given one and whose Windows user matches by
        /// WindowsUserHelper.IsWindowsUsersEqual; the list is empty when none match.
        /// </summary>
        public List<GroupMgmtProfileConfigInfo> SearchGroupMgmtConfigInfo(IPAddress GroupMgmtIP, string WindowsUserName)
        {
            List<GroupMgmtProfileConfigInfo> GroupMgmtConfigInfo = new List<GroupMgmtProfileConfigInfo>();
            foreach (KeyValuePair<string, GroupMgmtProfileConfigInfo> entry in GroupMgmtProfiles)
            {
                if (entry.Value.GroupMgmtIP.Equals(GroupMgmtIP) && WindowsUserHelper.IsWindowsUsersEqual(entry.Value.WindowsUser, WindowsUserName))
                {
                    GroupMgmtConfigInfo.Add(entry.Value);
                }
            }

            return GroupMgmtConfigInfo;
        }

        /// <summary>
        /// With FindLocalSystemUser false, this returns the keys of profiles matching both the IP
        /// and WindowsUserName. With it true, a SYSTEM-owned profile for the IP is returned only
        /// when the IP has at most two profiles and the current Windows user owns some profile.
        /// Example: a SYSTEM caller, FindLocalSystemUser true and three profiles for the IP yields
        /// an empty list.
        /// </summary>
        public List<string> SearchGroupMgmtProfileNames(IPAddress GroupMgmtIP , string WindowsUserName, bool FindLocalSystemUser = false)
        {
            List<string> GroupMgmtProfileNames = new List<string>();
            // Counts profiles for this IP across all Windows users; the two-profile limit below is
            // checked against this count.
            List<string> ExistingProfiles = SearchGroupMgmtProfiles(GroupMgmtIP);
            foreach (KeyValuePair<string, GroupMgmtProfileConfigInfo> entry in GroupMgmtProfiles)
            {
                //System and SystemCurrentUser have access to all profiles created by them, if currently running user is System/SystemCurrentUser.
                //Windows users have access to both system user profiles and their own profiles.
                //This is the reason for two different checks here.
                if (FindLocalSystemUser && entry.Value.GroupMgmtIP.Equals(GroupMgmtIP) && WindowsUserHelper.IsWindowsUsersEqual(entry.Value.WindowsUser, "NT AUTHORITY\\SYSTEM") && ExistingProfiles.Count <= 2)
                {
                    // Because this check scans profiles on every IP, the current user qualifies
                    // through a profile on any IP. When it fails, the SYSTEM entry is skipped and
                    // the else branch is not tried.
                    if (CheckRegEntryForCurrentRunningUser(WindowsUserHelper.GetCurrentWindowsUserName()))
                    {
                        GroupMgmtProfileNames.Add(entry.Key);
                    }
                }
                else if (entry.Value.GroupMgmtIP.Equals(GroupMgmtIP) && WindowsUserHelper.IsWindowsUsersEqual(entry.Value.WindowsUser, WindowsUserName))
                {
                    // A matching entry is dropped only when FindLocalSystemUser is set, the caller
                    // is SYSTEM and the IP has more than two profiles.
                    if (!FindLocalSystemUser || (!WindowsUserHelper.IsWindowsUsersEqual(WindowsUserName, "NT AUTHORITY\\SYSTEM") || ExistingProfiles.Count <= 2))
                    {
                        GroupMgmtProfileNames.Add(entry.Key);
                    }
                }
            }
            return GroupMgmtProfileNames;
        }

        /// <summary>
        /// Returns true when any profile, on any IP, belongs to the given Windows user; a null or
        /// empty name gives false without scanning.
        /// </summary>
        private bool CheckRegEntryForCurrentRunningUser(string WindowsUserName)
        {
            if (string.IsNullOrEmpty(WindowsUserName)) return false;
            foreach (KeyValuePair<string, GroupMgmtProfileConfigInfo> entry in GroupMgmtProfiles)
            {
                if (WindowsUserHelper.IsWindowsUsersEqual(entry.Value.WindowsUser, WindowsUserName))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Searches for the GroupMgmtProfiles that contain the IP 
        /// Even one that contains the current user + IP or Just IP
        /// </summary>
        public List<string> SearchGroupMgmtProfiles(IPAddress GroupMgmtIP)
        {
            // The match is on IP alone, so the result holds the profiles of every Windows user.
            List<string> GroupMgmtProfileNames = new List<string>();
            foreach (KeyValuePair<string, GroupMgmtProfileConfigInfo> entry in GroupMgmtProfiles)
            {
                if (entry.Value.GroupMgmtIP.Equals(GroupMgmtIP))
                {
                    GroupMgmtProfileNames.Add(entry.Key);
                }
            }
            return GroupMgmtProfileNames;
        }

        /// <summary>
        /// Adds one entry per profile in dictionary order, so an IP shared by several profiles
        /// appears more than once.
        /// </summary>
        public List<IPAddress> GetIPList()
        {
            List<IPAddress> IPList = new List<IPAddress>();

            foreach (KeyValuePair<string, GroupMgmtProfileConfigInfo> entry in GroupMgmtProfiles)
            {
                IPList.Add(entry.Value.GroupMgmtIP);
            }

            return IPList;
        }

        /// <summary>
        /// Removes repeats with IPAddress.Equals and keeps first-seen order; each Any call rescans
        /// the growing list, so the cost grows with the square of the profile count.
        /// </summary>
        public List<IPAddress> GetDistinctIPList()
        {
            List<IPAddress> IPList = new List<IPAddress>();

            foreach (KeyValuePair<string, GroupMgmtProfileConfigInfo> entry in GroupMgmtProfiles)
            {
                if (!IPList.Any(ipaddress => ipaddress.Equals(entry.Value.GroupMgmtIP)))
                {
                    IPList.Add(entry.Value.GroupMgmtIP);
                }                
            }

            return IPList;
        }
    }
}
