/*
 * Declares one static readonly self-typed field, which starts as null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DatabaseService
    {
        internal readonly static DatabaseService parentVersion;
    }
}
