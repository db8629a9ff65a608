using System;

namespace Aircraft.Systems
{
    /// <summary>
    /// Exposes the items as an untyped Array.
    /// </summary>
    internal interface IArrayHolder
    {
        Array Items { get; }
    }
}
