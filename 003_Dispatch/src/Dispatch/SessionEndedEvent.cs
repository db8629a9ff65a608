/*
 * Carries the data of a session end as an AppEvent named SessionEnded: the end time plus free-text
 * reason and details strings, stored as given without checks.
 */
using System;
using System.Runtime.CompilerServices;

namespace Dispatch
{
	internal class SessionEndedEvent : AppEvent
	{
		/// <summary>
		/// If never set, this reads DateTime.MinValue. The setter does no conversion, so the stored
		/// value keeps whatever DateTimeKind the caller supplied.
		/// </summary>
		public DateTime EndedAt
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.endedAt;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.endedAt = value;
			}
		}

		public string Reason
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.reason;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.reason = value;
			}
		}

		/// <summary>
		/// Details and Reason are independent strings that start as null. Nothing requires either
		/// to be filled before the event is used.
		/// </summary>
		public string Details
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.details;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.details = value;
			}
		}

		string AppEvent.EventName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return "SessionEnded";
			}
		}

		private DateTime endedAt;

		private string reason;

		private string details;
	}
}
