/*
 * Compares strings by delegating to shlwapi's StrCmpLogicalW, which weighs digit runs by numeric
 * value, so "disk2" sorts before "disk10".
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Alvivia.Common.Collection
{
    public sealed class NaturalStringComparer : IComparer<string>
    {
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
        public static extern int StrCmpLogicalW(string psz1, string psz2);

        public int Compare(string a, string b)
        {
            return StrCmpLogicalW(a, b);
        }
    }
}
