using System.Runtime.CompilerServices;

namespace Dispatch
{
	internal sealed partial class Scheduler
	{
		public Scheduler()
		{
			this.clock = new ClockSource();
			this.queue = new JobQueue();
		}

		/// <summary>
		/// Reads straight through to the clock on each access, so the value changes only when
		/// Refresh updates the clock.
		/// </summary>
		internal int TickCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.clock.TickCount;
			}
		}

		internal Job CurrentJob
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.clock.CurrentJob;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void Refresh()
		{
			this.clock.Update();
		}

		internal double Elapsed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.elapsed;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void DispatchPacket(Packet j)
		{
			SendPacket(j);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ReceivePacket(Packet j)
		{
			this.NotifyPacket(j);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsLong(Packet j)
		{
			return j.Length > 16;
		}

		private readonly ClockSource clock;

		private readonly JobQueue queue;

		/// <summary>
		/// Only read here; Elapsed returns whatever this field holds.
		/// </summary>
		private double elapsed;
	}
}
