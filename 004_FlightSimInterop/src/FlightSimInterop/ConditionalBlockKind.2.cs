/*
 * Names three conditional block kinds numbered 0 to 2.
 */
namespace FlightSimInterop
{
    internal enum ConditionalBlockKind
    {
        BEGIN = 0,
        IF = 1,
        ELSE = 2
    }
}
