/*
 * Dialog that collects a text description. It is owned by the application's main window, and OK
 * and Cancel close it with DialogResult true and false.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Alvivia.ConnectionManager
{
	/// <summary>
	/// Interaction logic for AddIpDescription.xaml
	/// </summary>
	public partial class AddIpDescription : Window
	{
		public AddIpDescription()
		{
			InitializeComponent();
			_ipDescriptionTextBox.Focus();
		}

		private void _OKBtn_Click (object sender, RoutedEventArgs e)
		{
			DialogResult = true;
			Close();
		}

		private void _CancelBtn_Click (object sender, RoutedEventArgs e)
		{
			DialogResult = false;
			Close();
		}

		/// <summary>
		/// Enables OK only while the description box holds text, so an empty description cannot be
		/// confirmed.
		/// </summary>
		private void _ipAddressTextBox_TextChanged (object sender, TextChangedEventArgs e)
		{
			if (string.IsNullOrEmpty (_ipDescriptionTextBox.Text))
			{
				_OKBtn.IsEnabled = false;
			}
			else
			{
				_OKBtn.IsEnabled = true;
			}
		}

		private void Window_Initialized (object sender, EventArgs e)
		{
			Window owner = Application.Current.MainWindow;
			Owner = owner;
		}
	}
}
