/*
 * Counter indicator whose Tick and GetCount are forwarded to handlers fetched from Module1.Invoke
 * by number, while ResetCount clears count directly.
 */
using System.Runtime.CompilerServices;
using CyvoTor;
using BeldaLor;

namespace FlightSimBridge
{
	internal class ResettableCounter : IndicatorBase
	{
		private IFlightIdentity identity;

		private int count;

		private BaseSystem system;

		private ItemOwner firstOwner;

		private ItemOwner secondOwner;

		public override void Tick()
		{
			try
			{
				((TickHandler)Module1.Invoke.Invoke(124)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}

		public override int GetCount()
		{
			try
			{
				return ((CountHandler)Module1.Invoke.Invoke(125)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// This is the only member shown that writes count itself; it sets count to 0 with no
		/// handler involved.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ResetCount()
		{
			count = 0;
		}

		/// <summary>
		/// Holds its own system and two owners, mirroring the outer class's fields, and forwards
		/// Apply(first, second) together with itself to a fetched handler.
		/// </summary>
		private sealed class PairSetter
		{
			public BaseSystem system;

			public ItemOwner firstOwner;

			public ItemOwner secondOwner;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public PairSetter()
			{
			}

			internal void Apply(int first, int second)
			{
				try
				{
					((ApplyHandler)Module1.Invoke.Invoke(126)).Invoke(this, first, second);
				}
				catch
				{
					throw;
				}
			}

			private delegate void ApplyHandler(PairSetter instance, int first, int second);
		}

		private delegate void TickHandler(ResettableCounter instance);

		private delegate int CountHandler(ResettableCounter instance);
	}
}
