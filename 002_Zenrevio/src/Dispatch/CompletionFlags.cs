/*
 * Byte-sized bit flags that describe how an operation completes.
 */
using System;

namespace Dispatch
{
    [Flags]
    internal enum CompletionFlags : byte
    {
        None = 0,
        UsesAsyncCompletion = 1,
        RepresentsBlockCompletion = 2
    }
}
