/*
 * Lists hardware timer kinds; Unknown is the last of five members, so its value is 4.
 */
namespace BenchmarkDotNet.Horology
{
    internal enum HardwareTimerKind
    {
        System,
        Tsc,
        Acpi,
        Hpet,
        Unknown
    }
}
