/*
 * Turns the engines' N1 indication on or off on each update, and arms a bird-strike alarm. Update
 * rebuilds a list of toggles from the per-engine options, the fixed failure toggles and the start
 * switches. The indication is on only while every toggle reports satisfied. Its state lives in
 * n1IndicationOn and is pushed to the shared Context only when it changes.
 */
using System;
using System.Collections.Generic;

namespace AircraftSystems
{
	internal partial class EngineFailures : AircraftSystem
	{
		public EngineFailures(AircraftAdapter v) : base("Engines")
		{
			// Two fixed toggles built with opposite flags on the same adapter; Update adds them as
			// they are, with no per-update evaluation.
			this.FailureToggles = new FailureToggle[]
			{
				new FailureToggle(true, v), 
				new FailureToggle(false, v)
			};
			// One option per engine index, 0 and 1, each turned into a fresh toggle by Evaluate on
			// every Update.
			this.EngineOptions = new EngineFailureOption[]
			{
				new EngineFailureOption(v, 0), 
				new EngineFailureOption(v, 1)
			};
			this.StartSwitches = new EngineStartSwitch[]
			{
				new EngineStartSwitch(true), 
				new EngineStartSwitch(false)
			};
			AlarmMessage birdStrike = new AlarmMessage("Bird Strike", null, new FailureCode(new short[]
			{
				70
			}), "A bird strike is set to occur", "Bird Strike", "General", Array.Empty<RandomKind>());
			// The handler hands RunBirdStrikeAsync to the adapter's scheduler rather than running
			// it inside the event; the lambda captures this same birdStrike message.
			birdStrike.Triggered += delegate
			{
				v.Scheduler.Schedule(() => false, () => this.RunBirdStrikeAsync(v, birdStrike));
			};
		}

		public override void Update(double v)
		{
			// The list is rebuilt on every call; with the arrays as built in the constructor it
			// holds six entries.
			List<FailureToggle> toggles = new List<FailureToggle>();
			foreach (EngineFailureOption option in this.EngineOptions)
			{
				FailureToggle item = option.Evaluate(v);
				toggles.Add(item);
			}
			foreach (FailureToggle toggle in this.FailureToggles)
			{
				toggles.Add(toggle);
			}
			foreach (EngineStartSwitch startSwitch in this.StartSwitches)
			{
				toggles.Add(startSwitch.Evaluate(v));
			}
			// A single unsatisfied entry turns the indication off.
			bool flag = toggles.TrueForAll((FailureToggle entry) => entry.IsSatisfied());
			// The setter runs only on a transition. Because n1IndicationOn starts false, nothing
			// is written to Context until the first update where all entries are satisfied.
			if (flag && !this.n1IndicationOn)
			{
				this.N1Indication = true;
			}
			else if (!flag && this.n1IndicationOn)
			{
				this.N1Indication = false;
			}
		}

		private bool N1Indication
		{
			set
			{
				this.n1IndicationOn = value;
				// bool.ToString gives "True" or "False".
				this.Context.SetValue("Aircraft.Systems.Engines.N1Indication.On", this.n1IndicationOn.ToString());
			}
		}

		internal EngineFailureOption[] EngineOptions;

		internal FailureToggle[] FailureToggles;

		internal EngineStartSwitch[] StartSwitches;

		private bool n1IndicationOn;
	}
}
