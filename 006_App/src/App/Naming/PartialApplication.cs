/*
 * Partial application of delegates: each Bind overload fixes the first argument of a Func or
 * Action and returns a delegate that takes only the remaining arguments. Bind stores the target
 * delegate and the fixed value in a new private binder object, then returns a delegate over that
 * binder's Invoke method. When the returned delegate is called, Invoke passes the stored value
 * first, followed by the caller's arguments in their original order. Each nested class also builds
 * a Methods array, at type initialization, from the methods that class itself declares.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace App.Naming
{
    internal static partial class PartialApplication
    {
        internal static partial class FuncPartial
        {
            /// <summary>
            /// A fresh binder is allocated on every call, so binding the same function twice yields
            /// two independent delegates. Neither argument is checked here, so a null function only
            /// fails with NullReferenceException when the returned delegate is invoked.
            /// </summary>
            public static Func<T1, T2, T3, T4, T5, T6> Bind<T0, T1, T2, T3, T4, T5, T6>(Func<T0, T1, T2, T3, T4, T5, T6> a, T0 b)
            {
                return new Func<T1, T2, T3, T4, T5, T6>(new FuncBinder7<T0, T1, T2, T3, T4, T5, T6> { Function = a, BoundArg = b }.Invoke);
            }

            /// <summary>
            /// Same scheme one arity higher: the last type parameter, T7, is the result type, and
            /// T0 is removed from the parameter list.
            /// </summary>
            public static Func<T1, T2, T3, T4, T5, T6, T7> Bind<T0, T1, T2, T3, T4, T5, T6, T7>(Func<T0, T1, T2, T3, T4, T5, T6, T7> a, T0 b)
            {
                return new Func<T1, T2, T3, T4, T5, T6, T7>(new FuncBinder8<T0, T1, T2, T3, T4, T5, T6, T7> { Function = a, BoundArg = b }.Invoke);
            }

            /// <summary>
            /// DeclaredMethods lists only methods declared directly on FuncPartial, including
            /// private ones. It excludes inherited methods and methods of the nested binder
            /// classes.
            /// </summary>
            private static readonly IEnumerable<MethodInfo> DeclaredMethodInfos = typeof(FuncPartial).GetTypeInfo().DeclaredMethods;

            /// <summary>
            /// Static initializers run in textual order, so DeclaredMethodInfos must stay declared
            /// above this field. If the two were swapped, this call would receive null.
            /// </summary>
            public static readonly MethodInfo[] Methods = _VwKEhmmVyLtar4ndR2crHUcyHEd._N8f2RkD6BT7linPsLB6rSvjaIxC<MethodInfo>(DeclaredMethodInfos);

            /// <summary>
            /// Binders give the returned delegate its target object. Function and BoundArg are
            /// assigned once, in the object initializer inside Bind, and are only read afterwards.
            /// </summary>
            private sealed class FuncBinder2<T0, T1>
            {
                public Func<T0, T1> Function;

                /// <summary>
                /// Captured when Bind runs: a value type is copied, while a reference type keeps
                /// pointing at the same object, so later changes to that object are seen by every
                /// call.
                /// </summary>
                public T0 BoundArg;

                /// <summary>
                /// With only one generic argument there is nothing left to supply, so the returned
                /// delegate takes no parameters and yields Function(BoundArg).
                /// </summary>
                internal T1 Invoke()
                {
                    return Function(BoundArg);
                }
            }

            private sealed class FuncBinder3<T0, T1, T2>
            {
                public Func<T0, T1, T2> Function;

                public T0 BoundArg;

                internal T2 Invoke(T1 a)
                {
                    return Function(BoundArg, a);
                }
            }

            private sealed class FuncBinder4<T0, T1, T2, T3>
            {
                public Func<T0, T1, T2, T3> Function;

                public T0 BoundArg;

                internal T3 Invoke(T1 a, T2 b)
                {
                    return Function(BoundArg, a, b);
                }
            }

            private sealed class FuncBinder5<T0, T1, T2, T3, T4>
            {
                public Func<T0, T1, T2, T3, T4> Function;

                public T0 BoundArg;

                internal T4 Invoke(T1 a, T2 b, T3 c)
                {
                    return Function(BoundArg, a, b, c);
                }
            }

            private sealed class FuncBinder6<T0, T1, T2, T3, T4, T5>
            {
                public Func<T0, T1, T2, T3, T4, T5> Function;

                public T0 BoundArg;

                internal T5 Invoke(T1 a, T2 b, T3 c, T4 d)
                {
                    return Function(BoundArg, a, b, c, d);
                }
            }

            private sealed class FuncBinder7<T0, T1, T2, T3, T4, T5, T6>
            {
                public Func<T0, T1, T2, T3, T4, T5, T6> Function;

                public T0 BoundArg;

                /// <summary>
                /// For example, binding f with 5 and then calling the result with (1, 2, 3, 4, 5)
                /// runs f(5, 1, 2, 3, 4, 5) and returns its T6 result.
                /// </summary>
                internal T6 Invoke(T1 a, T2 b, T3 c, T4 d, T5 e)
                {
                    return Function(BoundArg, a, b, c, d, e);
                }
            }

            private sealed class FuncBinder8<T0, T1, T2, T3, T4, T5, T6, T7>
            {
                public Func<T0, T1, T2, T3, T4, T5, T6, T7> Function;

                public T0 BoundArg;

                /// <summary>
                /// The bound value always goes in the first slot, and the caller's six arguments
                /// keep their positions after it.
                /// </summary>
                internal T7 Invoke(T1 a, T2 b, T3 c, T4 d, T5 e, T6 f)
                {
                    return Function(BoundArg, a, b, c, d, e, f);
                }
            }
        }

        /// <summary>
        /// Mirrors FuncPartial for delegates that return nothing. Here the single-generic case
        /// produces a plain parameterless Action.
        /// </summary>
        internal static class ActionPartial
        {
            /// <summary>
            /// The returned Action runs a(b) each time it is invoked, and the same stored b is
            /// reused on every call.
            /// </summary>
            internal static Action Bind<T0>(Action<T0> a, T0 b)
            {
                return new Action(new ActionBinder1<T0> { Callback = a, BoundArg = b }.Invoke);
            }

            internal static Action<T1> Bind<T0, T1>(Action<T0, T1> a, T0 b)
            {
                return new Action<T1>(new ActionBinder2<T0, T1> { Callback = a, BoundArg = b }.Invoke);
            }

            internal static Action<T1, T2> Bind<T0, T1, T2>(Action<T0, T1, T2> a, T0 b)
            {
                return new Action<T1, T2>(new ActionBinder3<T0, T1, T2> { Callback = a, BoundArg = b }.Invoke);
            }

            internal static Action<T1, T2, T3> Bind<T0, T1, T2, T3>(Action<T0, T1, T2, T3> a, T0 b)
            {
                return new Action<T1, T2, T3>(new ActionBinder4<T0, T1, T2, T3> { Callback = a, BoundArg = b }.Invoke);
            }

            internal static Action<T1, T2, T3, T4> Bind<T0, T1, T2, T3, T4>(Action<T0, T1, T2, T3, T4> a, T0 b)
            {
                return new Action<T1, T2, T3, T4>(new ActionBinder5<T0, T1, T2, T3, T4> { Callback = a, BoundArg = b }.Invoke);
            }

            internal static Action<T1, T2, T3, T4, T5> Bind<T0, T1, T2, T3, T4, T5>(Action<T0, T1, T2, T3, T4, T5> a, T0 b)
            {
                return new Action<T1, T2, T3, T4, T5>(new ActionBinder6<T0, T1, T2, T3, T4, T5> { Callback = a, BoundArg = b }.Invoke);
            }

            internal static Action<T1, T2, T3, T4, T5, T6> Bind<T0, T1, T2, T3, T4, T5, T6>(Action<T0, T1, T2, T3, T4, T5, T6> a, T0 b)
            {
                return new Action<T1, T2, T3, T4, T5, T6>(new ActionBinder7<T0, T1, T2, T3, T4, T5, T6> { Callback = a, BoundArg = b }.Invoke);
            }

            /// <summary>
            /// Reflects only over ActionPartial, so its Methods array is separate from the one in
            /// FuncPartial.
            /// </summary>
            private static readonly IEnumerable<MethodInfo> DeclaredMethodInfos = typeof(ActionPartial).GetTypeInfo().DeclaredMethods;

            /// <summary>
            /// Relies on the field above being initialized first, for the same textual-order reason
            /// as in FuncPartial.
            /// </summary>
            public static readonly MethodInfo[] Methods = _VwKEhmmVyLtar4ndR2crHUcyHEd._N8f2RkD6BT7linPsLB6rSvjaIxC<MethodInfo>(DeclaredMethodInfos);

            /// <summary>
            /// Callback plays the role that Function plays in the Func binders. An exception thrown
            /// by Callback propagates directly to whoever invoked the bound Action.
            /// </summary>
            private sealed class ActionBinder1<T0>
            {
                public Action<T0> Callback;

                public T0 BoundArg;

                internal void Invoke()
                {
                    Callback(BoundArg);
                }
            }

            private sealed class ActionBinder2<T0, T1>
            {
                public Action<T0, T1> Callback;

                public T0 BoundArg;

                /// <summary>
                /// For example, with BoundArg "x", calling the bound delegate with 7 runs
                /// Callback("x", 7).
                /// </summary>
                internal void Invoke(T1 a)
                {
                    Callback(BoundArg, a);
                }
            }

            private sealed class ActionBinder3<T0, T1, T2>
            {
                public Action<T0, T1, T2> Callback;

                public T0 BoundArg;

                internal void Invoke(T1 a, T2 b)
                {
                    Callback(BoundArg, a, b);
                }
            }

            private sealed class ActionBinder4<T0, T1, T2, T3>
            {
                public Action<T0, T1, T2, T3> Callback;

                public T0 BoundArg;

                internal void Invoke(T1 a, T2 b, T3 c)
                {
                    Callback(BoundArg, a, b, c);
                }
            }

            private sealed class ActionBinder5<T0, T1, T2, T3, T4>
            {
                public Action<T0, T1, T2, T3, T4> Callback;

                public T0 BoundArg;

                internal void Invoke(T1 a, T2 b, T3 c, T4 d)
                {
                    Callback(BoundArg, a, b, c, d);
                }
            }

            private sealed class ActionBinder6<T0, T1, T2, T3, T4, T5>
            {
                public Action<T0, T1, T2, T3, T4, T5> Callback;

                public T0 BoundArg;

                internal void Invoke(T1 a, T2 b, T3 c, T4 d, T5 e)
                {
                    Callback(BoundArg, a, b, c, d, e);
                }
            }

            private sealed class ActionBinder7<T0, T1, T2, T3, T4, T5, T6>
            {
                public Action<T0, T1, T2, T3, T4, T5, T6> Callback;

                public T0 BoundArg;

                /// <summary>
                /// Seven-parameter callback: one argument is stored, and the six supplied here are
                /// forwarded after it in order.
                /// </summary>
                internal void Invoke(T1 a, T2 b, T3 c, T4 d, T5 e, T6 f)
                {
                    Callback(BoundArg, a, b, c, d, e, f);
                }
            }
        }
    }
}
