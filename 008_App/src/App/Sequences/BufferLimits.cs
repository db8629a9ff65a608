/*
 * Holds one shared maximum length constant, 128, for buffers.
 */
namespace App.Sequences
{
    internal static class BufferLimits
    {
        internal const int MaxLength = 128;
    }
}
