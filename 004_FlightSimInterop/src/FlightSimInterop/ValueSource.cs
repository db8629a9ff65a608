/*
 * Public enum numbered 0 to 2; String is 0 and so the default.
 */
using System;

namespace FlightSimInterop
{
#pragma warning disable 649

#pragma warning disable 169

    public enum ValueSource
    {
        String,
        Symbol,
        DefaultValue
    }
#pragma warning restore 169

#pragma warning restore 649

}
