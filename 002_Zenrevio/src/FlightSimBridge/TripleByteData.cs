/*
 * Groups three bytes; with no StructLayout, default sequential layout applies.
 */
namespace FlightSimBridge
{
    internal struct TripleByteData
    {
        public byte ValueA;
        public byte ValueB;
        public byte ValueC;
    }
}
