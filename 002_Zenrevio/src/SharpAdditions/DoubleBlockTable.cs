/*
 * Turns a flat list of doubles into start and end pairs, each stored as a block whose Position
 * begins at zero.
 */
using System.Collections.Generic;

namespace SharpAdditions
{
    public class DoubleBlockTable
    {
        public DoubleBlock[] Blocks;

        public DoubleBlockTable(params double[] values)
        {
            var blocks = new List<DoubleBlock>();
            var index = 0;
            // Integer division drops a trailing odd value, so 1, 2, 3 gives one block from 1 to 2,
            // and no arguments give an empty array.
            for (var i = 0; i < values.Length / 2; i++)
            {
                var block = new DoubleBlock
                {
                    Start = values[index],
                    End = values[index + 1],
                    Position = 0d
                };
                index += 2;
                blocks.Add(block);
            }
            Blocks = blocks.ToArray();
        }

        public struct DoubleBlock
        {
            public double Start;
            public double End;
            public double Position;
        }
    }
}
