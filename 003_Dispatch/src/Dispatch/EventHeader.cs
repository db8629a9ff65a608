/*
 * Create gives each header a fresh Guid.NewGuid identity. A header made directly with new keeps
 * Guid.Empty, because Id has a private setter.
 */
using System;
using System.Runtime.CompilerServices;

namespace Dispatch
{
	internal class EventHeader
	{
		public Guid Id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.id;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				this.id = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static EventHeader Create()
		{
			return new EventHeader
			{
				Id = Guid.NewGuid()
			};
		}

		private Guid id;
	}
}
