/*
 * Exposes, through the ICsharpWrapper interface, a lookup of the stored group user credential for
 * a management IP, and hands the result to the native CsharpWrapper.dll through its exported
 * SetCredential function. The constructor sets up logging to CsharpWrapper.log before any lookup
 * runs. Failures are reported to the native side by sending empty credentials, not by throwing.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using MellaTia;
using Alvivia.Common.DataType;
using Alvivia.Common.Logging;
using Alvivia.Powershell.DataObjects;
using Alvivia.Powershell.Cmdlets;
using Alvivia.Powershell.Application;
using PelreRix.WS.V1;
using System.Net;
using System.Runtime.CompilerServices;
using Alvivia.Powershell.PSLogger;
using Alvivia.Powershell.Helper;


namespace CsharpInterface
{    
    /// <summary>
    /// Error record shaped for unmanaged callers; both strings are marshalled as BSTRs.
    /// </summary>
    public struct ErrorDetail
    {
        [MarshalAs(UnmanagedType.BStr)]
        public string errorMsg;
        [MarshalAs(UnmanagedType.BStr)]
        public string StackTrace;
    };

    public interface ICsharpWrapper
    {
       void GetCredential(string mgmtIP);
       ErrorDetail[] GetLastErrorMsg { get; }
    };

    public class CsharpWrapper : ICsharpWrapper, IDisposable
    {

        /// <summary>
        /// Native callback; with the ANSI charset the managed strings are converted to ANSI text
        /// when passed.
        /// </summary>
        [DllImport("CsharpWrapper.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void SetCredential(string Username, string Password);

        public CsharpWrapper()
        {
           NimblePSLogger.Init("CsharpWrapper.log");
        }


        [MarshalAs(UnmanagedType.BStr)]
        public string clusterName;

        public void GetCredential(string mgmtIP)
        {
            string UserName = string.Empty;
            string Password = string.Empty;
           
            Log.Verbose("Inside GetCredential.");

            try
            {
                NimPSCmdletBase Base = new NimPSCmdletBase("Vssprovider", MsgID.CSWRPR_CMDLET_NAME);

                // IPAddress.Parse throws FormatException on a malformed mgmtIP, which lands in the
                // catch below and results in empty credentials.
                GroupMgmtProfileConfigInfo Info = Base.GetGroupUserConfig(System.Net.IPAddress.Parse(mgmtIP));

                // When no configuration exists for the IP, SetCredential is not called at all, so
                // the native side receives nothing rather than empty strings.
                if (Info != null)
                {
                    UserName = Info.UserName;
                    Password = StringHelper.SecureStringToString(Info.UserPwd);

                    SetCredential(UserName, Password);
                }   
            }
            catch (Exception)
            {
                Log.Error("Failed to Retreive Credential for VSS provider.");
                // On any failure the callback still runs, with empty user name and password.
                SetCredential("", "");
            }
        }

        /// <summary>
        /// Single slot, so only the latest error can be held.
        /// </summary>
        ErrorDetail[] eMsg = new ErrorDetail[1];
        public ErrorDetail[] GetLastErrorMsg
        {
            get { return eMsg; }
        }

        void SetErrorMsg(string message)
        {
            Log.Error(message);
            eMsg[0].errorMsg = message;
            eMsg[0].StackTrace = string.Empty;
        }

        #region IDisposable interface members
        public void Dispose()
        {

        }
        #endregion
    };

   

}
