/*
 * Unassigned members continue from the previous value, so axREADY is 1, axHOMINGSTART is 11 and
 * axPROBESEARCH is 16.
 */
namespace Aircraft_Systems
{
    internal enum AxisState
    {
        axSTOPPED,
        axREADY,
        axRUNNING = 2,
        axBUFFER = 5,
        axHOME = 10,
        axHOMINGSTART,
        axHOMINGSEARCH,
        axHOMINGBACK,
        axPROBED,
        axPROBESTART,
        axPROBESEARCH,
        axERROR = 20,
        axLIMIT = 30,
    }
}
