/*
 * Declares enums for reader mode, node kind, parse status, protocol variant and cipher direction.
 * Members without explicit values count up from 0 in declaration order.
 */
namespace FlightSimInterop
{
    internal enum ReaderMode
    {
        Read,
        ReadAsInt32,
        ReadAsInt64,
        ReadAsBytes,
        ReadAsString,
        ReadAsDecimal,
        ReadAsDateTime,
        ReadAsDateTimeOffset,
        ReadAsDouble,
        ReadAsBoolean
    }

    internal enum NodeKind
    {
        None,
        Object,
        Array,
        Constructor,
    }

    /// <summary>
    /// NeedMoreData is 0, so a default-initialized ParseStatus reads as NeedMoreData rather than
    /// Done.
    /// </summary>
    internal enum ParseStatus : int
    {
        NeedMoreData = 0,
        Done = 1,
        Invalid = 2,
        DataTooBig = 3,
    }

    internal enum ProtocolVariant : int
    {
        GENERIC_V2 = 0,
        AWS = 1,
        RDOnly = 2,
    }

    internal enum CryptoDirection : int
    {
        Encrypt = 0,
        Decrypt = 1,
    }
}
