/*
 * A PID gauge on a 0–255 scale whose servo is powered while calibrating or while either gate reads
 * open; inputSignal and outputSignal both divide by 255.
 */
namespace ZenreVio
{
	internal sealed class ProcessService : CyvoTor.PIDControllableGauge
	{
		private CyvoTor.IOGate deployGate;

		private CyvoTor.IOGate restowGate;

		private CyvoTor.AnalogElement input;

		public override bool servoPower
		{
			get
			{
				if (!base.calibrating && !deployGate.getState())
				{
					return restowGate.getState();
				}

				return true;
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

		private sealed class GaugeTarget
		{
			public CyvoTor.IOGate deploy;

			public CyvoTor.IOGate restow;

			public double GetValue()
			{
				// Deploy takes priority over restow; otherwise TestServer() is multiplied by 2.55,
				// so 40 gives 102.
				if (deploy.getState())
				{
					return 255.0;
				}

				if (restow.getState())
				{
					return 0.0;
				}

				return PathTree.EditClient.TestServer() * 2.55;
			}
		}
	}
}
