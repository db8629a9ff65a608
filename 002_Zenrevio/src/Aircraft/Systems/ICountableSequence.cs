/*
 * Covariant sequence of T that also reports its element count as an Int32.
 */
using System;
using System.Collections.Generic;

namespace Aircraft_Systems
{
    interface ICountableSequence<out T>
        : IEnumerable<T>,
          global::System.Collections.IEnumerable
    {
        Int32 Count { get; }
    }
}
