/*
 * Wraps the Windows Service Control Manager to read and set a service's failure actions. The
 * constructor opens a connect-only SCM handle that each call uses through the private OpenService,
 * and Dispose or the finalizer closes it. ServiceRestartsOnFailure queries
 * SERVICE_CONFIG_FAILURE_ACTIONS with a two-call sizing pattern and checks only the first action.
 * SetServiceToRestartOnFailure writes a two-action list. Each method opens its own service handle
 * and unmanaged buffers and releases them in finally, and Win32 failures surface as Win32Exception
 * carrying the last error code.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Alvivia.Common.WindowsServices
{
    public class ServiceControlManager : IDisposable
    {
        /// <summary>
        /// Zero means the handle was never opened or has already been closed, and Dispose relies on
        /// this.
        /// </summary>
        private System.IntPtr _hServiceControlManager = System.IntPtr.Zero;

        public ServiceControlManager()
        {
            _hServiceControlManager = Interop.OpenSCManager( null, null, Interop.ServiceControlAccessRights.SC_MANAGER_CONNECT );

            if( _hServiceControlManager == System.IntPtr.Zero ) {
                // GetLastWin32Error is read immediately after the failing call, before any other
                // interop can overwrite the error code.
                throw new System.ComponentModel.Win32Exception( System.Runtime.InteropServices.Marshal.GetLastWin32Error(), "Invoking OpenSCManager failed." );
            }
        }

        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        public bool ServiceRestartsOnFailure(string serviceName)
        {
            System.IntPtr hService = System.IntPtr.Zero;
            System.IntPtr pFailureActions = System.IntPtr.Zero;
            bool retValue = false;

            try {
                int numBytesNeeded = 0;
                int bufferSize = 0;
                int success = 0;

                // Query-config access is enough to read failure actions. OpenService throws rather
                // than returning a zero handle.
                hService = OpenService( serviceName, Interop.ServiceAccessRights.SERVICE_QUERY_CONFIG );
                // The first call passes a zero pointer and a size of 0 so that the API reports the
                // needed size in bufferSize and fails with ERROR_INSUFFICIENT_BUFFER.
                success = Interop.QueryServiceConfig2( hService,
                                    Interop.ServiceConfig2InfoLevel.SERVICE_CONFIG_FAILURE_ACTIONS,
                                    pFailureActions,
                                    numBytesNeeded,
                                    out bufferSize);

                if (success == 0) {
                    int nError = System.Runtime.InteropServices.Marshal.GetLastWin32Error();

                    if( nError != Interop.ERROR_INSUFFICIENT_BUFFER ) {
                        throw new System.ComponentModel.Win32Exception( nError, "Invoking QueryServiceConfig2 failed." );
                    }

                    // Allocates exactly the reported size and repeats the query into it; the
                    // finally block frees the buffer.
                    numBytesNeeded = bufferSize;
                    pFailureActions = System.Runtime.InteropServices.Marshal.AllocHGlobal( numBytesNeeded );

                    success = Interop.QueryServiceConfig2( hService,
                                        Interop.ServiceConfig2InfoLevel.SERVICE_CONFIG_FAILURE_ACTIONS,
                                        pFailureActions,
                                        numBytesNeeded,
                                        out bufferSize );
                    if (success == 0) {
                        throw new System.ComponentModel.Win32Exception( System.Runtime.InteropServices.Marshal.GetLastWin32Error(), "Invoking QueryServiceConfig2 failed.");
                    }
                }

                // lpsaActions points into data returned by the query, so it is read while the
                // buffer is still allocated.
                Interop.SERVICE_FAILURE_ACTIONS struct_sfa = (Interop.SERVICE_FAILURE_ACTIONS) System.Runtime.InteropServices.Marshal.PtrToStructure( pFailureActions, typeof(Interop.SERVICE_FAILURE_ACTIONS) );

                // With no actions configured the result stays false. Otherwise only the first
                // action's type decides, so a restart placed second or later gives false.
                if (struct_sfa.cActions != 0) {
                    Interop.SC_ACTION sfFirstAction = (Interop.SC_ACTION) System.Runtime.InteropServices.Marshal.PtrToStructure( struct_sfa.lpsaActions, typeof(Interop.SC_ACTION));

                    retValue = (sfFirstAction.Type == Interop.SC_ACTION_TYPE.SC_ACTION_RESTART);
                }

                return retValue;
            }
            finally {
                if( pFailureActions != System.IntPtr.Zero ) {
                    System.Runtime.InteropServices.Marshal.FreeHGlobal( pFailureActions );
                    pFailureActions = System.IntPtr.Zero;
                }

                if( hService != System.IntPtr.Zero ) {
                    Interop.CloseServiceHandle( hService );
                    hService = System.IntPtr.Zero;
                }
            }
        }

        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        public void SetServiceToRestartOnFailure(string serviceName)
        {
            System.IntPtr hService = System.IntPtr.Zero;
            System.IntPtr pFailureActions = System.IntPtr.Zero;
            System.IntPtr pAction = System.IntPtr.Zero;

            try {
                // SERVICE_START is requested along with SERVICE_CHANGE_CONFIG because Windows
                // requires it for setting a restart action.
                hService = OpenService( serviceName, Interop.ServiceAccessRights.SERVICE_CHANGE_CONFIG | Interop.ServiceAccessRights.SERVICE_START );

                // This reserves room for two SC_ACTION structures laid end to end, because the API
                // reads cActions items as one contiguous array.
                pAction = System.Runtime.InteropServices.Marshal.AllocHGlobal( System.Runtime.InteropServices.Marshal.SizeOf( typeof(Interop.SC_ACTION)) * 2);

                // Delay is in milliseconds, so 1000 * 60 gives one minute before the restart.
                Interop.SC_ACTION fact1 = new Interop.SC_ACTION() {
                                                    Type = Interop.SC_ACTION_TYPE.SC_ACTION_RESTART,
                                                    Delay = 1000 * 60
                };

                System.Runtime.InteropServices.Marshal.StructureToPtr( fact1, pAction, false );

                // The second entry in the list is a no-action entry.
                Interop.SC_ACTION fact2 = new Interop.SC_ACTION() {
                                                    Type = Interop.SC_ACTION_TYPE.SC_ACTION_NONE,
                                                    Delay = 1000 * 60
                };

                // The second struct is written one SC_ACTION size past the start of the buffer,
                // using IntPtr plus int addition.
                System.Runtime.InteropServices.Marshal.StructureToPtr( fact2, (System.IntPtr) (pAction + System.Runtime.InteropServices.Marshal.SizeOf(typeof(Interop.SC_ACTION))), false );

                Interop.SERVICE_FAILURE_ACTIONS fa = new Interop.SERVICE_FAILURE_ACTIONS() {
                                                    dwResetPeriod = 0,
                                                    cActions = 2,
                                                    lpsaActions = pAction
                };

                // The outer struct gets its own buffer because ChangeServiceConfig2 takes a
                // pointer to it. Its lpsaActions still points at pAction, so both buffers must
                // stay allocated until the call returns.
                pFailureActions = System.Runtime.InteropServices.Marshal.AllocHGlobal( System.Runtime.InteropServices.Marshal.SizeOf( typeof(Interop.SERVICE_FAILURE_ACTIONS) ) );

                System.Runtime.InteropServices.Marshal.StructureToPtr( fa, pFailureActions, false );

                int ret = Interop.ChangeServiceConfig2( hService,
                                                       Interop.ServiceConfig2InfoLevel.SERVICE_CONFIG_FAILURE_ACTIONS,
                                                       pFailureActions );

                // ChangeServiceConfig2 returns zero on failure.
                if (ret == 0) {
                    throw new System.ComponentModel.Win32Exception( System.Runtime.InteropServices.Marshal.GetLastWin32Error(), "Invoking ChangeServiceConfig2 failed.");
                }
            }
            finally {
                // Both buffers are freed and the handle closed even when a step above throws. Each
                // is checked against zero because an early failure leaves the later ones
                // unallocated.
                if( pFailureActions != System.IntPtr.Zero ) {
                    System.Runtime.InteropServices.Marshal.FreeHGlobal( pFailureActions );
                    pFailureActions = System.IntPtr.Zero;
                }

                if( pAction != System.IntPtr.Zero ) {
                    System.Runtime.InteropServices.Marshal.FreeHGlobal( pAction );
                    pAction = System.IntPtr.Zero;
                }

                if( hService != System.IntPtr.Zero ) {
                    Interop.CloseServiceHandle( hService );
                    hService = System.IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// Opens the named service on the SCM handle with the requested rights. It throws
        /// Win32Exception instead of returning zero, so callers need not check the handle.
        /// </summary>
        private System.IntPtr OpenService( string serviceName, Interop.ServiceAccessRights desiredAccess )
        {
            System.IntPtr hService = Interop.OpenService( _hServiceControlManager, serviceName, desiredAccess );
            if (hService == System.IntPtr.Zero) {
                throw new System.ComponentModel.Win32Exception( System.Runtime.InteropServices.Marshal.GetLastWin32Error(), "Unable to open the requested Service.");
            }
            return hService;
        }


        #region IDisposable Pattern Members

        /// <summary>
        /// _disposed makes repeated Dispose calls do nothing further. The disposing flag is not
        /// read, because the SCM handle is the only resource and both paths release it the same
        /// way.
        /// </summary>
        private bool _disposed = false;

        public void Dispose()
        {
            Dispose(true);

            // The object is already disposed; the finalizer need not run.
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// disposing == true when called through Dispose(),
        /// disposing == false when called from the finalizer.
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            // _hServiceControlManager can only be IntPtr.Zero when the service handle is closed
            if (!_disposed && _hServiceControlManager != System.IntPtr.Zero) {
                Interop.CloseServiceHandle(_hServiceControlManager);
                _hServiceControlManager = System.IntPtr.Zero;
            }

            _disposed = true;
        }

        // it will only be called if the use forgot to call
        // Dispose explicitly and the object has been passed to
        // the GC
        ~ServiceControlManager()
        {
            Dispose(false);
        }
        #endregion
    }
}
