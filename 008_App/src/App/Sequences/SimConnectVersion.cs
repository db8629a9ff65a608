/*
 * Simulator interface versions numbered in order from FSX_SP2 at 0. FSW is last at 16, so
 * inserting a member shifts every later value.
 */
namespace App.Sequences
{
    internal enum SimConnectVersion
    {
        FSX_SP2 = 0,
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
