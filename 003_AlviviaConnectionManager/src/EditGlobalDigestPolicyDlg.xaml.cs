/*
 * Dialog for switching header and data digests on or off in the global digest policy, prefilled
 * from the passed policy or with both boxes cleared when it is null. OK first asks for
 * confirmation, with a warning when no policy existed before and a question when an existing one
 * is being changed. Only a Yes answer builds a new policy named "GlobalDigestPolicy", which the
 * caller reads from DigestPolicy once the dialog has returned true.
 */
using System.Windows;
using System.Windows.Controls;

using Alvivia.Common.Configuration;

namespace Alvivia.ConnectionManager
{
    /// <summary>
    /// Interaction logic for EditGlobalDigestPolicyDlg.xaml
    /// </summary>
    public partial class EditGlobalDigestPolicyDlg : Window
    {
        private DigestPolicy _digestPolicy;
        /// <summary>
        /// Used only to tell whether a global policy existed before, which picks the confirmation
        /// text shown in _Ok_Click.
        /// </summary>
        private DigestPolicy _previousdigestPolicyValue = null;
        public DigestPolicy DigestPolicy
        {
            get
            {
                // Stays null after Cancel or a No answer; it is set only when OK is confirmed with
                // Yes.
                return _digestPolicy;
            }
        }

        public EditGlobalDigestPolicyDlg(DigestPolicy digestPolicy)
        {
            InitializeComponent();

            if (null != digestPolicy)
            {
                _previousdigestPolicyValue = digestPolicy;
                _EnableGlobalHeaderDigests.IsChecked = digestPolicy.EnableHeaderDigests;
                _EnableGlobalDataDigests.IsChecked = digestPolicy.EnableDataDigests;
            }
            else
            {
                _EnableGlobalHeaderDigests.IsChecked = false;
                _EnableGlobalDataDigests.IsChecked = false;
            }
        }

        private void _Ok_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so an indeterminate (null) checkbox counts as off.
            bool headerDigestsEnabled = (_EnableGlobalHeaderDigests.IsChecked == true) ? true : false;
            bool dataDigestsEnabled = (_EnableGlobalDataDigests.IsChecked == true) ? true : false;

            MessageBoxResult result = MessageBoxResult.No;
            if (_previousdigestPolicyValue == null)
            {
                result = MessageBox.Show(this, "The global digest policy will be applied to all connected DRARORO Storage targets." +
                    " If you do not want the global digest settings to be applied to specific targets, click 'No' and set a policy specific to those targets." +
                    " Do you want to set the global digest policy?", "Warning", MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No);
            }
            else
            {
                result = MessageBox.Show(this, "Modifying the global digest policy affects the digest settings for all connected DRARORO Storage targets" +
                    " that do not have a specific digest policy. Do you really want to change the global digest policy?", "Question", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);
            }
            // A No answer closes the dialog with false and leaves DigestPolicy as it was, so the
            // caller must not replace the policy.
            if (MessageBoxResult.No == result)
            {
                this.DialogResult = false;
                return;
            }

            DialogResult = true;

            _digestPolicy = new DigestPolicy("GlobalDigestPolicy", headerDigestsEnabled, dataDigestsEnabled);
        }

        private void _Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
