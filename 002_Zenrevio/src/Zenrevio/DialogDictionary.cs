/*
 * Holds one readonly static self-typed field, which starts as null.
 */
namespace ZenreVio
{
    sealed class DialogDictionary
    {
        internal readonly static DialogDictionary parentVersion;
    }
}
