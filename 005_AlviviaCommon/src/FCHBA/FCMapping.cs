/*
 * Holds one initiator-to-target mapping: node and port WWNs on both sides, the SCSI bus, target
 * and OS LUN numbers, and the name of the initiator adapter.
 */
namespace Alvivia.Common.FCHBA
{
	public class FCMapping
	{
		private string _initiatorNodeWWN;

		private string _initiatorPortWWN;

		private string _targetNodeWWN;

		private string _targetPortWWN;

		/// <summary>
		/// The three SCSI numbers are ulong here, while HBAApi.HBA_SCSIID holds them as uint.
		/// Copying from that struct therefore only widens the values and loses nothing.
		/// </summary>
		private ulong _scsiBusNumber;

		private ulong _scsiTargetNumber;

		private ulong _scsiOSLun;

		private string _initiatorAdapterName;

		/// <summary>
		/// Each property reads or writes its backing field with no checks, so null strings and any
		/// numeric values are stored as given.
		/// </summary>
		public string InitiatorNodeWWN
		{
			get
			{
				return this._initiatorNodeWWN;
			}
			set
			{
				this._initiatorNodeWWN = value;
			}
		}

		public string InitiatorPortWWN
		{
			get
			{
				return this._initiatorPortWWN;
			}
			set
			{
				this._initiatorPortWWN = value;
			}
		}

		public string TargetNodeWWN
		{
			get
			{
				return this._targetNodeWWN;
			}
			set
			{
				this._targetNodeWWN = value;
			}
		}

		public string TargetPortWWN
		{
			get
			{
				return this._targetPortWWN;
			}
			set
			{
				this._targetPortWWN = value;
			}
		}

		public ulong ScsiBusNumber
		{
			get
			{
				return this._scsiBusNumber;
			}
			set
			{
				this._scsiBusNumber = value;
			}
		}

		public ulong ScsiTargetNumber
		{
			get
			{
				return this._scsiTargetNumber;
			}
			set
			{
				this._scsiTargetNumber = value;
			}
		}

		public ulong ScsiOSLun
		{
			get
			{
				return this._scsiOSLun;
			}
			set
			{
				this._scsiOSLun = value;
			}
		}

		public string InitiatorAdapterName
		{
			get
			{
				return this._initiatorAdapterName;
			}
			set
			{
				this._initiatorAdapterName = value;
			}
		}
	}
}
