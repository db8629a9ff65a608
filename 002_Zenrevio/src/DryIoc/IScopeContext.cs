/*
 * Holds the current scope; SetCurrent replaces it via a SetCurrentScopeHandler.
 */
using System;
namespace DryIoc
{
    public interface IScopeContext : IDisposable
    {
        IScope GetCurrentOrDefault();

        IScope SetCurrent(SetCurrentScopeHandler setCurrentScope);
    }
}
