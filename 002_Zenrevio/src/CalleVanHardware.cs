/*
 * Describes a hardware type to the shared base class: a fixed module name and description, a
 * driver name read from a static field, and a dropdown gate selector for every entry. Whether it
 * is offered depends on a feature flag.
 */
using System.Runtime.CompilerServices;
using CyvoTor;

internal class CalleVanHardware : HardwareConstructor
{
	internal static readonly string calleVanName;

	public override bool IsSupported4
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// The flag is checked on every read, so toggling it changes support without a new
			// instance.
			return AircraftOptions.FeatureFlags.IsEnabled(FeatureFlags.Feature9);
		}
	}

	[SpecialName]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override string GetModuleName()
	{
		return "callevan";
	}

	[SpecialName]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override string GetDriverName()
	{
		return calleVanName;
	}

	[SpecialName]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override string GetDescription()
	{
		return "Pacific Simulator native hardware support";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override CyvoTor.GateSelectorEnum needGateSelector(HardwareEntry hardwareEntry)
	{
		return CyvoTor.GateSelectorEnum.DROPDOWN;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public CalleVanHardware()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static CalleVanHardware()
	{
		calleVanName = "CalleVan";
	}
}
