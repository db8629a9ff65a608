/*
 * Axis motion states with explicit, gapped numeric values; codes between groups, such as 3 or 17,
 * have no name.
 */
namespace AircraftSystems
{
    internal enum AxisState
    {
        axSTOPPED = 0,
        axREADY = 1,
        axRUNNING = 2,
        axBUFFER = 5,
        axHOME = 10,
        axHOMINGSTART = 11,
        axHOMINGSEARCH = 12,
        axHOMINGBACK = 13,
        axPROBED = 14,
        axPROBESTART = 15,
        axPROBESEARCH = 16,
        axERROR = 20,
        axLIMIT = 30
    }
}
