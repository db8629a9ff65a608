/*
 * Combinable notification flags; TAGGED is bit one here, not bit two as in the change flags.
 */
using System;

namespace App.Views
{
    [Flags]
    internal enum NotificationFlags
    {
        DEFAULT = 0x00000000,
        TAGGED = 0x00000001,
        UNBLOCK = 0x00000002
    }
}
