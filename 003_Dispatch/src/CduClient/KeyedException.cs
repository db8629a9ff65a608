/*
 * Defines an exception derived from PluginCallException that carries an optional string key along
 * with its message and inner exception. Instances come from the constructors or from two static
 * Create methods. Each Create method gets an object from Module1.Invoke.Invoke using a fixed
 * index, casts it to a private delegate type, and calls it with its arguments.
 */
using System;

namespace CduClient
{
	[Serializable]
	internal class KeyedException : PluginCallException
	{
		/// <summary>
		/// Only the three-argument constructor sets this, so Key is null after any other
		/// constructor.
		/// </summary>
		private readonly string key;

		public string Key
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return key;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public KeyedException()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public KeyedException(string message)
			: base(message)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public KeyedException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Passes info and context only to the base, so Key is not restored and stays null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public KeyedException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		public KeyedException(string message, string key, Exception innerException)
			: base(message, innerException)
		{
			this.key = key;
		}

		internal static KeyedException Create(ErrorContext context, string key, Exception innerException)
		{
			try
			{
				// The bare rethrow passes failures through unchanged, such as an
				// InvalidCastException when the returned object is not a ContextFactory.
				return ((ContextFactory)Module1.Invoke.Invoke(1305))(context, key, innerException);
			}
			catch
			{
				throw;
			}
		}

		internal static KeyedException Create(string text, string key, Exception innerException)
		{
			try
			{
				return ((TextFactory)Module1.Invoke.Invoke(1306))(text, key, innerException);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// These signatures must match the objects returned by the indexed lookups, or the casts in
		/// Create fail.
		/// </summary>
		private delegate KeyedException ContextFactory(ErrorContext context, string key, Exception innerException);

		private delegate KeyedException TextFactory(string text, string key, Exception innerException);
	}
}
