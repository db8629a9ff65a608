/*
 * Byte-sized bit flags; the two set bits can be combined, and None means neither.
 */
using System;

namespace FlightSimBridge;

[Flags]
internal enum CompletionFlags : byte
{
  None = 0,
  UsesAsyncCompletion = 1 << 0,
  RepresentsBlockCompletion = 1 << 1,
}
