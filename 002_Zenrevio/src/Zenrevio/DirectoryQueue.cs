/*
 * Holds a single static readonly self-typed field, left null.
 */
using System.Net.Http;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DirectoryQueue
    {
        internal readonly static DirectoryQueue parentVersion;
    }
}
