/*
 * Names three access kinds: Read, Create and Update, numbered zero to two.
 */
namespace Dispatch
{
    internal enum AccessMode
    {
        Read = 0,
        Create = 1,
        Update = 2,
    }
}
