/*
 * Supplies a tick count as a long through a single method.
 */
namespace App.Sequences
{
    internal interface ITickSource
    {
        long GetTicks();
    }
}
