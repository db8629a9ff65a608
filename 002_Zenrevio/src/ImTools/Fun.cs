using System;
using System.Linq.Expressions;
#if LIGHT_EXPRESSION
using DryIoc.ImTools;
#endif

namespace ImTools
{
    #region FUNCTIONAL

    /// <summary>Sugar wrappers around the .Net Func and Action types.</summary>
    internal static class Fun
    {
        ///<summary>Always returns true for any input.</summary>
        public static bool Always<T>(T _) => true;

        /// <summary>Returns input <paramref name="x"/> as-is.</summary>
        /// <typeparam name="T">Input/output type.</typeparam><param name="x">value to return.</param>
        /// <returns>Input value.</returns>
        public static T Identity<T>(T x) => x;

        /// <summary>Infix function application, a-la pipe in F#.</summary>
        /// <typeparam name="T">Type of input.</typeparam> <typeparam name="R">Type of result.</typeparam>
        /// <param name="x">Input argument.</param> <param name="map">Function to apply to input argument.</param>
        /// <returns>Mapped value.</returns>
        public static R To<T, R>(this T x, Func<T, R> map) => map(x);

        /// <summary>Performs side effect action on argument and result <code>x</code> of the function.</summary>
        /// <typeparam name="T">Type of input.</typeparam>
        /// <param name="x">Value to pass input <code>action</code>.</param> <param name="effect">Action to perform side effect.</param>
        public static void Do<T>(this T x, Action<T> effect) => effect(x);

        /// <summary>Converts arbitrary X value to function X => R, ignoring function input value.</summary>
        /// <typeparam name="T">The type of ignored argument.</typeparam><typeparam name="R">Type of result.</typeparam>
        /// <param name="result">Any value to return from function.</param> <param name="ignoredArg">Argument of function (ignored).</param>
        /// <returns>The <code>result</code> value.</returns>
        public static R ToFunc<T, R>(this R result, T ignoredArg) => result;
    }

    internal static class Lazy
    {
        /// <summary>Create lazy object</summary>
        /// <typeparam name="T">Type of object to be lazily created.</typeparam><param name="valueFactory">Delegate to create such object on demand.</param>
        /// <returns>The lazy.</returns>
        public static Lazy<T> Of<T>(Func<T> valueFactory) => new Lazy<T>(valueFactory);
    }

    #endregion FUNCTIONAL

    #region SMALL UTILS

#if !LIGHT_EXPRESSION
    public
#endif
    sealed class Ref<T> where T : class
    {
        private T _value;

        public T Value => _value;
        public Ref(T initialValue = null) { _value = initialValue; }

        public T Swap(Func<T, T> getNewValue) =>
            Ref.Swap(ref _value, getNewValue);

        public T Swap<A>(A a, Func<A, T, T> getNewValue) =>
            Ref.Swap(ref _value, a, getNewValue);

        public T Swap<A, B>(A a, B b, Func<A, B, T, T> getNewValue) =>
            Ref.Swap(ref _value, a, b, getNewValue);

        public T Swap(T newValue) =>
            System.Threading.Interlocked.Exchange(ref _value, newValue);

        public bool TrySwapIfStillCurrent(T currentValue, T newValue)
        {
            var oldValue = System.Threading.Interlocked.CompareExchange(ref _value, newValue, currentValue);
            return oldValue == currentValue;
        }
    }
    #endregion SMALL UTILS
}
