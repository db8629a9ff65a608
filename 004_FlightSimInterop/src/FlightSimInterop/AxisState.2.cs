/*
 * Names axis states with sparse explicit values, so 3, 4, 6 to 9, 17 to 19 and 21 to 29 cast to
 * unnamed values.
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
        axPROBESEARCH = 16,
        axERROR = 20,
        axLIMIT = 30
    }
}
