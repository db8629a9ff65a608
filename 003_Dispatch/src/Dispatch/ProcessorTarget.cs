/*
 * Five targets; AnyCpu is zero, so X86 through Arm64 sit one above BuildArchitecture's values.
 */
namespace Dispatch
{
    internal enum ProcessorTarget
    {
        AnyCpu = 0,
        X86 = 1,
        X64 = 2,
        Arm = 3,
        Arm64 = 4,
    }
}
