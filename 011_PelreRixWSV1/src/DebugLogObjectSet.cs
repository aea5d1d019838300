using PelreRix;
using RestSharp;
using System.Net.Sockets;
using System.Web;

namespace PelreRix.WS.V1 {
	/// <summary>
	/// Wraps "v1/debug_log", which offers only a POST that, per the summary, creates no addressable
	/// object.
	/// </summary>
	public class DebugLogObjectSet {

		protected static readonly string PATH = "v1/debug_log";
		protected static readonly DataWrapper<DebugLog> RESPONSE_TYPE = new DataWrapper<DebugLog>();
		protected static readonly DataListWrapper<DebugLog> RESPONSE_LIST_TYPE = new DataListWrapper<DebugLog>();
		protected IGroupMgmtClient client;
		public DebugLogObjectSet (IGroupMgmtClient client) {
			this.client = client;
		}


		/// <summary>
		/// This is a POST request but it doesn't create an object. There is no onject id. To see complete debug log go to https://mgmt_ip:8080/debug_array.txt
		/// </summary>
		/// <param name="thatobject">
		/// </param>
		public DebugLog CreateObject(DebugLog thatobject)
		{
			// The reply is parsed as a DebugLog through the shared wrapper.
			return (client as GroupMgmtClient).Post<DebugLog>(PATH, RESPONSE_TYPE, thatobject);
		}

	}
}
