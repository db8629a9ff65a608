/*
 * Enum of three compression strategies, with Default as zero.
 */
namespace Dispatch
{
    internal enum CompressionStrategy
    {
        Default,
        Filtered,
        HuffmanOnly
    }
}
