/*
 * Holds one shared constant, a default size of 128, visible only within the assembly.
 */
using System;

namespace Annotations 
    {
    static class BufferLimits {
        internal const Int32 DefaultBufferSize = 128;
        }
    }
