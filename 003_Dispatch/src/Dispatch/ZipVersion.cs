/*
 * Stored as ushort; ExplicitDirectory and Deflate both equal 20, so that value maps to two names.
 */
namespace Dispatch
{
    internal enum ZipVersion : ushort
    {
        Default = 10,
        ExplicitDirectory = 20,
        Deflate = 20,
        Deflate64 = 21,
        Zip64 = 45,
    }
}
