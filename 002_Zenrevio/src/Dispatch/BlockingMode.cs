/*
 * Flags enum with a zero DEFAULT and a single BLOCK bit.
 */
using System;

namespace Dispatch
{
    [Flags]
    internal enum BlockingMode
    {
        DEFAULT = 0,
        BLOCK = 1
    }
}
