/// <summary>
/// Simulator versions with explicit values 0–16, so stored integers stay fixed;
/// default(SimulatorVersion) is FSX_SP2.
/// </summary>
public enum SimulatorVersion
{
    FSX_SP2 = 0,
    FSX_RTM = 1,
    Prepar3Dv1_4 = 2,
    Prepar3Dv2_0 = 3,
    Prepar3Dv2_1 = 4,
    Prepar3Dv2_2 = 5,
    Prepar3Dv2_3 = 6,
    Prepar3Dv2_4 = 7,
    Prepar3Dv2_5 = 8,
    Prepar3Dv3_0 = 9,
    Prepar3Dv3_1 = 10,
    Prepar3Dv3_2 = 11,
    Prepar3Dv3_3 = 12,
    Prepar3Dv3_4 = 13,
    Prepar3Dv4_0 = 14,
    Prepar3Dv4_1 = 15,
    FSW = 16
}
