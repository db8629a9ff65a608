/*
 * Three-state answer: no at 0, a request at 1, and yes at 2.
 */
namespace App.Sequences
{
    internal enum ZoneData
    {
        NO = 0,
        REQUEST = 1,
        YES = 2
    }
}
