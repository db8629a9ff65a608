/*
 * Declares resolution of one service by type, optionally with a key, a required type, a parent
 * request and arguments, and ResolveMany for every match.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ImTools;

namespace DryIoc
{
    /// <summary>
    /// Throw is 0, so it is the default when no value is chosen.
    /// </summary>
    internal enum IfUnresolved { Throw, ReturnDefault, ReturnDefaultIfNotRegistered }

    internal interface IResolver
    {
        object Resolve(Type serviceType, IfUnresolved ifUnresolved);

        object Resolve(Type serviceType, object serviceKey, IfUnresolved ifUnresolved, Type requiredServiceType, Request preResolveParent, object[] args);

        IEnumerable<object> ResolveMany(Type serviceType, object serviceKey, Type requiredServiceType, Request preResolveParent, object[] args);
    }
}
