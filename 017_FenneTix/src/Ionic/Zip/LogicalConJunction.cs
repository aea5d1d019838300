/*
 * Declares public option enums and stream callback delegates for zip entry handling, plus internal
 * enums for add/update and encrypt/decrypt modes.
 */
using System;

namespace Ionic.Zip
{
	/// <summary>
	/// Flags lets timestamp formats combine bitwise; for example, DOS | Unix is 1 + 4 = 5, and None
	/// (0) means no format.
	/// </summary>
	[Flags]
    public enum ZipEntryTimestamp
    {
        None = 0,
        DOS = 1,
        Windows = 2,
        Unix = 4,
        InfoZip1 = 8,
    }
	
	
	public delegate System.IO.Stream OpenDelegate(string entryName);

    public delegate void CloseDelegate(string entryName, System.IO.Stream stream);
	
    public delegate void WriteDelegate(string entryName, System.IO.Stream stream);

    /// <summary>
    /// Lets a caller pick a compression level for each file, given its local path and its name
    /// inside the archive.
    /// </summary>
    public delegate Ionic.Zlib.CompressionLevel SetCompressionCallback(string localFileName,string fileNameInArchive);
	
    public enum SelfExtractorFlavor
    {
        ConsoleApplication,
        WinFormsApplication,
    }
	
    internal enum AddOrUpdateAction
	
    {
        AddOnly,
        AddOrUpdate,
    }
	
    internal enum CryptoMode
    {
        Encrypt,
        Decrypt
    }

    public enum EncryptionAlgorithm
    {
		
        None = 0,
        PkzipWeak = 1,
        Unsupported = 4,
    }

    public enum ExtractExistingFileAction
    {
        Throw,
		
        OverwriteSilently,
        DoNotOverwrite,
        InvokeExtractProgressEvent,
    }


    public enum ZipEntrySource
    {
        None = 0,
        FileSystem,
        Stream,
        ZipFile,
        WriteDelegate,
        JitStream,
        ZipOutputStream,
    }

    /// <summary>
    /// Default and Never share the value 0, so they compare equal and cannot be told apart at run
    /// time; ZipOption has the same pairing.
    /// </summary>
    public enum Zip64Option
    {
        Default = 0,
		
        Never = 0,
		
        AsNecessary = 1,
		
        Always = 2,
    }


    public enum ZipErrorAction
    {
        Throw,
		
        Skip,
		
        Retry,
        InvokeErrorEvent
    }
	
	
	public enum CompressionMethod
    {
        None = 0,
		
        Deflate= 0x08,
    }
	
	
    public enum ZipOption
	
    {
        Default = 0,
		
        Never = 0,
		
        AsNecessary = 1,
		
        Always = 2
    }
}
