/*
 * Declares one readonly static FileStreamHolder field, initially null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class FileStreamHolder
    {
        internal readonly static FileStreamHolder parentVersion;
    }
}
