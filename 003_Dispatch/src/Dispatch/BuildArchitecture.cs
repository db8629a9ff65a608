/*
 * Lists four build architectures, X86 at zero through Arm64 at three; ProcessorTarget shifts each
 * value up by one.
 */
namespace Dispatch
{
    internal enum BuildArchitecture
    {
        X86 = 0,
        X64 = 1,
        Arm = 2,
        Arm64 = 3,
    }
}
