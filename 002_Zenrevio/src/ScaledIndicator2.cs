/*
 * Computed gauge whose ScaleValue divides a raw reading by 255, so 255 maps to 1.0 and 51 to 0.2,
 * with no clamping of other inputs.
 */
using ObdeTro;
using System.Runtime.CompilerServices;

internal class ScaledIndicator2 : ComputedGauge
{
    private GateElement primaryGate;

    private GateElement secondaryGauge;

    private AnalogValueElement analogValue;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override double ScaleValue(double m)
	{
        return m / 255.0;
	}

    private sealed class CallbackScope
    {
		public GateElement primaryGate;
		public GateElement secondaryGauge;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
        public CallbackScope()
		{
		}
    }
}
