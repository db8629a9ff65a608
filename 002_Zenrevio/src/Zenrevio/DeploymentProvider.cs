/*
 * Answers fuel-system queries from the pumps, crossfeed valve and filter-bypass failures it holds.
 * It reports which pump groups deliver pressure and the filter-bypass light states, and it splits
 * a fuel amount across indices 0, 1 and 2 through SaveBookmark. Switch callbacks forward per-side
 * off and changed flags to EditClient.EnableVector. The temperature property reads
 * fuelTemperature, so it is NaN while that element is inactive.
 */
using System.Linq;
using BeldaLor;
using CyvoTor;
using ObdeTro;

namespace ZenreVio
{
	internal sealed class DeploymentProvider : CyvoTor.Subsystem 
	{
		public CyvoTor.Element[] engineFuel;

		private CyvoTor.Element[] fuelLine;

		private CyvoTor.Element[] SparFuel;

		private AssistantTable[] leftPumps;

		private AssistantTable[] centerPumps;

		private AssistantTable[] rightPumps;

		private CyvoTor.Switch crossfeedSwitch;

		private CyvoTor.Valve crossfeedValve;

		private CyvoTor.Element crossFeedPowerSource;

		public CyvoTor.Failure[] filterBypass;

		public CyvoTor.Switch[] cutOffSwitches;

		public BitmapList fuelTemperature;

		[CyvoTor.DebugItem]
		public double temperature
		{
			get
			{
				return fuelTemperature.temperature;
			}
		}
		
		/// <summary>
		/// Index 1 takes all the fuel if center pump 0 has pressure, or center pump 1 with
		/// crossfeed open. Otherwise fuel is divided between index 0 (any left pump) and index 2
		/// (any right pump with crossfeed open), so 100 kg with both gives 50 each. With no pump,
		/// the first of index 0 or 1 holding fuel takes all. False means nothing was assigned.
		/// </summary>
		public bool DeployStub(BeldaLor.Weight fuel)
		{
			PathTree aircraft = PathTree.EditClient;
			int num = 0;
			bool flag = EnableEditor();
			bool flag2 = EditFunction() && EditClient();
			bool flag3 = JoinEditor(0) || (EditClient() && JoinEditor(1));
			if (flag)
			{
				num++;
			}
			if (flag2)
			{
				num++;
			}
			if (flag3)
			{
				aircraft.SaveBookmark(1, fuel);
				return true;
			}
			if (num > 0)
			{
				BeldaLor.Weight weight = Weight.fromKg(fuel.kg / (double)num);
				if (flag)
				{
					aircraft.SaveBookmark(0, weight);
				}
				if (flag2)
				{
					aircraft.SaveBookmark(2, weight);
				}
				return true;
			}
			if (aircraft.ResolveMethod(0).kg > 0.0)
			{
				aircraft.SaveBookmark(0, fuel);
				return true;
			}
			if (aircraft.ResolveMethod(1).kg > 0.0)
			{
				aircraft.SaveBookmark(1, fuel);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Side 0 switch callback: isOff when the new state is 0, changed when the state differs;
		/// crossFuelOutput does the same for side 1.
		/// </summary>
		private void fuelOutput(int oldState, int newState)
		{
			CloseSymbol(0, newState == 0, oldState != newState);
		}

		private void crossFuelOutput(int oldState, int newState)
		{
			CloseSymbol(1, newState == 0, oldState != newState);
		}

		public void CloseSymbol(int side, bool isOff, bool changed)
		{
			PathTree.EditClient.EnableVector(side, isOff, changed);
		}

		public bool[] RemoveTreeNode()
		{
			bool[] array = FileStack.DisableDisk(2);
			array[0] = filterBypass[0].failed;
			array[1] = filterBypass[1].failed;
			return array;
		}
		
		/// <summary>
		/// True when any pump reports pressure; an empty array gives false.
		/// </summary>
		private bool ClearContext(AssistantTable[] pumps)
		{
			return pumps.Any((AssistantTable pump) => pump.CloseView());
		}

		public bool EnableEditor()
		{
			return ClearContext(leftPumps);
		}

		public bool JoinEditor(int index)
		{
			return centerPumps[index].CloseView();
		}

		public bool JoinEditor()
		{
			return ClearContext(centerPumps);
		}

		public bool EditFunction()
		{
			return ClearContext(rightPumps);
		}

		public bool EditClient()
		{
			return crossfeedValve.isOpen;
		}

		/// <summary>
		/// Lit only when the side 0 filter-bypass failure coincides with a left pump delivering
		/// pressure; SaveSymbol does the same for side 1 and right pumps.
		/// </summary>
		private CyvoTor.IndicatorState SearchBuilder()
		{
			if (filterBypass[0].failed && EnableEditor())
			{
				return CyvoTor.IndicatorState.BRIGHT;
			}
			return CyvoTor.IndicatorState.OFF;
		}

		private CyvoTor.IndicatorState SaveSymbol()
		{
			if (filterBypass[1].failed && EditFunction())
			{
				return CyvoTor.IndicatorState.BRIGHT;
			}
			return CyvoTor.IndicatorState.OFF;
		}
	}
}
