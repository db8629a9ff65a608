/*
 * A disposable scope with a parent and a name. It stores items under int ids, creating them on
 * first request through a delegate, a factory delegate or an expression. It tracks disposables
 * with a disposalOrder that defaults to 0, keeps used instances per Type and can clone itself.
 */
using System.Collections;
using ImTools;
using System.Collections.Generic;
using System;

namespace DryIoc
{
    public interface IScope : IEnumerable, IDisposable, IEnumerable<IScope>
    {
        IScope Parent { get; }
        object Name { get; }
        bool IsDisposed { get; }

        /// <summary>
        /// Returns whether an item exists for id, handing it out through item.
        /// </summary>
        bool TryGet(out object item, int id);
        object GetOrAdd(int id, CreateScopedValue createValue, int disposalOrder = 0);
        object GetOrAddViaFactoryDelegate(int id, FactoryDelegate createValue, IResolverContext r, int disposalOrder = 0);

        object TryGetOrAddWithoutClosure(int id, IResolverContext resolveContext,
            ServiceExpression expr, bool useFec,
            Func<IResolverContext, ServiceExpression, bool, object> createValue, int disposalOrder = 0);

        object TrackDisposable(object item, int disposalOrder = 0);
        void SetOrAdd(int id, object item);
        object GetOrTryAdd(int id, object item, int disposalOrder);

        void SetUsedInstance(Type type, FactoryDelegate factory);

        bool TryGetUsedInstance(IResolverContext r, Type type, out object instance);

        IScope Clone();
    }
}
