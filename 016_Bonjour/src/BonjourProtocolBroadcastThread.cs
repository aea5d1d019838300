/*
 * Repeatedly resolves one DNS-SD protocol on every IPv4 network interface on a background thread
 * until stopped or a pass limit is hit. Start runs DoWork on a new thread, and Stop sets a shared
 * volatile flag and then joins that thread. The flag is never cleared, so starting again after
 * Stop lets DoWork exit at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alvivia.Common.Logging;
using System.Threading;
using Network.Bonjour;

namespace Bonjour
{
    public class BonjourProtocolBroadcastThread
    {
        private Thread _BonjourProtocolBroadcastWorkerThread;
        private int _pollIntervalMs = 100; //10 Times per sec
        private int _maxPollCount = -1; // No Max by default
        string _protocol;

        /// <summary>
        /// Written by Stop or _RequestStop on the caller's thread and read by the worker loop, so
        /// volatile keeps the worker from missing the change.
        /// </summary>
        private volatile bool _shouldStop;

        public BonjourProtocolBroadcastThread(string protocol,
                                              int pollIntervalMs = 100,
                                              int maxPollCount = -1)
        {
            _protocol = protocol;
            _pollIntervalMs = pollIntervalMs;
            _maxPollCount = maxPollCount;
        }

        public void DoWork()
        {
            Log.Information("Starting:{0} Protocol broadcast thread to broadcast every {1} millisec for {2} times",
                _protocol, _pollIntervalMs, _maxPollCount);

            long count = 0;

            while (!_shouldStop)
            {
                try
                {
                    // A non-positive limit means no limit. The test is strict: with a limit of 3,
                    // passes run at counts 0 through 3, and the loop breaks when count reaches 4,
                    // giving four passes in all.
                    if (_maxPollCount > 0 && count > _maxPollCount)
                    {
                        Log.Information("Stopping {0} Protocol broadcast thread as it reached max pollcount", _protocol);
                        break;
                    }

                    List<int> listOfNetworkInterfaces = DNSSDServiceClass.GetIPV4NetworkInterfaceIndices();
                    // When no IPv4 interfaces are found, the pass still issues one Resolve, with
                    // interface index 0.
                    if (listOfNetworkInterfaces.Count == 0)
                    {
                        listOfNetworkInterfaces.Add(0);
                    }

                    foreach (int interfaceIndex in listOfNetworkInterfaces)
                    {
                        // A fresh resolver is made and disposed for each interface on each pass.
                        using (BonjourServiceResolver resolver = new BonjourServiceResolver())
                        {
                            resolver.Resolve(_protocol, interfaceIndex);
                        }
                    }
                    Thread.Sleep(_pollIntervalMs);
                    count++;
                }
                catch (ThreadInterruptedException)
                {
                    break;
                }
                catch (Exception E)
                {
                    // Any other exception skips the sleep and the count increment, so the next
                    // pass starts at once and is not counted toward the limit.
                    Log.Information("{0} Protocol broadcast thread caught exception {1}. Ignore and continue", _protocol, E.Message);
                }
            }

            Log.Information("Stopped {0} Protocol broadcast thread", _protocol);
        }

        public void Start()
        {
            _BonjourProtocolBroadcastWorkerThread = new Thread(DoWork);
            _BonjourProtocolBroadcastWorkerThread.Start();
        }

        public void Stop()
        {
            try
            {
                _RequestStop();
                // If Start was never called, the thread field is null, and the resulting exception
                // is caught and logged below.
                _BonjourProtocolBroadcastWorkerThread.Join();
            }
            catch (Exception E)
            {
                Log.Information("Exception in BonjourProtocolBroadcastWorkerThread stop {0}.Ignoring", E.StackTrace);
            }
        }

        public void _RequestStop()
        {
            Log.Information("Request stop {0} Protocol broadcast thread (if running)", _protocol);
            _shouldStop = true;
        }
    }
}
