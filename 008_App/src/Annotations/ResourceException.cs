/*
 * Defines an exception, derived from DispatchException, that can carry a resource name alongside
 * its message and inner exception; only the three-argument constructor sets that name.
 */
#pragma warning disable

using System;
using System.Runtime.CompilerServices;

namespace Annotations
{
	[Serializable]
	internal class ResourceException : DispatchException
	{
		/// <summary>
		/// Stays null under every constructor except the one that takes a resource name.
		/// </summary>
		private readonly string resourceName;

		public string ResourceName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return resourceName;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ResourceException()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ResourceException(string message)
			: base(message)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ResourceException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ResourceException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// The base stores the message and inner exception, then the name is kept, so ("load
		/// failed", "icons", ex) yields ResourceName "icons".
		/// </summary>
		public ResourceException(string message, string resourceName, Exception innerException)
			: base(message, innerException)
		{
			this.resourceName = resourceName;
		}
	}
}
