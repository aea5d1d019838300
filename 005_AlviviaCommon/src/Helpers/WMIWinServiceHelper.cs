/*
 * Queries and controls Windows services on a host through the Win32_Service class in ROOT\cimv2.
 * Get reads a fixed set of properties for the service whose Name matches and copies them into a
 * Win32ServiceInfo. Pause and Resume, and through the shared InvokeServiceMethod also Start and
 * UserControl, bind a ManagementObject to the service's path, invoke the named WMI method and log
 * its ReturnValue. When StrictCheck is set, they pass the out-parameters to
 * ProcessInvokeMethodReturnValueCode with a list of accepted codes. Every WMI access goes through
 * WMIHostNode["ROOT\\cimv2"], which reuses the host's connection to that namespace or opens one on
 * first use.
 */
using Alvivia.Common.DataType;
using Alvivia.Common.Logging;
using System;
using System.Collections.Generic;

namespace Alvivia.Common.Helpers
{
    /// <summary> 
    /// Windows Service Helper class
    /// </summary>
    public class WMIWinServiceHelper : WMIHelperBase
    {
        /// <summary>
        /// WMI Class name to manage windows service.
        /// </summary>
        private const string WMIClassName = "Win32_Service";
        
        /// <summary>
        /// Windows Service WMI helper class constructor
        /// </summary>
        /// <param name="WMIHostNode">valid <see cref="WMIHost"/></param>
        public WMIWinServiceHelper(WMIHost WMIHostNode)
            : base(WMIHostNode)
        {
            
        }

        /// <summary>
        /// get windows service info.
        /// </summary>
        /// <param name="ServiceName">valid service name. The service name is case insensitive.</param>
        /// <returns></returns>
        public Win32ServiceInfo Get(string ServiceName)
        {
            // Values come back by position, so PropertyValueList[0] is Name through [8] is
            // AcceptPause below; reordering this list requires changing those indexes to match.
            List<KeyValuePair<string, System.Type>> WMIPropertyList = new List<KeyValuePair<string, Type>>() { 
                new KeyValuePair<string,System.Type>("Name",typeof(string)),
                new KeyValuePair<string,System.Type>("DisplayName",typeof(string)),
                new KeyValuePair<string,System.Type>("ServiceType",typeof(string)),
                new KeyValuePair<string,System.Type>("PathName",typeof(string)),
                new KeyValuePair<string,System.Type>("StartMode",typeof(string)),
                new KeyValuePair<string,System.Type>("Status",typeof(string)),
                new KeyValuePair<string,System.Type>("State",typeof(string)),
                new KeyValuePair<string,System.Type>("Started",typeof(bool)),
                new KeyValuePair<string,System.Type>("AcceptPause",typeof(bool)),
            };

            // The single Name pair narrows the query to the requested service.
            List<KeyValuePair<string, string>> WMIWhereClauseKeyValueList = new List<KeyValuePair<string, string>>() { 
                new KeyValuePair<string,string>("Name",ServiceName),
            };

            // Unlike the methods below, reading goes through the base class's GetWMIProperties
            // rather than a ManagementObject built here.
            Dictionary<int, List<KeyValuePair<string, object>>> WMIPropertyValues = GetWMIProperties("ROOT\\cimv2", 
                WMIClassName, WMIPropertyList, WMIWhereClauseKeyValueList);

            // Stays null when no instance matches, which is what callers get for an unknown
            // service name.
            Win32ServiceInfo WindowsServiceInstance = null;

            // If more than one entry came back, each pass overwrites WindowsServiceInstance, so
            // only the last one is returned.
            foreach (var item in WMIPropertyValues)
            {
                List<KeyValuePair<string, object>> PropertyValueList = item.Value;

                WindowsServiceInstance = new Win32ServiceInfo();
                WindowsServiceInstance.Name = (string)PropertyValueList[0].Value;
                WindowsServiceInstance.DisplayName = (string)PropertyValueList[1].Value;
                WindowsServiceInstance.ServiceType = (string)PropertyValueList[2].Value;
                WindowsServiceInstance.PathName = (string)PropertyValueList[3].Value;
                WindowsServiceInstance.StartMode = (string)PropertyValueList[4].Value;
                WindowsServiceInstance.Status = (string)PropertyValueList[5].Value;
                WindowsServiceInstance.State = (string)PropertyValueList[6].Value;
                // Started and AcceptPause are unboxed directly to bool, unlike the string
                // properties above which are cast as references.
                WindowsServiceInstance.Started = (bool)PropertyValueList[7].Value;
                WindowsServiceInstance.AcceptPause = (bool)PropertyValueList[8].Value;
            }

            return WindowsServiceInstance;
        }

        /// <summary>
        /// Pause windows service(if service is paused, the service would not accept any start stop or pause request).
        /// </summary>
        /// <param name="ServiceName">valid service name. The service name is case insensitive.</param>
        /// <param name="StrictCheck">Whether throw exception on pause error or not</param>
        public void Pause(string ServiceName, bool StrictCheck)
        {
            // The object path has the form Win32_Service.Name='<ServiceName>'; for a service named
            // MyService it becomes Win32_Service.Name='MyService'.
            string WMIHostPath = WMIClassName + ".Name='" + ServiceName + "'";
            
            try
            {
                // The indexer on WMIHostNode returns the host's existing ROOT\cimv2 connection or
                // connects one, so this line can open a connection on first use; the nested using
                // blocks dispose the object and both parameter objects even when an exception is
                // thrown.
                using (System.Management.ManagementObject CurrentWMIClass = 
                    new System.Management.ManagementObject(WMIHostNode["ROOT\\cimv2"].Scope, 
                        new System.Management.ManagementPath(WMIHostPath), 
                        null)
                      )
                {
                    using (System.Management.ManagementBaseObject InParams =  CurrentWMIClass.GetMethodParameters("PauseService"))
                    {
                        // The invoke options come from the same connection whose Scope bound the
                        // object above.
                        using (System.Management.ManagementBaseObject OutParams = CurrentWMIClass.InvokeMethod("PauseService", InParams, WMIHostNode["ROOT\\cimv2"].WMIInvokeMethodOptions))
                        {
                            // The return value is logged whether or not StrictCheck is set, so for
                            // a non-strict call the log is the only place it shows up.
                            Log.Information("PauseService For " + WMIHostPath + ", ReturnValue=" + OutParams["ReturnValue"]);

                            // With StrictCheck, the codes 0, 6 and 24 are passed as the accepted
                            // set; with StrictCheck false, no code is checked at all.
                            if (StrictCheck)
                            {
                                // http://msdn.microsoft.com/en-us/library/windows/desktop/aa393473(v=vs.85).aspx
                                ProcessInvokeMethodReturnValueCode(
                                    OutParams, 
                                    WMIHostNode["ROOT\\cimv2"], 
                                    new List<uint>(){ 0, 6, 24 }, 
                                    "WMIWinServiceHelper.Pause", 
                                    WMIClassName, 
                                    "PauseService");                              
                            }
                        }
                    }
                }
            }
            catch(Exception e)
            { 
                // Exceptions from binding, reading parameters or invoking land here and go to
                // ProcessManagementException, together with the object path, method name and
                // service name as context.
                ProcessManagementException(
                    e,
                    WMIHostNode["ROOT\\cimv2"],
                    null,
                    "WMIWinServiceHelper.Pause",
                    WMIHostPath,
                    "PauseService",
                    new object[] {ServiceName});
            }
        }

        /// <summary>
        /// Resume windows service(if service is paused, the service would not accept any start stop or pause request, so need to resume it first).
        /// </summary>
        /// <param name="ServiceName">valid service name. The service name is case insensitive.</param>
        /// <param name="StrictCheck">Whether throw exception on resume error or not</param>
        public void Resume(string ServiceName, bool StrictCheck)
        {
            // Same path form and flow as Pause, differing only in the method name and the accepted
            // codes.
            string WMIHostPath = WMIClassName + ".Name='" + ServiceName + "'";

            try
            {
                using (System.Management.ManagementObject CurrentWMIClass =
                    new System.Management.ManagementObject(WMIHostNode["ROOT\\cimv2"].Scope,
                        new System.Management.ManagementPath(WMIHostPath),
                        null)
                      )
                {
                    using (System.Management.ManagementBaseObject InParams = CurrentWMIClass.GetMethodParameters("ResumeService"))
                    {
                        using (System.Management.ManagementBaseObject OutParams = CurrentWMIClass.InvokeMethod("ResumeService", InParams, WMIHostNode["ROOT\\cimv2"].WMIInvokeMethodOptions))
                        {
                            Log.Information("ResumeService For " + WMIHostPath + ", ReturnValue=" + OutParams["ReturnValue"]);

                            // Strict checking accepts 0 and 10 here, the same set Start passes.
                            if (StrictCheck)
                            {
                                // http://msdn.microsoft.com/en-us/library/windows/desktop/aa393467(v=vs.85).aspx
                                ProcessInvokeMethodReturnValueCode(
                                    OutParams,
                                    WMIHostNode["ROOT\\cimv2"],
                                    new List<uint>() { 0, 10 },
                                    "WMIWinServiceHelper.Resume",
                                    WMIClassName,
                                    "ResumeService");
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The context label names Resume, so its failures can be told apart from those of
                // Pause.
                ProcessManagementException(
                    e,
                    WMIHostNode["ROOT\\cimv2"],
                    null,
                    "WMIWinServiceHelper.Resume",
                    WMIHostPath,
                    "ResumeService",
                    new object[] { ServiceName });
            }
        }

        /// <summary>
        /// Start windows service.
        /// </summary>
        /// <param name="ServiceName">valid service name. The service name is case insensitive.</param>
        /// <param name="StrictCheck">Whether throw exception on start error or not (0 and 10, already running, are accepted)</param>
        public void Start(string ServiceName, bool StrictCheck)
        {
            // Passes a null control code, so no input parameter is set before StartService is
            // invoked.
            InvokeServiceMethod(ServiceName, "StartService", null, StrictCheck, new List<uint>() { 0, 10 }, "WMIWinServiceHelper.Start");
        }

        /// <summary>
        /// Send a custom control code (128-255) to a windows service.
        /// </summary>
        /// <param name="ServiceName">valid service name. The service name is case insensitive.</param>
        /// <param name="ControlCode">the service's own control code</param>
        /// <param name="StrictCheck">Whether throw exception on error or not</param>
        public void UserControl(string ServiceName, int ControlCode, bool StrictCheck)
        {
            // The int is narrowed to byte before being boxed as object, so InParams receives a
            // byte; a code of 200 stays 200. Only 0 counts as success when StrictCheck is set.
            InvokeServiceMethod(ServiceName, "UserControlService", (byte)ControlCode, StrictCheck, new List<uint>() { 0 }, "WMIWinServiceHelper.UserControl");
        }

        /// <summary>
        /// Invokes a Win32_Service method on the named service, as Pause and Resume do; ControlCode
        /// is passed when not null.
        /// </summary>
        private void InvokeServiceMethod(string ServiceName, string MethodName, object ControlCode, bool StrictCheck, List<uint> AcceptedReturnValues, string NimbleMethodName)
        {
            // Runs the same bind, invoke, log and optional check sequence as Pause and Resume, on
            // the same Win32_Service.Name='...' path, with a method name and accepted codes from
            // the caller.
            string WMIHostPath = WMIClassName + ".Name='" + ServiceName + "'";

            try
            {
                using (System.Management.ManagementObject CurrentWMIClass =
                    new System.Management.ManagementObject(WMIHostNode["ROOT\\cimv2"].Scope,
                        new System.Management.ManagementPath(WMIHostPath),
                        null)
                      )
                {
                    using (System.Management.ManagementBaseObject InParams = CurrentWMIClass.GetMethodParameters(MethodName))
                    {
                        // A null ControlCode, as Start passes, leaves the input parameters
                        // untouched; any other value is written to the ControlCode parameter
                        // before invoking.
                        if (ControlCode != null)
                        {
                            InParams["ControlCode"] = ControlCode;
                        }
                        // InParams is sent only after any ControlCode assignment, so these two
                        // steps must stay in this order.
                        using (System.Management.ManagementBaseObject OutParams = CurrentWMIClass.InvokeMethod(MethodName, InParams, WMIHostNode["ROOT\\cimv2"].WMIInvokeMethodOptions))
                        {
                            Log.Information(MethodName + " For " + WMIHostPath + ", ReturnValue=" + OutParams["ReturnValue"]);

                            // AcceptedReturnValues and the NimbleMethodName label come straight
                            // from the public wrapper, so each caller sets its own success codes.
                            if (StrictCheck)
                            {
                                ProcessInvokeMethodReturnValueCode(
                                    OutParams,
                                    WMIHostNode["ROOT\\cimv2"],
                                    AcceptedReturnValues,
                                    NimbleMethodName,
                                    WMIClassName,
                                    MethodName);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The failure context uses the caller's label rather than a fixed one, so logs
                // show Start or UserControl instead of this private helper.
                ProcessManagementException(
                    e,
                    WMIHostNode["ROOT\\cimv2"],
                    null,
                    NimbleMethodName,
                    WMIHostPath,
                    MethodName,
                    new object[] { ServiceName });
            }
        }
    }
}
