/*
 * Predicate that decides whether a given Entity passes a filter.
 */
namespace App.Codec
{
    internal interface IEntityFilter
    {
        bool Matches(Entity entity);
    }
}
