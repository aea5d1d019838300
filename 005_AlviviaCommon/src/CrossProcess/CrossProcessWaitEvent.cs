using System;
using System.Threading;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Runtime.Remoting.Lifetime;
using Alvivia.Common.Logging;
using Alvivia.Common.Helpers;

namespace Alvivia.Common.CrossProcess
{
   public sealed class CrossProcessWaitEvent : IDisposable
   {
      public enum NcmToNcsNotifications
      {
         /// <summary>
         /// The codes start at 200 because ExecuteCommand sends custom service control codes, which
         /// must be between 128 and 255.
         /// </summary>
         NotifyIscsiTaskStart = 200, // Should not be overlapping with user control info codes
         NotifyIscsiTaskEnd = 201,
         NotifyNcsRebalance = 202
      };
      // EventWaitHandle name must be prefixed by "Global\\" to secure cross-session access (i.e. not "Local\\")
      // CrossProcessWaitEvent is used by web (local system account), ncs (local system account), ncm(local user account), and ncmcli (local user account) 
      public static string NcmNcsEventName = @"Global\NcsNcmWaitEvent";
      private EventWaitHandle _ewh;
      /// <summary>
      /// When true, the controller is not bound to the connection service, so Set and Reset only
      /// touch the event.
      /// </summary>
      public static bool _disableNcsCustomNotify = false;
      private const string ConnectionServiceName = "Alvivia Connection Service";
      private WMIWinServiceHelper _zalleTor;

      /// <summary>
      /// Signaled means no task is in progress: Reset marks a task start and Set marks its end.
      /// </summary>
      public bool IsSignaled()
      {
         // if the event is unavailable we return "true" so we don't loop forever
         bool signaled = true;
         if (_ewh != null)
         {
            // A zero timeout polls the event without blocking.
            signaled = _ewh.WaitOne(0);
         }
         return signaled;
      }

      // initialize the _ewh in a non-blocking way - this property is also used by NCS where blocking is not allowed
      public CrossProcessWaitEvent(string eventName, bool controller)
      {
         try
         {
            _ewh = EventWaitHandle.OpenExisting(eventName);
         }
         catch (WaitHandleCannotBeOpenedException)
         {
            // doesn't exist so need to create it (if we are the controller)
            if (controller)
            {
               bool securable = false;
               EventWaitHandleSecurity evtSec = CreateEWHSecurity();
               if (evtSec != null)
               {
                  try
                  {
                     // Created signaled and manual-reset, so waiters pass until a task start
                     // resets it.
                     _ewh = new EventWaitHandle(initialState: true, mode: EventResetMode.ManualReset, name: eventName, createdNew: out securable, eventSecurity: evtSec);
                     if (securable)
                     {
                        // Limit object lifetime since this object has infinite lifetime by default.
                        int lifetimeMinutes = 10;
                        this.SetLifetime(lifetimeMinutes);
                     }
                     else
                     {
                        // If another process created the event between the open and the create,
                        // this instance keeps no handle.
                        _ewh = null;
                     }
                  }
                  catch (Exception e)
                  {
                     Log.Warning($"CrossProcessWaitEvent() failed in EventWaitHandle constructor, {e.Message}");
                  }
               }
            }
            else
            {
               // A non-controller never creates the event, so it reports signaled until a
               // controller exists.
               _ewh = null;
            }
         }
         catch (UnauthorizedAccessException ex)
         {
            Log.Warning("UnauthorizedAccessException caught for EventWaitHandle.OpenExisting(): {0}", ex.Message);
            _ewh = null;
         }

         try
         {
            if (controller && !_disableNcsCustomNotify)
            {
               _zalleTor = new WMIWinServiceHelper(new WMIHost((WMIWindowsNodeAddress)null));
            }
            else
            {
               _zalleTor = null;
            }
         }
         catch (System.Exception e)
         {
            Log.Error(e);
            //Not throwing - this try-catch is only to avoid NCS crash.
         }
      }

      // set lifetime of EventWaitHandle
      void SetLifetime(int lifetimeMinutes)
      {
         if(_ewh != null)
         {
            ILease ewhLease = _ewh.InitializeLifetimeService() as ILease;
            if (ewhLease != null)
            {
               ewhLease.InitialLeaseTime = new TimeSpan(0, lifetimeMinutes, 0);
            }
         }
      }

      EventWaitHandleSecurity CreateEWHSecurity()
      {
         EventWaitHandleSecurity ewhSecurity = null;
         try
         {
            // grant current user access and local system full control
            string identity = System.Environment.UserDomainName + "\\" + System.Environment.UserName;
            ewhSecurity = new EventWaitHandleSecurity();
            EventWaitHandleAccessRule ewhAccessRule = null;
            ewhAccessRule = new EventWaitHandleAccessRule(identity, (EventWaitHandleRights.Modify | EventWaitHandleRights.ReadPermissions | EventWaitHandleRights.ChangePermissions | EventWaitHandleRights.Synchronize), AccessControlType.Allow);
            ewhSecurity.AddAccessRule(ewhAccessRule);

            SecurityIdentifier localSystemSID = new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null);
            ewhAccessRule = new EventWaitHandleAccessRule(localSystemSID.Translate(typeof(NTAccount)), EventWaitHandleRights.FullControl, AccessControlType.Allow);
            ewhSecurity.AddAccessRule(ewhAccessRule);
         }
         catch (Exception e)
         {
            Log.Warning($"CreateEWHSecurityForCurrentUser() failed, {e.Message}");
         }

         return ewhSecurity;
      }

      public bool Set()
      {
         bool result = false;
         if (_ewh != null)
         {
            result = _ewh.Set();
         }
         try
         {
            if (_zalleTor != null && _zalleTor.Get(ConnectionServiceName).State == "Running")
            {
               // The service is notified of the task end after the event is set; failures are only
               // logged so the caller keeps running.
               _zalleTor.UserControl(ConnectionServiceName, (int)NcmToNcsNotifications.NotifyIscsiTaskEnd, false);
            }
         }
         catch (System.Exception e)
         {
            Log.Error(e);
            //Not throwing - this try-catch is only to avoid NCS crash.
         }
         return result;
      }

      public bool Reset()
      {
         bool result = false;
         if (_ewh != null)
         {
            result = _ewh.Reset();
         }
         try
         {
            if (_zalleTor != null && _zalleTor.Get(ConnectionServiceName).State == "Running")
            {
               // Start is signalled by resetting the event and sending NotifyIscsiTaskStart.
               _zalleTor.UserControl(ConnectionServiceName, (int)NcmToNcsNotifications.NotifyIscsiTaskStart, false);
            }
         }
         catch (System.Exception e)
         {
            Log.Error(e);
            //Not throwing - this try-catch is only to avoid NCS crash.
         }
         return result;
      }

      public void Dispose()
      {
         if (_ewh != null)
         {
            _ewh.Close();
            _ewh.Dispose();
         }
         _ewh = null;
      }
   } // class CrossProcessWaitEvent
} // namespace Alvivia.Common.CrossProcess
