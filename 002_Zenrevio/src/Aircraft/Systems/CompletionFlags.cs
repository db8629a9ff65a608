/*
 * Byte-sized bit flags: None is zero, and the two options can be combined.
 */
using System;

namespace Aircraft_Systems
{
    [Flags]
    internal enum CompletionFlags : byte
    {
        None = 0,
        UsesAsyncCompletion = 0x1,
        RepresentsBlockCompletion = 0x2
    }
}
