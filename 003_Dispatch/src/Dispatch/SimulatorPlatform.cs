namespace Dispatch
{
    /// <summary>
    /// The numbers may be stored or passed elsewhere, so existing members should keep their values;
    /// add new platforms at the end.
    /// </summary>
    public enum SimulatorPlatform : int
    {
        MSFS = 0,
        XPlane = 1,
        Embedded = 2,
        SimConnect = 3,
    }
}
