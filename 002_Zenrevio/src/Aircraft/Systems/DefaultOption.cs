/*
 * Single-member enum: Default is zero, so an unset value equals it.
 */
namespace Aircraft_Systems
{
    internal enum DefaultOption
    {
        Default = 0,
    }
}
