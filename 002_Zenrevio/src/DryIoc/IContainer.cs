/*
 * Declares DryIoc's container contracts. IContainer combines resolving, registering and scope
 * access, and adds ways to derive a reconfigured container, look up factories, wrappers and
 * decorators, and clear cached entries. IRegistrator adds, queries and removes Factory
 * registrations keyed by service type and an optional key. IResolver turns a type into instances.
 * The enums and delegates tune those calls: what to do on a duplicate registration or an
 * unresolved service, how a derived container shares its registry, and which flags a Request
 * carries.
 */
using System;
using System.Collections.Generic;
using ImTools;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;
namespace DryIoc
{
    public interface IContainer : IDisposable, IServiceProvider,
    IResolverContext,
    IResolver,
    IRegistrator
    {
        Rules Rules { get; }

        IScope OwnCurrentScope { get; }

        /// <summary>
        /// Builds a container from the given rules, scope context, registry sharing mode and
        /// singleton scope; the overload below also takes a parent resolver context and a current
        /// scope.
        /// </summary>
        IContainer With(Rules rules,
    IScopeContext scopeContext, RegistrySharing registrySharing,
    IScope singletonScope);

        IContainer With(IResolverContext parent,
            Rules rules, IScopeContext scopeContext, RegistrySharing registrySharing,
            IScope singletonScope, IScope currentScope);

        IContainer WithNoMoreRegistrationAllowed(bool ignoreInsteadOfThrow = false);

        Factory ResolveFactory(Request request);

        Factory GetServiceFactoryOrDefault(Request request);

        /// <summary>
        /// Each item pairs an object key with its Factory in a KV; bothClosedAndOpenGenerics
        /// defaults to false.
        /// </summary>
        IEnumerable<KV<object, Factory>> GetAllServiceFactories(Type serviceType,
            bool bothClosedAndOpenGenerics = false);

        Factory GetWrapperFactoryOrDefault(Type serviceType);

        Factory[] GetDecoratorFactoriesOrDefault(Type serviceType);

        ServiceExpression GetDecoratorExpressionOrDefault(Request request);

        Type GetWrappedType(Type serviceType, Type requiredServiceType);

        ServiceExpression GetConstantExpression(object item, Type itemType = null,
            bool throwIfStateRequired = false);

        bool ClearCache(Type serviceType, FactoryType? factoryType, object serviceKey);

        void UseInstance(Type serviceType, object instance,
            IfAlreadyRegistered IfAlreadyRegistered, bool preventDisposal, bool weaklyReferenced,
            object serviceKey);

        void Use(Type serviceType, FactoryDelegate factory);
    }

    /// <summary>
    /// AppendNotKeyed is value 0, so a default IfAlreadyRegistered holds it.
    /// </summary>
    public enum IfAlreadyRegistered
    {
        AppendNotKeyed,
        Throw,
        Keep,
        Replace,
        AppendNewImplementation
    }

    public interface IRegistrator
    {
        /// <summary>
        /// ifAlreadyRegistered is nullable, so a caller may pass null and leave the duplicate
        /// policy unspecified.
        /// </summary>
        void Register(Factory factory, Type serviceType, object serviceKey,
            IfAlreadyRegistered? ifAlreadyRegistered, bool isStaticallyChecked);

        bool IsRegistered(Type serviceType, object serviceKey, FactoryType factoryType,
            Func<Factory, bool> condition);

        void Unregister(Type serviceType, object serviceKey, FactoryType factoryType,
            Func<Factory, bool> condition);

        IEnumerable<ServiceRegistrationInfo> GetServiceRegistrations();

        Factory[] GetRegisteredFactories(Type serviceType, object serviceKey, FactoryType factoryType);

        void UseInstance(Type serviceType, object instance,
            IfAlreadyRegistered IfAlreadyRegistered, bool preventDisposal, bool weaklyReferenced,
            object serviceKey);

        void Use(Type serviceType, FactoryDelegate factory);
    }

    /// <summary>
    /// Throw is value 0, the default of this enum.
    /// </summary>
    public enum IfUnresolved
    {
        Throw,
        ReturnDefault,
        ReturnDefaultIfNotRegistered
    }

    public interface IResolver : IServiceProvider
    {
        object Resolve(Type serviceType, IfUnresolved ifUnresolved);

        object Resolve(Type serviceType, object serviceKey,
            IfUnresolved ifUnresolved, Type requiredServiceType, Request preResolveParent, object[] args);

        IEnumerable<object> ResolveMany(Type serviceType,
            object serviceKey, Type requiredServiceType, Request preResolveParent, object[] args);
    }

    public delegate IEnumerable<PropertyOrFieldServiceInfo> PropertiesAndFieldsSelector(Request request);

    /// <summary>
    /// Share is value 0, the default of this enum.
    /// </summary>
    public enum RegistrySharing
    {
        Share,
        CloneButKeepCache,
        CloneAndDropCache
    }

    /// <summary>
    /// Flags combine with bitwise OR. Values start at 1 &lt;&lt; 1 = 2 and skip 1 &lt;&lt; 2, so
    /// bits 0 and 2 have no name. For example, IsWrappedInFunc | IsResolutionCall = 16 | 32 = 48.
    /// </summary>
    [Flags]
    public enum RequestFlags
    {
        TracksTransientDisposable = 1 << 1,
        IsSingletonOrDependencyOfSingleton = 1 << 3,
        IsWrappedInFunc = 1 << 4,
        IsResolutionCall = 1 << 5,
        OpensResolutionScope = 1 << 6,
        StopRecursiveDependencyCheck = 1 << 7,
        IsGeneratedResolutionDependencyExpression = 1 << 8,
        IsDirectlyWrappedInFunc = 1 << 9
    }

    public delegate Func<ParameterInfo, ParameterServiceInfo> ParameterSelector(Request request);

    internal enum ResolveManyBehavior
    {
        AsLazyEnumerable,
        AsFixedArray
    }

    /// <summary>
    /// Takes the old scope and returns a scope; IScopeContext.SetCurrent accepts this handler.
    /// </summary>
    public delegate IScope SetCurrentScopeHandler(IScope oldScope);
}
