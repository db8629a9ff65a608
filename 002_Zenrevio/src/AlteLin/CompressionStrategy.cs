/*
 * Three compression strategies, default, filtered and Huffman-only, numbered zero to two.
 */
namespace AlteLin
{
    enum CompressionStrategy
    {
        Default,
        Filtered,
        HuffmanOnly
    }
}
