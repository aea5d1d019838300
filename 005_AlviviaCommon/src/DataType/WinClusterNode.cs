/*
 * Describes one cluster node: its name, OS version numbers, CSDVersion text, a typed node state
 * and a status string, with a ToString that lists them as name=value pairs.
 */
using System.Linq.Expressions;

namespace Alvivia.Common.DataType
{
	public class WinClusterNode
	{
		/// <summary>
		/// Unknown is uint.MaxValue, so it can never collide with the 0-3 states. A new
		/// WinClusterNode therefore starts in ClusterNodeUp (0), the default value, not in Unknown.
		/// </summary>
		public enum CLUSTER_NODE_STATE : uint
		{
			ClusterNodeStateUnknown = uint.MaxValue,
			ClusterNodeUp = 0u,
			ClusterNodeDown = 1u,
			ClusterNodePaused = 2u,
			ClusterNodeJoining = 3u
		}

		public string Name
		{
			get;
			set;
		}

		public uint MajorVersion
		{
			get;
			set;
		}

		public uint MinorVersion
		{
			get;
			set;
		}

		public uint BuildNumber
		{
			get;
			set;
		}

		public string CSDVersion
		{
			get;
			set;
		}

		public CLUSTER_NODE_STATE State
		{
			get;
			set;
		}

		public string Status
		{
			get;
			set;
		}

		public override string ToString()
		{
			// State prints as the member name, for example ClusterNodePaused, not as 2. Unlike the
			// other ToString methods in this code, this output ends with a trailing comma.
			return StringHelper.GetVariableName(() => this.Name) + "=" + this.Name + "," + StringHelper.GetVariableName(() => this.MajorVersion) + "=" + this.MajorVersion + "," + StringHelper.GetVariableName(() => this.MinorVersion) + "=" + this.MinorVersion + "," + StringHelper.GetVariableName(() => this.BuildNumber) + "=" + this.BuildNumber + "," + StringHelper.GetVariableName(() => this.CSDVersion) + "=" + this.CSDVersion + "," + StringHelper.GetVariableName(() => this.State) + "=" + this.State.ToString() + "," + StringHelper.GetVariableName(() => this.Status) + "=" + this.Status + ",";
		}
	}
}
