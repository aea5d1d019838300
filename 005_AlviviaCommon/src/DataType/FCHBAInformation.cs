/*
 * Holds one adapter port's port and node WWN, an active flag, a numeric status, an instance name
 * and a unique port id as settable values, and prints them as a single comma-separated line of
 * name=value pairs.
 */
using Alvivia.Common.Exceptions;
using System.Linq.Expressions;

namespace Alvivia.Common.DataType
{
	public class FCHBAInformation
	{
		public string PortWWN
		{
			get;
			set;
		}

		public string NodeWWN
		{
			get;
			set;
		}

		public bool Active
		{
			get;
			set;
		}

		public uint HBAStatus
		{
			get;
			set;
		}

		public string InstanceName
		{
			get;
			set;
		}

		public string UniquePortId
		{
			get;
			set;
		}

		public FCHBAInformation()
		{
			// Every string property starts as an empty string rather than null, so a new instance
			// can be read or compared before any property is set.
			this.PortWWN = (this.NodeWWN = (this.InstanceName = (this.UniquePortId = string.Empty)));
		}

		public override string ToString()
		{
			// The text before each '=' comes from StringHelper.GetVariableName on a lambda that
			// reads that property. Active prints as True or False, and there is no trailing comma.
			return StringHelper.GetVariableName(() => this.PortWWN) + "=" + this.PortWWN + "," + StringHelper.GetVariableName(() => this.NodeWWN) + "=" + this.NodeWWN + "," + StringHelper.GetVariableName(() => this.Active) + "=" + this.Active + "," + StringHelper.GetVariableName(() => this.HBAStatus) + "=" + this.HBAStatus + "," + StringHelper.GetVariableName(() => this.InstanceName) + "=" + this.InstanceName + "," + StringHelper.GetVariableName(() => this.UniquePortId) + "=" + this.UniquePortId;
		}
	}
}
