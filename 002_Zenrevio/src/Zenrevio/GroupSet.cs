/*
 * Declares one method returning TheData and one taking a DateTime and a string.
 */
using CyvoTor;
using System;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    interface GroupSet
    {
        TheData FormatContext();
        void DetachPciture(DateTime parentVersion, string propStoreLength);
    }
}
