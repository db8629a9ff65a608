/*
 * Single-letter unit suffix strings, exposed as compile-time constants.
 */
using System.IO.Compression;

namespace FlightDataBridge {
    internal struct UnitSuffixes {
        public const string SecondsSuffix = "s";
        public const string UnitMarkerU = "u";
    }
}
