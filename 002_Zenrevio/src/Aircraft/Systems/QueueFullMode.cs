/*
 * Four policies: Wait, which is zero and the default, then DropNewest, DropOldest and DropWrite.
 */
namespace Aircraft_Systems
{
    internal enum QueueFullMode
    {
        Wait,
        DropNewest,
        DropOldest,
        DropWrite
    }
}
