/*
 * Four simulator platform ids numbered zero to three; MSFS is the default.
 */
namespace App.Codec
{
    enum SimulatorPlatform
    {
        MSFS = 0,
        XPlane = 1,
        Embedded = 2,
        SimConnect = 3
    }
}
