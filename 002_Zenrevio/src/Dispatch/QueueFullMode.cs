/*
 * Four policies for a full queue: wait, drop newest, drop oldest, drop write.
 */
namespace Dispatch;

internal enum QueueFullMode
{
    Wait,
    DropNewest,
    DropOldest,
    DropWrite
}
