/*
 * Pairs an integer index with a PackedHeader value in one mutable struct.
 */
namespace FlightSimBridge
{
    using System;

    internal struct IndexedReference
    {
        public int Index;

        public PackedHeader Tag;
    }
}
