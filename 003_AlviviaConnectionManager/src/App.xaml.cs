/*
 * Starts the WPF application and defines a small IPv4 endpoint value type. At startup the App code
 * initializes logging, attaches an AppDomain-wide exception handler, and reads the command-line
 * arguments into a UserConfiguration. It then either exits (help or log-only mode) or shows the
 * main window, and exceptions at each stage are logged or shown in a message box. IpAddress holds
 * four octets, a port and a description. It parses them from dotted text or from an XML text node,
 * renders them as text or as IP and PORT XML elements, and compares instances by their dotted text
 * alone.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using Alvivia.ConnectionManager.CommandLine;
using Alvivia.Common.Configuration;
using Alvivia.Common.Logging;

namespace Alvivia.ConnectionManager
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App
    {
        /// <summary>
        /// Must run before anything else logs; if Log.Initialize or the first write throws, the
        /// user sees the exception text and the application is asked to shut down.
        /// </summary>
        private void LogInitialMessage()
        {
            try
            {
                Log.Initialize();
                Log.Information("Entering Nimble Connection Manager, Version {0}, OS Version {1}", ApplicationInformation.FileVersion,
                                Environment.OSVersion.ToString());
            }
            catch ( Exception ex )
            {
                MessageBox.Show("Logging failed to initialize. Application ending (repair installation)\n" + ex.ToString(), "Error");
                Shutdown();
            }
        }

        // global error handler for unhandled exceptions
        public void GlobalUnhandledExceptionEventHandler(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                // This event fires for exceptions on any thread but cannot stop the process from
                // terminating, so the handler only records the exception, falling back to a
                // message box if logging fails.
                Log.Error(e.ExceptionObject.ToString() ?? "e.ExceptionObject not set");
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Order matters: logging is initialized before the handler is attached and before the
        /// arguments are parsed, so both can write to the log.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            try
            {
                LogInitialMessage();
                AppDomain.CurrentDomain.UnhandledException += GlobalUnhandledExceptionEventHandler;

                var cfg = new UserConfiguration(e.Args);

                // Help mode exits without opening any window.
                if ( cfg.IsHelp )
                {
                    Shutdown();
                    return; // help delivered -- done!
                }

                if ( cfg.IsLogOnly )
                {
                    // Log-only mode runs Verification.Exercise and then exits, again without a
                    // window.
                    Verification.Exercise();
                    Shutdown();
                    return;
                }

                // The main window's layout is built in code (there is no MainWindow.xaml).
                new MainWindow().Show();
            }
            catch(Exception ex)
            {
                // Any startup exception, including one thrown while parsing the arguments, is
                // reported in a message box rather than logged.
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            try
            {
                // Setting Handled keeps the application running after an exception on the UI
                // thread; the exception is only written to the log.
                e.Handled = true;
                Log.Error(e.Exception);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }

    public class IpAddress : IComparable<IpAddress>, IEquatable<IpAddress>
    {
        /// <summary>
        /// Cached XML text built on first read; an empty value means it has not been built yet.
        /// </summary>
        private string _ipXmlFragment;
        private string _portXmlFragment;
        private byte _address1, _address2, _address3, _address4;
        public ushort _port;
        /// <summary>
        /// Set only by the string constructor; the default and byte-based constructors leave it
        /// false.
        /// </summary>
        private bool   _isValid;

        public string IpXmlFragment
        {
            get
            {
                if ( String.IsNullOrEmpty(_ipXmlFragment) )
                {
                    _ipXmlFragment = FormIpXmlFragment();
                }
                return _ipXmlFragment;
            }
        }

        public string PortXmlFragment
        {
            get
            {
                // Cached after the first read, so a Port assigned afterwards is not reflected in
                // the returned fragment.
                if ( String.IsNullOrEmpty(_portXmlFragment) )
                {
                    _portXmlFragment = FormPortXmlFragment();
                }
                return _portXmlFragment;
            }
        }

        public ushort Port
        {
            get { return _port; }
            set { _port = value; }
        }

        public bool IsValid
        {
            get { return _isValid; }
        }

        public string IPAddress
        {
            get { return ToString(); }
        }

        private string _description = string.Empty;
        public  string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public IpAddress()
        {
            // All-zero octets make the address render as "default".
            _address1 = _address2 = _address3 = _address4 = 0; _port = 0;
        }

        public IpAddress(byte[] addrs, ushort port)
        {
            _address1 = _address2 = _address3 = _address4 = 0;

            if ( addrs.Length > 0 ) _address1 = addrs[0];
            if ( addrs.Length > 1 ) _address2 = addrs[1];
            if ( addrs.Length > 2 ) _address3 = addrs[2];
            if ( addrs.Length > 3 ) _address4 = addrs[3];
            _port = port;
        }

        public IpAddress(byte addr1, byte addr2, byte addr3, byte addr4, ushort port)
        {
            _address1 = addr1;
            _address2 = addr2;
            _address3 = addr3;
            _address4 = addr4;
            Port = port;
        }

        public IpAddress(byte[] addrs) // missing port; init to default
        {
            // Needs at least four bytes; extra bytes are ignored and the port takes the default of
            // 3260.
            _address1 = addrs[0];
            _address2 = addrs[1];
            _address3 = addrs[2];
            _address4 = addrs[3];
            Port = 3260;
        }

        public IpAddress(string ipAddr, bool isXml)
        {
            _isValid = false;
            _address1 = _address2 = _address3 = _address4 = 0;
            _port = 0;

            string ipAddrString = ipAddr;

            if ( isXml )
            {
                using ( System.IO.StringReader reader = new System.IO.StringReader(ipAddr) )
                {
                    using ( System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(reader) )
                    {
                        while ( xmlReader.Read() )
                        {
                            switch ( xmlReader.NodeType )
                            {
                                case System.Xml.XmlNodeType.Text:
                                    ipAddrString = xmlReader.Value;
                                    break;
                            }
                        }
                    }
                }
            }

            string[] parts = ipAddrString.Split(new char[] { '.', ':' });

            if ( parts.Length >= 4 )
            {
                // A failed byte.TryParse writes 0, so with bad input the octets may be partly
                // filled while IsValid stays false.
                bool ok1 = byte.TryParse(parts[0], out _address1);
                bool ok2 = byte.TryParse(parts[1], out _address2);
                bool ok3 = byte.TryParse(parts[2], out _address3);
                bool ok4 = byte.TryParse(parts[3], out _address4);

                if ( ok1 && ok2 && ok3 && ok4 )
                {
                    _isValid = true;

                    if ( parts.Length == 5 ) // try to parse port number; but not required
                    {
                        bool okPort = ushort.TryParse(parts[4], out _port);
                        if ( !okPort ) _isValid = false; // port is not required, but if included it must parse
                    }
                }
            }
        }

        /// <summary>
        /// Checks the same shape as the string constructor, then builds the result through it.
        /// ipAddress stays null whenever false is returned, including for null or empty input.
        /// </summary>
        public static bool TryParse(string ipAddressString, out IpAddress ipAddress)
        {
            bool ok   = false;
            ipAddress = null; // outparameter
            ushort port = 0;

            if ( !String.IsNullOrEmpty(ipAddressString) )
            {
                string[] parts = ipAddressString.Split(new char[] { '.', ':' });

                if ( parts.Length >= 4 )
                {
                    byte a1;
                    bool ok1 = byte.TryParse(parts[0], out a1);
                    bool ok2 = byte.TryParse(parts[1], out a1);
                    bool ok3 = byte.TryParse(parts[2], out a1);
                    bool ok4 = byte.TryParse(parts[3], out a1);

                    if ( ok1 && ok2 && ok3 && ok4 )
                    {
                        ok = true;

                        if ( parts.Length == 5 ) // try to parse port number; but not required
                        {
                            bool okPort = ushort.TryParse(parts[4], out port);
                            if ( !okPort ) ok = false; // port is not required, but if included it must parse
                        }
                    }
                }

                if ( ok )
                {
                    ipAddress      = new IpAddress(ipAddressString, false);
                    // port is 0 unless a fifth part parsed, matching what the constructor already
                    // stored.
                    ipAddress.Port = port;
                }
            }

            return ok;
        }

        private string FormIpXmlFragment()
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            System.Xml.XmlElement element = doc.CreateElement("IP");
            element.InnerText = ToString();
            return element.OuterXml;
        }

        private string FormPortXmlFragment()
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            System.Xml.XmlElement element = doc.CreateElement("PORT");
            element.InnerText = Port.ToString();
            return element.OuterXml;
        }

        public bool IsValidIpAddress()
        {
            return _isValid;
        }

        public override string ToString()
        {
            string rtn = string.Empty;

            // The "default" text also flows into IPAddress, the IP fragment, CompareTo and Equals.
            if ( _address1 == 0 && _address2 == 0 && _address3 == 0 && _address4 == 0 )
                rtn = "default";
            else
                rtn = String.Format("{0:d}.{1:d}.{2:d}.{3:d}", _address1, _address2, _address3, _address4);

            return rtn;
        }

        #region IComparable<IpAddress> & IEquatable<IpAddress> Members

        public int CompareTo(IpAddress other)
        {
            return string.Compare(ToString(), other.ToString());
        }

        public bool Equals(IpAddress other)
        {
            if ( string.Compare(ToString(), other.ToString()) != 0 ) return false;
            return true;
        }
        #endregion
    }
}
