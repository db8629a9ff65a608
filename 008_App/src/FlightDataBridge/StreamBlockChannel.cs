/*
 * A subscription of byte-array blocks on a named Channel. It is set up with a block size, a
 * capacity and an optional callback kept for flushing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace FlightDataBridge
{
    sealed partial class StreamBlockChannel : Subscription<byte[]>
    {
        List<byte[]> blocks;
        readonly int blockSize;
        readonly Action flushCallback;
        
        /// <summary>
        /// The first, last and pending indices all start at -1 and stay there until they are set.
        /// </summary>
        int firstIndex = -1, lastIndex = -1;
        int pendingIndex = -1;
        bool isFlushing;
        readonly int capacity;

        public StreamBlockChannel(Channel channel,
            string name, int blockSize, int capacity, Action flushCallback = null)
            : base(channel, name)
        {
            this.blockSize = blockSize;
            this.capacity = capacity;
            this.flushCallback = flushCallback;
            // The fields are assigned before this check, so a zero or negative block size still
            // throws ArgumentException and no instance is returned.
            if (this.blockSize <= 0)
                throw new ArgumentException("Bad block size", "streamBlockSize");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Flush()
        {
            // Flush only sends a Request with Message2.ONCE and does not touch the block list
            // here.
            Request(Message2.ONCE);
        }
    }
}
