using System;

namespace FenneTix
{
	/// <summary>
	/// This is the exception that must be thrown by diagnostic plugins to hide the console.
	/// </summary>
	public class NimbleHiddenConsoleException : System.Exception {
    }
}
