/*
 * A PID gauge for one side. It reads PathTree.EditClient.Print() at index 0 when left and 1
 * otherwise, scales it by 2.55, and takes servo power from that side's gate.
 */
namespace ZenreVio
{
	internal sealed class XmlFileProvider : CyvoTor.PIDControllableGauge
	{
		private bool left;

		private CyvoTor.AnalogElement input;

		private double value
		{
			get
			{
				double[] array = PathTree.EditClient.Print();
				int index;
				if (!left)
				{
					index = 1;
				}
				else
				{
					index = 0;
				}

				return array[index] * 2.55;
			}
		}

		public override double inputSignal()
		{
			return input.getValue() / 255.0;
		}

		public override double outputSignal(double input)
		{
			return input / 255.0;
		}

		public override bool servoPower
		{
			get
			{
				if (base.calibrating)
				{
					return true;
				}

				// The gate is looked up by entity on each read, 704 for left and 705 for right; if
				// none is found, the servo stays unpowered.
				CyvoTor.IOGate gate =
					CyvoTor.IOGate.byEntity(StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)(left ? 704 : 705))) as CyvoTor.IOGate;
				if (gate != null)
				{
					return gate.getState();
				}

				return false;
			}
		}

		private double GetTargetValue()
		{
			return value;
		}
	}
}
