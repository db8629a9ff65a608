/*
 * Supplies an IEnumerator; a variable of this type works in foreach through the GetEnumerator
 * pattern.
 */
using System.Collections.Generic;

namespace Annotations
{
    internal interface IEnumeratorSource<T0>
    {
        IEnumerator<T0> GetEnumerator();
    }
}
