/*
 * Two choices, Ignore or Load; Ignore is zero and therefore the default.
 */
namespace CduClient
{
    internal enum LoadBehavior
    {
        Ignore,
        Load
    }
}
