/*
 * Describes a Quasalia board driver built on the serial port configuration base. Its availability
 * follows the GearAuralEnabled flag on a startup hook instance, and it offers its gates through a
 * dropdown. Its key, description and display name are fixed strings. The static name field is set
 * once, in the static constructor.
 */
using System.Runtime.CompilerServices;
using CyvoTor;
namespace HardwareDrivers
{
	internal class QuasaliaDriver : SerialPortConfigBase
	{
		private static string driverName;

		public override bool IsAvailable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The flag is read on each access, so a change to it changes the result without
				// recreating the driver.
				return StartupHook.Instance4.GearAuralEnabled;
			}
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string GetKey()
		{
			return "quasaliaSupport";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public override string GetDescription()
		{
			return "Quasalia CB board support";
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string GetDisplayName()
		{
			return "quasaliaSupport";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override CyvoTor.GateSelectorEnum needGateSelector(HardwareEntry entry)
		{
			return CyvoTor.GateSelectorEnum.DROPDOWN;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public QuasaliaDriver()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static QuasaliaDriver()
		{
			driverName = "Quasalia";
		}
	}
}
