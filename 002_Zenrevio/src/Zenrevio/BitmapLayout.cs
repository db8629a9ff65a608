/*
 * Builds menu pages for a unit chosen through a mode menu, and tracks its power and alternate
 * flags each time slice. One static mode menu is built lazily on the first read of BiteIndex. Its
 * last entry opens a terrain page whose RETURN entry points back to it, so the two pages refer to
 * each other. ListSelection builds a per-instance page whose TEST and toolbox subpages get RETURN
 * links back to it, while its own RETURN entry takes the string "TERR" rather than a page object.
 * Each slice, processDemand puts a load of 2 on the power source, and processState refreshes
 * powered and softAlternate for the indicator callbacks and isAlternate.
 */
using BeldaLor;
using GalveVio;

using CyvoTor;


namespace ZenreVio
{
	internal sealed class BitmapLayout : Element
	{
		#region Members

		PathTree aircraft;
		bool powered;
		/// <summary>
		/// Picks the side. In the aircraft queries false maps to index 1 and true to index 0, while
		/// menu titles show 1 for true and 2 for false.
		/// </summary>
		bool left;
		Element powerSource;
		bool alternate;
		/// <summary>
		/// Copied from the display source on every processState and combined with alternate in
		/// isAlternate.
		/// </summary>
		bool softAlternate;
		WindowStack bite;
		DeviceQueue exceedanceIndex;
		static DeviceQueue _BiteIndex;
		#endregion


		#region Initialization

		/// <summary>
		/// Created on the first read and shared by every instance after that.
		/// </summary>
		internal static DeviceQueue BiteIndex
		{
			get
			{
				if (_BiteIndex == null)
				{
					_BiteIndex = CreateModeMenu();
				}
				return _BiteIndex;
			}
		}

		public bool isAlternate
		{
			get { return alternate || softAlternate; }
		}

		private static DeviceQueue CreateModeMenu()
		{

			DeviceQueue cbiteIndex = new DeviceQueue("MODE SEL");
			cbiteIndex.syncObject = "ARC";

			// Entries sit at fixed array positions, and the null slots keep the two RETURN entries
			// at indexes 5 and 11.
			cbiteIndex.namesHandle = new DeviceQueue.DeploymentSite[]
			{
				new DeviceQueue.DeploymentSite("LEFT", "ARCLEFT"),
				new DeviceQueue.DeploymentSite("RIGHT", "ARCRIGHT"),
				new DeviceQueue.DeploymentSite("NAV"),
				new DeviceQueue.DeploymentSite("OFF"),
				null,
				new DeviceQueue.DeploymentSite("RETURN", ToolboxSettings.RemoveTreeNode()),
				null,null,null,null,null,
				new DeviceQueue.DeploymentSite("RETURN",CreateTerrainMenu(cbiteIndex))
			};
			
			return cbiteIndex;
		}

		private static DeviceQueue CreateTerrainMenu(DeviceQueue parent)
		{
			DeviceQueue cbiteIndex = new DeviceQueue("TERR");
			cbiteIndex.syncObject = "     ARC";
			cbiteIndex.parentMessage = new string[1] { "* TERR" };
			cbiteIndex.namesHandle = new DeviceQueue.DeploymentSite[]
			{
				new DeviceQueue.DeploymentSite("AUTO TILT", "-------/ARC-20CR"),
				new DeviceQueue.DeploymentSite("TILT", "------/ARC-20CR"),
				null,null,null,new DeviceQueue.DeploymentSite("RETURN", parent)
			};
			return cbiteIndex;
		}

		internal void ListSelection()
		{
			exceedanceIndex = new DeviceQueue("CAPT BITE/FWD " + (left ? 1 : 2) + " AUX BITE/AFT PUSH DIM");
			exceedanceIndex.syncObject = "     ARC";
			exceedanceIndex.parentMessage = new string[] { "* CAPT BITE/FWD " + (left ? 1 : 2) + " AUX BITE/AFT PUSH DIM" };
			// The TEST page at index 0 and the toolbox page at index 1 are built with this page as
			// their parent, so their RETURN entries lead back here; index 5 holds this page's own
			// RETURN.
			exceedanceIndex.namesHandle = new DeviceQueue.DeploymentSite[]
			{
				new DeviceQueue.DeploymentSite("TEST", TogglePlugin(exceedanceIndex)),
				new DeviceQueue.DeploymentSite("TOOLBXSTRC", InsertToolbox(exceedanceIndex)),
				null,null,null,new DeviceQueue.DeploymentSite("RETURN","TERR")
			};
		}

		internal DeviceQueue TogglePlugin(PackageSettings parent)
		{
			DeviceQueue cbiteIndex = new DeviceQueue(bite.ID + "TERR TEST");
			cbiteIndex.syncObject = "     ARC";
			// Six labels line up with entry slots 0 to 5: the title at 0, TEST at 1 and the return
			// label at 5, each passed through bite.CloseSymbol, with a newline added after the
			// title.
			cbiteIndex.parentMessage = new string[6] { bite.CloseSymbol("* TERR TEST " + (left ? 1 : 2)) + "\n", bite.CloseSymbol("TEST"), null, null, null, bite.CloseSymbol("RETURN ARC->") };
			cbiteIndex.namesHandle = new DeviceQueue.DeploymentSite[]
			{
				null,null,null,null,null,
				new DeviceQueue.DeploymentSite("RETURN", parent)
			};
			return cbiteIndex;
		}

		internal DeviceQueue InsertToolbox(PackageSettings parent)
		{
			DeviceQueue cbiteIndex = new DeviceQueue(bite.ID + "TERR TOOLBOX");
			cbiteIndex.syncObject = "     ARC";
			// Unlike TogglePlugin, the title is not passed through CloseSymbol; RETURN stays at
			// slot 5 and ARM E BAY goes to slot 11.
			cbiteIndex.parentMessage = new string[6] { "* TERR TOOLBOX " + (left ? 1 : 2) + "\n", null, null, null, null, bite.CloseSymbol("RETURN ARC->") };
			cbiteIndex.namesHandle = new DeviceQueue.DeploymentSite[]
			{
				null,null,null,null,null,
				new DeviceQueue.DeploymentSite("RETURN", parent),
				null,null,null,null,null,
				new DeviceQueue.DeploymentSite("ARM E BAY")
			};
			return cbiteIndex;
		}
		#endregion


		#region Processing (Time Slice)

		public override void processDemand()
		{
			powerSource.incDemand(2);
		}

		public override void processState()
		{
			// Powered when AllocateImage reports true for this side or the power source is active;
			// with left false the side index is 1.
			powered = aircraft.AllocateImage(left == false ? 1 : 0) || powerSource.isActive();
			softAlternate = aircraft.misc.displaySource.DetachPciture;
		}

		public bool logDisposed()
		{
			int side = left == false ? 1 : 0;
			// Any one of the four side checks makes this true, and the || chain stops at the first
			// true one, so later calls are skipped.
			return aircraft.CopyRegistry(side) ||
				aircraft.pneumatic.GenerateNetwork(side) ||
				aircraft.AllocateImage(side) ||
				aircraft.CloneAssistant()[side] > 0;
		}

		#endregion


		#region Aircraft State Methods

		private void SetAlternate(bool value)
		{
			alternate = value;
		}
		#endregion


		#region Cockpit Interaction Methods
		/// <summary>
		/// Reads only the alternate flag, so a softAlternate from the display source does not light
		/// this indicator.
		/// </summary>
		private IndicatorState AlternateState()
		{
			if (alternate == false)
				return IndicatorState.OFF;
			return IndicatorState.BRIGHT;
		}

		private IndicatorState PoweredState()
		{
			if (powered == false)
				return IndicatorState.OFF;
			return IndicatorState.BRIGHT;
		}
		#endregion

	}
}
