/*
 * Simulator backends, numbered from MSFS at 0, which is also the default value.
 */
namespace App.Sequences
{
    public enum SimulatorType
    {
        MSFS,
        XPlane,
        Embedded,
        SimConnect
    }
}
