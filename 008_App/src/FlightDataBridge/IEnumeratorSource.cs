/*
 * Supplies an IEnumerator<T>, which is enough for foreach to iterate by pattern.
 */
using System.Collections.Generic;

namespace FlightDataBridge {
    internal interface IEnumeratorSource<T> {
        IEnumerator<T> GetEnumerator();
    }
}
