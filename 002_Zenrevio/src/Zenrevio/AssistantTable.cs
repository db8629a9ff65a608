/*
 * Models one electrically driven fuel pump as a CyvoTor.Element. The constructor builds its
 * two-position switch, failure and low-pressure indicator and links it between powerSource and
 * fuelOutput. Then processDemand draws current and processSupply decides how much fuel reaches
 * fuelOutput. Pressure is a value from 0 to 1 that rises while the pump delivers and falls
 * otherwise, and the indicator and CloseView read the state left by the latest processSupply.
 */
using System;
using System.Windows.Forms;
using CyvoTor;
using BeldaLor;
using ObdeTro;

namespace ZenreVio
{
	internal sealed class AssistantTable : CyvoTor.Element
	{
		private int ampere;

		private CyvoTor.Switch fuelSwitch;

		private CyvoTor.Indicator lowPressureLight;

		private CyvoTor.Element powerSource;

		private CyvoTor.Element fuelOutput;

		private int tank;

		private bool lowPressureLightOn;

		private bool hasPressure;

		private bool forward;

		private string name;
		
		private PathTree aircraft;

		private double fuelPressure;
		
		public AssistantTable(PathTree aircraft, string name, string failureCategory, GlobalEntityEnum switchEntity, GlobalEntityEnum lightEntity, CyvoTor.Element powerSource, CyvoTor.Element fuelOutput, int tank, bool forward)
		{
			this.aircraft = aircraft;
			this.powerSource = powerSource;
			this.fuelOutput = fuelOutput;
			this.tank = tank;
			this.name = name;
			this.forward = forward;
			// Tank 1 pumps draw 7 from the power source while switched on, the others 4.
			ampere = ((tank == 1) ? 7 : 4);
			string[] switchPositions = AddinStack.DisableDisk(2);
			switchPositions[0] = NetworkConverter.AttachTemplate(20761);
			switchPositions[1] = NetworkConverter.AttachTemplate(20768);
			fuelSwitch = new CyvoTor.Switch(name, StubDesigner.DisableDisk(switchEntity), Domain.Fuel, switchPositions);
			Quickstart.bind(Quickstart.QuickStartOptionEnum.departureCockpit, fuelSwitch, 0);
			Quickstart.bind(Quickstart.QuickStartOptionEnum.departureLeftEngine, fuelSwitch, 1);
			string text = ComponentInfo.DisableDisk(name, NetworkConverter.AttachTemplate(100928));
			short[] ed = StreamType.DisableDisk(1);
			ed[0] = 28;
			addFailure(new CyvoTor.Failure(text, null, new CyvoTor.ATA(ed), NetworkConverter.AttachTemplate(100939), failureCategory, name, MenuItemLayout.DisableDisk(1)));
			lowPressureLight = new CyvoTor.Indicator(ComponentInfo.DisableDisk(name, NetworkConverter.AttachTemplate(100990)), NetworkConverter.AttachTemplate(100997), StubDesigner.DisableDisk(lightEntity), BeldaLor.Domain.Fuel, aircraft.electrical.masterDimSectors[forward ? 5 : 0], lowPressureState, (CyvoTor.IndicatorWarningGroup)TemplateStack.SearchDomain(warningGroupEnum.FUEL));
			processDemand_dependsOn(powerSource);
			// Declares powerSource as a dependency of this pump and this pump as a dependency of
			// fuelOutput.
			fuelOutput.processDemand_dependsOn(this);
		}

		public override void processDemand()
		{
			if (fuelSwitch.getState() != 0)
			{
				powerSource.incDemand(ampere);
			}
		}

		public override void processSupply()
		{
			hasPressure = false;
			if (fuelSwitch.getState() == 0)
			{
				// With the switch off, the light shows for every tank except tank 1, and pressure
				// bleeds down.
				lowPressureLightOn = (tank != 1);
				CopyForm(-0.3);
				return;
			}
			// The fuel the tank must hold depends on attitude: bank for tank 1, pitch otherwise.
			// At 5 degrees sin is about 0.087, so a forward pump needs about 100 + 131 = 231 kg,
			// while an aft pump's figure drops to -31 and is raised to the 10 kg floor.
			double val = Math.Sin(((tank == 1) ? aircraft.bank : aircraft.pitch) * Math.PI / 180.0);
			double pressureProblem = 100.0 + ((!forward) ? (-1500.0) : 1500.0) * val;
			if (pressureProblem < 10.0)
			{
				pressureProblem = 10.0;
			}
			// Without power, or when failed, the pump passes only a 0.1 trickle to fuelOutput and
			// loses pressure.
			if (!powerSource.isActive() || base.failed)
			{
				lowPressureLightOn = true;
				fuelOutput.incSupply(0.1);
				CopyForm(-0.3);
				return;
			}
			// Too little fuel for the current attitude gives no supply at all, and pressure
			// decays.
			if (PathTree.EditClient.ResolveMethod(tank).kg < pressureProblem)
			{
				lowPressureLightOn = true;
				CopyForm(-0.3);
				return;
			}
			CopyForm(0.5);
			// The light stays on until pressure has built up to 1.0, which at 0.5 per unit of
			// elapsed takes two units from zero.
			lowPressureLightOn = (fuelPressure < 1.0);
			hasPressure = true;
			fuelOutput.incSupply(1.0);
		}
		
		/// <summary>
		/// Integrates rate over the elapsed step and clamps the result to 0..1, so repeated calls
		/// ramp pressure up or down without overshoot.
		/// </summary>
		public void CopyForm(double rate)
		{
			fuelPressure += rate * CyvoTor.Element.elapsed;
			if (fuelPressure < 0.0)
			{
				fuelPressure = 0.0;
			}
			else if (fuelPressure > 1.0)
			{
				fuelPressure = 1.0;
			}
		}

			public CyvoTor.Indicator ProcessActivity()
		{
			return lowPressureLight;
		}

		public override string ToString()
		{
			return name;
		}
		
		public bool CloseView()
		{
			return hasPressure;
		}
		
		private CyvoTor.IndicatorState lowPressureState()
		{
			if (!lowPressureLightOn)
			{
				return CyvoTor.IndicatorState.OFF;
			}
			return CyvoTor.IndicatorState.BRIGHT;
		}
	}
}
