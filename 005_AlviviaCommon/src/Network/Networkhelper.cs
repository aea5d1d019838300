namespace Alvivia.Common.Network
{
  using System;
  using System.Net.NetworkInformation;
  using System.Net.Sockets;

  using Alvivia.Common.Logging;

    /// <summary>
    /// Networkhelper class for the supporting the functional requirements of Network operations.
    /// </summary>
    public class Networkhelper
    {
        /// <summary>
        /// ICMPPing method does the ICMP ping, will return true for a reachable remote
        /// IPV4 address. Useful to detect if the machine is up and running.
        /// Default timeout of 120ms is chosen with no retries
        /// </summary>
        /// <param name="IPV4Address">IP Address of the remote machine</param>
        /// <param name="logWarnOnFail">If True, Logs a WARN message to the Log</param>
        /// <returns>Returns true only if the remote machine responded to ICMP ping</returns>
        public static bool ICMPPing(string IPV4Address, bool logWarnOnFail = false)
        {
            bool retval = false;
            try
            {
                // Ping is disposed after each call; one send with a 120 ms timeout and no retry.
                using (Ping myPing = new Ping())
                {
                    PingOptions options = new PingOptions();

                    // Use the default Ttl value which is 128,
                    // but change the fragmentation behavior.
                    options.DontFragment = true;

                    // Create a small buffer of data to be transmitted.
                    string data = "HostProbe!";
                    byte[] buffer = System.Text.Encoding.ASCII.GetBytes(data);

                    int timeout = 120; // in ms
                    PingReply reply = myPing.Send(IPV4Address, timeout, buffer, options);
                    // Timeouts and unreachable replies end here as false without logging; only
                    // exceptions are logged.
                    if (reply.Status == IPStatus.Success)
                    {
                        retval = true;
                    }
                }
            }
            catch (Exception exception)
            {
                if (logWarnOnFail)
                {
                    Log.Warning("ICMPPing Failed with Exception Error:{0}. Address:{1}", exception.Message, IPV4Address);
                }
            }

            return retval;
        }

        /// <summary>
        /// Since ping machinename didn't work well, write our own ping here
        /// </summary>
        /// <param name="remoteHost">the remote host name or IP address</param>
        /// <param name="PortNumber">the desired remote port number</param>
        /// <param name="logWarnOnFail">If True, Logs a WARN message to the Log</param>
        /// <returns>true on success, else false</returns>
        public static bool PingEndPoint(string remoteHost, ushort PortNumber, bool logWarnOnFail = false)
        {
            bool ret = false;

            try
            {
                // Reachable means a TCP connect to the port succeeded; the connection is closed
                // right away on dispose.
                using (TcpClient tc = new TcpClient())
                {
                    //Try a connection to the endpoint
                    tc.SendTimeout = 120;   //send timeout in ms
                    tc.Connect(remoteHost, PortNumber);
                    ret = true;
                }
            }
            catch (Exception exception)
            {
                if (logWarnOnFail)
                {
                    Log.Warning("PingEndPoint Failed with Exception Error:{0}. Address:{1}, Port:{2}",
                        exception.Message, remoteHost, PortNumber);
                }
            }
            return ret;
        }

    }
}
