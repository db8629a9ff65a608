/*
 * Five platform targets numbered 0 to 4; AnyCpu is zero and so the default value.
 */
namespace AircraftSystems
{
    internal enum TargetPlatform
    {
        AnyCpu,
        X86,
        X64,
        Arm,
        Arm64
    }
}
