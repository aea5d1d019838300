using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;

namespace PelreRix.WS
{
    /// <summary>
    /// NsErrorMapper for Client use
    /// </summary>
    public static class NsErrorMapper
    {
        /// <summary>
        /// NsError dictionary
        /// </summary>
        private static ConcurrentDictionary<string, PelreRix.WS.V1.NsError> NsErrorDict;

        /// <summary>
        /// Gets a mapped NsError for the specified string error if one exists
        /// </summary>
        /// <param name="smErrorString">Error result</param>
        /// <returns>NsError mapped</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static PelreRix.WS.V1.NsError? Get(string smErrorString)
        {
            // Initialize Nserror with smErrorString as its index
            if (NsErrorDict == null)
            {
                // Built lazily on the first call. The method is synchronized on the type, so the
                // map is built only once.
                NsErrorDict = new ConcurrentDictionary<string, PelreRix.WS.V1.NsError>();
                foreach (var item in Enum.GetValues(typeof(PelreRix.WS.V1.NsError)))
                {
                    // If two members share a property name, the indexer keeps the later one.
                    NsErrorDict[EnumHelper.GetPropertyName((Enum)item)] = (PelreRix.WS.V1.NsError)item;
                }
            }
            
            PelreRix.WS.V1.NsError value; 
            // Null or empty input returns null without a lookup, since ConcurrentDictionary throws
            // on a null key. Matching uses the default case-sensitive string comparison.
            if (!string.IsNullOrEmpty(smErrorString) && NsErrorDict.TryGetValue(smErrorString, out value))
            {
                return value;
            }

            return null;
        }
    }
}
