/// <summary>
/// Panel has basic doors lock logic fitted.
/// </summary>
internal partial class DoorLockPanel {
        /// <summary>
        /// Builds the door lock controls on panel index 2. The lamp and gate callbacks read a
        /// shared DoorLockState object rather than the panel itself.
        /// </summary>
        public DoorLockPanel(Aircraft aircraft) {
            // After the constructor returns, this state stays reachable only through the delegates
            // bound to GetLockFailState and IsFlightDeckLocked.
            var state = new DoorLockState();
            var panel = aircraft.ActiveMode.Panels[2];
            // Bus index 1 of the active mode is stored as the door status source.
            state.DoorStatus = aircraft.ActiveMode.Buses[1];
			// The null is cast to FaultCondition so that the constructor overload taking that
			// parameter type is selected.
			state.LockFailureMessage = new NetworkElement("Cabin door lock failed", null, new CyvoTor.ATA(52), "Door lock failed and does not not lock", "Door Lock", "Fail", (FaultCondition)null);

			// Door lock fail
			new IndicatorLamp("Door lock fail", "LOCK FAIL", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_DOOR_LOCK_FAIL), ElementCategory.Doors, panel,
				new IndicatorLamp.IndicatorStateGetter(state.GetLockFailState)).BindEntity(EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_DOOR_LOCK_FAIL_PTT), false);

			// Auto unlock
			new IndicatorLamp("Door auto unlock", "AUTO UNLOCK", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_DOOR_AUTO_UNLOCK), ElementCategory.Doors, panel, null).BindEntity(EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_DOOR_AUTO_UNLOCK_PTT), false);

			// Flight deck door
			state.FlightDeckDoor = new MultiStateSwitch("Flt Deck door", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_FLIGHT_DEK_DOOR), ElementCategory.Doors, "AUTO", "UNLKD", "DENY");

			// Lock backlit button
			new GateElement("Flightdeck door lock", ElementCategory.Doors, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.B_FLIGHTDECK_DOOR_LOCK), new GateElement.GateStateQuery(state.IsFlightDeckLocked));
        }

        private sealed partial class DoorLockState {
            public NetworkElement LockFailureMessage;
            public Bus DoorStatus;
            /// <summary>
            /// Created with three positions in the order AUTO, UNLKD, DENY.
            /// </summary>
            public MultiStateSwitch FlightDeckDoor;
        }
}
