/*
 * Records one aircraft move as an event named AircraftRepositioned, carrying a starting and an
 * ending Position.
 */
using System.Runtime.CompilerServices;

namespace Dispatch
{
	internal class AircraftRepositionedEvent : AppEvent
	{
		public Position From
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.from;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.from = value;
			}
		}

		public Position To
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.to;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.to = value;
			}
		}

		/// <summary>
		/// Explicit interface member, so the name can be read only through an AppEvent reference
		/// and not on the class type itself.
		/// </summary>
		string AppEvent.EventName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return "AircraftRepositioned";
			}
		}

		/// <summary>
		/// Position is a class, so these fields hold references, and changing a shared Position
		/// object changes what this event reports.
		/// </summary>
		private Position from;

		private Position to;
	}
}
