/*
 * A help window whose code-behind only loads its markup and closes itself when its close button is
 * clicked.
 */
using System.Windows;

namespace Alvivia.ConnectionManager.Help
{
    /// <summary>
    /// Interaction logic for NcmMgrHelp.xaml
    /// </summary>
    public partial class NcmMgrHelp : Window
    {
        public NcmMgrHelp()
        {
            InitializeComponent();
        }

        private void _CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
