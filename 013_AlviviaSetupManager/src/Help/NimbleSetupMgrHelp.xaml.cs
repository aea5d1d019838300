/*
 * A help window whose only behaviour is its close button handler; layout and control wiring come
 * from the paired XAML through InitializeComponent.
 */
using System.Windows;

namespace Alvivia.SetupManager.Help
{
    /// <summary>
    /// Interaction logic for NimbleSetupMgrHelp.xaml
    /// </summary>
    public partial class NimbleSetupMgrHelp : Window
    {
        public NimbleSetupMgrHelp()
        {
            InitializeComponent();
        }

        private void _CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
