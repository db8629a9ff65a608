/*
 * Three device states, with Inop as the zero default.
 */
namespace Dispatch
{
    public enum DeviceState
    {
        Inop,
        StandBy,
        ComInProg
    }
}
