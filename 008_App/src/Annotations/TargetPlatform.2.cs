/*
 * Target processor platforms; AnyCpu is zero, so it is the default.
 */
namespace Annotations {
    internal enum TargetPlatform {
        AnyCpu,
        X86,
        X64,
        Arm,
        Arm64,
    }
}
