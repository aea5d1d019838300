/*
 * Maps an NTSTATUS code to its name in NTSTATUSToDefineDictionary and falls back to a hex string
 * when no name is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenneTix.ErrorHelper
{
	internal static partial class NTStatusClass
	{
		public static string find(uint ntstatus, bool returnHexIfNotFound)
		{
			string text = string.Empty;
			try
			{
				ILookup<uint, string> lookup = Enumerable.ToLookup<KeyValuePair<uint, string>, uint, string>(NTStatusClass.NTSTATUSToDefineDictionary, (KeyValuePair<uint, string> x) => x.Key, (KeyValuePair<uint, string> x) => x.Value);
				// Single throws when no entry matches, and the empty catch keeps text empty so the
				// hex fallback runs.
				text = Enumerable.Single<string>(lookup[ntstatus]);
			}
			catch (Exception)
			{
			}
			if (string.IsNullOrEmpty(text))
			{
				// The X format adds no zero padding, so 5 becomes "0x5".
				text = "0x" + ntstatus.ToString("X");
			}
			return text;
		}
	}
}
