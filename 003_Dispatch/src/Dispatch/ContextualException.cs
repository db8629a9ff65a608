/*
 * Defines an exception, derived from InvocationException, that can carry a detail string alongside
 * the message and inner exception. The two static Create overloads do not construct it directly.
 * Each one casts the object that Module1.Invoke.Invoke returns for a fixed integer key to one of
 * the private delegate types, then calls it with its own arguments.
 */
#pragma warning disable CS0109

using System;
using System.Numerics;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Web;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;
namespace Dispatch
{
	[global::System.Serializable]
	internal class ContextualException : InvocationException
	{
		
		/// <summary>
		/// Only the constructor taking message, detail and inner exception assigns this; every
		/// other constructor leaves it null.
		/// </summary>
		private readonly string detail;

		public string Detail
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.detail;
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ContextualException()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ContextualException(string message)
			: base(message)
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ContextualException(string message, global::System.Exception innerException)
			: base(message, innerException)
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ContextualException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		public ContextualException(string message, string detail, global::System.Exception innerException)
			: base(message, innerException)
		{
			this.detail = detail;
		}

		
		internal static ContextualException Create(RequestContext context, string detail, global::System.Exception innerException)
		{
			// The bare rethrow lets any exception pass out with its stack trace intact, including
			// an InvalidCastException if the returned object is not a ContextFactory.
			try
			{
				return ((global::Dispatch.ContextualException.ContextFactory)global::Module1.Invoke.Invoke(1306)).Invoke(context, detail, innerException);
			}
			catch
			{
				throw;
			}
		}

		internal static ContextualException Create(string message, string detail, global::System.Exception innerException)
		{
			try
			{
				return ((global::Dispatch.ContextualException.MessageFactory)global::Module1.Invoke.Invoke(1307)).Invoke(message, detail, innerException);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The object fetched with key 1306 must match this signature.
		/// </summary>
		private delegate ContextualException ContextFactory(RequestContext context, string detail, global::System.Exception innerException);

		/// <summary>
		/// The object fetched with key 1307 must match this signature.
		/// </summary>
		private delegate ContextualException MessageFactory(string message, string detail, global::System.Exception innerException);
	}
}
