/*
 * Declares a public static class, ArchiveExtensions, which contains no members.
 */
namespace SharpAdditions
{
    public static class ArchiveExtensions
    {
    }
}
