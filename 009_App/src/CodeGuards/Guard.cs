/*
 * Argument checks that throw ArgumentNullException, ArgumentException or ObjectDisposedException,
 * plus three trace and message writers. Both null checks send their throw through
 * ThrowArgumentNull, which is kept in its own non-inlined method. RequireNotNull wraps ThrowIfNull
 * and returns the value, so it can be used inside expressions. Each Write method casts the object
 * that Module1.Invoke.Invoke returns for its numeric key to a private delegate type and passes its
 * arguments on.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace CodeGuards
{
	internal static class Guard
	{
		[DebuggerStepThrough]
		public static void ThrowIfNull<T>([NotNullParameter] T value, string parameterName) where T : class
		{
			// Casting to object forces a reference comparison, so an overloaded == on T cannot
			// change the outcome.
			if ((object)value == null)
			{
				ThrowArgumentNull(parameterName);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[DebuggerStepThrough]
		public static T RequireNotNull<T>([NotNullParameter] T value, string parameterName) where T : class
		{
			ThrowIfNull(value, parameterName);
			return value;
		}

		[DebuggerStepThrough]
		public static void ThrowIfNullUnconstrained<T>([NotNullParameter] T value, string parameterName)
		{
			// Without a class constraint, a value-type argument boxes to a non-null object and
			// never throws; only a null reference or an empty Nullable<T> does.
			if ((object)value == null)
			{
				ThrowArgumentNull(parameterName);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[DebuggerStepThrough]
		private static void ThrowArgumentNull(string parameterName)
		{
			throw new ArgumentNullException(parameterName);
		}

		[DebuggerStepThrough]
		public static void WriteTrace(bool condition, string message, string detail = null)
		{
			try
			{
				((TraceHandler)Module1.Invoke.Invoke(4259)).Invoke(condition, message, detail);
			}
			catch
			{
				throw;
			}
		}

		[DebuggerStepThrough]
		public static void WriteMessage(string message, string detail = null)
		{
			try
			{
				((MessageHandler)Module1.Invoke.Invoke(4260)).Invoke(message, detail);
			}
			catch
			{
				throw;
			}
		}

		[DebuggerStepThrough]
		public static void WriteFlaggedTrace(bool condition, string message, string detail)
		{
			try
			{
				((FlaggedTraceHandler)Module1.Invoke.Invoke(4261)).Invoke(condition, message, detail);
			}
			catch
			{
				throw;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[DebuggerStepThrough]
		public static void RequireTrue(bool condition)
		{
			if (!condition)
			{
				throw new ArgumentException();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[DebuggerStepThrough]
		public static void ThrowObjectDisposed<T>(T instance)
		{
			throw new ObjectDisposedException(instance.GetType().FullName);
		}

		/// <summary>
		/// This signature must match the handler stored under the key, or the cast in WriteTrace
		/// throws InvalidCastException.
		/// </summary>
		private delegate void TraceHandler(bool condition, string message, string detail = null);

		private delegate void MessageHandler(string message, string detail = null);

		private delegate void FlaggedTraceHandler(bool condition, string message, string detail);
	}
}
