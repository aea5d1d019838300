namespace Bonjour
{
	/// <summary>
	/// Interface for TXT records used by DNS-SD service discovery,
	/// holding a list of key/value pairs.
	/// </summary>
	public interface TXTRecord
	{
		bool ContainsKey(string key);
		/// <summary>
		/// The count is uint, so GetCount() - 1 wraps to uint.MaxValue on an empty record.
		/// </summary>
		uint GetCount();
		string GetKeyAtIndex(uint index);
		object GetValueAtIndex(uint index);
		object GetValueForKey(string key);
		void RemoveValue(string key);
		void SetValue(string key, object value);
	}
}
