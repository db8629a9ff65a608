/*
 * Declares a single static readonly self-typed field, starting as null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ConnectionFactory
    {
        internal readonly static ConnectionFactory parentVersion;
    }
}
