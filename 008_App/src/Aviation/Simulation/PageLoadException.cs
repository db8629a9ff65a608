/*
 * Defines an exception for a page that failed to load, derived from DispatchException, which can
 * carry the failing page's name alongside a message and inner exception. Besides the usual
 * constructors, two static Wrap helpers build instances by fetching a delegate from
 * Module1.Invoke.Invoke, casting it to a private factory type and calling it.
 */
namespace Aviation.Simulation
{
	[global::System.Serializable]
	internal class PageLoadException : DispatchException
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PageLoadException()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PageLoadException(string message)
			: base(message)
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PageLoadException(string message, global::System.Exception innerException)
			: base(message, innerException)
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PageLoadException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Set only by the three-argument constructor that takes a page name; every other
		/// constructor leaves it null.
		/// </summary>
		private readonly string pageName;

		public string PageName
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return pageName;
			}
		}

		public PageLoadException(string message, string pageName, global::System.Exception innerException)
			: base(message, innerException)
		{
			this.pageName = pageName;
		}

		/// <summary>
		/// Takes a StoreContext instead of a message; the object returned for 1748 is cast to
		/// ContextualFactory, so a mismatched delegate type makes the cast throw
		/// InvalidCastException.
		/// </summary>
		internal static PageLoadException Wrap(StoreContext context, string pageName, global::System.Exception innerException)
		{
			try
			{
                return ((ContextualFactory)Module1.Invoke.Invoke(1748))(context, pageName, innerException);
            }

			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Same approach as the context overload, but the object returned for 1749 must be a
		/// NamedFactory.
		/// </summary>
		internal static PageLoadException Wrap(string message, string pageName, global::System.Exception innerException)
		{
			try
			{
                return ((NamedFactory)Module1.Invoke.Invoke(1749))(message, pageName, innerException);
            }

			catch
			{
				throw;
			}
		}

		private delegate PageLoadException ContextualFactory(StoreContext context, string pageName, global::System.Exception innerException);
		private delegate PageLoadException NamedFactory(string message, string pageName, global::System.Exception innerException);
	}
}
