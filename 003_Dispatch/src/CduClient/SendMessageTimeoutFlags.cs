/*
 * Flag bits combined with OR, so SMTO_BLOCK|SMTO_ABORTIFHUNG is 3.
 */
using System;

namespace CduClient
{
    [Flags]
    internal enum SendMessageTimeoutFlags : uint
    {
        SMTO_NORMAL = 0U,
        SMTO_BLOCK = 1U,
        SMTO_ABORTIFHUNG = 2U,
        SMTO_NOTIMEOUTIFNOTHUNG = 8U
    }
}
