/*
 * Stores a settable active flag and private state, and exposes an instance produced by calling a
 * delegate obtained from a keyed lookup.
 */
namespace Aircraft_Systems
{
	internal partial class ServiceInvoker : IServiceTarget, ISystemComponent
	{
		private bool isActive;
		private StateSnapshot stateSnapshot;
		private bool firstFlag;
		private bool secondFlag;
		private bool thirdFlag;
		private bool fourthFlag;
		private int? firstValue;
		private int? secondValue;

		public bool IsActive
		{
			get
			{
				return isActive;
			}
			set
			{
				isActive = value;
			}
		}

		public static ServiceInvoker Instance
		{
			get
			{
				try
				{
					// Each read repeats the lookup and calls the returned delegate again, since
					// this getter caches nothing.
					return ((Callback)Module1.Invoke.Invoke(5556)).Invoke();
				}
				catch
				{
					throw;
				}
			}
		}
	}
}
