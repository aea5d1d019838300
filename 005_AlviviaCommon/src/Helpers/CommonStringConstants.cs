/*
 * Holds shared separator and punctuation strings, error-label prefixes, per-file-system name
 * length limits and two version strings, all as compile-time constants.
 */
namespace Alvivia.Common.Helpers
{
    public class CommonStringConstants
    {
        public const string ColonString = ":";
        public const string HypenString = "-";
        public const string PlusString = "+";
        public const string UnderScoreString = "_";
        public const string CRLFString = "\r\n";
        public const string StackTraceString = "StackTrace";
        public const string CommaString = ",";
        public const string CommaSpaceString = ", ";
        public const char CommaChar = ',';
        public const char SingleQuoteChar = '\'';
        public const string SingleQuoteStr = "'";
        public const string ForwardSlashStr = "/";
        public const string OneDigitString = "1";
        public const string EqualString = "=";
        public const string DotStr = ".";
        public const string HRESULTHexErrorStr = "HRESULT=";
        public const string Win32ErrorStr = "Win32 Error=";
        public const string OpenParanthesisStr = "(";
        public const string CloseParanthesisStr = ")";
        public const string OpenBracketStr = "[";
        public const string CloseBracketStr = "]";
        public const string ParametersStr = "Parameters=";
        /// <summary>
        /// ReturnNameLengthForFileSystem maps NTFS, REFS and CSVFS to this limit.
        /// </summary>
        public const int MaxNameLengthForNTFS = 32;
        /// <summary>
        /// ReturnNameLengthForFileSystem maps FAT32 to this limit. Any other file system gets 0
        /// from that method.
        /// </summary>
        public const int MaxNameLengthForFAT32 = 11;
        public const string VERSION_FIJI = "5.0.0.0";
        public const string VERSION_GOA = "6.0.0.0";
    }
}
