/*
 * Packed one-field record carrying the attitude-freeze state as a 4-byte int.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct AttitudeFreezeData
{
    [StationNameAttribute("IS ATTITUDE FREEZE ON", "Bool")]
    public int IsAttitudeFreezeOn;
}
