/*
 * Predicate contract: Matches reports whether an item meets the given FilterCriteria.
 */
using System;
using CyvoTor;

namespace Dispatch
{
    public interface IItemFilter
    {
        Boolean Matches(FilterCriteria criteria);
    }
}
