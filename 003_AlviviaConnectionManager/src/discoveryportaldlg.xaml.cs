using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Alvivia.ConnectionManager
{
    /// <summary>
    /// Dialog for selecting the iSCSI discovery portal (group leader) to use.
    /// </summary>
	public partial class DiscoveryPortalDlg : Window
	{
        private PublishedService _selectedGroupLeader = null;
        private ObservableCollection<PublishedService>  _groupLeaderList = null;

        /// <summary>
        /// This is null until the user picks or enters a portal. Cancel does not clear it, so
        /// callers should check DialogResult first.
        /// </summary>
        public PublishedService SelectedGroupLeader
        {
            get
            {
                return _selectedGroupLeader;
            }
        }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="targetPortalsGroupLeaderList">The list of available group leaders.</param>
        public DiscoveryPortalDlg(ObservableCollection<PublishedService> targetPortalsGroupLeaderList)
		{
            // The reference is kept rather than copied, so the Advanced path changes the
            // collection the caller passed in.
            _groupLeaderList = targetPortalsGroupLeaderList;
			InitializeComponent();

            // Clear the default status bar text so that the Status bar remains hidden until required.
            this._DiscoverTargetPortalStatusBar.Items.Clear();
		}

		/// <summary>
		/// Configure the dialog's initial state.
		/// </summary>
		/// <param name="sender">The object that raised the <c>Initialized</c> event.</param>
		/// <param name="e">Describes the <c>Initialized</c> event.</param>
		private void Window_Initialized(object sender, EventArgs e)
		{
			Application application = Application.Current;
			this.Owner = application.MainWindow;
		}

		private void _OKBtn_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = true;
			Close();
		}

		private void _CancelBtn_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = false;
			Close();
		}

        private void _AdvancedBtn_Click(object sender, RoutedEventArgs e)
        {
            // Launch the Discovery Portal advanced dialog box allowing the user to specify the IP address
            // of a specific iSCSI target portal on the network.
             AdvancedDlg advancedDlg = new AdvancedDlg();
            advancedDlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            advancedDlg.Owner = this;
            bool? dialogResult = advancedDlg.ShowDialog();
            // A closed or cancelled advanced dialog leaves the current selection unchanged.
            if (dialogResult.HasValue == true)
            {
                if( dialogResult == true && advancedDlg.TargetPortalAddress != null)
                {
                    IpAddress targetPortalAddress = advancedDlg.TargetPortalAddress;
                    this._selectedGroupLeader = new PublishedService(targetPortalAddress, true);
                    // Whether a hand-entered portal counts as already listed depends on how
                    // PublishedService defines equality. An equal entry is not added a second
                    // time.
                    if (this._groupLeaderList.Contains(_selectedGroupLeader) == false)
                    {
                        // This adds to the caller's own collection, so the new portal is still in
                        // their list after the dialog closes.
                        this._groupLeaderList.Add(_selectedGroupLeader);
                    }
                    // OK starts disabled in XAML and is enabled only here or on selection. This
                    // keeps OK from confirming with no group leader.
                    this._OKBtn.IsEnabled = true;
                }
            }
        }

        private void _AvailableGroupLeaders_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A cleared selection keeps the last group leader and leaves OK enabled.
            if (this._AvailableGroupLeaders.SelectedItem != null)
            {
                this._selectedGroupLeader = (PublishedService)this._AvailableGroupLeaders.SelectedItem;
                this._OKBtn.IsEnabled = true;
            }
        }
    }
}
