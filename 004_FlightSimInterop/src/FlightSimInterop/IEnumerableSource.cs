/*
 * Hands out an IEnumerator<T> through GetItems, which foreach cannot consume directly.
 */
namespace FlightSimInterop
{
    using System.Collections.Generic;

    internal interface IEnumerableSource<T>
    {
        IEnumerator<T> GetItems();
    }
}
