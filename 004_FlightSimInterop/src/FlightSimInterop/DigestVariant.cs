/*
 * Three digest variants with explicit values 0 to 2, FirstVariant being the default.
 */
namespace FlightSimInterop
{
    internal enum DigestVariant
    {
        FirstVariant = 0,
        SecondVariant = 1,
        ThirdVariant = 2
    }
}
