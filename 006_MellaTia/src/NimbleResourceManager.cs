/*
 * Fills placeholders in format strings fetched from the Strings resources, and turns Win32 error
 * codes into system message text.
 */
using System;

namespace MellaTia
{
	public class NimbleResourceManager
	{
		public static string getFormattedString(string key, params object[] list) {
			string defErrStr = string.Format(@"Resource String not found for key {0}", key);
			try
			{
				// This returns null if resource not found
				string str = Strings.ResourceManager.GetString(key);
				if (str != null)
				{
					str = string.Format(str, list);
					return str;
				}
				else
					return defErrStr;
			}
			catch (Exception )
			{
			}

			// Any exception from lookup or formatting, such as {1} given one argument, also yields
			// the not-found text.
			return defErrStr;
		}


		public static string GetWin32ErrorMessage(int Win32ErrorCode)
		{
			return new System.ComponentModel.Win32Exception(Win32ErrorCode).Message;
		}
	}
}
