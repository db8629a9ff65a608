/*
 * Defines the container contract, which joins resolving, registration and disposal with rules,
 * scopes and factory lookup. With derives a new container from rules, a scope context, a singleton
 * scope and a RegistrySharing choice.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ImTools;

namespace DryIoc
{
    /// <summary>
    /// Says whether a derived container shares the registry or clones it, and whether a clone keeps
    /// or drops the cache.
    /// </summary>
    internal enum RegistrySharing { Share, CloneButKeepCache, CloneAndDropCache }

    internal interface IContainer : IResolverContext, IResolver, IRegistrator, IDisposable
    {
        Rules Rules { get; }
        IScope OwnCurrentScope { get; }
        IContainer With(Rules rules, IScopeContext scopeContext, RegistrySharing registrySharing, IScope singletonScope);
        IContainer WithNoMoreRegistrationAllowed(bool ignoreInsteadOfThrow = false);
        Factory ResolveFactory(Request request);
        Factory GetServiceFactoryOrDefault(Request request);
        IEnumerable<KV<object, Factory>> GetAllServiceFactories(Type serviceType, bool bothClosedAndOpenGenerics = false);
        Factory GetWrapperFactoryOrDefault(Type serviceType);
        Factory[] GetDecoratorFactoriesOrDefault(Type serviceType);
        Expression GetDecoratorExpressionOrDefault(Request request);
        Type GetWrappedType(Type serviceType, Type requiredServiceType);
        Expression GetConstantExpression(object item, Type itemType = null, bool throwIfStateRequired = false);
        /// <summary>
        /// factoryType is nullable, so a call can leave the factory kind unspecified.
        /// </summary>
        bool ClearCache(Type serviceType, FactoryType? factoryType, object serviceKey);
    }
}
