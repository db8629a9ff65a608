/*
 * Four contracts: callback dispatch and lookup, a readable event channel, a value formatter, and a
 * named plugin.
 */
using System;

namespace AircraftSystems
{
    internal interface ICallbackHandler
    {
        void Dispatch(object target, object argument);
        object Resolve(object key);
    }

    /// <summary>
    /// The out modifier makes the channel covariant. Passing IRequestHandler&lt;T&gt; as a
    /// parameter compiles only if IRequestHandler is contravariant in T.
    /// </summary>
    internal interface IEventChannel<out T> : ILockable
    {
        IDisposable Subscribe(IRequestHandler<T> handler, SubscriptionOptions options);
        T TryRead(ReadContext context, IRequestHandler<T> handler, out bool success);
        bool CanRead(ReadContext context, IRequestHandler<T> handler);
        void Discard(ReadContext context, IRequestHandler<T> handler);
    }

    internal interface INameFormatter
    {
        string Format(object value);
    }

    public interface IPlugin
    {
        void Initialize(FeatureCheck featureCheck);
        void Execute();
        string PluginName { get; }
    }
}
