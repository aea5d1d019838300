/*
 * Wraps one iSCSI target portal structure and exposes its symbolic name, address and socket as
 * read-only properties. GetDetails renders all three on one line for logging.
 */
using System.Text;
using WindowsBridge;
using System.Management;
using System.ServiceProcess;
using System.Net.NetworkInformation;

namespace Alvivia.Common.iSCSI
{
    public class TargetPortal
    {
        WindowsBridge.ISCSI_TARGET_PORTALW _targetPortal;
        public string SymbolicName { get { return _targetPortal.SymbolicName; } }
        public string Address { get { return _targetPortal.Address; } }
        public ushort Socket { get { return _targetPortal.Socket; } }

        public TargetPortal(WindowsBridge.ISCSI_TARGET_PORTALW portalStruct)
        {
            _targetPortal = portalStruct;
        }

        /// <summary>
        /// Returns one formatted line ending with a newline, such as the sample in the comment
        /// below.
        /// </summary>
        public string GetDetails()
        {
            StringBuilder sb = new StringBuilder();

            //  SymbolicName='10.146.0.10 iSCSIPort', Address='10.146.0.10', Socket=58823
            sb.AppendLine(string.Format("SymbolicName='{0}', Address='{1}', Socket={2}",
                _targetPortal.SymbolicName, _targetPortal.Address, _targetPortal.Socket));

            return sb.ToString();
        }
    }
}
