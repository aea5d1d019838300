/*
 * Runs a fixed-size dialog that registers or unregisters this host with a storage group by driving
 * the hostdiag.exe command-line tool and reading its text output. On load the form installs and
 * starts the tool, then asks it for the current master IP. If that output contains "Registered :"
 * it shows the unregister view, otherwise the register view. Every group operation goes through
 * ExecuteHostDiagCLI, and the handlers judge success or failure by searching the returned text for
 * fixed phrases. The Group IP box is filled with IPs from stored group profiles, and picking one
 * fills in the user name and password saved for the current Windows user.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Net;
using Alvivia.Common.DataType;
using Microsoft.Win32;
using Alvivia.Powershell.DataObjects;
using Alvivia.Powershell.Helper;
using Alvivia.Common.Helpers;

namespace GroupRegistration
{
    public partial class FrmGroupRegistation : Form
    {
        public FrmGroupRegistation()
        {
            InitializeComponent();
            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            this.Text = "DRARORO Storage Host Diagnostics Registration Tool (" + version + ")";
        }
        /// <summary>
        /// Tells RemoveMenu that its position argument is a zero-based index into the menu rather
        /// than a command identifier.
        /// </summary>
        private const int MF_BYPOSITION = 0x400;

        [DllImport("User32")]
        private static extern int RemoveMenu(IntPtr hMenu, int nPosition, int wFlags);

        [DllImport("User32")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("User32")]
        private static extern int GetMenuItemCount(IntPtr hWnd);

        /// <summary>
        /// Caption used for every message box; unlike the window title, it carries no assembly
        /// version.
        /// </summary>
        private string title = "DRARORO Storage Host Diagnostics Registration Tool";

        private void FrmGroupRegistation_LocationChanged(object sender, EventArgs e)
        {
            // Moving the window re-centers it, so the dialog stays in the middle of the screen.
            this.CenterToScreen();
        }

        private void FrmGroupRegistation_Load(object sender, EventArgs e)
        {
            //hide close button
            IntPtr hMenu = GetSystemMenu(this.Handle, false);
            // The last item's index is the count minus one because menu positions are zero-based;
            // removing that item by position is what takes the close command away.
            int menuItemCount = GetMenuItemCount(hMenu);
            RemoveMenu(hMenu, menuItemCount - 1, MF_BYPOSITION);
            // Mono's Windows Forms stacks groupBox1 over the combo box inside it once the handles
            // exist; raising it again keeps the Group IP box visible (no change on Windows).
            cmbgroupip.BringToFront();

            //Install and invoke Host diagnostics.            
            string HotFixInstallPath = System.Environment.GetEnvironmentVariable("ProgramFiles");
            // The same path is rebuilt inside ExecuteHostDiagCLI, so both places must change
            // together if the install folder moves.
            string hostdiagfolderPath = HotFixInstallPath + "\\Alvivia Storage\\Host Diagnostics\\";

            // If hostdiag.exe is not found in Program Files, exit this program...
            // Show the message box and exit.
            if (!File.Exists(hostdiagfolderPath + "hostdiag.exe"))
            {
                MessageBox.Show("The program cannot start because hostdiag.exe file is not on your computer. To fix this problem, run the DRARORO Storage Windows Toolkit installer and reinstall the Host Diagnostics feature.", title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Environment.Exit ends the process from inside Load, so the form is never shown
                // when the tool is absent.
                Environment.Exit(0);
            }

            // The tool is installed and started before the master query below, and these three
            // calls run in that order on every load.
            ExecuteHostDiagCLI("install");
            ExecuteHostDiagCLI("start");

            string masterip = ExecuteHostDiagCLI("master ip");
            
            // The whole output is passed on so that UnRegistrationUI can cut the group IP out of
            // it.
            if (masterip.Contains("Registered :"))
            {
                UnRegistrationUI(masterip);
            }
            else
            {
                // The Unregister and Register buttons share the same location, so only one of them
                // may be visible at a time.
                btnunregister.Hide();
                PopulateVSSGroupIP();
            }
        }
           

        private void btnregister_Click(object sender, EventArgs e)
        {
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            bool RegistrationValidateSuccessful = true;
            // Checks run in order and stop at the first failure, so the user sees one message at a
            // time. Whitespace is rejected before IsValidIP because the IP is placed unquoted into
            // the command line.
            if (string.IsNullOrWhiteSpace(cmbgroupip.Text))
            {
                MessageBox.Show("The group IP field cannot be empty.", title, buttons, MessageBoxIcon.Error);
                RegistrationValidateSuccessful = false;
            }
            else if (cmbgroupip.Text.Any(x => char.IsWhiteSpace(x)))
            {
                MessageBox.Show("Invalid group IP", title, buttons, MessageBoxIcon.Error);
                RegistrationValidateSuccessful = false;
            }
            else if (!IsValidIP(cmbgroupip.Text))
            {
                MessageBox.Show("Invalid group IP", title, buttons, MessageBoxIcon.Error);
                RegistrationValidateSuccessful = false;
            }
            else if (string.IsNullOrWhiteSpace(txtusername.Text))
            {
                MessageBox.Show("The User Name field cannot be empty.", title, buttons, MessageBoxIcon.Error);
                RegistrationValidateSuccessful = false;
            }
            else if (string.IsNullOrWhiteSpace(txtpwd.Text))
            {
                MessageBox.Show("The Password field cannot be empty.", title, buttons, MessageBoxIcon.Error);
                RegistrationValidateSuccessful = false;
            }

            if (RegistrationValidateSuccessful)
            {
                string username = txtusername.Text;
                string groupip = cmbgroupip.Text;
                string password = txtpwd.Text;

                // The IP is passed bare because validation has ruled out spaces. The user name and
                // password go through QuoteArgument so that spaces or quotes in them stay inside
                // one argument.
                string IsRegistered = ExecuteHostDiagCLI("master add -i " + groupip + " -u " + QuoteArgument(username) + " -p " + QuoteArgument(password));
                // After a success, the master is queried again so that the form switches to the
                // unregister view, showing the IP exactly as the tool reports it.
                if (IsRegistered.Contains("Added successfully:"))
                {
                    MessageBox.Show("Registration successful", title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    string masterip = ExecuteHostDiagCLI("master ip");
                    if (masterip.Contains("Registered :"))
                    {
                        UnRegistrationUI(masterip);
                    }
                }
                else if (IsRegistered.Contains("Failed to add the Alvivia Group (master). Failed to complete request. API Error.\n"))
                {
                    // This branch is taken only when the tool's text matches the phrase exactly,
                    // including its trailing newline.
                    MessageBox.Show("The user name or password is incorrect", title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (IsRegistered.Contains("Failed to add the Alvivia Group (master). Failed to complete request. Remote host not reachable."))
                {
                    MessageBox.Show("The request to add the storage group failed. The remote host could not be reached.", title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (IsRegistered.Contains("Service may not be running. Please check logs for more details."))
                {
                    MessageBox.Show("The DRARORO NWT Support Log Collector service may not be running. Refer to the Windows Integration Guide for information about using NWT.", title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // Any output not matched above is shown to the user unchanged.
                    MessageBox.Show(IsRegistered, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            // Registration state is read from the tool again rather than from the form, so it
            // reflects a registration made earlier in this session.
            string masterip = ExecuteHostDiagCLI("master ip");
            if (!masterip.Contains("Registered :"))
            {
                DialogResult qyestionboxresult = MessageBox.Show("To register the host with the storage group, you must enter the group credentials. If you do not register the host, you cannot use the Host Diagnostics feature.\n\nAre you sure you want to quit?", title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (qyestionboxresult == DialogResult.Yes)
                {
                    Application.Exit();
                }
            }
            else
            {
                Application.Exit();
            }
        }

        private bool IsValidIP(string ip)
        {
            try
            {
                if (string.IsNullOrEmpty(ip))
                    return false;

                string[] splitValues = ip.Split('.');
                if (splitValues.Length != 4)
                    return false;
                foreach (string val in splitValues)
                {
                    int tempForParsing = int.Parse(val);
                    if (tempForParsing < 0 || tempForParsing > 255)
                    {
                        return false;
                    }
                }

                if (ip.EndsWith("."))
                    return false;

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Adds the distinct IPs from stored group profiles, but only when the group management IP
        /// list registry key exists; the "Add new group" entry is always appended last. Items are
        /// IPAddress objects, not strings, which is why cmbgroupip_LostFocus compares them against
        /// IPAddress.Parse results.
        /// </summary>
        private void PopulateVSSGroupIP()
        {
            RegistryKey rk1 = Registry.LocalMachine.OpenSubKey(Alvivia.Powershell.Constants.GroupManagementIPListPath);
            if (rk1 != null)
            {
                Dictionary<string, GroupMgmtProfileConfigInfo> grpProfileEntry = new Dictionary<string, GroupMgmtProfileConfigInfo>();
                GroupMgmtProfileContainer grpMgmtProfilecontainer = NWTConfigHelper.GetGroupMgmtProfileContainer();

                List<IPAddress> ip = grpMgmtProfilecontainer.GetDistinctIPList();
                if (ip.Count > 0)
                {
                    foreach (IPAddress address in ip)
                    {
                        cmbgroupip.Items.Add(address);
                    }
                }
            }
            cmbgroupip.Items.Add("Add new group");
            // Index 0 selects the first stored IP if there is one, otherwise "Add new group".
            // Setting it raises SelectedIndexChanged, which fills or clears the credential boxes.
            cmbgroupip.SelectedIndex = 0;
        }

        /// <summary>
        /// Finds the profiles for the selected IP and the current Windows user and takes the first
        /// match. It decrypts that profile's password in place and copies the plain text into the
        /// password box. With no match the boxes keep whatever the caller left in them. The
        /// selected item must parse as an IP, so the callers keep "Add new group" away from this
        /// method.
        /// </summary>
        private void PopulateCredentialforVSSGroup()
        {
            IPAddress address = IPAddress.Parse(cmbgroupip.SelectedItem.ToString());

            GroupMgmtProfileContainer container = NWTConfigHelper.GetGroupMgmtProfileContainer();
            string windowsUserName = WindowsUserHelper.GetCurrentWindowsUserName();
            List<GroupMgmtProfileConfigInfo> grpInfo = container.SearchGroupMgmtConfigInfo(address, windowsUserName);
            GroupMgmtProfileConfigInfo grpinfo = grpInfo.Count > 0 ? grpInfo[0] : null;
            if (grpinfo != null)
            {
                txtusername.Text = grpinfo.UserName;
                NWTConfigHelper.DecryptPassword(grpinfo);
                string str = StringHelper.SecureStringToString(grpinfo.UserPwd);
                txtpwd.Text = str;
            }
        }

        /// <summary>
        /// Wraps a value in double quotes so that a Windows-style command-line parser reads it back
        /// as one unchanged argument. Backslashes are counted and held until the next character.
        /// Before a quote they are doubled, plus one more to escape the quote; before any other
        /// character they are written as they are. At the end they are doubled so the closing quote
        /// is not escaped. For a"b the result is "a\"b", for c:\x\ it is "c:\x\\", and null or
        /// empty gives "".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            if (value == null)
                value = "";

            StringBuilder builder = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char ch in value)
            {
                if (ch == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (ch == '"')
                {
                    builder.Append('\\', backslashes * 2 + 1);
                    builder.Append('"');
                }
                else
                {
                    builder.Append('\\', backslashes);
                    builder.Append(ch);
                }
                backslashes = 0;
            }
            builder.Append('\\', backslashes * 2);
            builder.Append('"');
            return builder.ToString();
        }

        /// <summary>
        /// Runs hostdiag.exe in a hidden window with the given argument string and returns
        /// everything it wrote to standard output; standard error is not captured.
        /// </summary>
        private string ExecuteHostDiagCLI(string cmdToInvoke)
        {
            string HotFixInstallPath = System.Environment.GetEnvironmentVariable("ProgramFiles");
            string hostdiagfolderPath = HotFixInstallPath + "\\Alvivia Storage\\Host Diagnostics\\";

            if (File.Exists(hostdiagfolderPath + "hostdiag.exe"))
            {
                Process process = new Process();
                // Configure the process using the StartInfo properties.
                ProcessStartInfo processStartInfo = new ProcessStartInfo
                {
                    WindowStyle = ProcessWindowStyle.Hidden,
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    FileName = hostdiagfolderPath + "hostdiag.exe",
                    WorkingDirectory = Path.GetFullPath(hostdiagfolderPath),
                    Arguments = cmdToInvoke
                };
                process.StartInfo = processStartInfo;
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.UseShellExecute = false;
                process.Start();

                // Output is read to the end before WaitForExit, because waiting first could block
                // if the tool fills the output pipe while nothing is reading it.
                string outputFromCommand = process.StandardOutput.ReadToEnd();

                process.WaitForExit();

                return outputFromCommand;
            }
            else
            {
                MessageBox.Show("The hostdiag.exe file is not on your computer. To fix this problem, run the DRARORO Alvivia Storage Windows Toolkit installer and reinstall the Host Diagnostics feature.\n\nThe program will exit now.", title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The process ends here, so callers never receive the null below.
                Environment.Exit(0);
                return null;
            }            
        }

        private void btnunregister_Click(object sender, EventArgs e)
        {
            //Validation to unregister always true hence no validation is done for master remove 
            
            string IsUnregistered = ExecuteHostDiagCLI("master remove -i " + cmbgroupip.Text);

            if (IsUnregistered.Contains("Removed successfully"))
            {
                MessageBox.Show("You have successfully unregistered your host from the storage group.", title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // On success the form is reset to the register view, with the stored IP list
                // reloaded.
                RegistrationUI();
            }
            else if (IsUnregistered.Contains("Service may not be running. Please check logs for more details."))
            {
                MessageBox.Show("DRARORO NWT Support Log Collector service may not be running. Please check the user guide for more details.", title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show(IsUnregistered, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void UnRegistrationUI(string groupIP)
        {
            lblinfo.Text = "\nThis host is registered to the following DRARORO Alletra 6000, Alletra 5000 or Alvivia Storage group.\nYou can remove this registration.\n\n\nNote: Unregistering this host for Host Diagnostics will not affect the VSS configuration.\n\n";
            groupBox1.Text = "Click Unregister to unregister the host from the group.";
            btncancel.Text = "Close";
            lblaskcredentials.Hide();
            cmbgroupip.Text = groupIP.Substring(13).Trim();
            txtusername.Text = "";
            txtpwd.Text = "";
            txtusername.Enabled = false;
            txtpwd.Enabled = false;
            cmbgroupip.Enabled = false;
            btnregister.Enabled = false;
            btnunregister.Enabled = true;
            btnunregister.Show();
            btnregister.Hide();
            btnregister.Focus();
        }

        /// <summary>
        /// Switches back to the register view and clears all inputs.
        /// </summary>
        private void RegistrationUI()
        {
            lblinfo.Text = "The Host Diagnostics tool collects host support logs for diagnostic purposes when the host is\nregistered with an DRARORO Alletra 6000 or Alvivia Storage group. You must have Power User or\nabove privileges on the array to register the host.\n\nNote: The drop-down list for the Group IP field contains the IP address and credentials that\nyou supplied for VSS. You can use that information or select “Add new group” to enter an IP\naddress and credentials for a different group.";
            groupBox1.Text = "Enter the group credentials:";
            lblaskcredentials.Show();
            cmbgroupip.Text = "";
            txtusername.Text = "";
            txtpwd.Text = "";
            txtusername.Enabled = true;
            txtpwd.Enabled = true;
            cmbgroupip.Enabled = true;
            btnregister.Enabled = true;
            btnunregister.Enabled = false;            
            btnregister.Show();
            btnunregister.Hide();
            btncancel.Text = "Skip";
            cmbgroupip.Focus();
            // The items are cleared before PopulateVSSGroupIP runs so that the stored IPs are not
            // added a second time.
            cmbgroupip.Items.Clear();
            PopulateVSSGroupIP();
        }
               

        /// <summary>
        /// Both branches clear the credential boxes first, so an IP with no matching profile leaves
        /// them empty instead of showing the previous group's values.
        /// </summary>
        private void cmbgroupip_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbgroupip.Text.ToString() == "Add new group")
            {
                txtusername.Text = "";
                txtpwd.Text = "";
            }
            else
            {
                txtusername.Text = "";
                txtpwd.Text = "";
                PopulateCredentialforVSSGroup();
            }
        }

        /// <summary>
        /// Typing an IP that matches a stored entry selects that entry and fills its credentials,
        /// relying on IPAddress comparing by value. Any other valid IP clears the boxes. Text that
        /// is not an IP, including "Add new group", makes IPAddress.Parse throw, and the empty
        /// catch leaves the boxes as they are.
        /// </summary>
        private void cmbgroupip_LostFocus(object sender, EventArgs e)
        {
            try
            {
                if(cmbgroupip.Text != "")
                {
                    if (cmbgroupip.Items.Contains(IPAddress.Parse(cmbgroupip.Text)))
                    {
                        cmbgroupip.SelectedItem = IPAddress.Parse(cmbgroupip.Text);
                        PopulateCredentialforVSSGroup();
                    }
                    else
                    {
                        txtusername.Text = "";
                        txtpwd.Text = "";
                    }
                }                
                else
                {
                    txtusername.Text = "";
                    txtpwd.Text = "";
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
