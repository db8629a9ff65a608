/*
 * Enums for compression direction, landing categories, value kinds and FSUIPC field types, plus an
 * interface that interpolates and extrapolates between two values for a seat record.
 */
namespace FlightSimBridge
{
    internal enum CompressionMode { Compress, Decompress }
    public enum LandingCategory { cat1, cat2, cat3_single, cat3_dual, no_autoland, land2, land3 }

    public enum ValueKind { String, Symbol, DefaultValue }
    public interface IInterpolator
    {
        double Scale { get; }
        double Interpolate(SeatRecord record, double start, double end);
        double Extrapolate(SeatRecord record, double start, double end);
    }

    public enum FsuipcFieldType { NONE, TEXT, TEXTHEX, FSUIPCCOMPOUND, DROPDOWN, SIOCVAR }

}
