using System.Windows.Controls;

using Alvivia.Common.Configuration;

namespace Alvivia.ConnectionManager.Help
{
    /// <summary>
    /// Interaction logic for NcmMgrAbout.xaml: product name and version, shown inside a dialog.
    /// </summary>
    public partial class NcmMgrAbout : UserControl
    {
        public NcmMgrAbout()
        {
            InitializeComponent();
            _Version.Text = "Version " + ApplicationInformation.FileVersion;
        }
    }
}
