/*
 * Drives the transit and extended lights, plus an optional full-extension light, for one position
 * read each slow tick from PathTree.EditClient.SearchDomain(side, slats). processSlow stores that
 * reading in prev and sets motion when it changed, and the LightStates callbacks combine those two
 * values with a test switch. The static testMode, shared by every instance, overrides all of this:
 * each light then shows BRIGHT only when its own entity equals WindowHelper.AttachTemplate.
 */
namespace ZenreVio
{
	internal sealed class FunctionSettings : CyvoTor.Element
	{
		private double? prev;

		private int side;

		private bool slats;

		private bool motion;

		private static bool testMode;

		internal FunctionSettings(int number, int side, CyvoTor.ISwitch testSwitch,
			bool slats, bool hasFullLight, ObdeTro.GlobalEntityEnum transitEntity, ObdeTro.GlobalEntityEnum extendedEntity,
			ObdeTro.GlobalEntityEnum fullEntity, CyvoTor.Element powerSource)
		{
			// Holds the entities and the test switch so the indicator callbacks can read them
			// alongside the owner's prev and motion.
			LightStates lights = new LightStates();
			lights.transitEntity = transitEntity;
			lights.testSwitch = testSwitch;
			lights.extendedEntity = extendedEntity;
			lights.hasFullLight = hasFullLight;
			lights.fullEntity = fullEntity;
			lights.owner = this;
			this.side = side;
			this.slats = slats;
			string text = (slats
				? NetworkConverter.AttachTemplate(158337)
				: NetworkConverter.AttachTemplate(158326));
			description = NetworkConverter.AttachTemplate(158348) + text + NetworkConverter.AttachTemplate(7751) +
			              number;
			new CyvoTor.Indicator(
				ReferenceTable.DisableDisk(text, NetworkConverter.AttachTemplate(158369), number),
				StubDesigner.DisableDisk(lights.transitEntity), BeldaLor.Domain.Misc,
				powerSource, lights.GetTransitState, BeldaLor.IndicatorColor.YELLOW);
			new CyvoTor.Indicator(
				ReferenceTable.DisableDisk(text, NetworkConverter.AttachTemplate(158388), number),
				StubDesigner.DisableDisk(lights.extendedEntity), BeldaLor.Domain.Misc, powerSource,
				lights.GetExtendedState, BeldaLor.IndicatorColor.GREEN);
			if (lights.hasFullLight)
			{
				new CyvoTor.Indicator(
					ReferenceTable.DisableDisk(text, NetworkConverter.AttachTemplate(158409), number),
					StubDesigner.DisableDisk(lights.fullEntity), BeldaLor.Domain.Misc, powerSource,
					lights.GetFullExtendedState, BeldaLor.IndicatorColor.GREEN);
			}
		}

		public override void processSlow(double elapsed)
		{
			double num = PathTree.EditClient.SearchDomain(side, slats);
			// The first sample counts as motion because prev is still null. For example, readings
			// of 0.3 then 0.3 give motion true, then false.
			motion = num != prev.GetValueOrDefault() || !prev.HasValue;
			prev = num;
		}

		private sealed class LightStates
		{
			public ObdeTro.GlobalEntityEnum transitEntity;

			public CyvoTor.ISwitch testSwitch;

			public ObdeTro.GlobalEntityEnum extendedEntity;

			public bool hasFullLight;

			public ObdeTro.GlobalEntityEnum fullEntity;

			public FunctionSettings owner;

			public CyvoTor.IndicatorState GetTransitState()
			{
				if (testMode)
				{
					if (transitEntity != WindowHelper.AttachTemplate)
					{
						return CyvoTor.IndicatorState.OFF;
					}

					return CyvoTor.IndicatorState.BRIGHT;
				}

				// Lit while the test switch is at 1 or the position changed on the last slow tick.
				if (testSwitch.getState() != 1 && !owner.motion)
				{
					return CyvoTor.IndicatorState.OFF;
				}

				return CyvoTor.IndicatorState.BRIGHT;
			}

			public CyvoTor.IndicatorState GetExtendedState()
			{
				if (testMode)
				{
					if (extendedEntity != WindowHelper.AttachTemplate)
					{
						return CyvoTor.IndicatorState.OFF;
					}

					return CyvoTor.IndicatorState.BRIGHT;
				}

				if (testSwitch.getState() == 1)
				{
					return CyvoTor.IndicatorState.BRIGHT;
				}

				// Needs a stopped position above 0. With a full light fitted, 0.5 lights this one
				// and exactly 1.0 lights only the full light; without one, 1.0 lights this one. A
				// null prev compares false and leaves it off.
				if (!owner.motion && owner.prev > 0.0 && (owner.prev < 1.0 || !hasFullLight))
				{
					return CyvoTor.IndicatorState.BRIGHT;
				}

				return CyvoTor.IndicatorState.OFF;
			}

			public CyvoTor.IndicatorState GetFullExtendedState()
			{
				if (testMode)
				{
					if (fullEntity != WindowHelper.AttachTemplate)
					{
						return CyvoTor.IndicatorState.OFF;
					}

					return CyvoTor.IndicatorState.BRIGHT;
				}

				// Lit only at exactly 1.0, even while still moving, or while the test switch is at
				// 1.
				if (testSwitch.getState() != 1 && (!owner.prev.HasValue ||
				                                   !(owner.prev == 1.0)))
				{
					return CyvoTor.IndicatorState.OFF;
				}

				return CyvoTor.IndicatorState.BRIGHT;
			}
		}
	}
}
