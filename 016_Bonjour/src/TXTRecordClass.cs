/*
 * Holds one service's name, host names, port, address family, index and a set of IP addresses,
 * plus TXT key/value pairs in a concurrent dictionary. Key/value access relies on string casts,
 * and positional access walks the dictionary's enumeration order.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;

namespace Bonjour
{
	public class TXTRecordClass : TXTRecord
	{

		public const string True = "true";
		public const string False = "false";

		public IDictionary<string, object> Properties { get; set; }

		public HashSet<IPAddress> FromAddresses { get; set; }

		public TXTRecordClass()
		{
			this.Properties =
				new ConcurrentDictionary<string, object>();
			this.AddressFamily =
				DNSSDAddressFamily.kDNSSDAddressFamily_IPv4;
			this.FromAddresses =
				new HashSet<IPAddress>();
		}

		/// <summary>
		/// True only when the key exists and its value is not the string "false"; a value that is
		/// not a string makes the cast throw.
		/// </summary>
		public bool ContainsKey(String key)
		{
			return this.Properties.ContainsKey(key)
				&& (string)this.Properties[key] != False;
		}

		public uint GetCount()
		{
			return (uint)this.Properties.Count;
		}

		/// <summary>
		/// Counts through the enumeration; an index at or past GetCount, for example 3 of 3,
		/// returns an empty string.
		/// </summary>
		public string GetKeyAtIndex(uint index)
		{
			int i = 0;
			foreach (var p in this.Properties)
			{
				if (i == index)
				{
					return p.Key;
				}
				i++;
			}
			return "";
		}

		public object GetValueAtIndex(uint index)
		{
			int i = 0;
			foreach (var p in this.Properties)
			{
				if (i == index)
				{
					return p.Value;
				}
				i++;
			}
			return "";
		}

		/// <summary>
		/// The indexer throws KeyNotFoundException for a missing key, unlike ContainsKey.
		/// </summary>
		public object GetValueForKey(string key)
		{
			return this.Properties[key];
		}

		public void RemoveValue(string key)
		{
			this.Properties.Remove(key);
		}

		/// <summary>
		/// Casts to string, so only string values are accepted, which keeps the cast in ContainsKey
		/// valid.
		/// </summary>
		public void SetValue(string key, object value)
		{
			this.Properties[key] = (string)value;
		}

		public uint Index { get; set; }

		public String Name { get; set; }

		public String HostName { get; set; }

		public String FullHostName { get; set; }

		public ushort Port { get; set; }

		public DNSSDAddressFamily AddressFamily { get; set; }

		public void AddFromAddress(IPAddress value)
		{
			this.FromAddresses.Add(value);
		}

		public void AddFromAddresses(HashSet<IPAddress> values)
		{
			this.FromAddresses.UnionWith(values);
		}

		public void SetValues(List<KeyValuePair<string, string>> Values)
		{
			foreach (var keyValue in Values)
			{
				this.SetValue(keyValue.Key, keyValue.Value);
			}
		}
	}
}
