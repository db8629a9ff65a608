/*
 * Names first, second and third keys, numbered 0 to 2.
 */
namespace FlightSimInterop
{
    internal enum KeyKind
    {
        FirstKey = 0,
        SecondKey = 1,
        ThirdKey = 2,
    }
}
