/*
 * Three block kinds numbered 0 to 2; BEGIN is zero and so the default value.
 */
namespace AircraftSystems
{
    internal enum BlockKind
    {
        BEGIN,
        IF,
        ELSE
    }
}
