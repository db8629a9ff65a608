/*
 * Wraps a DispatchException with an extra detail string, which only the three-argument constructor
 * sets and which Detail reads back.
 */
using System;
using System.Runtime.CompilerServices;
namespace App.Views
{
	[Serializable]
	internal class DetailedException : DispatchException
	{
		/// <summary>
		/// Stays null under every constructor except the one that takes message, detail and inner
		/// exception.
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
		public DetailedException()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DetailedException(string message)
			: base(message)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DetailedException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DetailedException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Only message and inner exception go to the base type; detail is kept in this class
		/// alone.
		/// </summary>
		public DetailedException(string message, string detail, Exception innerException)
			: base(message, innerException)
		{
			this.detail = detail;
		}
	}
}
