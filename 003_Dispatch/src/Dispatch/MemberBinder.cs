/*
 * Holds a root cell and a string-keyed table of binding entries, and offers member get, set, type
 * lookup and binding operations. Each operation fetches a delegate from Module1.Invoke by an
 * integer key, casts it to a private delegate type matching its own signature, and calls it with
 * this instance and its arguments. The constructor is private, so callers obtain instances through
 * Bind.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Dispatch
{
    internal class MemberBinder
    {
        public Cell<object> Root
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return root;
            }
        }
        readonly Cell<object> root;
        public IDictionary<string, BindingEntry> Entries
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return entries;
            }
        }
        readonly IDictionary<string, BindingEntry> entries;
        private MemberBinder(Cell<object> e)
        {
            // The table starts empty, and the readonly field keeps this same instance for the
            // binder's lifetime.
            entries = new Dictionary<string, BindingEntry>();
            root = e;
        }

        public object GetValue(object e, string f)
        {
            try
            {
                // The cast throws InvalidCastException if the fetched object is not a
                // GetValueDelegate, and the bare throw below rethrows any exception with its
                // original stack trace.
                return ((GetValueDelegate)Module1.Invoke.Invoke(1470))(this, e, f);
            }
            catch
            {
                throw;
            }
        }
        private delegate object GetValueDelegate(MemberBinder p0, object p1, string p2);

        public void SetValue(object e, string f, object g)
        {
            try
            {
                ((SetValueDelegate)Module1.Invoke.Invoke(1471))(this, e, f, g);
            }
            catch
            {
                throw;
            }
        }
        private delegate void SetValueDelegate(MemberBinder p0, object p1, string p2, object p3);

        public Type GetMemberType(string e)
        {
            try
            {
                return ((GetMemberTypeDelegate)Module1.Invoke.Invoke(1472))(this, e);
            }
            catch
            {
                throw;
            }
        }
        private delegate Type GetMemberTypeDelegate(MemberBinder p0, string p1);

		sealed class Thunk
		{
			public Func<object> Factory;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public Thunk()
			{
			}

			/// <summary>
			/// The argument array is ignored, and Factory must be assigned first, because a null
			/// Factory makes Invoke throw NullReferenceException.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal object Evaluate(object[] e)
			{
				return Factory.Invoke();
			}
		}

		sealed class TransformInvoker
		{
			public LateBoundCall<object, object> Transform;

            [MethodImpl(MethodImplOptions.NoInlining)]
			public TransformInvoker()
			{
			}

			/// <summary>
			/// Dispatches the same way as the outer operations, passing this invoker as the first
			/// argument.
			/// </summary>
			internal object Apply(object e)
			{
				try
				{
					return ((TransformCallback)Module1.Invoke.Invoke(1474))(this, e);
				}
				catch
				{
					throw;
				}
			}
			private delegate object TransformCallback(TransformInvoker p0, object p1);
		}

		sealed class ActionInvoker
		{
			public LateBoundCall<object, object> Transform;

            [MethodImpl(MethodImplOptions.NoInlining)]
			public ActionInvoker()
			{
			}

			internal void Execute(object e, object f)
			{
				try
				{
					((ActionCallback)Module1.Invoke.Invoke(1475))(this, e, f);
				}
				catch
				{
					throw;
				}
			}
			private delegate void ActionCallback(ActionInvoker p0, object p1, object p2);
		}


        /// <summary>
        /// Forwards with a null MethodBase, so both overloads share one implementation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MemberBinder Bind(Type e, params string[] f)
        {
            return Bind(e, null, f);
        }


        public static MemberBinder Bind(Type e, MethodBase f, params string[] g)
        {
            try
            {
                // The name array g is passed on as one array, not expanded again, so an empty name
                // list arrives as an empty array.
                return ((BindDelegate)Module1.Invoke.Invoke(1473))(e, f, g);
            }
            catch
            {
                throw;
            }
        }
        private delegate MemberBinder BindDelegate(Type p0, MethodBase p1, params string[] p2);
    }
}
