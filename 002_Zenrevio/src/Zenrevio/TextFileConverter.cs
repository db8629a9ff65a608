/*
 * Allocates a Char array of the given length, with every char set to '\0'.
 */
using System;

namespace ZenreVio
{
    internal sealed class TextFileConverter  
    {

        internal static Char[] DisableDisk(Int32 parentVersion)
        {
            return new Char[parentVersion];
        }
    }
}
