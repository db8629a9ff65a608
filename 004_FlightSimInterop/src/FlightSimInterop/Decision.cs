/*
 * Three-way outcome valued -1, 0 and 1, so its sign can be compared against zero.
 */
namespace FlightSimInterop
{
#pragma warning disable 649

#pragma warning disable 169

    internal enum Decision
    {
        Deny = -1,
        Neutral = 0,
        Accept = 1
    }
#pragma warning restore 169

#pragma warning restore 649

}
