/*
 * Four simulator kinds; MSFS, at 0, is the default value.
 */
namespace App.Serialization
{
    enum SimulatorType
    {
        MSFS,
        XPlane,
        Embedded,
        SimConnect
    }
}
