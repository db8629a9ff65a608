/*
 * Supplies a tick count as a long through one GetTicks call.
 */
namespace App.Codec
{
    interface ITickSource
    {
        long
        GetTicks();
    }
}
