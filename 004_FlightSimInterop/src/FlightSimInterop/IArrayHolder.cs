/*
 * Contract that exposes its items as a read-only Array.
 */
namespace FlightSimInterop
{
    using System;

    internal interface IArrayHolder
    {
        Array Items { get; }
    }
}
