/*
 * Keeps a single static readonly field of its own type, left null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DatabaseManager
    {
        internal readonly static DatabaseManager parentVersion;
    }
}
