/*
 * Holds (X, Y) pairs of integers and answers Interpolate for a Double input. The constructor pairs
 * consecutive values into entries. The index and bound properties and Interpolate each fetch a
 * delegate from Module1.Invoke.Invoke by a fixed integer key, cast it to the matching private
 * delegate type, and call it with this table, rethrowing exceptions unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Dispatch
{
    internal class IntLookupTable
    {
        /// <summary>
        /// The constructor fills X and Y from its input and always sets Tag to 0.
        /// </summary>
        public struct LookupEntry
        {
            public Int32 X;
            public Int32 Y;
            public Int32 Tag;
        }

        /// <summary>
        /// Public and writable, so entries can be replaced after construction.
        /// </summary>
        public LookupEntry[] Segments;
        public IntLookupTable(params Int32[] values)
        {
            List<LookupEntry> entries = new List<LookupEntry>();
            Int32 index = 0;
            // For values 0, 10, 100, 200 this builds (0, 10) and (100, 200); an odd final value is
            // dropped because Length / 2 rounds down, and no values gives an empty array.
            for (Int32 i = 0; i < values.Length / 2; i++)
                entries.Add(new LookupEntry() { X = (Int32)values[index++], Y = (Int32)values[index++], Tag = (Int32)(0) });
            Segments = entries.ToArray();
        }
        /// <summary>
        /// Private Int32 value, taken from the delegate under its key.
        /// </summary>
        private Int32 FirstIndex
        {
            get
            {
                try
                {
                    return ((GetFirstIndexFunc)Module1.Invoke.Invoke(3579))(this);
                }
                catch
                {
                    throw;
                }

            }
        }

        private Int32 LastIndex
        {
            get
            {
                try
                {
                    return ((GetLastIndexFunc)Module1.Invoke.Invoke(3580))(this);
                }
                catch
                {
                    throw;
                }

            }
        }

        private Int32 LowerBound
        {
            get
            {
                try
                {
                    return ((GetLowerBoundFunc)Module1.Invoke.Invoke(3581))(this);
                }
                catch
                {
                    throw;
                }

            }
        }

        private Int32 UpperBound
        {
            get
            {
                try
                {
                    return ((GetUpperBoundFunc)Module1.Invoke.Invoke(3582))(this);
                }
                catch
                {
                    throw;
                }

            }
        }

        /// <summary>
        /// The entries are Int32, but the input and the result are Double; both pass through the
        /// fetched delegate unchanged.
        /// </summary>
        public Double Interpolate(Double input)
        {
            try
            {
                return ((InterpolateFunc)Module1.Invoke.Invoke(3583))(this, input);
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Each cast above must match what its key returns, or it throws InvalidCastException,
        /// which the catch rethrows.
        /// </summary>
        private delegate Int32 GetFirstIndexFunc(IntLookupTable table);
        private delegate Int32 GetLastIndexFunc(IntLookupTable table);
        private delegate Int32 GetLowerBoundFunc(IntLookupTable table);
        private delegate Int32 GetUpperBoundFunc(IntLookupTable table);
        private delegate Double InterpolateFunc(IntLookupTable table, Double input);

    }
}
