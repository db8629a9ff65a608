/*
 * A seven-position selector and a knob let speed values be taken from the FMC and adjusted by
 * hand. Moving the selector off 0 copies FMC speeds into speeds; OnKnobTurned then changes them
 * per position, and FindSelection formats them for display. Position 3 instead works on a weight
 * sent straight to the FMS, and position 5 edits the nullable manual value behind CloseDisk.
 * Returning to 0 replaces speeds with PackageAttribute.parentVersion.
 */
using System;

namespace ZenreVio
{
	internal sealed class IconEditor
	{
		private CyvoTor.ISwitch selector;

		private int[] speeds;

		private int? manualSpeed;

		public IconEditor()
		{
			selector = new CyvoTor.Switch(NetworkConverter.AttachTemplate(156995),
				StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)427),
				BeldaLor.Domain.MIP, OnSelectorChanged,
				new[]
				{
					NetworkConverter.AttachTemplate(156844), NetworkConverter.AttachTemplate(67422),
					NetworkConverter.AttachTemplate(66823), NetworkConverter.AttachTemplate(157010),
					NetworkConverter.AttachTemplate(157015), NetworkConverter.AttachTemplate(157024),
					NetworkConverter.AttachTemplate(157031)
				});
			new CyvoTor.IOEncoder(NetworkConverter.AttachTemplate(157038),
				StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)428),
				BeldaLor.Domain.MIP, StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)798), OnKnobTurned);
		}

		public int? CloseDisk
		{
			get
			{
				int? result = null;
				// Outside positions 5 and 6, the value comes from DomainScope.DisableDisk and
				// manualSpeed is ignored; the setter writes manualSpeed whatever the position.
				if (selector.getState() != 5 && selector.getState() != 6)
				{
					DomainScope.DisableDisk(ref result);
					return result;
				}

				return manualSpeed;
			}
			set => manualSpeed = value;
		}

		public int[] BatchBuildStub() => speeds;

		/// <summary>True while the speed reference selector is off AUTO (position 0): its speeds override the FMC's.</summary>
		public bool DetachPciture => selector.getState() != 0;

		public string FindSelection()
		{
			int state = selector.getState();
			ActionSet navigation = PathTree.EditClient.navigation;
			// Before the per-position cases, positions 1 and 2 show the fixed text once airborne,
			// and position 4 shows it on the ground.
			if ((!PathTree.EditClient.onGround && (state == 1 || state == 2)) ||
			    (PathTree.EditClient.onGround && state == 4))
			{
				return NetworkConverter.AttachTemplate(18950);
			}

			switch (state)
			{
				case 1:
					return DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(156963), speeds[0]);
				case 2:
					return DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(156970), speeds[1]);
				case 3:
				{
					MenuItemTree viewPerfInit = navigation.fms.viewPerfInit;
					BeldaLor.Weight weight =
						viewPerfInit.activePath ?? BeldaLor.Weight.fromKg(60000.0);
					weight = OutlineService.DisableDisk(weight, PathTree.EditClient.fuelWeight());
					return DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(156977),
						Math.Round(OptionsOptions.DetachPciture.GenerateStream(weight)));
				}
				case 4:
					return DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(156984), speeds[2]);
				// Positions 0, 5 and 6 have no text.
				default:
					return null;
			}
		}

		private void OnSelectorChanged(int oldState, int newState)
		{
			// Takes the snapshot only on leaving 0, or at any non-zero position while speeds is
			// null, so moving between non-zero positions keeps adjusted values. For example, FMC
			// values 0 and 142 with no Vref give 100, 142, 150.
			if ((newState != 0 && oldState == 0) || (speeds == null && newState != 0))
			{
				int[] fmcVspeeds = PathTree.EditClient.navigation.fms.fmcVspeeds;
				speeds = new int[3]
				{
					fmcVspeeds[0], fmcVspeeds[1],
					PathTree.EditClient.navigation.fms.fmcVrefSpeed ?? 150
				};
				if (speeds[0] == 0)
				{
					speeds[0] = 100;
				}

				if (speeds[1] == 0)
				{
					speeds[1] = 100;
				}
			}
			else if (newState == 0)
			{
				speeds = PackageAttribute.parentVersion;
			}
		}

		private void OnKnobTurned(int delta)
		{
			ActionSet navigation = PathTree.EditClient.navigation;
			switch (selector.getState())
			{
				case 3:
				{
					MenuItemTree viewPerfInit = navigation.fms.viewPerfInit;
					BeldaLor.Weight weight =
						viewPerfInit.activePath ?? BeldaLor.Weight.fromKg(60000.0);
					weight = OutlineService.DisableDisk(weight, PathTree.EditClient.fuelWeight());
					// Each detent shifts the weight by 100 kg, e.g. delta 3 adds 300 kg, and the
					// result goes to the FMS, which takes the fuel added above back off.
					weight = OutlineService.DisableDisk(weight, BeldaLor.Weight.fromKg(100 * delta));
					navigation.fms.CloseSelection(weight.kg, false);
					FunctionService.QuoteImage.SelectControl(NetworkConverter.AttachTemplate(29674));
					break;
				}
				case 1:
					speeds[0] += delta;
					break;
				case 2:
					speeds[1] += delta;
					break;
				case 4:
					speeds[2] += delta;
					break;
				case 5:
					// With no manual value yet, the knob starts from 60, so +2 gives 62; positions
					// 0 and 6 ignore the knob.
					CloseDisk = (CloseDisk ?? 60) + delta;
					break;
			}
		}
	}
}
