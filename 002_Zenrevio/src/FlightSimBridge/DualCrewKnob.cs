/*
 * Pairs a captain and a first-officer analog input, each with an optional on/off switch, behind
 * two position selectors that share the same off, optional center-detent and max points. SetValue
 * drives both inputs together, while CurrentValue and Value read only the captain side.
 */
using ObdeTro;
using BeldaLor;
using CyvoTor;

namespace FlightSimBridge
{
	internal class DualCrewKnob
	{
		bool centered = false;
		AnalogPositionSelector captainSelector;
		AnalogPositionSelector foSelector;
		ButtonControl captainSwitch;
		ButtonControl foSwitch;
		AnalogInput captainInput;
		AnalogInput foInput;

		public int CurrentValue { get { return captainSelector.Selection.GetIndex(); } }

		/// <summary>
		/// Input scale: raw readings span 0 to 1024, with the center detent at 512.
		/// </summary>
		double maxInput = 1024, centerInput = 512;

		public DualCrewKnob(string s,
			string offLabel,
			string maxLabel,
			GlobalEntityEnum mainEntity,
			GlobalEntityEnum secondaryEntity,
			GlobalEntityEnum? switchEntity,
			GlobalEntityEnum? foSwitchEntity,
			bool center = true)
		{
			centered = center;

			captainInput = new AnalogInput(s + " captain input",
				Availability.Always,
				EntityLookup.Get(mainEntity), 0, 1024, true, true, null, null);

			foInput = new AnalogInput(s + " F/O input",
				Availability.Always,
				EntityLookup.Get(secondaryEntity), 0, 1024, true, true, null, null);

			// A null switch entity leaves the switch null, which the selector receives as is and
			// which makes the matching Is...Active property false.
			captainSwitch = switchEntity != null ? new ButtonControl(s + " captain switch input",
				EntityLookup.Get(switchEntity.Value),
				Availability.Always,
				"Off", "On") : null;
			foSwitch = foSwitchEntity != null ? new ButtonControl(s + " F/O switch input",
				EntityLookup.Get(foSwitchEntity.Value),
				Availability.Always, "Off", "On") : null;

			captainSelector = new AnalogPositionSelector(s + " captain",
				Availability.Always,
				captainInput, null, captainSwitch);
			foSelector = new AnalogPositionSelector(s + " F/O", Availability.Always, foInput, null, foSwitch);

			var captain = captainSelector;

			captain.AddPoint(new AnalogPositionSelector.RangePoint
			{
				Name = offLabel,
				Value = 0,
			});

			if (center)
			{
				captain.AddPoint(new AnalogPositionSelector.RangePoint
				{
					Name = "Center",
					Value = (int)(centerInput),
					IsDetent = true
				});
			}

			captain.AddPoint(new AnalogPositionSelector.RangePoint
			{
				Name = maxLabel,
				Value = (int)(maxInput),
			});

			var fo = foSelector;

			fo.AddPoint(new AnalogPositionSelector.RangePoint
			{
				Name = offLabel,
				Value = 0,
			});

			if (center)
			{
				fo.AddPoint(new AnalogPositionSelector.RangePoint
				{
					Name = "Center",
					Value = (int)(centerInput),
					IsDetent = true
				});
			}

			fo.AddPoint(new AnalogPositionSelector.RangePoint
			{
				Name = maxLabel,
				Value = (int)(maxInput),
			});


		}

		public bool IsCaptainActive => captainSwitch != null && captainSwitch.IsOn && captainInput.IsActive;
		public bool IsFirstOfficerActive => foSwitch != null && foSwitch.IsOn && foInput.IsActive;
		/// <summary>
		/// &amp;&amp; binds tighter than ||, so this is true when either switch exists and is on.
		/// </summary>
		public bool IsSwitchOn => captainSwitch != null && captainSwitch.IsOn || foSwitch != null && foSwitch.IsOn;

		public void SetValue(double newValue)
		{
			// Both inputs get the same value, truncated toward zero by the int cast, e.g. 700.9
			// becomes 700.
			captainInput.RawValue = (int)newValue;
			foInput.RawValue = (int)newValue;
		}

		public double Value
		{
			get
			{
				// Centered: raw 700 gives 188 and raw 0 gives -512. Uncentered: integer math
				// doubles the raw value, so raw 300 gives 600.
				if (centered)
				{
					return captainInput.RawValue - 512;
				}
				else
				{
					return captainInput.RawValue * 1024 / 512;

				}
			}
		}

	}
}
