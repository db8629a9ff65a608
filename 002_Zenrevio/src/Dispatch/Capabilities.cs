/*
 * Permission bit flags with one bit per right. All equals 127, the OR of all seven bits from 1
 * through 64.
 */
using System;

namespace Dispatch
{
    [Flags]
    internal enum Capabilities
    {
        None = 0,
        Read = 1,
        Write = 2,
        Delete = 4,
        List = 8,
        Share = 16,
        Admin = 32,
        Execute = 64,
        All = 127
    }
}
