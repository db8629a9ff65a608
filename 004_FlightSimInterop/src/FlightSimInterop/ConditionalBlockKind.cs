/*
 * Marks a block as BEGIN, IF or ELSE, numbered zero to two.
 */
namespace FlightSimInterop
{
    internal enum ConditionalBlockKind
    {
        BEGIN,
        IF,
        ELSE
    }
}
