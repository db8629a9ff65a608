/*
 * Keeps a panel switch, an indicator and two output gates in step with the aircraft's
 * ReducePartition() state and brake input. The constructor binds every control to a SwitchBinding
 * that reads both the aircraft and this instance. processSlow pushes the aircraft state out to the
 * switch whenever the two disagree. processState turns the switch off when brake input arrives
 * after arming, and sets the disengage flag that OnSwitchChanged reads.
 */
namespace ZenreVio
{
	internal sealed class DeploymentContext : CyvoTor.Element
	{
		private PathTree aircraft;

		private CyvoTor.Switch brakeSwitch;

		private bool disengage;

		/// <summary>
		/// Set once ReducePartition() is true with no brake input, so input already present at that
		/// moment does not trip the switch; cleared when ReducePartition() turns false.
		/// </summary>
		private bool checkBrakeInput;

		public DeploymentContext(PathTree aircraft)
		{
			SwitchBinding binding = new SwitchBinding();
			binding.aircraft = aircraft;
			binding.owner = this;
			this.aircraft = binding.aircraft;
			new CyvoTor.Indicator(NetworkConverter.AttachTemplate(157923), NetworkConverter.AttachTemplate(157950),
				StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)799), BeldaLor.Domain.Throttle_MCP,
				binding.GetIndicatorState, BeldaLor.IndicatorColor.YELLOW);
			brakeSwitch = new CyvoTor.Switch(NetworkConverter.AttachTemplate(157923),
				StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)422), BeldaLor.Domain.Throttle_MCP,
				binding.OnSwitchChanged,
				new[] { NetworkConverter.AttachTemplate(20761), NetworkConverter.AttachTemplate(20768) });
			new CyvoTor.IOGate(NetworkConverter.AttachTemplate(157969), BeldaLor.Domain.Throttle_MCP,
				StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)712), binding.GetReleaseGate);
			new CyvoTor.IOGate(NetworkConverter.AttachTemplate(158012), BeldaLor.Domain.Throttle_MCP,
				StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)1064), binding.GetHoldGate);
		}

		public void EditEditor(bool engage)
		{
			CyvoTor.Switch target = brakeSwitch;
			int value;
			if (!engage)
			{
				value = 0;
			}
			else
			{
				value = 1;
			}

			target.setState(value, true, NetworkConverter.AttachTemplate(79969));
		}

		public override void processSlow(double elapsed)
		{
			// Acts only on a mismatch: for example, ReducePartition() true while the switch reads
			// 0 sends state 1.
			if (aircraft.ReducePartition() != (brakeSwitch.getState() == 1))
			{
				SolutionList.QuoteImage.updateState(StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)422),
					aircraft.ReducePartition() ? 1 : 0, NetworkConverter.AttachTemplate(157870));
			}
		}

		public override void processState()
		{
			bool flag = aircraft.flightControls.haveBrakeInput || aircraft.ViewToolbar();
			if (aircraft.ReducePartition() && !flag)
			{
				checkBrakeInput = true;
			}
			else if (!aircraft.ReducePartition())
			{
				checkBrakeInput = false;
			}

			if (flag)
			{
				// Trips only when the switch is on and the latch is set. For example, arming with
				// no input and then pressing the brakes sets disengage and moves the switch to 0.
				if (brakeSwitch.getState() == 1 && checkBrakeInput)
				{
					disengage = true;
					EditEditor(false);
				}
			}
			else if (!flag)
			{
				// Cleared as soon as brake input stops, so a later move of the switch back to 1
				// can pass true again.
				disengage = false;
			}
		}

		private sealed class SwitchBinding
		{
			public PathTree aircraft;

			public DeploymentContext owner;

			public CyvoTor.IndicatorState GetIndicatorState()
			{
				if (!aircraft.ReducePartition())
				{
					return CyvoTor.IndicatorState.OFF;
				}

				return CyvoTor.IndicatorState.BRIGHT;
			}

			public void OnSwitchChanged(int oldState, int newState)
			{
				// While disengage is set, even a switch state of 1 passes false.
				aircraft.TestDatabase(newState == 1 && !owner.disengage);
			}

			public bool GetReleaseGate()
			{
				// With the switch on, the gate opens when ReducePartition() is false or brake
				// input is present; with the switch off it stays closed.
				if (owner.brakeSwitch.getState() == 1)
				{
					if (aircraft.ReducePartition())
					{
						return aircraft.flightControls.haveBrakeInput;
					}

					return true;
				}

				return false;
			}

			public bool GetHoldGate()
			{
				// While the switch is on and ReducePartition() is true, this gate is the exact
				// opposite of the release gate: it is open only when there is no brake input.
				if (owner.brakeSwitch.getState() == 1 && aircraft.ReducePartition())
				{
					return !aircraft.flightControls.haveBrakeInput;
				}

				return false;
			}
		}
	}
}
