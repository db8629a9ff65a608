/*
 * Lists CPU architecture targets with codes 0 to 4, starting with AnyCpu.
 */
namespace Dispatch
{
    internal enum TargetPlatform
    {
        AnyCpu = 0,
        X86 = 1,
        X64 = 2,
        Arm = 3,
        Arm64 = 4
    }
}
