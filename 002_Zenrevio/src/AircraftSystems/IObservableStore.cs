/*
 * Keyed store contract that also acts as an error sink; every operation is given an input
 * processor.
 */
using System;

namespace AircraftSystems
{
    internal interface IObservableStore<out T0> : IErrorSink
    {
        /// <summary>
        /// T0 is declared covariant but is passed here inside IInputProcessor&lt;T0&gt;, so that
        /// interface must be contravariant for this to compile; the returned IDisposable ends the
        /// subscription.
        /// </summary>
        IDisposable Subscribe(IInputProcessor<T0> processor, _zEOImOBALQhTh29Ok2JqUYTJWjE options);

        T0 Fetch(_0HjJgmF2mIZAVw2zBV4caqxOAIy key, IInputProcessor<T0> processor, out bool found);

        bool Exists(_0HjJgmF2mIZAVw2zBV4caqxOAIy key, IInputProcessor<T0> processor);

        void Store(_0HjJgmF2mIZAVw2zBV4caqxOAIy key, IInputProcessor<T0> processor);
    }
}
