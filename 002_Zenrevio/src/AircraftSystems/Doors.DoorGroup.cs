/*
 * Groups twelve doors into one device named Doors. Each door's open flag is exposed as a control
 * property registered under the "doors." prefix, and the set can be written out as XML elements.
 * Update walks the doors in array order, and each door publishes its state, sets its door position
 * and runs its alarm timing before the next starts. The named properties reach doors by fixed
 * index, so they depend on the order in which the constructor builds the array. Construction also
 * creates the door alert annunciators and switch.
 */
using ZenreVio;
using ObdeTro;
using System.Collections.Generic;
using System.Xml.Linq;

namespace AircraftSystems
{
    class DoorGroup : DeviceBase
    {
        /// <summary>
        /// Assigned once in the constructor; the properties below reference indices 0 to 11
        /// directly.
        /// </summary>
        DoorEntity[] doors;
        public IEnumerable<DoorEntity> Doors => doors;

        public IEnumerable<XElement> ToXml()
        {
            // Lazy: elements are produced only as the caller enumerates, one per door, carrying
            // its name and current open flag.
            foreach (DoorEntity door in doors)
            {
                yield return new XElement("door",
                        new XAttribute("name", door.Name),
                        new XAttribute("open", door.IsOpen)
                        );
            }
        }

        public void Open()
        {
        }

        public void Update()
        {
            foreach (DoorEntity t in Doors)
            {
                // Each door finishes all three steps before the next begins; a door whose entity
                // is missing from Lock's switch is still published and timed.
                t.Evaluate();
                t.Lock();
                t.Unlock();
            }
        }

        /// <summary>
        /// The setter writes IsOpen on doors[0] directly and touches neither state publishing nor
        /// alarm timing; the other door properties work the same way.
        /// </summary>
        [ControlProperty("equip", "Equipment door")]
        public bool EquipmentDoor
        {
            get => doors[0].IsOpen;
            set => doors[0].IsOpen = value;
        }

        [ControlProperty("fwd_entry", "Forward entry door")]
        public bool ForwardEntryDoor
        {
            get => doors[1].IsOpen;
            set => doors[1].IsOpen = value;
        }

        [ControlProperty("left_fwd_overwing", "Left forward overwing door")]
        public bool LeftForwardOverwingDoor
        {
            get => doors[2].IsOpen;
            set => doors[2].IsOpen = value;
        }

        [ControlProperty("left_aft_overwing", "Left aft overwing door")]
        public bool LeftAftOverwingDoor
        {
            get => doors[3].IsOpen;
            set => doors[3].IsOpen = value;
        }

        [ControlProperty("aft_entry", "Aft entry door")]
        public bool AftEntryDoor
        {
            get => doors[4].IsOpen;
            set => doors[4].IsOpen = value;
        }

        [ControlProperty("fwd_service", "Forward service door")]
        public bool ForwardServiceDoor
        {
            get => doors[5].IsOpen;
            set => doors[5].IsOpen = value;
        }

        [ControlProperty("right_fwd_overwing", "Right forward overwing door")]
        public bool RightForwardOverwingDoor
        {
            get => doors[6].IsOpen;
            set => doors[6].IsOpen = value;
        }

        [ControlProperty("right_aft_overwing", "Right aft overwing door")]
        public bool RightAftOverwingDoor
        {
            get => doors[7].IsOpen;
            set => doors[7].IsOpen = value;
        }

        [ControlProperty("aft_service", "Aft service door")]
        public bool AftServiceDoor
        {
            get => doors[8].IsOpen;
            set => doors[8].IsOpen = value;
        }

        [ControlProperty("fwd_cargo", "Forward cargo")]
        public bool ForwardCargoDoor
        {
            get => doors[9].IsOpen;
            set => doors[9].IsOpen = value;
        }

        [ControlProperty("aft_cargo", "Aft cargo")]
        public bool AftCargoDoor
        {
            get => doors[10].IsOpen;
            set => doors[10].IsOpen = value;
        }

        [ControlProperty("airstairs", "Air Stairs")]
        public bool AirStairsDoor
        {
            get => doors[11].IsOpen;
            set => doors[11].IsOpen = value;
        }


        public DoorGroup(AircraftAdapter adapter) : base("Doors")
        {
            ControlPropertyAttribute.Register("doors.", this);

            // Array order defines the indices used by the properties above; the arguments are
            // adapter, name, entity, monitored, leftSide and location. For example, Fwd Service
            // sits at index 5 with monitored true and leftSide false, so its alarm message is
            // grouped under "Doors right".
            doors = new DoorEntity[]{
                new DoorEntity(adapter, "Equip", GlobalEntityEnum.I_OH_DOOR_EQUIP, false, true, "Equip")
                ,new DoorEntity(adapter, "Fwd entry", GlobalEntityEnum.I_OH_DOOR_FWD_ENTRY, true, true, "Fwd entry")
                ,new DoorEntity(adapter, "Left Fwd Overwing", GlobalEntityEnum.I_OH_DOOR_LEFT_FWD_OVERWING, false, true, "Fwd Overwing")
                ,new DoorEntity(adapter, "Left Aft Overwing", GlobalEntityEnum.I_OH_DOOR_LEFT_AFT_OVERWING, false, true, "Aft Overwing")
                ,new DoorEntity(adapter, "Aft Entry", GlobalEntityEnum.I_OH_DOOR_AFT_ENTRY, false, true, "Aft Entry")
                ,new DoorEntity(adapter, "Fwd Service", GlobalEntityEnum.I_OH_DOOR_FWD_SERVICE, true, false, "Fwd Service")
                ,new DoorEntity(adapter, "Right Fwd Overwing", GlobalEntityEnum.I_OH_DOOR_RIGHT_FWD_OVERWING, false, false, "Fwd Overwing")
                ,new DoorEntity(adapter, "Right Aft Overwing", GlobalEntityEnum.I_OH_DOOR_RIGHT_AFT_OVERWING, false, false, "Aft Overwing")
                ,new DoorEntity(adapter, "Aft Service", GlobalEntityEnum.I_OH_DOOR_AFT_SERVICE, true, false, "Aft Service")
                ,new DoorEntity(adapter, "Fwd Cargo", GlobalEntityEnum.I_OH_DOOR_FWD_CARGO, true, false, "Fwd Cargo")
                ,new DoorEntity(adapter, "Aft Cargo", GlobalEntityEnum.I_OH_DOOR_AFT_CARGO, true, false, "Aft Cargo")
                ,new DoorEntity(adapter, "Air Stairs", GlobalEntityEnum.I_OH_DOOR_AIRSTAIRS, true, true, "Air Stairs")
            };

            // The DoorAlerts object is not stored; all of its work happens inside its constructor.
            new DoorAlerts();
        }
    }
}
