namespace BeldaLor
{
    /// <summary>
    /// The simulator the server links to (the ExtendManager setting, stored by name); each value
    /// picks the adapter PathTree opens for it.
    /// </summary>
    public enum SimulatorEnum
    {
        PSXPMDG,
        P3D_FSX,
        XPLANE,
        Other
    }
}
