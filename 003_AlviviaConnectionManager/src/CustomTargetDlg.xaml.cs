/*
 * Backs the CustomTargetDlg window: the constructor builds its XAML-defined controls through
 * InitializeComponent, and the class provides click handlers named for the OK and Cancel buttons.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alvivia.ConnectionManager
{
    /// <summary>
    /// Interaction logic for CustomTargetDlg.xaml
    /// </summary>
    public partial class CustomTargetDlg : Window
    {
        public CustomTargetDlg()
        {
            InitializeComponent();
        }

        private void _OkButton_Click(object sender, RoutedEventArgs e)
        {

        }

        private void _CancelButton_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
