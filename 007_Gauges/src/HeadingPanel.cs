/*
 * Drives a NavigationIndicator with heading, two bearing needles and two DME distances.
 * ApplyRemoteData picks this side's EFIS and feeds the bearing interpolators from the nav1/nav2
 * arrays, using a formula chosen by the view's current source. PullInterpolatedValues then writes
 * heading, sources, bearings and DME to the view. Sources are written in PullInterpolatedValues
 * but read in ApplyRemoteData, so a selector change alters the bearing formula one cycle later.
 */
namespace Gauges {
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using BeldaLor;
	using ObdeTro;
	
	class HeadingPanel : CockpitPanelBase
	{
		EFIS efis;
		Boolean isCaptain;
		/// <summary>
		/// These are fed by hand in ApplyRemoteData and are never added to the shared interpolators
		/// list, unlike the heading ones.
		/// </summary>
		Interpolator[] bearingInterpolators=new Interpolator[]
		{
			new Interpolator(90.0, true),
			new Interpolator(90.0, true)
		};
		
		/// <summary>
		/// The captain reads index 0 (heading1 slot 0) and the other side reads index 2 (heading2
		/// slot 0).
		/// </summary>
		Interpolator[] headingInterpolators = new Interpolator[]
		{
			new Interpolator("heading1", 0, 90, true),
			new Interpolator("heading1", 1, 90, true),
			new Interpolator("heading2", 0, 90, true),
			new Interpolator("heading2", 1, 90, true),
		};
		
		public HeadingPanel(Boolean isCaptain)
		{
			this.isCaptain = isCaptain;
			displayControl = new NavigationIndicator(this);
			Initialize();
		}
		
		public HeadingPanel(NavigationIndicator view, Boolean isCaptain)
		{
			this.isCaptain = isCaptain;
			displayControl = view;
			Initialize();
		}
		
		internal NavigationIndicator  View { get {return displayControl as NavigationIndicator ;} }
		
		void Initialize()
		{
			interpolators.AddRange(headingInterpolators);
			Controls.Add(displayControl);
			bearingInterpolators[0].inhibitJump = bearingInterpolators[1].inhibitJump = true;
		}
		
		internal override void ApplyRemoteData(ObdeTro.RemoteData remote, EFIS[] efisArray, RouteData route, TCASData tcas)
		{
			base.ApplyRemoteData(remote, efisArray, route, tcas);
			if(efisArray != null && efisArray.Length == 2)
			{
				// Only a two-element array replaces the EFIS, taking index 0 for the captain and 1
				// otherwise; any other array keeps the previous EFIS, which may be null.
				this.efis = efisArray[isCaptain ? 0 : 1];
			}
			if(remoteData != null)
			{
				Double[] e = remoteData.getDoubleArray("nav1data"), s = remoteData.getDoubleArray("nav2data");
				Boolean[] t = remoteData.getBoolArray("nav1status"), u = remoteData.getBoolArray("nav2status");
				Double v = View.Heading;
				// Source 1 uses e[2] minus 180 (270 gives 90) when status flag 0 is set and flag 2
				// is clear; otherwise it uses heading plus 90 (heading 30 gives 120).
				if(View.Nav1Source == 1)
				{
					if(t != null && t[0] && !t[2])
					{
						bearingInterpolators[0].feed(e[2] - 180.0);
					}
					else bearingInterpolators[0].feed(v + 90);
				}
				else if(View.Nav1Source == 2)
				{
					// Source 2 adds e[3] to the heading, so 45 with a heading of 30 gives 75.
					if(t!=null && t[6])
					{
						bearingInterpolators[0].feed(e[3] + v);
					}
					else bearingInterpolators[0].feed(v + 90);
				}
				if(View.Nav2Source == 1)
				{
					if(u != null && u[0] && !u[2])
					{
						bearingInterpolators[1].feed(s[2] - 180.0);
					}
					else bearingInterpolators[1].feed(v + 90);
				}
				else if(View.Nav2Source == 2)
				{
					if(u!=null && u[6])
					{
						bearingInterpolators[1].feed(s[3] + v);
					}
					else bearingInterpolators[1].feed(v + 90);
				}
			}
		}	
		
		internal override void PullInterpolatedValues()
		{
			// Until ApplyRemoteData has set an EFIS, heading, sources and bearings stay untouched.
			if(efis != null)
			{
				View.Heading = headingInterpolators[isCaptain ? 0 : 2].value;
				View.Nav1Source = efis.efisSelectors[0] == EFIS.EfisSelectorEnum.VOR ? 1 : efis.efisSelectors[0] == EFIS.EfisSelectorEnum.ADF ? 2 : 0;
				View.Nav2Source = efis.efisSelectors[1] == EFIS.EfisSelectorEnum.VOR ? 1 : efis.efisSelectors[1] == EFIS.EfisSelectorEnum.ADF ? 2 : 0;
				View.Nav1Bearing = bearingInterpolators[0].value;
				View.Nav2Bearing = bearingInterpolators[1].value;
			}
			if(remoteData != null)
			{
				Boolean[] e = remoteData.getBoolArray("nav1status"), s = remoteData.getBoolArray("nav2status");
				Double[] t = remoteData.getDoubleArray("nav1data"), u = remoteData.getDoubleArray("nav2data");
				// The distance is null when the status array is missing or flag 1 is clear.
				View.Dme1Distance = e != null && e[1] ? new Double?(t[4]) : null;
				View.Dme2Distance = s != null && s[1] ? new Double?(u[4]) : null;
			}
		}
	}
}
