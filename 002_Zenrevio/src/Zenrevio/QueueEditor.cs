/*
 * Reports whether two DateTime values differ in Ticks. Kind is not compared.
 */
using System;

namespace ZenreVio
{
    internal sealed class QueueEditor
    {

        internal static Boolean DisableDisk(DateTime parentVersion, DateTime propStoreLength)
        {
            return (parentVersion != propStoreLength);
        }
    }
}
