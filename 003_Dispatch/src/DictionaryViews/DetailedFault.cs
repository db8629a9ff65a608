/*
 * An exception derived from DispatchException that carries a read-only detail string besides the
 * message and inner exception. Instances come from the constructors or from two static Create
 * overloads, which fetch a factory delegate from Module1.Invoke and call it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using DictionaryViews;

namespace DictionaryViews
{
	[Serializable]
	internal class DetailedFault : DispatchException
	{
		private delegate DetailedFault ContextFaultFactory(FaultContext context, string detail, Exception innerException);

		private delegate DetailedFault MessageFaultFactory(string message, string detail, Exception innerException);

		/// <summary>
		/// Set only by the three-argument constructor, so it stays null for every other
		/// constructor, including the serialization one.
		/// </summary>
		private readonly string detail;

		public string Detail
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return detail;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DetailedFault()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DetailedFault(string message)
			: base(message)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DetailedFault(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DetailedFault(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public DetailedFault(string message, string detail, Exception innerException)
			: base(message, innerException)
		{
			this.detail = detail;
		}

		/// <summary>
		/// Casts whatever Module1.Invoke.Invoke returns for 1305 to ContextFaultFactory; any other
		/// type throws InvalidCastException, which the catch rethrows unchanged.
		/// </summary>
		internal static DetailedFault Create(FaultContext context, string detail, Exception innerException)
		{
			try
			{
				return ((ContextFaultFactory)Module1.Invoke.Invoke(1305))(context, detail, innerException);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Same pattern as the context overload, using 1306 and MessageFaultFactory.
		/// </summary>
		internal static DetailedFault Create(string message, string detail, Exception innerException)
		{
			try
			{
				return ((MessageFaultFactory)Module1.Invoke.Invoke(1306))(message, detail, innerException);
			}
			catch
			{
				throw;
			}
		}
	}
}
