/*
 * Processor target for a build, with AnyCpu as zero.
 */
namespace App.Sequences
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
