/*
 * Shows a modal dialog that gathers the options for connecting to one iSCSI target: whether to
 * reconnect on startup, optional CHAP credentials, and the header and data digest settings. The
 * constructor fills the controls from the target's own digest policy, else from the global policy,
 * else from the digests the target's live sessions already negotiated. The radio and checkbox
 * handlers keep the shared flags _useGlobalDigestPolicy and _digestPolicyChanged in step with the
 * user's choices. The OK handler checks the credentials, builds a target-specific DigestPolicy
 * when needed and closes with DialogResult true, after which the caller reads the public
 * properties.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Alvivia.Common.Configuration;
using Alvivia.Common.iSCSI;
using static Alvivia.Common.iSCSI.WindowsBridge;
using System.Windows.Media;
using System.Configuration;
using System.Collections.Specialized;


namespace Alvivia.ConnectionManager
{
    /// <summary>
    /// Interaction logic for ConnectDlg.xaml
    /// </summary>
    public partial class ConnectDlg : Window
    {
        /// <summary>
        /// Password length limits are inclusive: 12 and 16 pass, 11 and 17 fail.
        /// </summary>
        private static int _minPasswdLength = 12;
        private static int _maxPasswdLength = 16;
        private static int _maxUsernameLength = 64;
        /// <summary>
        /// A password that holds any of these characters is rejected by IsvalidPassword.
        /// </summary>
        private static char[] _invalidChars = new char[] { '[', ']', '&', ';', '`' };
        /// <summary>
        /// Static, so the expander state captured on OK carries over to later instances of the
        /// dialog within the process.
        /// </summary>
        private static bool _isAdvancedExpanded = false;

        /// <summary>
        /// Captured at initialization so that validation can restore a field after marking it red.
        /// </summary>
        private System.Windows.Media.Brush _defaultBorderBrush;
        private DigestPolicy _globalDigestPolicy = null;
        /// <summary>
        /// Set only by a successful OK while the target-specific option is active; otherwise it
        /// stays null.
        /// </summary>
        private DigestPolicy _newTargetDigestPolicy = null;
        /// <summary>
        /// Set by any click on a digest radio button or checkbox, even if the values end up the
        /// same as before.
        /// </summary>
        private bool _digestPolicyChanged = false;
        private bool _useGlobalDigestPolicy = false;
        private IscsiTarget _iscsiTarget = null;

        public DigestPolicy NewTargetDigestPolicy
        {
            get
            {
                return _newTargetDigestPolicy;
            }
        }

        public bool UseGlobalDigestPolicy
        {
            get
            {
                return _useGlobalDigestPolicy;
            }
        }

        public bool DigestPolicyChanged
        {
            get
            {
                return _digestPolicyChanged;
            }
        }

        public bool IsPersistent
        {
            get
            {
                // A null (indeterminate) checkbox state counts as unchecked.
                if (_ConnectOnStartupCb.IsChecked == null)
                {
                    return false;
                }

                return _ConnectOnStartupCb.IsChecked.Value;
            }
        }

        public bool IsChapRequired
        {
            get
            {
                if (_ChapRequiredCb.IsChecked == null)
                {
                    return false;
                }

                return _ChapRequiredCb.IsChecked.Value;
            }
        }

        public string UserName
        {
            get
            {
                // Credentials read as empty when CHAP is unchecked, so text left in the disabled
                // fields never reaches the caller.
                string retval = String.Empty;

                if (IsChapRequired)
                {
                    retval = _ChapUserName.Text;
                }

                return retval;
            }
        }

        public string PassWd
        {
            get
            {
                string retval = String.Empty;

                if (IsChapRequired)
                {
                    retval = _PasswordBox.Password;
                }

                return retval;
            }
        }

        public IscsiTarget Target
        {
            get
            {
                return _iscsiTarget;
            }
        }

        public ConnectDlg(DigestPolicy globalDigestPolicy, IscsiTarget iscsiTarget)
        {
            InitializeComponent();

            _globalDigestPolicy = globalDigestPolicy;

            Window mainWindow = Application.Current.MainWindow;
            Owner = mainWindow;

            _iscsiTarget = iscsiTarget;

            _IscsiTargetNameTb.Text = _iscsiTarget.FriendlyName;
            _TargetName.Text = _iscsiTarget.FullName;
            // A target-specific policy takes precedence; the global radio is disabled only when
            // there is no global policy to fall back to.
            if (_iscsiTarget.TargetDigestPolicy != null)
            {
                if (_globalDigestPolicy == null)
                {
                    _UseGlobalDigestPolicyRadioBtn.IsChecked = false;
                    _UseGlobalDigestPolicyRadioBtn.IsEnabled = false;
                }

                _UseTargetSpecificDigestPolicyRadioBtn.IsChecked = true;

                _useGlobalDigestPolicy = false;

                _HeaderCheckSumsCb.IsChecked = _iscsiTarget.TargetDigestPolicy.EnableHeaderDigests;
                _DataCheckSumsCb.IsChecked = _iscsiTarget.TargetDigestPolicy.EnableDataDigests;

                _HeaderCheckSumsCb.IsEnabled = true;
                _DataCheckSumsCb.IsEnabled = true;
            }
            else
            {
                // With neither policy, no radio is selected and the checkboxes start from the
                // digests the target's current sessions use.
                if (_globalDigestPolicy == null)
                {
                    _useGlobalDigestPolicy = false;

                    _UseGlobalDigestPolicyRadioBtn.IsChecked = false;
                    _UseGlobalDigestPolicyRadioBtn.IsEnabled = false;
                    _UseTargetSpecificDigestPolicyRadioBtn.IsChecked = false;

                    _HeaderCheckSumsCb.IsEnabled = _DataCheckSumsCb.IsEnabled = true;

                    bool defaultHeaderCheckSums;
                    bool defaultDataCheckSums;
                    ComputeDefaultDigestSettings(iscsiTarget.ConnectedTgt, out defaultHeaderCheckSums, out defaultDataCheckSums);

                    _HeaderCheckSumsCb.IsChecked = defaultHeaderCheckSums;
                    _DataCheckSumsCb.IsChecked = defaultDataCheckSums;
                }
                else
                {
                    // The checkboxes mirror the global policy; their enabled state is not changed
                    // here.
                    _UseGlobalDigestPolicyRadioBtn.IsChecked = true;
                    _useGlobalDigestPolicy = true;

                    _HeaderCheckSumsCb.IsChecked = _globalDigestPolicy.EnableHeaderDigests;
                    _DataCheckSumsCb.IsChecked = _globalDigestPolicy.EnableDataDigests;
                }
            }

            _ConnectOnStartupCb.IsEnabled = true;
            // Connect-on-startup is pre-checked only for targets that are not already marked as
            // favorites.
            _ConnectOnStartupCb.IsChecked = _iscsiTarget.IsFavorite ? false : true;

            _ChapUserName.Text = string.Empty;
            _PasswordBox.Password = string.Empty;

            uint selectedSetting = 0;

            try
            {
                // Re-reads appSettings from disk so that a value edited while the program runs is
                // picked up.
                ConfigurationManager.RefreshSection("appSettings");
                NameValueCollection appSettings = ConfigurationManager.AppSettings;
                // A missing key gives 0; a value that uint.Parse rejects, such as "-1" or "abc",
                // throws, and the catch also yields 0.
                selectedSetting = (uint)(appSettings["ConnectDlgExpanderSetting"] != null ? uint.Parse(appSettings["ConnectDlgExpanderSetting"]) : 0);
            }
            catch
            {
                selectedSetting = 0;            
            }
            
            // 1 forces the expander collapsed, 2 forces it expanded, and any other value reuses
            // the state remembered from the last OK.
            switch(selectedSetting)
            {
                case 1:
                    _AdvancedExpander.IsExpanded = false;
                    break;
                case 2:
                    _AdvancedExpander.IsExpanded = true;
                    break;
                default:
                _AdvancedExpander.IsExpanded = _isAdvancedExpanded;
                    break;               
            }

            Window window = Application.Current.MainWindow;
            // Centers the dialog horizontally on the main window and sets its top a fraction of
            // the way down: a main window at Top 100 with Height 900 puts the dialog at Top 300.
            this.Left = window.Left + (window.Width - this.Width) / 2;
            this.Top = window.Top + window.Height / 4.5;

        }

        private void Window_Initialized(object sender, EventArgs e)
        {
            Window mainWindow = Application.Current.MainWindow;
            Owner = mainWindow;

            _defaultBorderBrush = _ChapUserName.BorderBrush;
        }

        private void _ChapRequiredCb_Click(object sender, RoutedEventArgs e)
        {
            CheckBox cb = ((CheckBox)sender);

            if (cb.IsChecked == true)
            {
                _ChapUserName.IsEnabled = true;
                _PasswordBox.IsEnabled = true;
                // Moves focus to the user name so the newly enabled fields can be filled straight
                // away.
                _ChapUserName.Focus();
            }
            else
            {
                _ChapUserName.IsEnabled = false;
                _PasswordBox.IsEnabled = false;
            }
        }

        private void _ConnectCancelBtn_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void _ConnectOkBtn_Click(object sender, RoutedEventArgs e)
        {
            // Remembered even when validation fails and the dialog stays open.
            _isAdvancedExpanded = _AdvancedExpander.IsExpanded;

            bool isValidInput = true;

            // Credentials are checked only when CHAP is ticked; otherwise the input is valid as it
            // stands.
            if (_ChapRequiredCb.IsChecked != null && _ChapRequiredCb.IsChecked.Value == true)
            {
                // The user name must be 1 to 64 characters long; an empty name also fails.
                if (String.IsNullOrEmpty(_ChapUserName.Text) || _ChapUserName.Text.Length > _maxUsernameLength)
                {
                    isValidInput = false;
                    _ChapUserName.BorderBrush = Brushes.Red;
                    ToolTip tooltip = new ToolTip();
                    tooltip.Content = "Chap user name must be less than 65 characters";
                    _ChapUserName.ToolTip = tooltip;
                }
                else
                {
                    _ChapUserName.BorderBrush = _defaultBorderBrush;
                    _ChapUserName.ToolTip = null;
                }
                // Both fields are checked before the outcome is used, so every invalid field is
                // marked in a single pass.
                if (IsvalidPassword())
                {
                    _PasswordBox.BorderBrush = _defaultBorderBrush;
                }
                else
                {
                    _PasswordBox.BorderBrush = Brushes.Red;
                    ToolTip tooltip = new ToolTip();
                    tooltip.Content = "Must contain 12 to 16 characters, not []&;`";
                    _PasswordBox.ToolTip = tooltip;
                    isValidInput = false;
                }
            }

            if (isValidInput)
            {
                if (!_useGlobalDigestPolicy)
                {
                    // Built from the checkbox states and keyed by the target's full name; no new
                    // policy is made while the global option is active.
                    _newTargetDigestPolicy = new DigestPolicy(_iscsiTarget.FullName, _HeaderCheckSumsCb.IsChecked.Value, _DataCheckSumsCb.IsChecked.Value);
                }
            }

            // On invalid input the dialog stays open, showing the red borders and tooltips.
            if (isValidInput)
            {
                DialogResult = true;
                Close();
            }

        }

        private bool IsvalidPassword()
        {
            bool isvalid = true;
            //check length
            string passWd = _PasswordBox.Password;
            // Example: an 11-character password fails on length, and a 14-character one that
            // contains ';' fails in the loop below.
            if (string.IsNullOrEmpty(passWd) || passWd.Length < _minPasswdLength || passWd.Length > _maxPasswdLength)
            {
                isvalid = false;
            }
            else
            {
                // check the forbidden char
                foreach(char ch in _invalidChars)
                {
                    if (passWd.Contains(ch))
                    {
                        isvalid = false;
                        break;
                    }
                }
            }
            return isvalid;
        }

        private void _ClickTargetSpecificDigestPolicyRadioBtn(object sender, RoutedEventArgs e)
        {
            _HeaderCheckSumsCb.IsEnabled = true;
            _DataCheckSumsCb.IsEnabled = true;

            _useGlobalDigestPolicy = false;

            _digestPolicyChanged = true;

            // Without a stored target policy, the checkboxes start from the global values, or both
            // off when there is no global policy.
            if (_iscsiTarget.TargetDigestPolicy == null)
            {
                _HeaderCheckSumsCb.IsChecked = _globalDigestPolicy != null ? _globalDigestPolicy.EnableHeaderDigests : false;
                _DataCheckSumsCb.IsChecked = _globalDigestPolicy != null ? _globalDigestPolicy.EnableDataDigests : false;
            }
            else
            {
                _HeaderCheckSumsCb.IsChecked = _iscsiTarget.TargetDigestPolicy.EnableHeaderDigests;
                _DataCheckSumsCb.IsChecked = _iscsiTarget.TargetDigestPolicy.EnableDataDigests;
            }
        }

        private void _UseGlobalDigestPolicyRadioBtn_Click(object sender, RoutedEventArgs e)
        {
            _digestPolicyChanged = true;
            _useGlobalDigestPolicy = true;

            _HeaderCheckSumsCb.IsChecked = _globalDigestPolicy != null ? _globalDigestPolicy.EnableHeaderDigests : false;
            _DataCheckSumsCb.IsChecked = _globalDigestPolicy != null ? _globalDigestPolicy.EnableDataDigests : false;

            // The checkboxes are locked because the global policy, not the user, supplies their
            // values.
            _HeaderCheckSumsCb.IsEnabled = false;
            _DataCheckSumsCb.IsEnabled = false;
        }

        private void _TargetHeaderCheckSumsCb_Click(object sender, RoutedEventArgs e)
        {
            // With no global policy, no radio is selected at start, so editing a checkbox selects
            // the target-specific option, which matches the already false _useGlobalDigestPolicy.
            if (_globalDigestPolicy == null)
            {
                _UseTargetSpecificDigestPolicyRadioBtn.IsChecked = true;
            }

            _digestPolicyChanged = true;
        }

        private void _TargetDataCheckSumsCb_Click(object sender, RoutedEventArgs e)
        {
            if (_globalDigestPolicy == null)
            {
                _UseTargetSpecificDigestPolicyRadioBtn.IsChecked = true;
            }

            _digestPolicyChanged = true;
        }

        /// <summary>
        /// Sets each flag if any session of the target negotiated CRC32C for that digest, and stops
        /// once both flags are set; with no sessions both stay false. For example, one session with
        /// only header CRC32C and another with only data CRC32C give true for both.
        /// </summary>
        private void ComputeDefaultDigestSettings(ConnectedTarget tgt, out bool enableHeaderDigests, out bool enableDataDigests )
  		{
            enableHeaderDigests = enableDataDigests = false;

            foreach(TargetSession sess in tgt.TargetSessions)
            {              
                if (sess.HeaderDigest == Alvivia.Common.iSCSI.WindowsBridge.ISCSI_DIGEST_TYPES.ISCSI_DIGEST_TYPE_CRC32C)
                {
                    enableHeaderDigests = true;
                }

                if (sess.DataDigest== Alvivia.Common.iSCSI.WindowsBridge.ISCSI_DIGEST_TYPES.ISCSI_DIGEST_TYPE_CRC32C)
                {
                    enableDataDigests = true;
                }

                if (enableHeaderDigests && enableDataDigests)
                {
                    break;
                }
            }
		}
    }

    /// <summary>
    /// Carries the choices for one connect request; the user name and password are stored only when
    /// CHAP is required and are empty strings otherwise.
    /// </summary>
    public class ConnectTargetParameter
    {
        public IscsiTarget      _iscsiTarget;
        public bool             _isPersistent;
        public bool             _isChapRequired;
        public string           _userName;
        public string           _passwd;

        public ConnectTargetParameter(IscsiTarget tgt, bool isPersistent, bool isChapRequired, string userName, string passwd)
        {
            _iscsiTarget = tgt;
            _isPersistent = isPersistent;
            _isChapRequired = isChapRequired;

            if (isChapRequired)
            {
                _userName = userName;
                _passwd = passwd;
            }
            else
            {
                _userName = String.Empty ;
                _passwd = String.Empty;
            }
        }
    }
}
