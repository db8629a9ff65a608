/*
 * StatusProxy forwards Execute, IsReady and IsActive to objects fetched from Module1.Invoke by a
 * fixed number. Each object is cast to a matching private delegate type and called with this. The
 * constructor sets Self, and GetLabel reads its string by key.
 */
using System.Runtime.CompilerServices;

namespace FlightSimBridge
{
    internal class StatusProxy : DispatchBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public StatusProxy()
		{
			Self = this;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public override string GetLabel()
		{
			return Module1.ReadString<string>(1748886098U);
		}

		public override void Execute()
		{
			// The bare throw rethrows unchanged, so the caller sees the delegate's exception with
			// its stack intact.
			try
			{
				((StatusProxy.ExecuteHandler)Module1.Invoke.Invoke(3109))(this);
			}
			catch
			{
				throw;
			}
		}

		public bool IsReady
		{
			get
			{
				try
				{
					return ((StatusProxy.IsReadyHandler)Module1.Invoke.Invoke(3110))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		public bool IsActive
		{
			get
			{
				try
				{
					return ((StatusProxy.IsActiveHandler)Module1.Invoke.Invoke(3111))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Each signature must match the object Module1.Invoke returns for its number, or the cast
		/// throws InvalidCastException.
		/// </summary>
		private delegate void ExecuteHandler(StatusProxy proxy);

		private delegate bool IsReadyHandler(StatusProxy proxy);

		private delegate bool IsActiveHandler(StatusProxy proxy);
	}
}
