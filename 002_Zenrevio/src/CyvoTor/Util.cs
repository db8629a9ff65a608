using System;
using System.Globalization;

namespace CyvoTor
{
    internal static class Util
    {
        /// <summary>The number format of the CDU pages: a point as the decimal mark, whatever the machine's culture.</summary>
        public static readonly IFormatProvider floatFormat = CultureInfo.InvariantCulture;
    }
}
