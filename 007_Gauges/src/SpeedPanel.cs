/*
 * Drives a SpeedGauge from interpolated and raw remote data. Initialize registers the IAS, mcp,
 * maxSpeed and speedLimits interpolators in the shared list. PullInterpolatedValues reads their
 * values, clamps airspeed, and copies the speed, vspeeds, v2 and flap-speed arrays straight from
 * remoteData.
 */
namespace Gauges
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using BeldaLor;
	using ObdeTro;
	
	class SpeedPanel : CockpitPanelBase
	{
		Boolean isCaptain;
		Interpolator iasInterpolator;
		
		Interpolator[] mcpInterpolators = new Interpolator[]
		{
			new Interpolator("mcp", 0, 100, false),
			new Interpolator("mcp", 1, 1000, false),
			new Interpolator("mcp", 2, 100, true),
			new Interpolator("mcp", 3, 1000, false),
		};
		
		Interpolator[] speedLimitInterpolators = new Interpolator[]
		{
			new Interpolator("speedLimits", 0, 30, false),
			new Interpolator("speedLimits", 1, 30, false),
		};
		
		Interpolator[] maxSpeedInterpolators = new Interpolator[]
		{
			new Interpolator("maxSpeed", 0, 100, false),
			new Interpolator("maxSpeed", 1, 100, false),
		};
		
		public SpeedPanel(Boolean isCaptain)
		{
			this.isCaptain = isCaptain;
			displayControl = new SpeedGauge(this);
			Initialize();
		}
		
		internal SpeedPanel(Boolean isCaptain, SpeedGauge view)
		{
			this.isCaptain = isCaptain;
			displayControl = view;
			Initialize();
		}
		
		internal SpeedGauge View { get {return displayControl as SpeedGauge ;} }
		
		void Initialize()
		{
			// This is built here rather than in a field initializer because its index depends on
			// isCaptain, which is set only after initializers run: 0 for the captain, 1 otherwise.
			iasInterpolator = new Interpolator("iasData", isCaptain ? 0 : 1, 100, false);
			Controls.Add(displayControl);
			interpolators.Add(iasInterpolator);
			interpolators.AddRange(mcpInterpolators);
			interpolators.AddRange(maxSpeedInterpolators);
			interpolators.AddRange(speedLimitInterpolators);
		}
		
		internal override void PullInterpolatedValues()
		{
			Double v = iasInterpolator.value;
			// Clamps to the range 0 to 500, so 520 shows as 500 and -3 shows as 0.
			if(v < 0)
			{
				v = 0;
			}
			else if(v > 500)
			{
				v = 500;
			}
			
			View.CurrentValue = v;
			View.BugAngle = mcpInterpolators[0].value;
			
			View.RangeMinimum = speedLimitInterpolators[0].value;
			// The arc is shown only while the lower limit is available.
			View.ShowRangeArc = speedLimitInterpolators[0].isAvailable;
			View.RangeMaximum = speedLimitInterpolators[1].value;
			if(remoteData != null)
			{
				Double[] s = remoteData.getDoubleArray("speed");
				View.SecondaryValue = s[3];
				View.SpeedReferences = remoteData.getDoubleArray("vspeeds");
				Double[] t = remoteData.getDoubleArray("v2");
				// Without a v2 array the marker falls back to 0.
				View.MarkerValue = t == null ? 0.0 : t[0];
				
				View.SetLabels(remoteData.getDoubleArray("flapSpeed"));
				Double[] u = remoteData.getDoubleArray("maxSpeed");
				// A raw zero forces 0 at once, so u[1]=0 gives CautionSpeed 0 even while the
				// interpolator is still easing down.
				View.CautionSpeed = u[1] == 0.0 ? 0.0 : maxSpeedInterpolators[1].value;
				View.BugSpeed = u[0] == 0.0 ? 0.0 : maxSpeedInterpolators[0].value;
			}
		}
	}

}
