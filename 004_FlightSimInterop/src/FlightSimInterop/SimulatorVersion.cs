/*
 * Simulator versions numbered implicitly from FSX_SP2 at 0 to FSW at 16, so any numeric comparison
 * depends on this declaration order.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    internal enum SimulatorVersion
    {
        FSX_SP2,
        FSX_RTM,
        Prepar3Dv1_4,
        Prepar3Dv2_0,
        Prepar3Dv2_1,
        Prepar3Dv2_2,
        Prepar3Dv2_3,
        Prepar3Dv2_4,
        Prepar3Dv2_5,
        Prepar3Dv3_0,
        Prepar3Dv3_1,
        Prepar3Dv3_2,
        Prepar3Dv3_3,
        Prepar3Dv3_4,
        Prepar3Dv4_0,
        Prepar3Dv4_1,
        FSW
    }
}
