using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace DryIoc
{
    /// <summary>
    /// A context with a singleton scope but no current scope counts as root, so GetCurrentScope
    /// returns null there instead of throwing. RootOrSelf returns Root when there is one,
    /// otherwise the context itself.
    /// </summary>
    internal static class ResolverContext
    {
        internal static readonly PropertyInfo ParentProperty = ReflectionTools.Property(typeof(IResolverContext), "Parent");
        /// <summary>
        /// SingleMethod needs OpenScope to have no overloads. With trackInParent and a parent
        /// current scope, the new scope is tracked as a disposable in that parent scope, and the
        /// parent context is returned instead of r.
        /// </summary>
        internal static readonly MethodInfo OpenScopeMethod = ReflectionTools.SingleMethod(typeof(ResolverContext), "OpenScope");

        /// <summary>Expression to access the parent resolver context.</summary>
        public static readonly Expression ParentExpr = Expression.Property(FactoryDelegateCompiler.ResolverContextParamExpr, ParentProperty);
        /// <summary>Simply create the expression of the get method by static type.</summary>
        public static readonly Expression RootOrSelfExpr =
            Expression.Call(typeof(ResolverContext).SingleMethod(nameof(RootOrSelf)),
                FactoryDelegateCompiler.ResolverContextParamExpr);
        /// <summary>Simply create the expression of the get method by static type.</summary>
        public static readonly Expression SingletonScopeExpr =
            Expression.Property(FactoryDelegateCompiler.ResolverContextParamExpr,
                typeof(IResolverContext).Property(nameof(IResolverContext.SingletonScope)));
        /// <summary>Simply create the expression of the get method by static type.</summary>
        public static readonly Expression CurrentScopeExpr =
            Expression.Property(FactoryDelegateCompiler.ResolverContextParamExpr,
                typeof(IResolverContext).Property(nameof(IResolverContext.CurrentScope)));

        /// <summary>Returns the root resolver context or the passed one.</summary>
        public static IResolverContext RootOrSelf(this IResolverContext r) =>
            r.Root ?? r;

        /// <summary>Returns corresponding expression for accessing the root or self resolver context.</summary>
        public static Expression GetRootOrSelfExpr(Request request) =>
            request.IsSingletonOrDependencyOfSingleton ? RootOrSelfExpr : FactoryDelegateCompiler.ResolverContextParamExpr;

        /// <summary>Returns true if current scope is not null.</summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsScoped(this IResolverContext r) => r.CurrentScope != null;

        /// <summary>Returns either current scope or potentially nested lifetime scope object based on <paramref name="throwIfNotFound"/>.
        /// The method will not throw if container is root by definition without the current scope.</summary>
        public static IScope GetCurrentScope(this IResolverContext r, bool throwIfNotFound) =>
            r.CurrentScope != null ? r.CurrentScope
            : r.SingletonScope != null ? null
            : throwIfNotFound ? Throw.InvalidOperation<IScope>(Error.NoCurrentOrSingletonScope, r)
            : null;

        /// <summary>Returns either named scope, or nearest current scope, or, if not found and <paramref name="throwIfNotFound"/>  is set, returns singleton scope.</summary>
        public static IScope GetNamedScope(this IResolverContext r, object name, bool throwIfNotFound)
        {
            // A null name takes the nearest current scope. A name that matches no enclosing scope
            // throws only when throwIfNotFound is set, otherwise returns null.
            var currScope = r.CurrentScope;
            if (currScope != null)
                return name == null ? currScope : currScope.GetNamedMatching(name) ?? (throwIfNotFound ? Throw.InvalidOperation<IScope>(Error.NoMatchedScopeFound, name, currScope) : null);
            // Without a current scope this returns the singleton scope, which may be null, unless
            // throwIfNotFound asks for an error.
            return throwIfNotFound ? Throw.InvalidOperation<IScope>(Error.NoCurrentScope, r) : r.SingletonScope;
        }

        /// <summary>Returns the context with the new open scope and optionally tracks it in the parent context.</summary>
        public static IResolverContext OpenScope(this IResolverContext r, object name = null, bool trackInParent = false) =>
            trackInParent && r.Parent?.CurrentScope != null
                ? r.Parent.WithCurrentScope(r.Parent.CurrentScope.TrackDisposableTransient(new Scope(r.Parent.CurrentScope, name)))
                : r.WithCurrentScope(new Scope(r.CurrentScope, name));
    }
}
