/*
 * Public number mode in which Double is 0 and the default.
 */
namespace FlightSimInterop
{
    using System;

    public enum NumberMode
    {
        Double,
        Decimal
    }
}
