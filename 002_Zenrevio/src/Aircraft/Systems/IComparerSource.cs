/*
 * Exposes an IComparer; because T0 is contravariant, a source for a base type can serve where
 * derived types are expected.
 */
namespace Aircraft_Systems
{
    internal interface IComparerSource<in T0>
    {
        System.Collections.Generic.IComparer<T0> Comparer
        {
            get;
        }
    }
}
