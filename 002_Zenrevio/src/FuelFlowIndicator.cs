/*
 * Sets up a fuel-flow element in the Mip category with a three-position switch (Rate, Used,
 * Reset), whose state changes go to OnSwitchStateChanged. It stores the aircraft and keeps a
 * two-slot sample buffer with an index, a last-sample time and a reset time.
 */
using System;
using System.Windows.Forms;
using ObdeTro;
using AlteLin;

internal partial class FuelFlowIndicator : Element
{
	private double[] samples;

	private int sampleIndex;

	private DateTime lastSampleTime;

	private Aircraft aircraft;

	public double[] Samples
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			return samples;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private set
		{
			samples = value;
		}
	}

	private DateTime resetTime = DateTime.MinValue;

	public FuelFlowIndicator(Aircraft aircraft)
	{
		// Two slots are allocated before the switch is created, so the buffer exists before any
		// handler call.
		Samples = new double[2];
		this.aircraft = aircraft;
		_ = new MultiStateSwitch("Fuel flow", EntityResolver.ToEntityId(GlobalEntityEnum.S_MIP_FUELFLOW), ElementCategory.Mip, new MultiStateSwitch.StateChangedHandler(OnSwitchStateChanged), new[]
		{
			"Rate",
			"Used",
			"Reset"
		});
	}
}
