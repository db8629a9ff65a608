/*
 * Turns a flat list of ints into start and end pairs, each an IntBlock with Position, Tag and
 * marginOfError left at zero.
 */
using System.Collections.Generic;

namespace SharpAdditions
{
    public class IntBlockTable
    {
        public IntBlock[] Blocks;

        public IntBlockTable(params int[] values)
        {
            var blocks = new List<IntBlock>();
            var index = 0;
            // Values are read two at a time, so 1, 2, 3, 4, 5 gives blocks from 1 to 2 and from 3
            // to 4, and the 5 is dropped.
            for (var i = 0; i < values.Length / 2; i++)
            {
                var block = new IntBlock
                {
                    Start = values[index],
                    End = values[index + 1],
                    Position = 0
                };
                index += 2;
                blocks.Add(block);
            }
            Blocks = blocks.ToArray();
        }

        public struct IntBlock
        {
            public int Start;
            public int End;
            public int Position;
            public int Tag;
            public int marginOfError;
        }
    }
}
