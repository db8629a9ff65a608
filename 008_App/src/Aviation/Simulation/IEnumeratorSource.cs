/*
 * Exposes one GetEnumerator method, so foreach can iterate implementers without IEnumerable<T>.
 */
namespace Aviation.Simulation {
    using System.Collections.Generic;
    using System.Diagnostics.Contracts;

    internal interface IEnumeratorSource<T> {
        System.Collections.Generic.IEnumerator<T>
        GetEnumerator();
    }
}
