namespace Aircraft_Systems
{
    /// <summary>
    /// This enum defines the valid versions of Flight Simulator - FSX, Prepar3D v1, Prepar3D v2, etc.
    /// </summary>
    internal enum SimulatorVersion
    {
        /// <summary>
        /// FSX Service Pack 2
        /// </summary>
        FSX_SP2 = 0,
        /// <summary>
        /// FSX without SP2 (Released To Manufacturing, the original version of FSX)
        /// </summary>
        FSX_RTM = 1,
        /// <summary>
        /// Prepar3D v1.4
        /// </summary>
        Prepar3Dv1_4 = 2,
        /// <summary>
        /// Prepar3D v2.0
        /// </summary>
        Prepar3Dv2_0 = 3,
        /// <summary>
        /// Prepar3D v2.1
        /// </summary>
        Prepar3Dv2_1 = 4,
        /// <summary>
        /// Prepar3D v2.2
        /// </summary>
        Prepar3Dv2_2 = 5,
        /// <summary>
        /// Prepar3D v2.3
        /// </summary>
        Prepar3Dv2_3 = 6,
        /// <summary>
        /// Prepar3D v2.4
        /// </summary>
        Prepar3Dv2_4 = 7,
        /// <summary>
        /// Prepar3D v2.5
        /// </summary>
        Prepar3Dv2_5 = 8,
        /// <summary>
        /// Prepar3D v3.0
        /// </summary>
        Prepar3Dv3_0 = 9,
        /// <summary>
        /// Prepar3D v3.1
        /// </summary>
        Prepar3Dv3_1 = 10,
        /// <summary>
        /// Prepar3D v3.2
        /// </summary>
        Prepar3Dv3_2 = 11,
        /// <summary>
        /// Prepar3D v3.3
        /// </summary>
        Prepar3Dv3_3 = 12,
        /// <summary>
        /// Prepar3D v3.4
        /// </summary>
        Prepar3Dv3_4 = 13,
        /// <summary>
        /// Prepar3D v4.0
        /// </summary>
        Prepar3Dv4_0 = 14,
        /// <summary>
        /// Prepar3D v4.1
        /// </summary>
        Prepar3Dv4_1 = 15,
        /// <summary>
        /// FSW follows Prepar3D v4.1 in numbering; values are consecutive from 0, so new entries
        /// belong at the end to keep stored numbers stable.
        /// </summary>
        FSW = 16,
    }
}
