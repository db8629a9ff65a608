/*
 * Holds a name, description, value-type code, precision and offset for one entry.
 */
using System;

namespace FlightSimBridge
{
    internal struct LabelEntry
    {
        public string Name;
        public string Description;
        public byte ValueType;
        public byte Precision;
        public int Offset;
    }
}
