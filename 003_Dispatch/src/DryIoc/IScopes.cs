/*
 * Declares scope contracts: a disposable context gets or sets its current scope through a handler
 * mapping the old scope to an IScope, and IScopeName matches names.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using ImTools;

namespace DryIoc
{
    internal delegate object CreateScopedValue();

    internal interface IScopeContext : IDisposable
    {
        IScope GetCurrentOrDefault();

        IScope SetCurrent(SetCurrentScopeHandler setCurrentScope);
    }

    internal delegate IScope SetCurrentScopeHandler(IScope oldScope);

    internal interface IScopeName
    {
        bool Match(object scopeName);
    }
}
