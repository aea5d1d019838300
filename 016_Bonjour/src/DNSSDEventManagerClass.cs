/*
 * Relays DNS-SD callbacks to .NET events on the synchronization context that was current when the
 * manager was created. Each of the found, resolved, lost and address handler methods calls its
 * protected On method directly when invoked on that context. Otherwise it copies its arguments
 * into a private args object and posts it to the context, where a matching callback unpacks it and
 * calls the same On method. The On methods raise the public event only when it has subscribers.
 * Operation failures skip this marshaling and are raised on the calling thread.
 */
using System;
using System.Threading;

namespace Bonjour
{
    public class DNSSDEventManagerClass : DNSSDEventManager
    {
        /// <summary>
        /// Captured once in the constructor; it is null when the creating thread had no context,
        /// and then only callers that also have no current context take the direct path.
        /// </summary>
        private SynchronizationContext _syncContext;

        public DNSSDEventManagerClass()
        {
            _syncContext = SynchronizationContext.Current;
        }
        
        /// <summary>
        /// Virtual, so a derived class may override them; the On methods below raise them.
        /// </summary>
        public virtual event _IDNSSDEvents_ServiceFoundEventHandler ServiceFound;
        public virtual event _IDNSSDEvents_ServiceResolvedEventHandler ServiceResolved;
        public virtual event _IDNSSDEvents_AddressFoundEventHandler AddressFound;
        public virtual event _IDNSSDEvents_ServiceLostEventHandler ServiceLost;
        public virtual event _IDNSSDEvents_OperationFailedEventHandler OperationFailed;

        /// <summary>
        /// Snapshot of a ServiceFound call, needed because Post carries only a single object state.
        /// </summary>
        private class OnServiceFoundEventArgs : EventArgs
        {
            public DNSSDService browser { get; set; }
            public DNSSDFlags flags { get; set; }
            public uint ifIndex { get; set; }
            public string serviceName { get; set; }
            public string regtype { get; set; }
            public string domain { get; set; }
        }

        /// <summary>
        /// Runs on the captured context via Post; the cast matches the object built in the handler
        /// below.
        /// </summary>
        private void _OnServiceFound(object state)
        {
            var eventArgs = (OnServiceFoundEventArgs) state;
            OnServiceFound(eventArgs.browser, eventArgs.flags, eventArgs.ifIndex, eventArgs.serviceName, eventArgs.regtype, eventArgs.domain);
        }
        
        public void _IDNSSDEvents_ServiceFoundEventHandlerMethod(DNSSDService browser, DNSSDFlags flags, uint ifIndex, string serviceName, string regtype, string domain)
        {
            // Reference comparison: the direct call happens only when the caller's current context
            // is the very instance captured at construction.
            if (SynchronizationContext.Current == _syncContext)
            {
                OnServiceFound(browser, flags, ifIndex, serviceName, regtype, domain);
            } else
            {
                var eventArgs = new OnServiceFoundEventArgs();
                eventArgs.browser = browser;
                eventArgs.flags = flags;
                eventArgs.ifIndex = ifIndex;
                eventArgs.serviceName = serviceName;
                eventArgs.regtype = regtype;
                eventArgs.domain = domain;
                // Post is asynchronous, so this method returns before subscribers run, and they
                // see the values copied above.
                _syncContext.Post(_OnServiceFound, eventArgs);
            }
        }

        /// <summary>
        /// Carries the seven ServiceResolved values across the Post; the record is passed as the
        /// same object reference, not a copy.
        /// </summary>
        private class OnServiceResolvedEventArgs : EventArgs
        {
            public DNSSDService service { get; set; }
            public DNSSDFlags flags { get; set; }
            public uint ifIndex { get; set; }
            public string fullname { get; set; }
            public string hostname { get; set; }
            public ushort port { get; set; }
            public TXTRecord record { get; set; }
        }

        /// <summary>
        /// Unpacks on the captured context and forwards to OnServiceResolved.
        /// </summary>
        private void _OnServiceResolved(object state)
        {
            var eventArgs = (OnServiceResolvedEventArgs) state;
            OnServiceResolved(eventArgs.service, eventArgs.flags, eventArgs.ifIndex, eventArgs.fullname, eventArgs.hostname, eventArgs.port, eventArgs.record);
        }
        
        /// <summary>
        /// Same pattern as the ServiceFound handler: a direct call on the captured context,
        /// otherwise Post.
        /// </summary>
        public void _IDNSSDEvents_ServiceResolvedEventHandlerMethod(DNSSDService service, DNSSDFlags flags, uint ifIndex, string fullname, string hostname, ushort port, TXTRecord record)
        {
            if (SynchronizationContext.Current == _syncContext)
            {
                OnServiceResolved(service, flags, ifIndex, fullname, hostname, port, record);
            } else
            {
                var eventArgs = new OnServiceResolvedEventArgs();
                eventArgs.service = service;
                eventArgs.flags = flags;
                eventArgs.ifIndex = ifIndex;
                eventArgs.fullname = fullname;
                eventArgs.hostname = hostname;
                eventArgs.port = port;
                eventArgs.record = record;
                _syncContext.Post(_OnServiceResolved, eventArgs);
            }
        }
        
        /// <summary>
        /// Same six fields as OnServiceFoundEventArgs, used for ServiceLost.
        /// </summary>
        private class OnServiceLostEventArgs : EventArgs
        {
            public DNSSDService browser { get; set; }
            public DNSSDFlags flags { get; set; }
            public uint ifIndex { get; set; }
            public string serviceName { get; set; }
            public string regtype { get; set; }
            public string domain { get; set; }
        }

        private void _OnServiceLost(object state)
        {
            var eventArgs = (OnServiceLostEventArgs) state;
            OnServiceLost(eventArgs.browser, eventArgs.flags, eventArgs.ifIndex, eventArgs.serviceName, eventArgs.regtype, eventArgs.domain);
        }
        
        public void _IDNSSDEvents_ServiceLostEventHandlerMethod(DNSSDService browser, DNSSDFlags flags, uint ifIndex, string serviceName, string regtype, string domain)
        {
            if (SynchronizationContext.Current == _syncContext)
            {
                OnServiceLost(browser, flags, ifIndex, serviceName, regtype, domain);
            } else
            {
                var eventArgs = new OnServiceLostEventArgs();
                eventArgs.browser = browser;
                eventArgs.flags = flags;
                eventArgs.ifIndex = ifIndex;
                eventArgs.serviceName = serviceName;
                eventArgs.regtype = regtype;
                eventArgs.domain = domain;
                _syncContext.Post(_OnServiceLost, eventArgs);
            }
        }
        
        /// <summary>
        /// Holds the seven values of an AddressFound call for the Post.
        /// </summary>
        private class OnAddressFoundEventArgs : EventArgs
        {
            public DNSSDService service { get; set; }
            public DNSSDFlags flags { get; set; }
            public uint ifIndex { get; set; }
            public string hostname { get; set; }
            public DNSSDAddressFamily addressFamily { get; set; }
            public string address { get; set; }
            public uint ttl { get; set; }
        }

        private void _OnAddressFound(object state)
        {
            var eventArgs = (OnAddressFoundEventArgs) state;
            OnAddressFound(eventArgs.service, eventArgs.flags, eventArgs.ifIndex, eventArgs.hostname, eventArgs.addressFamily, eventArgs.address, eventArgs.ttl);
        }
        
        /// <summary>
        /// Marshals AddressFound like the others; the address arrives as a string alongside its
        /// family and ttl.
        /// </summary>
        public void _IDNSSDEvents_AddressFoundEventHandlerMethod(DNSSDService service, DNSSDFlags flags, uint ifIndex, string hostname, DNSSDAddressFamily addressFamily, string address, uint ttl)
        {
            if (SynchronizationContext.Current == _syncContext)
            {
                OnAddressFound(service, flags, ifIndex, hostname, addressFamily, address, ttl);
            } else
            {
                var eventArgs = new OnAddressFoundEventArgs();
                eventArgs.service = service;
                eventArgs.flags = flags;
                eventArgs.ifIndex = ifIndex;
                eventArgs.hostname = hostname;
                eventArgs.addressFamily = addressFamily;
                eventArgs.address = address;
                eventArgs.ttl = ttl;
                _syncContext.Post(_OnAddressFound, eventArgs);
            }
        }

        /// <summary>
        /// No context check here, so OperationFailed subscribers run synchronously on whatever
        /// thread reports the failure.
        /// </summary>
        public void _IDNSSDEvents_OperationFailedEventHandlerMethod(DNSSDService service, DNSSDError error)
        {
            OnOperationFailed(service, error);
        }
        
        /// <summary>
        /// Protected virtual hook; an override that skips this base call stops the event from
        /// firing.
        /// </summary>
        protected virtual void OnServiceFound(DNSSDService browser, DNSSDFlags flags, uint ifIndex, string serviceName, string regtype, string domain)
        {
            // With no subscribers, the notification is dropped without error.
            if(ServiceFound != null)
                ServiceFound(browser, flags, ifIndex, serviceName, regtype, domain);
        }
        
        protected virtual void OnServiceResolved(DNSSDService service, DNSSDFlags flags, uint ifIndex, string fullname, string hostname, ushort port, TXTRecord record)
        {
            if(ServiceResolved != null)
                ServiceResolved(service, flags, ifIndex, fullname, hostname, port, record);
        }

        protected virtual void OnServiceLost(DNSSDService browser, DNSSDFlags flags, uint ifIndex, string serviceName, string regtype, string domain)
        {
            if(ServiceLost != null)
                ServiceLost(browser, flags, ifIndex, serviceName, regtype, domain);
        }

        protected virtual void OnAddressFound(DNSSDService service, DNSSDFlags flags, uint ifIndex, string hostname, DNSSDAddressFamily addressFamily, string address, uint ttl)
        {
            if(AddressFound != null)
                AddressFound(service, flags, ifIndex, hostname, addressFamily, address, ttl);
        }

        protected virtual void OnOperationFailed(DNSSDService service, DNSSDError error)
        {
            if(OperationFailed != null)
                OperationFailed(service, error);
        }
    }
}
