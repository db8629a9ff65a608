/*
 * Bit flags: CHANGED, TAGGED and BLOCK combine with |, and DEFAULT means none are set.
 */
namespace Aircraft_Systems
{
    [System.Flags]
    internal enum ItemStateFlags
    {
        DEFAULT = 0,
        CHANGED = 1,
        TAGGED = 2,
        BLOCK = 4,
    }
}
