/*
 * Carries one cluster disk resource's id, name, type, raw numeric state and IsCsv flag, and prints
 * them as comma-separated name=value pairs.
 */
using System;
using System.Linq.Expressions;

namespace Alvivia.Common.DataType
{
	public class WinClusterDiskResource
	{
		public string Id
		{
			get;
			set;
		}

		public string Name
		{
			get;
			set;
		}

		public string Type
		{
			get;
			set;
		}

		public uint State
		{
			get;
			set;
		}

		public bool IsCsv
		{
			get;
			set;
		}

		public override string ToString()
		{
			// Name comes first here, ahead of Id, which differs from the declaration order. State
			// prints as its plain number.
			return StringHelper.GetVariableName(() => this.Name) + "=" + this.Name + "," + StringHelper.GetVariableName(() => this.Id) + "=" + this.Id + "," + StringHelper.GetVariableName(() => this.Type) + "=" + this.Type + "," + StringHelper.GetVariableName(() => this.State) + "=" + this.State + "," + StringHelper.GetVariableName(() => this.IsCsv) + "=" + this.IsCsv;
		}
	}
}
