/*
 * Keeps a door subsystem made of twelve boolean flags and a matching array of twelve DoorEntity
 * objects. The flags are published through ElementRegistry attributes, and the DoorEntity objects
 * are built from the aircraft model. The constructor registers the instance under the "doors."
 * prefix, fills the array in the same order the flags are declared, and constructs a DoorOutputs
 * for the same model. ToXElements turns the array into XML lazily, Update marks every door changed
 * and raises every flag, and Reset lowers every flag. Nothing here ties a flag to its DoorEntity;
 * within this class only Update and Reset write the flags, and always all twelve at once.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using ObdeTro;

namespace AircraftSystems
{
    class DoorSystem : Subsystem
    {
        #region exposed

        /// <summary>
        /// Like every flag below, this is a plain auto-property: the attribute supplies a short key
        /// and a label, and the value only changes here through Update (all true) or Reset (all
        /// false).
        /// </summary>
        [ElementRegistry("equip", "Equipment door")]
        public bool EquipmentDoor
        {
            get;
            set;
        }

        [ElementRegistry("fwd_entry", "Forward entry door")]
        public bool ForwardEntryDoor
        {
            get;
            set;
        }

        [ElementRegistry("left_fwd_overwing", "Left forward overwing door")]
        public bool LeftForwardOverwingDoor
        {
            get;
            set;
        }

        [ElementRegistry("left_aft_overwing", "Left aft overwing door")]
        public bool LeftAftOverwingDoor
        {
            get;
            set;
        }

        [ElementRegistry("aft_entry", "Aft entry door")]
        public bool AftEntryDoor
        {
            get;
            set;
        }

        [ElementRegistry("fwd_service", "Forward service door")]
        public bool ForwardServiceDoor
        {
            get;
            set;
        }

        [ElementRegistry("right_fwd_overwing", "Right forward overwing door")]
        public bool RightForwardOverwingDoor
        {
            get;
            set;
        }

        [ElementRegistry("right_aft_overwing", "Right aft overwing door")]
        public bool RightAftOverwingDoor
        {
            get;
            set;
        }

        [ElementRegistry("aft_service", "Aft service door")]
        public bool AftServiceDoor
        {
            get;
            set;
        }

        [ElementRegistry("fwd_cargo", "Forward cargo")]
        public bool ForwardCargoDoor
        {
            get;
            set;
        }

        [ElementRegistry("aft_cargo", "Aft cargo")]
        public bool AftCargoDoor
        {
            get;
            set;
        }

        [ElementRegistry("airstairs", "Air Stairs")]
        public bool AirStairsDoor
        {
            get;
            set;
        }

        #endregion exposed

        public DoorSystem(AircraftModel aa) : base("Doors")
        {
            // Registers this instance under the "doors." prefix; the attribute keys above, such as
            // "equip", are written without that prefix.
            ElementRegistry.Register("doors.", this);

            // Entries follow the declaration order of the flags, from Equip to Air Stairs, and
            // ToXElements emits them in this order. The final string drops the Left/Right side, so
            // "Fwd Overwing" and "Aft Overwing" each appear twice; only the second string keeps
            // those doors distinct.
            doors = new[] {
                new DoorEntity(aa, "Equip", GlobalEntityEnum.I_OH_DOOR_EQUIP, false, true, "Equip"),
                new DoorEntity(aa, "Fwd entry", GlobalEntityEnum.I_OH_DOOR_FWD_ENTRY, true, true, "Fwd entry"),
                new DoorEntity(aa, "Left Fwd Overwing", GlobalEntityEnum.I_OH_DOOR_LEFT_FWD_OVERWING, false, true, "Fwd Overwing"),
                new DoorEntity(aa, "Left Aft Overwing", GlobalEntityEnum.I_OH_DOOR_LEFT_AFT_OVERWING, false, true, "Aft Overwing"),
                new DoorEntity(aa, "Aft Entry", GlobalEntityEnum.I_OH_DOOR_AFT_ENTRY, false, true, "Aft Entry"),
                new DoorEntity(aa, "Fwd Service", GlobalEntityEnum.I_OH_DOOR_FWD_SERVICE, true, false, "Fwd Service"),
                new DoorEntity(aa, "Right Fwd Overwing", GlobalEntityEnum.I_OH_DOOR_RIGHT_FWD_OVERWING, false, false, "Fwd Overwing"),
                new DoorEntity(aa, "Right Aft Overwing", GlobalEntityEnum.I_OH_DOOR_RIGHT_AFT_OVERWING, false, false, "Aft Overwing"),
                new DoorEntity(aa, "Aft Service", GlobalEntityEnum.I_OH_DOOR_AFT_SERVICE, true, false, "Aft Service"),
                new DoorEntity(aa, "Fwd Cargo", GlobalEntityEnum.I_OH_DOOR_FWD_CARGO, true, false, "Fwd Cargo"),
                new DoorEntity(aa, "Aft Cargo", GlobalEntityEnum.I_OH_DOOR_AFT_CARGO, true, false, "Aft Cargo"),
                new DoorEntity(aa, "Air Stairs", GlobalEntityEnum.I_OH_DOOR_AIRSTAIRS, true, true, "Air Stairs"),
            };

            // Built with the same model but not stored in any field of this class.
            new DoorOutputs(aa);
        }

        public IEnumerable<DoorEntity> Doors { get { return doors; } }

        /// <summary>
        /// This is an iterator, so nothing is read until the result is enumerated, and every
        /// enumeration calls GetDoorData again on the current doors.
        /// </summary>
        public IEnumerable<XElement> ToXElements()
        {
            foreach (var component in Doors)
            {
                // When HasDoorData is false the child is null, which LINQ to XML ignores, leaving
                // an empty component element. Otherwise the child is named aft2_entry_door_data
                // only when Name is exactly "forward" (case-sensitive), and fwd_entry_door_data
                // for any other name.
                yield return new XElement("component", new XAttribute("name", component.Name), component.HasDoorData ? new XElement("forward".Equals(component.Name) ? "aft2_entry_door_data" : "fwd_entry_door_data", component.GetDoorData()) : null);
            }
        }

        /// <summary>
        /// Sets Changed on each DoorEntity and then raises all twelve flags in one chained
        /// assignment; Reset lowers the same flags but leaves the doors' Changed markers untouched.
        /// </summary>
        public void Update()
        {
            foreach (var component in Doors)
            {
                component.Changed = true;
            }

            ForwardServiceDoor = AftServiceDoor = LeftForwardOverwingDoor = LeftAftOverwingDoor = AftEntryDoor = RightForwardOverwingDoor = RightAftOverwingDoor = AftCargoDoor = ForwardEntryDoor = AirStairsDoor = EquipmentDoor = ForwardCargoDoor = true;
        }

        public void Reset()
        {
            ForwardServiceDoor = false;
            AftServiceDoor = false;
            LeftForwardOverwingDoor = false;
            LeftAftOverwingDoor = false;
            AftEntryDoor = false;
            RightForwardOverwingDoor = false;
            RightAftOverwingDoor = false;
            AftCargoDoor = false;
            ForwardEntryDoor = false;
            AirStairsDoor = false;
            EquipmentDoor = false;
            ForwardCargoDoor = false;
        }

        #region privates

        private DoorEntity[] doors;

        #endregion privates
    }
}
