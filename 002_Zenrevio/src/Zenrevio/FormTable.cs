/*
 * Holds one static MemoryStream, null until some code assigns it.
 */
using System.Security.Cryptography;
using System.IO;

namespace ZenreVio
{
    sealed class FormTable
    {
        internal static MemoryStream parentVersion;
    }
}
