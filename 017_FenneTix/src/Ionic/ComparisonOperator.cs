using System.ComponentModel;

namespace Ionic
{
	internal enum LogicalConjunction
	{
		NONE,
		
		AND,
		
		OR,
		
		XOR
	}
	
	/// <summary>
	/// Each Description holds the operator's symbol text, e.g. GreaterThanOrEqualTo is "&gt;=".
	/// </summary>
	internal enum ComparisonOperator
	{
		[Description(">")]
		GreaterThan,
		
		[Description(">=")]
		GreaterThanOrEqualTo,
		
		[Description("<")]
		LesserThan,
		
		[Description("<=")]
		LesserThanOrEqualTo,
		
		[Description("=")]
		EqualTo,
		
		[Description("!=")]
		NotEqualTo
	}

    internal enum WhichTime
    {
        /// <summary>
        /// Last Access time. 
        /// </summary>
		atime,
		
        /// <summary>
        /// Last Modfied time.
        /// </summary>
		mtime,
		
        /// <summary>
        /// File creation time.
        /// </summary>
		ctime
	}
}
