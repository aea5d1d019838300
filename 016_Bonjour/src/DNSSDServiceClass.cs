/*
 * Bridges a DNS-SD style interface onto a Bonjour resolver library by running three background
 * workers that share one cache of discovered services. Browse starts a browse worker that keeps
 * recreating one resolver per usable IPv4 interface. Resolver callbacks push snapshot beans onto a
 * queue. The worker drains that queue, filters entries, records them in the cache keyed by service
 * name with a running index, and raises found events. Resolve and GetAddrInfo return new instances
 * that share the browsing instance's request queues, so Browse must have run first. Those requests
 * are answered from the same cache, and Stop cancels each worker and waits briefly for it.
 */
using System;
using System.Net;
using System.Threading;
using System.ComponentModel;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Alvivia.Common.Logging;
using Network.ZeroConf;
using Network.Dns;
using Network.Bonjour;
using Alvivia.Common.Collection;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Bonjour
{
    // New Class which implements IDNSSDService interface
    public class DNSSDServiceClass : DNSSDService
    {
        #region Service
        /// <summary>
        /// Snapshot of one IService notification, so the browse worker reads data that no longer
        /// depends on the resolver that raised the event.
        /// </summary>
        private class ServiceBean
        {
            public System.Collections.Generic.List<Network.Dns.EndPoint> Addresses { get; set; }
            public HashSet<IPAddress> FromAddresses { get; set; }
            public DomainName HostName { get; set; }
            public bool IsOutDated { get; set; }
            private string _Name = String.Empty;
            public string Name
            {
                get
                {
                    return _Name;
                }
                set
                {
                    _Name = value;
                }
            }

            public List<KeyValuePair<String, String>> Properties { get; set; }
            public String Protocol { get; set; }

            /// <summary>
            /// Constructor.
            /// </summary>
            public ServiceBean(IService item)
            {
                Addresses = new List<Network.Dns.EndPoint>();
                FromAddresses = new HashSet<IPAddress>();
                Properties = new List<KeyValuePair<String, String>>();

                // The lists and set are fresh copies filled from the item, so later changes to the
                // item's collections do not reach the queued bean; HostName and the strings are
                // shared references.
                Addresses.AddRange(item.Addresses);
                FromAddresses.UnionWith(item.FromAddresses);
                HostName = item.HostName;
                IsOutDated = item.IsOutDated;
                Name = item.Name;
                Properties.AddRange(item.Properties);
                Protocol = item.Protocol;
            }

            /// <summary>
            /// Leaves every collection empty rather than null, so code reading a default bean can
            /// enumerate without null checks.
            /// </summary>
            public ServiceBean()
            {
                Addresses = new List<Network.Dns.EndPoint>();
                FromAddresses = new HashSet<IPAddress>();
                Properties = new List<KeyValuePair<String, String>>();
            }
        }

        #endregion
        #region Variables

        /// <summary>
        /// Set on every _Browse call; bsr_ServiceRemoved uses it, while the browse worker keeps the
        /// manager it was started with.
        /// </summary>
        private DNSSDEventManagerClass _eventManager;
        /// <summary>
        /// Producer is bsr_ServiceFound on resolver threads, consumer is the browse worker; set to
        /// null by Stop, after which found callbacks are dropped.
        /// </summary>
        private ConcurrentQueue<ServiceBean> _browseSyncEntryQ;                         // Contains ServiceBean
        /// <summary>
        /// Shared by reference with instances returned from Resolve, so their requests reach the
        /// resolve worker started by the browsing instance.
        /// </summary>
        private ConcurrentBlockingQueue<ResolveServiceParam> _resolveServiceInputQ;     // Contains ResolveServiceParam
        private ConcurrentBlockingQueue<AddrInfoParam> _addressQueryInputQ;             // Contains AddrInfoParam
        /// <summary>
        /// Next index to hand out for a newly cached service; only the browse worker advances it,
        /// and Stop resets it to 0.
        /// </summary>
        private int _browseIndex = 0;
        private BackgroundWorker _browseServiceThread = null;
        private BackgroundWorker _resolveServiceThread = null;
        private BackgroundWorker _queryAddressServiceThread = null;
        /// <summary>
        /// Cache keyed by service name, read and written under a lock on the object itself by all
        /// three workers; _Browse replaces it when it starts a new browse worker.
        /// </summary>
        private ArrayContainerClass _discoveredArrays = new ArrayContainerClass(); // Key=Name, Value=encapsulated record containing all details we need

        /// <summary>
        /// Carries ParentThread so the worker can poll its own CancellationPending without a field
        /// on the service instance.
        /// </summary>
        private class BrowseWorkerThreadParam
        {
            public DNSSDFlags flags { get; set; }
            public String regtype { get; set; }
            public ConcurrentQueue<ServiceBean> ItemQueue { get; set; }
            public DNSSDEventManagerClass eventManager { get; set; }
            public DNSSDService DnsSerice { get; set; }
            public bool continuousRun { get; set; }
            public BackgroundWorker ParentThread { get; set; }
        }
        private class ResolveWorkerThreadParam
        {
            public ConcurrentBlockingQueue<ResolveServiceParam> ItemQueue { get; set; }
            public DNSSDService DnsSerice { get; set; }
            public BackgroundWorker ParentThread { get; set; }
        }
        private class AddrInfoWorkerThreadParam
        {
            public ConcurrentBlockingQueue<AddrInfoParam> ItemQueue { get; set; }
            public DNSSDService DnsSerice { get; set; }
            public BackgroundWorker ParentThread { get; set; }
        }
        /// <summary>
        /// One queued resolve request; DnsSerice is the instance handed back to the caller, so the
        /// resolved event names that instance rather than the browsing one.
        /// </summary>
        private class ResolveServiceParam
        {
            public DNSSDFlags flags { get; set; }
            public UInt32 ifIndex { get; set; }
            public String serviceName { get; set; }
            public String regtype { get; set;  }
            public String domain { get; set; }
            public DNSSDEventManagerClass eventManager { get; set; }
            public DNSSDService DnsSerice { get; set; }
        }
        private class AddrInfoParam
        {
            public DNSSDFlags flags { get; set;  }
            public UInt32 ifIndex { get; set; }
            public DNSSDAddressFamily addressFamily { get; set; }
            public String hostname { get; set;  }
            public DNSSDEventManagerClass eventManager { get; set; }
            public DNSSDService DnsSerice { get; set; }
        }

        #endregion
        #region Exported Methods

        /// <summary>
        /// Constructor for DNSSDService class.
        /// </summary>
        public DNSSDServiceClass() : base()
        {
            
        }

        /// <summary>
        /// Browse
        /// </summary>
        public DNSSDService Browse(DNSSDFlags flags, UInt32 interfaceIndex, string regtype, string domain,
            DNSSDEventManager eventManager)
        {
            // Returns this instance, so Stop on the returned object stops the workers that _Browse
            // started.
            _Browse(flags,interfaceIndex,regtype, domain, eventManager);
            return this;
        }
        /// <summary>
        /// Resolve
        /// </summary>
        public DNSSDService Resolve(DNSSDFlags flags, uint ifIndex, String serviceName, String regtype, String domain,
            DNSSDEventManager eventManager)
        {
            // The new instance has no workers of its own; it only enqueues onto the shared queue.
            // If this instance never browsed, the copied queue is null and _Resolve throws a
            // NullReferenceException to the caller.
            DNSSDServiceClass newInstance = new DNSSDServiceClass();
            newInstance._resolveServiceInputQ = this._resolveServiceInputQ; // New service thread reuses resolve threads
            newInstance._Resolve(flags, ifIndex, serviceName, regtype, domain, eventManager);
            return newInstance;
        }
        /// <summary>
        /// GetAddrInfo
        /// </summary>
        public DNSSDService GetAddrInfo(DNSSDFlags flags, uint ifIndex, DNSSDAddressFamily addressFamily, string hostname,
            DNSSDEventManager eventManager)
        {
            // Same sharing as Resolve, using the address request queue; Stop on the returned
            // instance finds no worker fields set and does nothing.
            DNSSDServiceClass newInstance = new DNSSDServiceClass ();
            newInstance._addressQueryInputQ = this._addressQueryInputQ; // New service thread reuses resolve threads
            newInstance._GetAddrInfo(flags, ifIndex, addressFamily, hostname, eventManager);
            return newInstance;
        }


        /// <summary>
        /// Stop
        /// </summary>
        public void Stop()
        {
            // Do this wrapped into Browse, resolve and address threads so upon failure the old
            // thread objects are left running!!!

            try
            {
                // Each worker is stopped in its own try block so a failure stopping one does not
                // leave the others running.
                if (_browseServiceThread != null)
                {
                    _browseServiceThread.CancelAsync();

                    // Waits at most about 100 ms (10 polls of 10 ms) for the worker to finish;
                    // after that the worker is disposed and forgotten even if it is still running.
                    for (int c = 0; c < 10; c++)
                    {
                        if (!_browseServiceThread.IsBusy) break;
                        Thread.Sleep(10); // Give time for thread to wakeup after being notified by Queue 
                    }
                    _browseServiceThread.Dispose();
                    _browseServiceThread = null;
                    _browseSyncEntryQ = null;
                    _browseIndex = 0;
                    // After this, and until the next Browse creates a new cache, bsr_ServiceRemoved
                    // and the resolve and address workers lock on a null field. That throws inside
                    // their try blocks, and the exception is logged and ignored.
                    _discoveredArrays = null;
                }
            }
            catch (Exception ex)
            {
                if (Log.IsSeverityVerbose) Log.Verbose("Exception to be ignored in DNSService browse Stop(). {0}", ex.Message);
            }

            try
            {
                // The queue is stopped before cancelling, because this worker's loop only checks
                // cancellation between dequeues and ends when the queue reports it is stopped or
                // yields null.
                if (_resolveServiceThread != null)
                {
                    if (_resolveServiceInputQ != null)
                    {
                        _resolveServiceInputQ.Stop();
                    }
                    _resolveServiceThread.CancelAsync();
                    for (int c = 0; c < 10; c++)
                    {
                        if (!_resolveServiceThread.IsBusy) break;
                        Thread.Sleep(10); // Give time for thread to wakeup after being notified by Queue 
                    }
                    _resolveServiceThread.Dispose();
                    _resolveServiceThread = null;
                }
            }
            catch (Exception ex)
            {
                if (Log.IsSeverityVerbose) Log.Verbose("Exception to be ignored in DNSService resolve service Stop(). {0}", ex.Message);
            }

            try
            {
                if (_queryAddressServiceThread != null)
                {
                    if (_addressQueryInputQ != null)
                    {
                        _addressQueryInputQ.Stop();
                    }
                    _queryAddressServiceThread.CancelAsync();

                    for (int c = 0; c < 10; c++)
                    {
                        if (!_queryAddressServiceThread.IsBusy) break;
                        Thread.Sleep(10); // Give time for thread to wakeup after being notified by Queue 
                    }
                    _queryAddressServiceThread.Dispose();
                    _queryAddressServiceThread = null;
                }
            }
            catch (Exception ex)
            {
                if (Log.IsSeverityVerbose) Log.Verbose("Exception to be ignored in DNSService Address thread Stop(). {0}", ex.Message);
            }
        }
        #endregion
        #region Internal Methods

        /// <summary>
        /// Each worker is started only when its field is null, so a repeated Browse on the same
        /// instance keeps the first regtype and flags, while _eventManager is still overwritten
        /// below.
        /// </summary>
        private void _Browse(DNSSDFlags flags, UInt32 interfaceIndex, string regtype, string domain,
           DNSSDEventManager eventManager)
        {
            if (_browseServiceThread == null)
            {
                // A new browse worker gets a new entry queue and an empty cache, so entries and
                // indices from a previous run are not carried over.
                _browseSyncEntryQ = new ConcurrentQueue<ServiceBean>();
                _discoveredArrays = new ArrayContainerClass();
                BrowseWorkerThreadParam param = new BrowseWorkerThreadParam();
                param.ItemQueue = _browseSyncEntryQ;
                // The cast requires the caller to pass a DNSSDEventManagerClass; any other
                // implementation throws InvalidCastException here.
                param.eventManager = (DNSSDEventManagerClass) eventManager;
                param.DnsSerice = this;
                param.regtype = regtype;
                param.flags = flags;
                param.continuousRun = true;
                _browseServiceThread = _startBrowseEventHandlerThread(param);
            }
            if (_resolveServiceThread == null)
            {
                _resolveServiceInputQ = new ConcurrentBlockingQueue<ResolveServiceParam>();
                ResolveWorkerThreadParam param = new ResolveWorkerThreadParam();
                param.ItemQueue = _resolveServiceInputQ;
                _resolveServiceThread = _startResolverThread(param);
            }
            if (_queryAddressServiceThread == null)
            {
                _addressQueryInputQ = new ConcurrentBlockingQueue<AddrInfoParam>();
                AddrInfoWorkerThreadParam param = new AddrInfoWorkerThreadParam();
                param.ItemQueue = _addressQueryInputQ;
                _queryAddressServiceThread = _startAddrInfoThread(param);
            }
            _eventManager = (DNSSDEventManagerClass) eventManager;
        }

        /// <summary>
        /// Only enqueues; the resolved event is raised later on the resolve worker thread, or not
        /// at all if the name is missing from the cache.
        /// </summary>
        private void _Resolve(DNSSDFlags flags, uint ifIndex, string serviceName, string regtype, string domain,
            DNSSDEventManager eventManager)
        {
            ResolveServiceParam param = new ResolveServiceParam();
            param.flags = flags;
            param.ifIndex = ifIndex;
            param.serviceName = serviceName;
            param.regtype = regtype;
            param.domain = domain;
            param.eventManager = (DNSSDEventManagerClass) eventManager;
            param.DnsSerice = this;
            _resolveServiceInputQ.Enqueue(param);
        }

        /// <summary>
        /// Only enqueues; address events come from the address worker, which looks the hostname up
        /// in the cache.
        /// </summary>
        private void _GetAddrInfo(DNSSDFlags flags, uint ifIndex, DNSSDAddressFamily addressFamily, string hostname,
            DNSSDEventManager eventManager)
        {
            AddrInfoParam param = new AddrInfoParam();
            param.flags = flags;
            param.ifIndex = ifIndex;
            param.addressFamily = addressFamily;
            param.hostname = hostname;
            param.eventManager = (DNSSDEventManagerClass) eventManager;
            param.DnsSerice = this;
            _addressQueryInputQ.Enqueue(param);
        }



        //--------------------------------
        // BonjourServiceResolver Methods
        //--------------------------------

        /// <summary>
        /// _disposeBonjourService not thread safe, called by browser service thread 
        /// </summary>
        private void _disposeBonjourService(BonjourServiceResolver svc)
        {
            // Handlers are detached before Dispose, so a resolver being torn down cannot feed more
            // beans into the queue through this instance.
            if (svc != null)
            {
                try
                {
                    // De-register the currently registered BonjourServiceResolver
                    svc.ServiceFound -=  bsr_ServiceFound;
                    svc.ServiceRemoved -= bsr_ServiceRemoved;

                    svc.Dispose();
                }
                catch (Exception ex)
                {
                    if (Log.IsSeverityVerbose) Log.Verbose("Exception to be ignored in DNSService dispose Bonjour object {0}", ex.Message);
                }
            }
        }

        /// <summary>
        /// _disposeBonjourServiceList not thread safe, called by browser service thread
        /// </summary>
        private void _disposeBonjourServiceList(List<BonjourServiceResolver> bsrBrowserList)
        {
            // The list is cleared afterwards so the same list can be passed again safely; catch
            // paths in the browse loop call this on lists that may already be empty.
            foreach(var bsr in bsrBrowserList)
            {
                _disposeBonjourService(bsr);
            }
            bsrBrowserList.Clear();
        }

        /// <summary>
        /// _createBonjourServiceResolver not thread safe, called by browser service thread
        /// </summary>
        private BonjourServiceResolver _createBonjourServiceResolver(string protocol, int InterfaceIndex)
        {
            // Create a new BonjourServiceResolver with the new network interface
            var bsr = new BonjourServiceResolver();
            bsr.ServiceFound += bsr_ServiceFound;
            bsr.ServiceRemoved += bsr_ServiceRemoved;
            bsr.Resolve(protocol, InterfaceIndex);

            return bsr;
        }

        /// <summary>
        /// _createBonjourServiceResolverList not thread safe, called by browser service thread 
        /// </summary>
        private List<BonjourServiceResolver> _createBonjourServiceResolverList(string protocol)
        {
            List<BonjourServiceResolver> resolvedList = new List<BonjourServiceResolver>();
            // One resolver is created per usable IPv4 interface index; for example, with
            // interfaces at indices 3 and 7 the result holds two resolvers, each browsing the same
            // protocol.
            List<int> idxList = GetIPV4NetworkInterfaceIndices();
            if (idxList.Count == 0)
            {
                idxList.Add(0); // When  we dont have atleast one adapter, we will use the default route, i.e 0 as interface index in the end
            }

            int failures = 0;
            // A failing index is logged and skipped, so the returned list holds only resolvers
            // that were created, and it may be empty.
            foreach(int idx in idxList)
            {
                try
                {
                    resolvedList.Add(
                        _createBonjourServiceResolver (protocol,idx));
                    if (Log.IsSeverityVerbose) Log.Verbose("Created BonjourServiceResolver for protocol {0} and NIC interface index {1}", protocol, idx);
                }
                catch (Exception ex)
                {
                    Log.Information("BonjourServiceResolver for protocol {0} and NIC interface index {1}. Ignoring and continue. Exception:{2}", 
                        protocol, idx, ex);
                    ++failures;
                }
            }
            if (failures > 0)
            {
                idxList.Add(0); // And also add the default route, i.e. 0 explicitly
            }

            return resolvedList;
        }

        /// <summary>
        /// Milliseconds since the Unix epoch; only differences are used, and the browse loop treats
        /// 0 as "never created".
        /// </summary>
        private double _getCurrentTimeMs()
        {
            TimeSpan timeSpan = DateTime.UtcNow - new DateTime(1970, 1, 1);
            return timeSpan.TotalMilliseconds;
        }

        #region Browse Services, Resolve Services and Resolve HostName

        //--------------------------------------------------
        // BonjourServiceResolver {Notification Event Handler}
        //--------------------------------------------------
        private void bsr_ServiceFound(IService item)
        {
            // synchronously process items maintaining order whilst asynchronously sending events
            if (_browseSyncEntryQ != null)
            {
                ServiceBean bean = new ServiceBean(item);
                _browseSyncEntryQ.Enqueue(bean);
            }
            // Stopped even when the bean is dropped because browsing has stopped.
            item.Stop();
        }

        //--------------------------------------------
        // BonjourServiceResolver {Event Handler}
        //
        // Raise an event when a specific array has been removed from the network.
        // This gets triggered upon un-bonjour-ing an array name.
        // We use this event to remove the ArrayName from our 'discoveredArrays' list.
        //--------------------------------------------
        private void bsr_ServiceRemoved(IService item)
        {
            try
            {
                // Null items return early, so the catch block below never runs with a null item.
                if (item == null)
                {
                    Log.Information("bsr_ServiceRemoved called with null parameter. Ignoring the event");
                    return;
                }
                //
                // Remove the items from the get-rest-info fired because of browse service added earlier
                //
                if (item.Name.Contains("Alvivia"))
                {
                    // Only names containing the same marker substring that the browse worker
                    // accepts are removed and reported; other names just get stopped.
                    lock (_discoveredArrays)
                    {
                        _discoveredArrays.Remove(item.Name);
                    }
                    // Null protocol or host is passed to the lost event as an empty string, and
                    // the index is always 0.
                    var protocol = item.Protocol != null ? item.Protocol : String.Empty;
                    var hostName = item.HostName != null ? item.HostName.ToString() : String.Empty;
                    _eventManager._IDNSSDEvents_ServiceLostEventHandlerMethod(this, DNSSDFlags.kDNSSDFlagsDefault, 0,
                        item.Name, protocol, hostName);
                }

                item.Stop(); // At minimum we do this, i.e we stop the server from generating further events for this item 
            }
            catch(Exception ex)
            {
                Log.Information("Exception in bsr_ServiceRemoved. Ignoring Array:{0}. Exception:{1}", item.Name, ex.StackTrace);
            }
        }

        //---------------------------------------
        // Browse Thread
        //---------------------------------------
        private BackgroundWorker _startBrowseEventHandlerThread(BrowseWorkerThreadParam param)
        {
            // Because we dont want to time out due to time in between arrays getting added
            BackgroundWorker newThread = new BackgroundWorker();
            // ParentThread is set before RunWorkerAsync so the worker sees its own
            // BackgroundWorker from its first cancellation check.
            param.ParentThread = newThread;
            newThread.InitializeLifetimeService();
            // Needed because Stop calls CancelAsync, which throws InvalidOperationException on a
            // worker that does not support cancellation.
            newThread.WorkerSupportsCancellation = true;
            newThread.DoWork += new DoWorkEventHandler(_BrowseThreadProcedure);
            newThread.RunWorkerAsync(param);

            return newThread;
        }

        private void _BrowseThreadProcedure(object sender, DoWorkEventArgs args)
        {
            BrowseWorkerThreadParam param = (BrowseWorkerThreadParam) args.Argument;
            // _browseSyncEntryQ is not recreated between multiple invocations of internal browse method
            // e.g() Browse() called after Resolve() or GetAddressInfo() - for e.g. case of Browse(for discovery) and then Browse for monitor
            BonjourProtocolBroadcastThread broadcastThread = null;
            // Zero means no resolver list exists yet, which forces creation on the first
            // empty-queue pass.
            double lastCreatedTime = 0;
            double recreateInXTime = 10000;      // In milli seconds
            double recreateMaxTime = 30000;      // In milli seconds
            List<BonjourServiceResolver> bsrBrowserList = new List<BonjourServiceResolver>();
            Log.Information("Starting BrowseThreadProcedure for protocol {0}", param.regtype);

            // The broadcast helper is started once, before any resolver is created, and is stopped
            // only after the loop ends.
            if ((param.flags & DNSSDFlags.kDNSSDFlagsForceMulticast) != 0)
            {
                // Any BonjourServiceResolver that wants to do forcemulticast should do this
                broadcastThread = new BonjourProtocolBroadcastThread(param.regtype, 100, 3000);
                broadcastThread.Start(); // Call at the very beginning, not before calling resolve and service browser is created in each thread again
            }

            // The loop handles one queued bean per pass; when the queue is empty it maintains the
            // resolvers and sleeps 10 ms, so it polls rather than blocks.
            while (true)
            {
                try
                {
                    // Interruptable
                    if (param.ParentThread.CancellationPending)
                    {
                        Log.Information("Stopping Bonjour Browser worker thread for protocol:{0}", param.regtype);
                        break;
                    }
                    ServiceBean item = null;
                    bool found = param.ItemQueue.TryDequeue(out item);

                    // A null entry in the queue ends the loop the same way cancellation does.
                    if (found && item == null)
                    {
                        break; // think this is a way to shut down _BrowseThreadProcedure
                    }

                    if (item == null)
                    {
                        if (param.continuousRun)
                        {
                            // The Bonjour service driver has a bug that it does not process further 
                            // arrays after certain time has elapsed - the time is not fixed and varies
                            // from 2 mins to 15 mins. To overcome this problem, we recreate the 
                            // resolver less often with increasing interval i.e starting at 10 secs
                            // adding a second every resolver recreate upto a max of 30 second interval to check
                            // the arrays added
                            try
                            {
                                var curTime = _getCurrentTimeMs();
                                var timePassed = curTime - lastCreatedTime;
                                // Trace: the first pass creates at once, and the interval then
                                // grows to 11000 ms, so the next recreation happens after 11 s,
                                // then 12 s, and so on, until 20 recreations reach the 30000 ms
                                // cap that all later gaps keep.
                                if (timePassed > recreateInXTime || lastCreatedTime == 0)
                                {
                                    if (Log.IsSeverityVerbose) Log.Verbose("Executing BonjourServiceResolver.Resolve({0})", param.regtype);
                                    lastCreatedTime = curTime;
                                    // Old resolvers are disposed before new ones are created, so
                                    // only one set per interface delivers notifications at a time.
                                    _disposeBonjourServiceList(bsrBrowserList);
                                    bsrBrowserList = _createBonjourServiceResolverList(param.regtype);
                                    recreateInXTime += 1000;
                                    if (recreateInXTime > recreateMaxTime)
                                    {
                                        recreateInXTime = recreateMaxTime;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.Information("Ignoring Exception in _BrowseThreadProcedure BonjourServiceResolver.Resolve thread {0}", ex.StackTrace);
                                _disposeBonjourServiceList(bsrBrowserList);
                            }
                        }
                        Thread.Sleep(10); // Give time for thread to wakeup after being notified by Queue 
                        continue;
                    }

                    if (item != null)
                    {
                        if (Log.IsSeverityVerbose) Log.Verbose("ServiceFound: ThreadId:{0} Protocol:{1}, Name:{2}",Thread.CurrentThread.ManagedThreadId, item.Protocol, item.Name);

                        // Only names containing the fixed marker substring are cached or reported,
                        // matching the filter in bsr_ServiceRemoved.
                        if (!item.Name.Contains("Alvivia"))
                        {
                            if (Log.IsSeverityVerbose) Log.Verbose("bsr_ServiceFound:{0} ignored", item.Name);
                            continue;
                        }
                        // Entries without a host or properties are dropped without touching the
                        // cache, so a later complete notification for the same name is treated as
                        // new.
                        if ((item.HostName == null) || (item.Properties == null))
                        {
                            if (Log.IsSeverityVerbose) Log.Verbose("bsr_ServiceFound:{0} ignored due to empty hostname or property", item.Name);
                            continue;
                        }
                        TXTRecordClass previouslyFoundRecord = null;

                        lock (_discoveredArrays)
                        {
                            // Cache lookup, comparison and merge all happen under one lock, so the
                            // resolve and address workers never see a half-updated record.
                            previouslyFoundRecord = _discoveredArrays.SearchValue(item.Name);

                            if (previouslyFoundRecord != null)
                            {
                                //
                                // IPAddress and Port can be ignored in this case
                                // With ForceMulticast set, we will always receive packets from multiple sources and these are 'not' due to
                                // Hostname change and hence should be ignored
                                //
                                // First check if Host Name has changed
                                //
                                if (String.Compare(previouslyFoundRecord.FullHostName, (string) item.HostName, true) != 0)
                                {
                                    Log.Information("Host Name:{0} for Array:{1} changed to {2}. Removing browser cache entry and firing new array notification",
                                        previouslyFoundRecord.FullHostName, item.Name, item.HostName);
                                    _discoveredArrays.Remove(item.Name);
                                    previouslyFoundRecord = null; // Fire New Found Event
                                }

                                //
                                // Check if the properties of the entry have changed
                                //
                                var propertyChanges = false;
                                if (previouslyFoundRecord != null)
                                {
                                    // A different property count counts as a change; with equal
                                    // counts each incoming key must exist in the cache. Only
                                    // string values are compared, case-insensitively, so cached
                                    // {a:"X"} and incoming {a:"x"} count as unchanged.
                                    if (previouslyFoundRecord.Properties.Count != item.Properties.Count)
                                    {
                                        propertyChanges = true;
                                    }
                                    else
                                    {
                                        foreach (var prop in item.Properties)
                                        {
                                            object objectValue;
                                            if (previouslyFoundRecord.Properties.TryGetValue(prop.Key, out objectValue))
                                            {
                                                if ((objectValue != null) && (objectValue.GetType() == typeof(String)))
                                                {
                                                    if (String.Compare(prop.Value, (String) objectValue, true) != 0)
                                                    {
                                                        propertyChanges = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                propertyChanges = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (propertyChanges)
                                {
                                    Log.Information(
                                        "Removing browser cache entry and firing new array notification as properties have changed for {0}"
                                        , item.Name);
                                    // Dropping the entry routes the bean to the new-record path
                                    // below, which gives it a new index and fires a found event
                                    // again.
                                    _discoveredArrays.Remove(item.Name);
                                    previouslyFoundRecord = null; // Fire New Found Event
                                }

                                //
                                // We add more IP Address from multiple resolvers as usually done, this is subsequent updates
                                      
                                if (previouslyFoundRecord != null)
                                {
                                    // An unchanged service only gains the sender addresses and
                                    // refreshed property values from this notification; its index
                                    // stays the same.
                                    previouslyFoundRecord.AddFromAddresses(item.FromAddresses);
                                    previouslyFoundRecord.SetValues(item.Properties); // Send across all properties as we write to the TXTRecordClass when we receive mDNS message
                                }
                            }
                        }
                        if (previouslyFoundRecord != null) // Already known array, no new event and no new index
                        {
                            continue;
                        }

                        //
                        // The FullHostName can be seen from get-info command
                        //
                        TXTRecordClass txtRecordRef = new TXTRecordClass();
                        txtRecordRef.SetValues(item.Properties);
                        txtRecordRef.AddFromAddresses(item.FromAddresses);
                        txtRecordRef.Name = item.Name;
                        var hostName = (string) item.HostName;
                        // Example: "box1.local." becomes "box1" for HostName, while FullHostName
                        // keeps the original text for later host comparisons.
                        hostName = hostName.Replace(".local.", "");
                        txtRecordRef.HostName = hostName;
                        txtRecordRef.FullHostName = (string) item.HostName;
                        // The port comes from the first address; an empty address list throws here
                        // and lands in the general catch below, which also disposes the resolver
                        // list.
                        txtRecordRef.Port = item.Addresses[0].Port;
                        int index = 0;
                        // The index is read before the increment, so the first cached service gets
                        // 0, the second 1, and a record replaced after a change gets the next
                        // unused number.
                        index = _browseIndex;
                        txtRecordRef.Index = (uint) index;

                        // The record is stored before the found event fires, so a Resolve issued
                        // from the event handler can find it.
                        lock (_discoveredArrays)
                        {
                            _discoveredArrays.SetValue(item.Name, txtRecordRef);
                        }
                        Interlocked.Increment(ref _browseIndex);

                        if (Log.IsSeverityVerbose)
                            Log.Verbose("ServiceFoundEvent: ThreadId:{0} Protocol:{1}, Name:{2} Index:{3} at IPAddressCount:{4} Port:{5}",
                                Thread.CurrentThread.ManagedThreadId, 
                                item.Protocol, 
                                item.Name,
                                index,
                                txtRecordRef.FromAddresses.Count,
                                txtRecordRef.Port);
                        // Raised with the manager captured when the worker started, not the
                        // current _eventManager.
                        param.eventManager._IDNSSDEvents_ServiceFoundEventHandlerMethod(this,
                            DNSSDFlags.kDNSSDFlagsDefault, (uint) index, item.Name, item.Protocol, (string) item.HostName);
                    }
                }
                catch (ThreadInterruptedException)
                {
                    // An interrupt ends the loop, while other exceptions dispose the resolvers and
                    // keep looping so browsing survives a bad notification.
                    Log.Information("Interrupted notification in _BrowseThreadProcedure. Shutting down");
                    break;
                }
                catch (Exception ex)
                {
                    Log.Information("Warning in _BrowseThreadProcedure thread:{0}. Ignoring and continue.", ex.Message);
                    _disposeBonjourServiceList(bsrBrowserList);
                }
            }

            // Runs on every exit path from the loop, so resolvers and the broadcast helper do not
            // outlive the worker.
            _disposeBonjourServiceList(bsrBrowserList);
            if (broadcastThread != null)
            {
                broadcastThread.Stop();
            }
        }

        #endregion

        //-------------------------
        // GetIPV4NetworkInterfaceIndices
        //-------------------------
        public static List<int> GetIPV4NetworkInterfaceIndices()
        {
            // Returns only interfaces that are up, are not loopback or tunnel, and have at least
            // one non-loopback IPv4 unicast address; an exception stops the scan and returns
            // whatever was collected so far.
            List < int > idxList = new List<int>();
            try
            {
                foreach (var item in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (item.OperationalStatus == OperationalStatus.Up &&
                        item.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                        item.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                    {
                        if (item.NetworkInterfaceType != NetworkInterfaceType.Ethernet ||
                            item.NetworkInterfaceType != NetworkInterfaceType.Ethernet3Megabit ||
                            item.NetworkInterfaceType != NetworkInterfaceType.FastEthernetT ||
                            item.NetworkInterfaceType != NetworkInterfaceType.GigabitEthernet)
                        {
                            // Iterate over all unicast adreesses and not just the first
                            bool found = false;
                            // The first qualifying address marks the interface, so an interface
                            // with several IPv4 addresses is added once.
                            foreach (var info in item.GetIPProperties().UnicastAddresses)
                            {
                                IPAddress localIPAddress = info.Address;
                                if (localIPAddress.AddressFamily != AddressFamily.InterNetwork ||
                                    localIPAddress.IsIPv6LinkLocal ||
                                    localIPAddress.IsIPv6Multicast ||
                                    localIPAddress.IsIPv6SiteLocal ||
                                    (IPAddress.IsLoopback(localIPAddress)))
                                {
                                    if (Log.IsSeverityVerbose) Log.Verbose("Ignoring localIPAddres {0} for AddressFamily {1}, interface {2}", localIPAddress, localIPAddress.AddressFamily, item.Name);
                                    continue;
                                }
                                found = true;
                                break;
                            }
                            if (found)
                            {
                                if (Log.IsSeverityVerbose) Log.Verbose("Adding IPV4 NIC interface '{0}' with index {1}", item.Name, item.GetIPProperties().GetIPv4Properties().Index);
                                // The IPv4 interface index is what each resolver is bound to in
                                // _createBonjourServiceResolver.
                                idxList.Add(item.GetIPProperties().GetIPv4Properties().Index);
                            }
                            else
                            {
                                if (Log.IsSeverityVerbose) Log.Verbose("Ignoring NIC interface '{0}'", item.Name);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Warning("Failure in GetIPV4NetworkInterfaceIndices:{0}", ex.Message);
            }
            return idxList;
        }

        #region Resolve Thread Procedure

        //---------------------------------------
        // Resolve Thread
        //---------------------------------------
        private BackgroundWorker _startResolverThread(ResolveWorkerThreadParam param)
        {
            // Because we dont want to time out due to time in between arrays getting added
            BackgroundWorker newThread = new BackgroundWorker();
            param.ParentThread = newThread;
            newThread.InitializeLifetimeService();
            newThread.WorkerSupportsCancellation = true;
            newThread.DoWork += new DoWorkEventHandler(_ResolveThreadProcedure);
            newThread.RunWorkerAsync(param);

            return newThread;
        }

        /// <summary>
        /// Bound to the browsing instance, so it reads that instance's cache even for requests made
        /// through instances returned by Resolve.
        /// </summary>
        private void _ResolveThreadProcedure(object sender, DoWorkEventArgs args)
        {
            ResolveWorkerThreadParam param = (ResolveWorkerThreadParam) args.Argument;

            while (true)
            {
                try
                {
                    // Cancellation is checked both before and after the dequeue, because Dequeue
                    // may return long after Stop was requested.
                    if (param.ParentThread.CancellationPending)
                    {
                        Log.Information("Stopping Resolve worker thread");
                        break;
                    }
                    ResolveServiceParam item = param.ItemQueue.Dequeue();
                    // A null item or a stopped queue ends the worker; this is how Stop gets a
                    // worker out of a pending Dequeue.
                    if ((item == null) || (param.ItemQueue.Stopped()))
                    {
                        Log.Information("Stopping Resolve worker thread as the queue was stopped");
                        break;
                    }
                    if (param.ParentThread.CancellationPending)
                    {
                        Log.Information("Stopping Resolve worker thread as the thread was cancelled");
                        break;
                    }
                    TXTRecordClass txtRecordRef = null;
                    lock (_discoveredArrays)
                    {
                        // Lookup is by the exact service name used as the cache key by the browse
                        // worker.
                        txtRecordRef = _discoveredArrays.SearchValue(item.serviceName);
                    }
                    if (txtRecordRef != null)
                    {
                        // The event carries the cache index, short host name, port and the record
                        // itself; no copy is taken, so later browse updates to the record are
                        // visible through it.
                        item.eventManager._IDNSSDEvents_ServiceResolvedEventHandlerMethod(item.DnsSerice,
                            DNSSDFlags.kDNSSDFlagsDefault, txtRecordRef.Index, txtRecordRef.Name,
                            txtRecordRef.HostName, txtRecordRef.Port, txtRecordRef);
                    }
                    else
                    {
                        // A name missing from the cache gets no resolved event at all, only this
                        // log line.
                        Log.Error("ServiceResolvedEvent Failed for ThreadId:{0} Name:{1}", Thread.CurrentThread.ManagedThreadId, item.serviceName);
                    }
                }
                catch (ThreadInterruptedException)
                {
                    Log.Information("Interrupted notification in _ResolveThreadProcedure. Shutting down");
                    break;
                }
                catch (Exception ex)
                {
                    // Any other exception drops just the current request and the worker moves on
                    // to the next one.
                    Log.Information("Exception in _ResolveThreadProcedure thread {0}. Ignoring and continue.", ex.StackTrace);
                    continue;
                }
            }
        }

        #endregion
        #region Get Address Info

        //---------------------------------------
        // Get Address Info
        //---------------------------------------
        private BackgroundWorker _startAddrInfoThread(AddrInfoWorkerThreadParam param)
        {
            // Because we dont want to time out due to time in between arrays getting added
            BackgroundWorker newThread = new BackgroundWorker();
            param.ParentThread = newThread;

            newThread.InitializeLifetimeService();
            newThread.WorkerSupportsCancellation = true;
            newThread.DoWork += new DoWorkEventHandler(_GetAddrInfoThreadProcedure);
            newThread.RunWorkerAsync(param);

            return newThread;
        }

        /// <summary>
        /// Unlike the resolve worker, cancellation is checked only after Dequeue returns, so
        /// stopping relies on the queue being stopped first.
        /// </summary>
        private void _GetAddrInfoThreadProcedure(object sender, DoWorkEventArgs args)
        {
            AddrInfoWorkerThreadParam param = (AddrInfoWorkerThreadParam) args.Argument;

            while (true)
            {
                try
                {
                    AddrInfoParam item = param.ItemQueue.Dequeue();
                    if ((item == null) || (param.ItemQueue.Stopped()))
                    {
                        Log.Information("Stopping AddressInfo worker thread as the queue was stopped");
                        break;
                    }
                    if (param.ParentThread.CancellationPending)
                    {
                        Log.Information("Stopping AddressInfo worker thread as the thread was cancelled");
                        break;
                    }
                    // Requests with no hostname are dropped after a 10 ms pause.
                    if (string.IsNullOrEmpty(item.hostname))
                    {
                        Thread.Sleep(10);
                        continue;
                    }
                    TXTRecordClass txtRecordRef = null;
                    lock (_discoveredArrays)
                    {
                        // Matching is by host name rather than service name, so the caller passes
                        // the host from a resolved event.
                        txtRecordRef = _discoveredArrays.SearchHostName(item.hostname);
                    }
                    if (txtRecordRef != null)
                    {
                        uint counter = 0;
                        // One address event is raised per sender address recorded for the service;
                        // a record with no addresses raises none.
                        foreach(var endPoint in txtRecordRef.FromAddresses)
                        { 
                            item.eventManager._IDNSSDEvents_AddressFoundEventHandlerMethod(item.DnsSerice,
                                DNSSDFlags.kDNSSDFlagsDefault, txtRecordRef.Index, txtRecordRef.HostName,
                                txtRecordRef.AddressFamily, endPoint.ToString (), counter);
                        }
                    }
                    else
                    {
                        Log.Error("_GetAddrInfoThreadProcedure Failed for ThreadId:{0} HostName:{1}", Thread.CurrentThread.ManagedThreadId, item.hostname);
                    }
                }
                catch (ThreadInterruptedException)
                {
                    Log.Information("Interrupted notification in _GetAddrInfoThreadProcedure. Shutting down");
                    break;
                }
                catch (Exception ex)
                {
                    // Errors are logged and the loop continues with the next request; only an
                    // interrupt or a stopped queue ends this worker.
                    Log.Error("Exception in _GetAddrInfoThreadProcedure thread {0}", ex.StackTrace);
                }
            }
        }

        #endregion
        #endregion
    }
}
