/*
 * Registers the IRS panel variant in the same shape as the other serial-port panel supports: a
 * fixed support name, display name and key, no gate selector for any entry, and panel views built
 * by a handler looked up through Module1.Invoke under its own number and invoked with this
 * instance and the id.
 */
using CyvoTor;

namespace HardwareSupport
{
	internal partial class GalmevanIrsSupport : SerialPortConfigBase
	{
		public override IPanelView createImplementor(int id)
		{
			try
			{
				// The looked-up object is cast to CreateImplementorHandler, so an object of
				// another type fails the cast here and the bare catch rethrows that error.
				return ((GalmevanIrsSupport.CreateImplementorHandler)(object)Module1.Invoke.Invoke(5237)).Invoke(this, id);
			}
			catch
			{
				throw;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public override string GetSupportName()
		{
			return "galmevanIRS";
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public override string GetDisplayName()
		{
			return "Galmevan IRS Panel support";
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public override string GetKey()
		{
			// The key is the all-lowercase form of the support name "galmevanIRS".
			return "pimirs";
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override CyvoTor.GateSelectorEnum needGateSelector(HardwareEntry entry)
		{
			return CyvoTor.GateSelectorEnum.NONE;
		}
	}
}
