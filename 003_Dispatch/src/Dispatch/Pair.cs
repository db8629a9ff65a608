/*
 * Holds two values of independent types in a mutable struct; as a value type, assigning or passing
 * a Pair copies both fields, so setters change only that copy.
 */
using System.Runtime.CompilerServices;
using Dispatch;

namespace Dispatch
{
    internal struct Pair<T0, T1>
    {
        private T0 first;
        private T1 second;

        public T0 First
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.first;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this.first = value;
        }

        public T1 Second
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.second;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this.second = value;
        }
    }
}
