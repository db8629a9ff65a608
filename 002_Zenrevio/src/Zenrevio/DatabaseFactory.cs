/*
 * Declares one readonly static self-typed field, starting null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DatabaseFactory
    {
        internal readonly static DatabaseFactory parentVersion;
    }
}
