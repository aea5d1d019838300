/*
 * Modal notice whose message template, defined in XAML, gets the action text inserted at {0}; OK
 * closes it with a true result.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Alvivia.ConnectionManager
{
    /// <summary>
    /// Interaction logic for WarningLongRunningTask.xaml
    /// </summary>
    public partial class WarningLongRunningTask : Window
    {
        private string _action;
        public WarningLongRunningTask(string action)
        {
            // Stored before InitializeComponent because the Initialized handler, which uses it,
            // can run during that call.
            _action = action;

            InitializeComponent();
        }

        private void Window_Initialized(object sender, EventArgs e)
        {
            // A template without {0} is left unchanged; the formatted result replaces the
            // template.
            string msg = string.Format(_Message.Text, _action);
            _Message.Text = msg;
        }

        private void _OKBtn_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            this.Close();
        }
    }
}
