/*
 * Holds one static DatabaseContext, giving shared form controls once assigned.
 */
namespace ZenreVio
{
    internal sealed class DirectoryService
    {
        internal static DatabaseContext parentVersion;
    }
}
