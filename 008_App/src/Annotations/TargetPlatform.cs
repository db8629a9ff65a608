/*
 * Target platforms; AnyCpu (0) is the default.
 */
namespace Annotations
{
    internal enum TargetPlatform
    {
        AnyCpu = 0,
        X86 = 1,
        X64 = 2,
        Arm = 3,
        Arm64 = 4,
    }
}
