/*
 * Stores one static int enumerator, shared program-wide and null until assigned.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class BookmarkType
    {
        internal static IEnumerator<int> parentVersion;
    }
}
