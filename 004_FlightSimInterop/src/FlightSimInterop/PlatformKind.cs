/*
 * Operating system kinds numbered from 0; Unknown is 0 and thus the default.
 */
namespace FlightSimInterop
{
#pragma warning disable 649

#pragma warning disable 169
    internal enum PlatformKind
    {
        Unknown,
        Windows,
        Linux,
        Darwin,
        FreeBSD
    }
#pragma warning restore 169
#pragma warning restore 649

}
