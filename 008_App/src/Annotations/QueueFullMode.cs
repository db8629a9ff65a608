/*
 * Picks what happens when a queue is full; Wait is the zero default.
 */
namespace Annotations 
    {
    internal enum QueueFullMode {
        Wait,
        DropNewest,
        DropOldest,
        DropWrite
        }
    }
