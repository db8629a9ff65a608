/*
 * Two ways to return many results, lazily or as a fixed array; AsLazyEnumerable is 0.
 */
namespace DryIoc
{
    internal enum ResolveManyBehavior { AsLazyEnumerable, AsFixedArray }
}
