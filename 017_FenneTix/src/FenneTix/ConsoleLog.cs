/*
 * Writes timestamped console lines under one lock; WriteLineIntervaled writes only after more than
 * 15 seconds without any line.
 */
using System;

namespace FenneTix
{
	/// <summary>
	/// Class to support consolidated Console logging.
	/// </summary>
	public static class ConsoleLog
	{
		static object _lock = new Object();
		static DateTime _lastWrite = DateTime.MinValue;
		const int _intervalMilliseconds = 15000;

		public static void WriteLine(string line)
		{
			lock (_lock)
			{
				_lastWrite = DateTime.Now;
				Console.WriteLine(_lastWrite.ToString("yyyyMMdd hh:mm:ss.fff") + " " + line);
			}
		}

		public static void WriteLineIntervaled(string line)
		{
			lock (_lock)
			{
				TimeSpan ts = DateTime.Now - _lastWrite;
				// WriteLine resets _lastWrite, so steady regular output keeps suppressing these
				// lines.
				if (ts.TotalMilliseconds > _intervalMilliseconds)
				{
					WriteLine("** " + line);
				}
			}
		}
	}
}
