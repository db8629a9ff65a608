/*
 * Declares one static readonly self-typed reference, starting as null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DirectoryStream
    {
        internal readonly static DirectoryStream parentVersion;
    }
}
