/*
 * Dialog that asks for a discovery IP address and checks it on every edit. The parsed address is
 * exposed through TargetPortalAddress after OK.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Alvivia.Common;

namespace Alvivia.ConnectionManager
{
	/// <summary>
	/// Interaction logic for AdvancedDlg.xaml
	/// </summary>
	public partial class AdvancedDlg : Window
	{
		IpAddress _ipAddr;

		public IpAddress TargetPortalAddress { get { return _ipAddr; } }

		public AdvancedDlg()
		{
			InitializeComponent();
			_DiscoveryIpAddress.Focus();
		}

		private void _DiscoveryIpAddress_TextChanged (object sender, TextChangedEventArgs e)
		{
			_DiscoveryIpAddress.Text = _DiscoveryIpAddress.Text.Trim();
			// _ipAddr is replaced on every edit and becomes null when the text is invalid. The OK
			// button's state and the black or red text colour follow the result.
			_OKAdvBtn.IsEnabled      = TryParseIpAddressString (_DiscoveryIpAddress.Text, out _ipAddr);
			if (_OKAdvBtn.IsEnabled)
				_DiscoveryIpAddress.Foreground = Brushes.Black;
			else 
				_DiscoveryIpAddress.Foreground = Brushes.Red;
   		}

		public static bool TryParseIpAddressString (string ipAddressString, out IpAddress ipAddress)
		{
			bool isValid = false;         // assume that the string is bogus until we check it
			ipAddress = null;
			try{
				if (string.IsNullOrEmpty(ipAddressString))
					return false;
				string[] hunk = ipAddressString.Split(new char[]{'.'});

				if (hunk.Length != 4)
					return false;
				byte b;
				foreach (string s in hunk)
				{
					if (!byte.TryParse(s, out b))
					{
						return false;
					}
				}

				ipAddress = new IpAddress(ipAddressString, false); 
				isValid = true;
			}
			catch (Exception)
			{
				isValid = false;
			}
			return isValid;
		}

		private void _CancelAdvBtn_Click (object sender, RoutedEventArgs e)
		{
			DialogResult = false;
			Close();
		}

		private void _OKAdvBtn_Click (object sender, RoutedEventArgs e)
		{
			DialogResult = true;
			Close();
		}

		private void Window_Initialized (object sender, EventArgs e)
		{
			Window owner = Application.Current.MainWindow;
			Owner = owner;
		}
	}
}
