/*
 * Its five values are None, Completed, Error, TimedOut and Aborted; None is the zero default.
 */
using System.Security.Cryptography;

namespace CduClient
{
    internal enum ResponseCachePolicy
    {
        None,
        Completed,
        Error,
        TimedOut,
        Aborted
    }
}
