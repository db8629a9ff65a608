/*
 * Public three-way value kind in which String is zero, so default(ValueKind) is String.
 */
using System;

namespace FlightSimInterop
{
    public enum ValueKind
    {
        String,
        Symbol,
        DefaultValue
    }
}
