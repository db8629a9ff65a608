using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ObdeTro;

namespace Dispatch
{
    /// <summary>
    /// A single door whose open flag drives an overhead indicator, and which carries a failure
    /// entry whose section depends on the aircraft side it is on.
    /// </summary>
    class DoorUnit : IPanelHost
    {
        /// <summary>
        /// Holds the same text as the inherited Name, since both are set from the constructor's
        /// second argument.
        /// </summary>
        internal string DisplayName;
        PilotInputBridge bridge;
        bool opensFully;
        GlobalEntityEnum entity;
        DateTime lastChange;
        DateTime nextStep;

        public bool IsOpen { get; internal set; }

        /// <summary>
        /// The indicator's state getter reads IsOpen, so the light follows whatever value is set
        /// here.
        /// </summary>
        public void SetOpenState(bool v)
        {
            IsOpen = v;
        }

        /// <summary>
        /// Arguments in order are the bridge, display name, indicator entity, opens-fully flag,
        /// side flag (true means left) and the label passed as the failure's last field.
        /// </summary>
        public DoorUnit(PilotInputBridge v, string w, GlobalEntityEnum x, bool y, bool z, string aa)
        {
            bridge = v;
            DisplayName = w;
            Name = w;
            opensFully = y;
            IsOpen = false;
            entity = x;

            {
                // The indicator goes on the panel at index 7 and is tied to the DOORS warning
                // group. Its state comes from GetIndicatorState rather than from a stored value.
                ColoredIndicator indicator = new ColoredIndicator("Door " + w, w, EntityIds.Resolve(x), Categories.Doors, v.AirData.Panels[7], new ColoredIndicator.StateGetter(GetIndicatorState), (IEventSource)WarningGroupRegistry.GetGroup(ZenreVio.warningGroupEnum.DOORS));
                // The failure uses alarm code 52, and its section is "Doors left" when the side
                // flag is true, otherwise "Doors right". The title is the name plus " door", so
                // "Aft Cargo" gives "Aft Cargo door".
                AddFailure(new LookupResult(w + " door", null, new AlarmCodeSet(new short[] { 52 }), "The door may not have been properly locked. Crew should check door status.", "Doors " + (z ? "left" : "right"), aa));

            }
        }



        public override void Initialize()
        {

        }

        public void Activate()
        {

        }

        public void Deactivate()
        {

        }

        /// <summary>
        /// An open door lights the indicator with the default On level, and a closed one gives Off.
        /// </summary>
        CyvoTor.IndicatorState GetIndicatorState()
        {
            return IsOpen ? IndicatorLevels.Default.On : IndicatorLevels.Default.Off;
        }
    }

    /// <summary>
    /// Builds the flight deck door controls on the panel at index 2: a lock-fail light, an
    /// auto-unlock light, a three-position door switch and a lock gate.
    /// </summary>
    class FlightDeckDoorLock
    {
        public FlightDeckDoorLock(PilotInputBridge b)
        {
            var cockpitGroup = b.AirData.Panels[2];

            var door = b.AirData.LockSensors[1];


            // The LOCK FAIL light and the lock gate both read this one failure object, so its
            // state reaches both.
            var lockFailAlarm = new LookupResult("Cabin door lock failed", null, new AlarmCodeSet(new short[] { 52 }), "Door lock failed and does not not lock", "Door Lock", "Fail", new Sequencing[1]);
            {
                // The light's state comes straight from the failure's Indicator, and a
                // press-to-test switch is attached to it.
                new ColoredIndicator("Door lock fail", "LOCK FAIL", EntityIds.Resolve(GlobalEntityEnum.I_DOOR_LOCK_FAIL), Categories.Doors, cockpitGroup, new ColoredIndicator.StateGetter( () => lockFailAlarm.Indicator)).SetTestSwitch(EntityIds.Resolve(GlobalEntityEnum.S_DOOR_LOCK_FAIL_PTT), false);
            }
            {
                // No state getter is passed, so in this code only the attached test switch is
                // wired to this light.
                new ColoredIndicator("Door auto unlock", "AUTO UNLOCK", EntityIds.Resolve(GlobalEntityEnum.I_DOOR_AUTO_UNLOCK), Categories.Doors, cockpitGroup, null).SetTestSwitch(EntityIds.Resolve(GlobalEntityEnum.S_DOOR_AUTO_UNLOCK_PTT), false);
            }
            {

                // The switch positions are, in order, AUTO, UNLKD and DENY.
                var fwdTarget = new DiscreteInput("Flt Deck door", EntityIds.Resolve(GlobalEntityEnum.S_FLIGHT_DEK_DOOR), Categories.Doors, new string[] { "AUTO", "UNLKD", "DENY" });
                // The lambda reads IsActive each time the gate checks its condition, so the gate
                // sees the failure's current state rather than its state at construction.
                WiperGate lockGate = new WiperGate("Flightdeck door lock", Categories.Doors, EntityIds.Resolve(GlobalEntityEnum.B_FLIGHTDECK_DOOR_LOCK), new WiperGate.FlightDeckLockCondition(() => lockFailAlarm.IsActive));
            }

        }
    }
    /// <summary>
    /// Holds the door list, exposes it as an enumerable, and builds the flight deck lock alongside
    /// it.
    /// </summary>
    class DoorSystem : ZentenorDataSource
    {
        DoorUnit[] doors;
        public IEnumerable<DoorUnit> DoorUnits => doors;


        /// <summary>
        /// Lazily yields 11 Variable elements named by one-based index, each with DatabaseID 0 and
        /// an empty Xpndr. For example, i = 0 gives "I_OH_DOOR 1" and i = 10 gives "I_OH_DOOR 11".
        /// </summary>
        public IEnumerable<XElement> ToXml()
        {
            for (int i = 0; i < 11; i++)
                yield return XElement.Parse("<Variable Name=\"I_OH_DOOR " + (i + 1) + "\" DatabaseID=\"0\" Xpndr=\"\" />");
        }

        public void Refresh()
        {
        }

        public void Reset()
        {

        }


        [ConfigOption("equip", "Equipment door")]
        public bool EquipmentDoor { get; set; }

        [ConfigOption("fwd_entry", "Forward entry door")]
        public bool ForwardEntryDoor { get; set; }

        [ConfigOption("left_fwd_overwing", "Left forward overwing door")]
        public bool LeftForwardOverwingDoor { get; set; }

        [ConfigOption("left_aft_overwing", "Left aft overwing door")]
        public bool LeftAftOverwingDoor { get; set; }

        [ConfigOption("aft_entry", "Aft entry door")]
        public bool AftEntryDoor { get; set; }

        [ConfigOption("fwd_service", "Forward service door")]
        public bool ForwardServiceDoor { get; set; }

        [ConfigOption("right_fwd_overwing", "Right forward overwing door")]
        public bool RightForwardOverwingDoor { get; set; }

        [ConfigOption("right_aft_overwing", "Right aft overwing door")]
        public bool RightAftOverwingDoor { get; set; }

        [ConfigOption("aft_service", "Aft service door")]
        public bool AftServiceDoor { get; set; }

        [ConfigOption("fwd_cargo", "Forward cargo")]
        public bool ForwardCargoDoor { get; set; }

        [ConfigOption("aft_cargo", "Aft cargo")]
        public bool AftCargoDoor { get; set; }

        [ConfigOption("airstairs", "Air Stairs")]
        public bool AirStairsDoor { get; set; }


        public DoorSystem(PilotInputBridge aa) : base("Doors")
        {
            // Registers this instance's ConfigOption properties under the "doors." prefix.
            ConfigOption.Register("doors.", this);

            // This order fixes the order in which DoorUnits enumerates. Overwing doors on both
            // sides share the labels "Fwd Overwing" and "Aft Overwing", so only the side flag
            // tells them apart.
            doors = new DoorUnit[]
            {
                new DoorUnit(aa,"Equip",GlobalEntityEnum.I_OH_DOOR_EQUIP,false,true,"Equip"),

                new DoorUnit(aa,"Fwd entry",GlobalEntityEnum.I_OH_DOOR_FWD_ENTRY,true,true,"Fwd entry"),
                new DoorUnit(aa,"Left Fwd Overwing",GlobalEntityEnum.I_OH_DOOR_LEFT_FWD_OVERWING,false,true,"Fwd Overwing"),
                new DoorUnit(aa,"Left Aft Overwing",GlobalEntityEnum.I_OH_DOOR_LEFT_AFT_OVERWING,false,true,"Aft Overwing"),
                new DoorUnit(aa,"Aft Entry",GlobalEntityEnum.I_OH_DOOR_AFT_ENTRY,false,true,"Aft Entry"),
                new DoorUnit(aa,"Fwd Service",GlobalEntityEnum.I_OH_DOOR_FWD_SERVICE,true,false,"Fwd Service"),
                new DoorUnit(aa,"Right Fwd Overwing",GlobalEntityEnum.I_OH_DOOR_RIGHT_FWD_OVERWING,false,false,"Fwd Overwing"),
                new DoorUnit(aa,"Right Aft Overwing",GlobalEntityEnum.I_OH_DOOR_RIGHT_AFT_OVERWING,false,false,"Aft Overwing"),
                new DoorUnit(aa,"Aft Service",GlobalEntityEnum.I_OH_DOOR_AFT_SERVICE,true,false,"Aft Service"),
                new DoorUnit(aa,"Fwd Cargo",GlobalEntityEnum.I_OH_DOOR_FWD_CARGO,true,false,"Fwd Cargo"),
                new DoorUnit(aa,"Aft Cargo",GlobalEntityEnum.I_OH_DOOR_AFT_CARGO,true,false,"Aft Cargo"),

                new DoorUnit(aa,"Air Stairs",GlobalEntityEnum.I_OH_DOOR_AIRSTAIRS,true,true,"Air Stairs"),
            };

            // The lock controls are built once per door system, and the instance is not kept.
            new FlightDeckDoorLock(aa);
        }
    }
}
