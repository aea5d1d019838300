/*
 * Declares zlib and deflate settings: compression levels, modes, strategies and flush types,
 * internal block and stream states, and fixed constants for window size, result codes and buffer
 * sizes.
 */
using Ionic.Zlib;

namespace Ionic.Zlib
{
	internal enum BlockState
	{
		NeedMore,
		BlockDone,
		FinishStarted,
		FinishDone,
	}

    /// <summary>
    /// Named levels alias numbered ones: BestSpeed equals Level1, Default equals Level6 and
    /// BestCompression equals Level9, so either name gives the same number.
    /// </summary>
    public enum CompressionLevel
    {
        None = 0,
		
        Level0 = 0,
		
        BestSpeed = 1,
		
        Level1 = 1,
		
        Level2 = 2,
		
        Level3 = 3,
		
        Level4 = 4,
		
        Level5 = 5,
		
        Default = 6,
		
        Level6 = 6,
		
        Level7 = 7,
		
        Level8 = 8,
		
        BestCompression = 9,
		
        Level9 = 9,
    }
	
    public enum CompressionMode
    {
		
        Compress,
		
        Decompress
    }

    public enum CompressionStrategy
    {
		
        Default = 0,
		
        Filtered = 1,
		
        HuffmanOnly = 2
    }
	
	internal enum DeflateFlavor
	{
		Store = 0,
		
		Fast = 1,
		
		Slow = 2
	}

    public enum FlushType
    {
		
        None,
		
        Partial,
		
        Sync,
		
        Full,
		
        Finish
    }
	
	internal enum ZlibStreamFlavor
	{
		ZLIB = 1950,
		DEFLATE = 1951,
		GZIP = 1952
	}
    public static class ZlibConstants
    {
        /// <summary>
        /// 15 window bits give a 2^15 = 32768-byte history window.
        /// </summary>
        public const int WindowBitsMax = 15;

        public const int WindowBitsDefault = 15;
		
		public const int Z_OK = 0;
		
		public const int Z_STREAM_END = 1;
		
		public const int Z_NEED_DICT = 2;
		
		public const int Z_STREAM_ERROR = -2;
		
		public const int Z_DATA_ERROR = -3;
		
		public const int Z_BUF_ERROR = -5;
		
		/// <summary>
		/// The default working buffer is 16384 bytes (16 KiB), and the minimum is 1024 bytes.
		/// </summary>
		public const int WorkingBufferSizeDefault = 16384;
		
		public const int WorkingBufferSizeMin = 1024;
	}
}
