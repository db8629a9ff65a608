/*
 * Header holding a version, flags, and an index within a count.
 */
using System;

namespace Dispatch
{
    struct FileHeader
    {
        public Byte Major;
        public Byte Minor;
        public UInt16 Flags;
        public UInt16 Reserved;
        public Byte Index;
        public Byte Count;
    }
}
