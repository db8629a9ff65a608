/*
 * Declares a public static class, TaskExtensions, which contains no members.
 */
namespace SharpAdditions
{
    public static class TaskExtensions
    {
    }
}
