/*
 * Choices for a duplicate: replace it, ignore it or raise an error.
 */
namespace CduClient
{
    internal enum DuplicateHandling
    {
        Replace,
        Ignore,
        Error
    }
}
