/*
 * Combinable flags; DEFAULT means neither CHANGED nor TAGGED is set.
 */
using System;

namespace App.Views
{
    [Flags]
    internal enum ChangeFlags2
    {
        DEFAULT = 0x00000000,
        CHANGED = 0x00000001,
        TAGGED = 0x00000002
    }
}
