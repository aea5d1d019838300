using System.Windows;

using Alvivia.Common.Configuration;

namespace Alvivia.ConnectionManager
{
    /// <summary>
    /// Interaction logic for EditTargetSpecificDigestPolicy.xaml: chooses between the global digest
    /// policy and a policy of the target's own.
    /// </summary>
    public partial class EditTargetSpecificDigestPolicy : Window
    {
        private string _targetFullName;
        private DigestPolicy _targetPolicy;
        private DigestPolicy _globalPolicy;

        /// <summary>
        /// True when the user chose the global policy. Read it only after ShowDialog returned true.
        /// </summary>
        public bool UseGlobalDigestPolicy { get; private set; }

        /// <summary>
        /// The target's policy (named after the target) as set when OK was clicked; null until then.
        /// </summary>
        public DigestPolicy TargetDigestPolicy { get; private set; }

        /// <summary>
        /// targetPolicy is the target's own policy, or the default to show when useGlobal is set
        /// and no global policy exists; globalPolicy may be null.
        /// </summary>
        public EditTargetSpecificDigestPolicy(string targetFullName, DigestPolicy targetPolicy, DigestPolicy globalPolicy, bool useGlobal)
        {
            InitializeComponent();

            _targetFullName = targetFullName;
            _targetPolicy = targetPolicy;
            _globalPolicy = globalPolicy;
            _TargetName.Text = targetFullName;

            bool global = useGlobal || targetPolicy == null;
            _UseGlobalDigestPolicyRadioBtn.IsChecked = global;
            _UseTargetSpecificDigestPolicyRadioBtn.IsChecked = !global;
            ShowPolicy(global);
        }

        /// <summary>
        /// The global choice shows the global policy (or the default passed in) read-only; the
        /// target choice lets the user set the check boxes.
        /// </summary>
        private void ShowPolicy(bool global)
        {
            DigestPolicy shown = (global && _globalPolicy != null) ? _globalPolicy : _targetPolicy;
            _EnableHeaderDigests.IsChecked = shown != null && shown.EnableHeaderDigests;
            _EnableDataDigests.IsChecked = shown != null && shown.EnableDataDigests;
            _EnableHeaderDigests.IsEnabled = !global;
            _EnableDataDigests.IsEnabled = !global;
        }

        private void _DigestPolicyRadioBtn_Click(object sender, RoutedEventArgs e)
        {
            ShowPolicy(_UseGlobalDigestPolicyRadioBtn.IsChecked == true);
        }

        private void _Ok_Click(object sender, RoutedEventArgs e)
        {
            UseGlobalDigestPolicy = (_UseGlobalDigestPolicyRadioBtn.IsChecked == true);
            TargetDigestPolicy = new DigestPolicy(_targetFullName, _EnableHeaderDigests.IsChecked == true, _EnableDataDigests.IsChecked == true);
            DialogResult = true;
        }

        private void _Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
