/*
 * Three checksum variants numbered 0 to 2; FirstVariant is the default value.
 */
namespace FlightSimInterop
{
    internal enum ChecksumVariantA
    {
        FirstVariant = 0,
        SecondVariant = 1,
        ThirdVariant = 2
    }
}
