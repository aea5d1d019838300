using System;
using System.Threading;

namespace FenneTix
{
	/// <summary>
	/// Holds information gathered on a background thread; disposing it signals the associated event.
	/// </summary>
	public class BackgroundInformation : IDisposable
	{
		/// <summary>
		/// The event is signalled at most once, when this object is disposed; the caller keeps
		/// ownership of the event itself.
		/// </summary>
		public BackgroundInformation(GatherInformation gatherInformation, ManualResetEvent manualResetEvent)
		{
			GatherInformation = gatherInformation;
			this._manualResetEvent = manualResetEvent;
		}

		public GatherInformation GatherInformation { get; private set; }

		#region "IDisposable Members"
		private ManualResetEvent _manualResetEvent;
		public void Dispose()
		{
			// Clearing the field makes a second Dispose do nothing, so the event is never set
			// twice.
			if (_manualResetEvent != null)
			{
				_manualResetEvent.Set();
				_manualResetEvent = null;
			}
		}
		#endregion

	}
}
