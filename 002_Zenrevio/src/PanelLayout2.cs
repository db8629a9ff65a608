/*
 * Holds exactly 27 PanelEntry items inline when marshalled, through ByValArray.
 */
using System.Runtime.InteropServices;

internal struct PanelLayout2
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 27)]
    public PanelEntry[] Entries;
}
