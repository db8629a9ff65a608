/*
 * Groups two engine electronic controls, two thrust reversers and two throttle levers under one
 * element, and forwards each FlushBuffers tick to all six only while the element is enabled and
 * the engines are marked running. The private EnginesRunning setter acts only on a change of
 * value: starting clears the engine flag on engines 0 and 1, while stopping sets both flags only
 * when no control reports that it can start.
 */
using System.Linq;
using AlteLin;

internal class Engines : Element
{
	private bool EnginesRunning
	{
		set
		{
			// Assigning the value already held does nothing, so the flags change only on an actual
			// transition.
			bool flag = value == this.enginesRunning;
			if (!flag)
			{
				this.enginesRunning = value;
				bool running = this.enginesRunning;
				if (running)
				{
					this.SetEngineFlag(false, 0x0);
					this.SetEngineFlag(false, 0x1);
				}
				else
				{
					// If either control can still start, the flags are left as they were.
					bool flag2 = !this.engineControls.Any((EngineElectronicControl v) => v.CanStart());
					if (flag2)
					{
						this.SetEngineFlag(true, 0x0);
						this.SetEngineFlag(true, 0x1);
					}
				}
			}
		}
	}

	public Engines(Aircraft v) : base("Engines")
	{
		this.engineControls = new EngineElectronicControl[]
		{
			new EngineElectronicControl(true, v),
			new EngineElectronicControl(false, v)
		};
		this.thrustReversers = new ThrustReverser[]
		{
			new ThrustReverser(v, 0),
			new ThrustReverser(v, 1)
		};
		this.fuelValves = new ThrottleLever[]
		{
			new ThrottleLever(true),
			new ThrottleLever(false)
		};
	}

	public override void FlushBuffers(double v)
	{
		// The base flush always runs first, even when this element is disabled or the engines are
		// stopped.
		base.FlushBuffers(v);
		bool flag = !base.IsEnabled;
		if (!flag)
		{
			bool flag2 = !this.enginesRunning;
			if (!flag2)
			{
				for (int i = 0; i < this.engineControls.Length; i++)
				{
					EngineElectronicControl engineControl = this.engineControls[i];
					engineControl.FlushBuffers(v);
				}
				for (int j = 0; j < this.thrustReversers.Length; j++)
				{
					ThrustReverser thrustReverser = this.thrustReversers[j];
					thrustReverser.FlushBuffers(v);
				}
				for (int k = 0; k < this.fuelValves.Length; k++)
				{
					ThrottleLever throttleLever = this.fuelValves[k];
					throttleLever.FlushBuffers(v);
				}
			}
		}
	}

	internal ThrustReverser[] thrustReversers;

	internal EngineElectronicControl[] engineControls;

	internal ThrottleLever[] fuelValves;

	private bool enginesRunning;
}
