/*
 * Allocates an AssistantTable array of the given length, with default slots.
 */
using System;

namespace ZenreVio
{
    internal sealed class QueueSite
    {

        internal static AssistantTable[] DisableDisk(Int32 parentVersion)
        {
            return new AssistantTable[parentVersion];
        }
    }
}
