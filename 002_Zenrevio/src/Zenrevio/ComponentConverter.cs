/*
 * Owns the standby power switch and two units named DEU 1 and DEU 2. The first runs on the DC
 * standby bus and the second on DC bus 1, and both use the hot battery bus as holdup. CloseDisk
 * and BatchBuildStub combine the switch position with which units are On to give yes/no answers,
 * and DetachPciture reports whether either unit has failed.
 */
using System.Linq;

using BeldaLor;
using ObdeTro;
using GalveVio;

using CyvoTor;

namespace ZenreVio
{
	internal sealed class ComponentConverter
	{
		#region Members

		public ResourceOptions[] parentVersion;

		private CyvoTor.ISwitch powerSwitch;

		private PathTree aircraft;
		#endregion


		#region Initialization

		public ComponentConverter(PathTree parentAircraft)
		{
			aircraft = parentAircraft;
			
			// init switch
			powerSwitch = new CyvoTor.Switch("Standby POWER", GlobalEntityEnum.STBY_POWER,
				BeldaLor.Domain.Misc, new string[] { "AUTO", "BAT", "OFF" });
			
			parentVersion = new ResourceOptions[]
			{
				new ResourceOptions(parentAircraft.electrical.DCStandbyBus, parentAircraft.electrical.hotBatteryBus, powerSwitch, 0),
				new ResourceOptions(parentAircraft.electrical.DCBus[1], parentAircraft.electrical.hotBatteryBus, powerSwitch, 1)
			};
		}

		internal bool DetachPciture
		{ get { return parentVersion.Any(adirs => adirs.failed); } }
		#endregion


		#region CockPit Interaction Methods

		public bool CloseDisk()
		{
			// Switch state 1 uses unit 1 alone and BRIGHT uses unit 2 alone; otherwise the result
			// is true when either unit is On.
			if (powerSwitch.getState() == 1)
				return parentVersion[0].ReduceServer();
			else if (powerSwitch.getState() == (int)IndicatorState.BRIGHT)
				return parentVersion[1].ReduceServer();
			else if (parentVersion[0].ReduceServer() == false)
				return parentVersion[1].ReduceServer();
			return true;
		}
		#endregion


		#region Processing

		public bool BatchBuildStub()
		{
			if (aircraft.onGround)
			{
				// On the ground, if AllocateImage is false for either side, the answer is decided
				// here: true when a unit has failed or the switch is not OFF.
				if (!aircraft.AllocateImage(0) || !aircraft.AllocateImage(1))
					return parentVersion[0].failed || parentVersion[1].failed ||
						powerSwitch.getState() != (int)IndicatorState.OFF;
			}
			// With the switch OFF and unit 1 On, the result is true only when unit 2 is not On, so
			// both On gives false.
			if (powerSwitch.getState() == (int)IndicatorState.OFF && parentVersion[0].ReduceServer())
				return !parentVersion[1].ReduceServer();
			return true;
		}
		#endregion


	}
}
