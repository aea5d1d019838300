// Stand-in for System.Management.Automation's SwitchParameter and PSCredential: the parameter types
// 007's cmdlets declare.
using System;
using System.Security;

namespace System.Management.Automation
{
    /// <summary>A parameter that is set by naming it (-Force), or -Force:$false.</summary>
    public struct SwitchParameter
    {
        private bool isPresent;

        public SwitchParameter(bool isPresent)
        {
            this.isPresent = isPresent;
        }

        public bool IsPresent
        {
            get { return isPresent; }
        }

        public static implicit operator bool(SwitchParameter switchParameter)
        {
            return switchParameter.isPresent;
        }

        public static implicit operator SwitchParameter(bool value)
        {
            return new SwitchParameter(value);
        }

        public static bool operator ==(SwitchParameter first, bool second)
        {
            return first.isPresent == second;
        }

        public static bool operator !=(SwitchParameter first, bool second)
        {
            return first.isPresent != second;
        }

        public override bool Equals(object obj)
        {
            if (obj is bool)
            {
                return isPresent == (bool)obj;
            }
            return obj is SwitchParameter && isPresent == ((SwitchParameter)obj).isPresent;
        }

        public override int GetHashCode()
        {
            return isPresent.GetHashCode();
        }

        public override string ToString()
        {
            return isPresent.ToString();
        }
    }

    /// <summary>A user name and its password, as -Credential parameters take them.</summary>
    public sealed class PSCredential
    {
        /// <summary>
        /// Takes any user name and password, null or empty ones included; PowerShell's PSCredential
        /// constructor throws on a null or empty user name and on a null password.
        /// </summary>
        public PSCredential(string userName, SecureString password)
        {
            UserName = userName;
            Password = password;
        }

        public string UserName { get; private set; }

        public SecureString Password { get; private set; }
    }
}
