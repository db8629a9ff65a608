/*
 * Backed by ushort. ExplicitDirectory and Deflate both equal 20, so converting 20 to a name can't
 * tell them apart.
 */
namespace Aircraft_Systems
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
