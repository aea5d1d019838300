/*
 * Serializable exception that carries only a message and an optional inner exception, adding no
 * state of its own.
 */
using System;

namespace Alvivia.Common.Exceptions
{
	[Serializable]
	public class NWTConfigurationIssueException : Exception
	{
		public NWTConfigurationIssueException(string message) : base(message)
		{
		}

		public NWTConfigurationIssueException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
