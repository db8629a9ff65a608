/*
 * Kinds of resource entry, implicitly numbered 0 to 2.
 */
namespace Dispatch
{
    public enum ResourceKind
    {
        String,
        Symbol,
        DefaultValue
    }
}
