/*
 * Bit flags in which All has both bits set, so HasFlag(Objects) holds for All, and None is zero.
 */
namespace Aircraft_Systems
{
    [System.Flags]
    public enum ContainerKinds
    {
        None = 0,
        Objects = 1,
        Arrays = 2,
        All = 3, // Arrays | Objects
    }
}
