using System.Runtime.CompilerServices;

namespace PelreRix.WS
{
	/// <summary>Create a GroupMgmtClient object</summary>
	/// <remarks>
	/// You should only create one instance of GroupMgmtClient.
	/// If you need to do multithreaded operations, use CloneLogin to 
	/// get new clients, one per thread.
	/// </remarks>
	public static class GroupMgmtClientFactory
	{
        /// <summary>Factory to create a client object</summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static IGroupMgmtClient Create()
		{
			// Every call builds a separate client. Because the method is static and synchronized,
			// concurrent Create calls are serialized on the type.
			return new GroupMgmtClient();
		}
	}
}
