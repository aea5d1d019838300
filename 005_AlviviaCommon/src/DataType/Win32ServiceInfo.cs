/*
 * Holds one service's names, type, path, start mode, status and state as strings plus two flags,
 * and derives from them whether the service is running or paused.
 */
using System;

namespace Alvivia.Common.DataType
{
	public class Win32ServiceInfo
	{
		private const string ServiceStateRunning = "Running";

		private const string ServiceStatePaused = "Paused";

		private const string ServiceStatePausePending = "Pause Pending";

		public string Name
		{
			get;
			set;
		}

		public string DisplayName
		{
			get;
			set;
		}

		public string ServiceType
		{
			get;
			set;
		}

		public string PathName
		{
			get;
			set;
		}

		public string StartMode
		{
			get;
			set;
		}

		public string Status
		{
			get;
			set;
		}

		public string State
		{
			get;
			set;
		}

		public bool Started
		{
			get;
			set;
		}

		public bool AcceptPause
		{
			get;
			set;
		}

		public bool IsRunning
		{
			get
			{
				// Short-circuits on Started, so State is only read when Started is true. In that
				// case State must be non-null, or Equals throws.
				return this.Started && this.State.Equals("Running", StringComparison.OrdinalIgnoreCase);
			}
		}

		public bool IsPaused
		{
			get
			{
				// A pending pause counts as paused. With Started true, State "pause pending" in
				// any letter case gives true, the same as "Paused".
				return this.Started && (this.State.Equals("Paused", StringComparison.OrdinalIgnoreCase) || this.State.Equals("Pause Pending", StringComparison.OrdinalIgnoreCase));
			}
		}
	}
}
