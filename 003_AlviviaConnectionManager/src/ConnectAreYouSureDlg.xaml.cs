/*
 * Confirmation dialog owned by the main window. It shows the current connection count and the
 * target's FriendlyName, and asks whether to add more connections.
 */
using System;
using System.Text;
using System.Windows;
namespace Alvivia.ConnectionManager
{
    /// <summary>
    /// Interaction logic for ConnectAreYouSureDlg.xaml
    /// </summary>
    public partial class ConnectAreYouSureDlg : Window
    {
        public ConnectAreYouSureDlg(int connectionCount, IscsiTarget tgt)
        {
            InitializeComponent();
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("The current number of connections is {0}. ", connectionCount);
            sb.AppendLine(string.Format("Are you sure you want to create additional connections to {0}?", tgt.FriendlyName));
            _areYouSure.Text = sb.ToString();
        }
        /// <summary>
        /// Setting DialogResult on a window shown with ShowDialog closes it, so no Close call is
        /// needed here. Yes returns true and No returns false.
        /// </summary>
        private void _YesBtn_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void _NoBtn_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void Window_Initialized(object sender, EventArgs e)
        {
            Window owner = Application.Current.MainWindow;
            Owner = owner;
        }
    }
}
