/*
 * Exposes a single untyped Array through a read-only Items property.
 */
using System;

namespace Aircraft_Systems
{
    internal interface IArrayHolder
    {
        Array Items { get; }
    }
}
