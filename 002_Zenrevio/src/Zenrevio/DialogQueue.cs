/*
 * Declares one readonly static reference to its own type, starting null.
 */
namespace ZenreVio
{
    sealed class DialogQueue
    {
        internal readonly static DialogQueue parentVersion;
    }
}
