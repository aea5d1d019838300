/*
 * Keeps TXTRecordClass entries in a thread-safe dictionary keyed by service name, with set, lookup
 * and removal by that key and a scan by host name.
 */
using System;
using System.Collections.Concurrent;

namespace Bonjour
{
	public class ArrayContainerClass
	{
		private ConcurrentDictionary<string, TXTRecordClass> _arrays;

		public ArrayContainerClass()
		{
			_arrays = new ConcurrentDictionary<string, TXTRecordClass>();
		}

		public void SetValue(string arrayName, TXTRecordClass value)
		{
			_arrays[arrayName] = value;
		}

		/// <summary>
		/// Linear scan that returns the first record whose HostName equals hostName, or null when
		/// none does.
		/// </summary>
		public TXTRecordClass SearchHostName(string hostName)
		{
			foreach (var k in _arrays)
			{
				if (k.Value.HostName.Equals(hostName))
				{
					return k.Value;
				}
			}
			return null;
		}

		public TXTRecordClass SearchValue(string ServiceName)
		{
			TXTRecordClass tr = null;
			_arrays.TryGetValue(ServiceName, out tr);
			return tr;
		}

		public void Remove(string serviceName)
		{
			TXTRecordClass tr = null;
			_arrays.TryRemove(serviceName, out tr);
		}

	}
}
