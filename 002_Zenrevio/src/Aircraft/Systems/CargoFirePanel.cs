/*
 * Builds the cargo fire panel from a forward zone and an aft zone that share one FireTestState. It
 * then adds the test and discharge switches and the detector-fault and discharge lights. Each
 * switch reports changes to, and each light takes its state from, a handler of this class. The
 * switch and light objects are created without keeping a reference on the panel.
 */
using CyvoTor;
using ObdeTro;
using System.Runtime.CompilerServices;

namespace Aircraft_Systems
{
	internal partial class CargoFirePanel : EntityBinding
	{

		private CargoFireZone forwardZone;
		private CargoFireZone aftZone;

		/// <summary>
		/// One instance is passed to both zones, so a test state set through the panel is seen by
		/// forward and aft alike.
		/// </summary>
		private FireTestState testState;
        private bool testPressed;
        [Exposed]
        private bool TestActive { [MethodImpl(MethodImplOptions.NoInlining)]get{return testState.Active;} }

        [Exposed]
        internal bool TestPressed { [MethodImpl(MethodImplOptions.NoInlining)]get{return testPressed;} [MethodImpl(MethodImplOptions.NoInlining)]set{testPressed=value;} }

		internal CargoFirePanel(AircraftBridge bridge) : base("Cargo Fire")
		{
			testState = new FireTestState();

			// The flag is true for the forward zone and false for the aft one. CargoZones must
			// hold at least two entries, taken as index 0 and index 1.
			forwardZone = new CargoFireZone(bridge, true,
			                                 bridge.Systems.CargoZones[0],
			                                 testState);
			aftZone = new CargoFireZone(bridge, false,
			                             bridge.Systems.CargoZones[1],
			                             testState);

			new MultiStateSwitch("Cargo fire test", EntityLookup.Get(GlobalEntityEnum.S_FIRE_CARGO_TEST),
			                     ControlGroups.Fire, new MultiStateSwitch.ChangeCallback(OnTestSwitchChanged),
			                     new[] {"Off", "Pushed"});

			// This light also gets a press-to-test control through WithPressToTest, while the
			// discharge light below gets none.
			new DisarmSwitch("Cargo fire detector fault", "DETECTOR FAULT",
			                 EntityLookup.Get(GlobalEntityEnum.I_FIRE_CARGO_DETECTOR_FAULT),
			                 ControlGroups.Fire,
			                 new DisarmSwitch.DisarmStateHandler(GetDetectorFaultState))
				.WithPressToTest(EntityLookup.Get(GlobalEntityEnum.S_FIRE_CARGO_DETECTOR_FAULT_PTT), false);

			new DisarmSwitch("Cargo fire disch light", EntityLookup.Get(GlobalEntityEnum.I_FIRE_CARGO_DISCH),
			                 ControlGroups.Fire,
			                 new DisarmSwitch.DisarmStateHandler(GetDischargeLightState));
			new MultiStateSwitch("Cargo fire disch", EntityLookup.Get(GlobalEntityEnum.S_FIRE_CARGO_DISCH),
			                     ControlGroups.Fire, new MultiStateSwitch.ChangeCallback(OnDischargeSwitchChanged),
			                     new[] {"Off", "Pushed"});
		}
    }
}
