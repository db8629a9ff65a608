/*
 * Seven slot bits; All is 127, meaning every bit from First to Seventh is set.
 */
using System;

namespace FlightSimBridge;

[Flags]
internal enum SlotFlags {
  None = 0,
  First = 1,
  Second = 2,
  Third = 4,
  Fourth = 8,
  Fifth = 16,
  Sixth = 32,
  Seventh = 64,
  All = 127,
}
