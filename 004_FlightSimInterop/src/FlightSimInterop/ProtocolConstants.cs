/*
 * Groups fixed numeric constants, named as masks, values and codes.
 */
namespace FlightSimInterop
{
    internal static class ProtocolConstants
    {
        public const uint MaskA = 808471376u;
        public const uint MaskB = 101075792u;
        public const uint MaskC = 117853008u;
        public const uint MaskD = 101010256u;
        public const int ValueA = 67324752;
        /// <summary>
        /// ValueB and ValueC hold the same number, so a match on one is also a match on the other.
        /// </summary>
        public const int ValueB = 134695760;
        public const int ValueC = 134695760;
        public const int ValueD = 33639248;
        public const int ValueE = 192;
        public const int ValueF = 128;
        /// <summary>
        /// CodeA to CodeC are consecutive, each one apart.
        /// </summary>
        public const ushort CodeA = 26126;
        public const ushort CodeB = 26127;
        public const ushort CodeC = 26128;
    }
}
