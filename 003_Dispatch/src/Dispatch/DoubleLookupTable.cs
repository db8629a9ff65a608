/*
 * Holds (X, Y) pairs of doubles and answers Interpolate for a Double input. The constructor pairs
 * consecutive values into entries. The index and bound properties and Interpolate each fetch a
 * delegate from Module1.Invoke.Invoke by a fixed integer key, cast it to the matching private
 * delegate type, and call it with this table. Their try/catch blocks rethrow exceptions unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Dispatch
{
    internal class DoubleLookupTable
    {
        /// <summary>
        /// The constructor sets only X and Y from its input and always sets Tag to 0.
        /// </summary>
        public struct LookupEntry
        {
            public Double X;
            public Double Y;
            public Double Tag;
        }

        /// <summary>
        /// Public and writable, so callers can replace or edit entries after construction.
        /// </summary>
        public LookupEntry[] Segments;
        public DoubleLookupTable(params Double[] values)
        {
            List<LookupEntry> entries = new List<LookupEntry>();
            Int32 index = 0;
            // Integer division drops an odd trailing value: for 5 values the loop runs twice,
            // giving (v0, v1) and (v2, v3), and v4 is ignored. No values gives an empty array. X
            // is read before Y in each initializer, so index advances 0, 1, then 2, 3.
            for (Int32 i = 0; i < values.Length / 2; i++)
                entries.Add(new LookupEntry() { X = (Double)values[index++], Y = (Double)values[index++], Tag = (Double)(0) });
            Segments = entries.ToArray();
        }
        /// <summary>
        /// Private; its value comes from the delegate under its key, called with this table.
        /// </summary>
        private Double FirstIndex
        {
            get
            {
                try
                {
                    return ((GetFirstIndexFunc)Module1.Invoke.Invoke(3584))(this);
                }
                catch
                {
                    throw;
                }

            }
        }

        private Double LastIndex
        {
            get
            {
                try
                {
                    return ((GetLastIndexFunc)Module1.Invoke.Invoke(3585))(this);
                }
                catch
                {
                    throw;
                }

            }
        }

        private Double LowerBound
        {
            get
            {
                try
                {
                    return ((GetLowerBoundFunc)Module1.Invoke.Invoke(3586))(this);
                }
                catch
                {
                    throw;
                }

            }
        }

        private Double UpperBound
        {
            get
            {
                try
                {
                    return ((GetUpperBoundFunc)Module1.Invoke.Invoke(3587))(this);
                }
                catch
                {
                    throw;
                }

            }
        }

        /// <summary>
        /// Sends the table and the input to the fetched delegate and returns its Double result as
        /// it is.
        /// </summary>
        public Double Interpolate(Double input)
        {
            try
            {
                return ((InterpolateFunc)Module1.Invoke.Invoke(3588))(this, input);
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Each cast above must match what its key returns; if it does not, the cast throws
        /// InvalidCastException, which the catch rethrows.
        /// </summary>
        private delegate Double GetFirstIndexFunc(DoubleLookupTable table);
        private delegate Double GetLastIndexFunc(DoubleLookupTable table);
        private delegate Double GetLowerBoundFunc(DoubleLookupTable table);
        private delegate Double GetUpperBoundFunc(DoubleLookupTable table);
        private delegate Double InterpolateFunc(DoubleLookupTable table, Double input);

    }
}
