/*
 * Covariant binder that handlers subscribe to, attach to, or query within a QueryContext.
 * Covariance holds because T appears only as output, and the handlers it takes are
 * IBindingHandler<T>, which is itself contravariant.
 */
using System;

namespace Aircraft_Systems
{
    interface IQueryBinder<out T>
        : IBindingContext
    {
        IDisposable Subscribe(
            IBindingHandler<T> handler,
            SubscriptionToken token);

        T Retrieve(
            QueryContext context,
            IBindingHandler<T> handler,
            out bool found);

        bool Contains(
            QueryContext context,
            IBindingHandler<T> handler);

        void Attach(
            QueryContext context,
            IBindingHandler<T> handler);
    }
}
