/*
 * Holds one group management profile entry: its IP, user name and Windows user.
 */
using System.Net;

namespace Alvivia.Powershell.Cmdlets
{
    public class PSGroupMgmtConfigInfo
    {
        public IPAddress GroupMgmtIP { get; set; }
        public string UserName { get; set; }
        public string WindowsUser { get; set; }
        /// <summary>
        /// Prints the three fields comma-separated inside square brackets.
        /// </summary>
        public override string ToString() {
            return "["+GroupMgmtIP.ToString()+","+UserName+ "," + WindowsUser+"]";
        }
    }
}
