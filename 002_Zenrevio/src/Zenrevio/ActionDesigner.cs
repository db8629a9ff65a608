/*
 * Holds one readonly static field of its own type, which starts as null.
 */
namespace ZenreVio
{
    sealed class ActionDesigner
    {
        internal readonly static ActionDesigner parentVersion;
    }
}
