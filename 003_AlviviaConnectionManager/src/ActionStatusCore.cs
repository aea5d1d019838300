/*
 * Holds the raw status of one action. The ID, start time and running stopwatch are fixed at
 * construction, while the name, status, error code, details and exception can be set later.
 * ActionStatus copies these fields when it is built from an instance.
 */
using System;
using System.Diagnostics;

using Alvivia.Common;

namespace Alvivia.ConnectionManager
{
	/// <summary>
	/// Core status data of an action, from which an ActionStatus is built.
	/// </summary>
	#region ActionStatusCore object
	public class ActionStatusCore
	{
		/// <summary>
		/// This counter is shared by every instance and starts at 0, so IDs follow creation order:
		/// 0, 1, 2, and so on.
		/// </summary>
		static int                             _seq = 0;

		System.Exception _ex = null;
		int                             _id;
		DateTime                        _startTime;
		Stopwatch                       _stopWatch;
		string                          _action;
		Alvivia.ConnectionManager.ActionStatus.ActionStatusEnum _status;
		UInt32                          _errCode;
		string                          _detailsMsg;

		public System.Exception Ex
		{
			get { return _ex; }
			set { _ex = value; }
		}

		public int    ID
		{
			get { return _id; }
		}
		public DateTime StartTime
		{
			get { return _startTime; }
		}
		public Stopwatch StopWatch
		{
			get { return _stopWatch; }
		}

		public string Action
		{
			get { return _action; }
			set { _action = value; }
		}

		public Alvivia.ConnectionManager.ActionStatus.ActionStatusEnum Status
		{
			get { return _status; }
			set { _status = value; }
		}
		public UInt32 ErrCode
		{
			get { return _errCode; }
			set { _errCode = value; }
		}
		public string Details
		{
			get { return _detailsMsg; }
			set { _detailsMsg = value; }
		}
		public string Details1 { set; get; }

		/// <summary>
		/// Subtracts this ID from the other's, so higher IDs sort first. For this ID 3 and other ID
		/// 5 the result is 2, which places this after other.
		/// </summary>
		public int CompareTo (ActionStatusCore other)
		{
			return (other._id - this._id);
		}

		public ActionStatusCore (string action)
		{
			_id = _seq++;
			_action = action;
			_errCode = 0;
			_status = ActionStatus.ActionStatusEnum.Pending;
			_startTime = DateTime.Now;
			// The stopwatch starts at creation. An ActionStatus built from this object holds the
			// same Stopwatch reference, and its ElapsedTime stays blank until the stopwatch is
			// stopped.
			_stopWatch = new Stopwatch();
			_stopWatch.Start ();
		}
	}
#endregion
}
