using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
namespace Alvivia.ConnectionManager
{
	/// <summary>
	/// The internal representation of an action's status.
	/// All of the properties on this object should only
	/// be modified on the UI thread
	/// </summary>
#region ActionStatus object
	public class ActionStatus : INotifyPropertyChanged, IComparable<ActionStatus>
	{
		/// <summary>
		/// Status code of the action.
		/// </summary>
		public enum ActionStatusEnum
		{
			Pending,     // not yet completed
			Succeeded,      // succeeded w/o errors
			Failed,      // failed for some reason that we handled and did not result in an Exception
			Exception,   // failed due to unexpected exception that was caught
			Warning,     // succeeded but with warnings
		}

		public event PropertyChangedEventHandler PropertyChanged;
		System.Exception _ex = null;
		int    _id;
		public DateTime _startTime;
		Stopwatch _stopWatch;
		string _action;
		ActionStatusEnum _status;
		public UInt32  _errCode;
		string _errCodeHex;
		string _detailsMsg = string.Empty;
		string _details1 = string.Empty;
		/// <summary>
		/// Assigning a non-null exception also copies its message into Details, which raises the
		/// Details change. _ex is set first so the Details setter sees a matching message and keeps
		/// it. Assigning null leaves Details as it was.
		/// </summary>
		public Exception Ex
		{
			get { return _ex; }
			set
			{
				_ex = value;
				if (value != null)
					this.Details = _ex.Message;
			}
		}
		public int    ID
		{
			get { return _id; }
			set { _id=value; }
		}
		public string StartTime
		{
			get { return string.Format("{0}", _startTime.ToShortTimeString()); }
		}
		public Stopwatch StopWatch
		{
			get { return _stopWatch; }
		}

		/// <summary>
		/// ElapsedTime is computed on each read, so bindings only refresh when this raises the
		/// change.
		/// </summary>
		public void UpdateElapsedTime()
		{
			NotifyPropertyChanged("ElapsedTime");
		}
		/// <summary>
		/// Stays empty while the stopwatch is still running and fills in once it is stopped, e.g.
		/// 1234 ms shows "1.23 secs".
		/// </summary>
		public string ElapsedTime
		{
			get
			{
				string eTime = string.Empty;
				if (null != _stopWatch && !_stopWatch.IsRunning)
				{
					double elapseSecs = (_stopWatch.ElapsedMilliseconds)/1000.0;
					eTime = string.Format ("{0} secs", elapseSecs.ToString ("F2"));
				}
				return eTime;
			}
		}
		public string Action
		{
			get { return _action; }
		}

		public ActionStatusEnum Status
		{
			get { return _status; }
			set
			{
				_status = value;
				NotifyPropertyChanged("Status");
			}
		}
		public UInt32 ErrCode
		{
			get { return _errCode; }
			set
			{
				_errCode=value;
				NotifyPropertyChanged("ErrCode");
			}
		}
		public string ErrCodeHex
		{
			get { return _errCodeHex; }
			set
			{
				_errCodeHex=value;
				NotifyPropertyChanged("ErrCodeHex");
			}
		}
		/// <summary>
		/// Writing any text other than the current exception's message drops the exception, so
		/// ToString then shows this text instead of the exception.
		/// </summary>
		public string Details
		{
			get { return _detailsMsg; }
			set
			{
				if (null != _ex)
				{
					if (value != _ex.Message)
						_ex = null;
				}
				_detailsMsg = value;
				NotifyPropertyChanged("Details");
			}
		}
		public string Details1
		{
			get 
			{
				// Null or empty shows the placeholder text.
				string details = "No additional information";
				if (!string.IsNullOrEmpty(_details1))
					details = _details1; 
				return details;
			}
			set 
			{
				if (null != _ex)
				{
					if (value != _ex.Message)
						_ex = null;
				}
				_details1 = value;
				NotifyPropertyChanged("Details1");
			}
		}
		public bool UserNotifiedLongRunningAction { set; get; }

		void NotifyPropertyChanged (string property)
		{
			if (null != PropertyChanged)
				PropertyChanged(this, new PropertyChangedEventArgs(property));
		}

		/// <summary>
		/// Higher IDs sort first, so newer actions come before older ones.
		/// </summary>
		public int CompareTo (ActionStatus other)
		{
			return (other._id - this._id);
		}

		/// <summary>
		/// Constructor takes an ActionStatusCore and initializes the ID, Action,ErrCode,
		/// Status, StartTime, and StopWatch from that status object.
		/// </summary>
		public ActionStatus (ActionStatusCore action)
		{
			_id        = action.ID;
			_action    = action.Action;
			_errCode   = action.ErrCode;
			_status    = action.Status;
			_startTime = action.StartTime;
			_stopWatch = action.StopWatch;
			_detailsMsg = action.Details;
			UserNotifiedLongRunningAction = false;
			_ex = action.Ex;
		}

		public override string ToString()
		{
			// The full exception text is preferred over the plain message. Elapsed time is
			// included even while the action is still running.
			string details = (null != _ex) ? _ex.ToString() : _detailsMsg;
			return string.Format ("Status: ID={0}, Action={1}, Errcode={2}, Status={3}, Start={4}, Elapsed={5}, Detail={6}",
				                  _id, _action, _errCode, _status, _startTime, (_stopWatch.ElapsedMilliseconds/1000.0).ToString ("F2"), 
				                  ((details != null) ? details : "detail not specified (null)"));
		}
	}

 

#endregion
}
