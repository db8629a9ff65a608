/*
 * Axis state codes with gaps in their numbering: 0 to 2, then 5, 10 to 16 (0x10 is 16), 20 and 30.
 */
namespace FlightSimInterop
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
        axPROBESEARCH = 0x10,
        axERROR = 20,
        axLIMIT = 30
    }
}
