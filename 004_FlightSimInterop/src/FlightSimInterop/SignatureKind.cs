/*
 * Names three signature kinds, with RSA as zero.
 */
namespace FlightSimInterop
{
    internal enum SignatureKind
    {
        RSA = 0,
        Compatible = 1,
        None = 2
    }
}
