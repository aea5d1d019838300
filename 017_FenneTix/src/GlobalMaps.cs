/*
 * Holds one static string-to-Int32 dictionary shared across the process; it has no initializer, so
 * it is null until assigned.
 */
using System.Collections.Generic;
using System;

internal class GlobalMaps
{
    internal static Dictionary<String, Int32> Map;
}
