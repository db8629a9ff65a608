/*
 * Holds part of a USB device class that also serves as an indicator controller, keeping resolve
 * state, four flags and optional product and vendor IDs, and exposing a shared instance.
 */
namespace AircraftSystems
{
	internal partial class InstanceResolver : UsbDeviceBase, IIndicatorController
	{
		private bool isEnabled2;
		private ResolveState resolveState;
		private bool stateFlag1;
		private bool stateFlag2;
		private bool stateFlag3;
		private bool stateFlag4;
		/// <summary>
		/// Nullable, so an unset ID stays distinct from zero.
		/// </summary>
		private int? productId;
		private int? vendorId;

		public bool IsEnabled2 {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return isEnabled2;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				isEnabled2 = value;
			}
		}

		public static InstanceResolver Instance {
			get {
				// Each read fetches a fresh result through Invoker; nothing is cached here.
				return ((Invoker)Module1.Invoke.Invoke(5611)).Invoke();
			}
		}
	}
}
