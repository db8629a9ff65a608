/*
 * Models one aircraft door fault. The constructor records the door's identity, starts it
 * unfaulted, creates a door lamp on panel index 7 whose state comes from GetIndicatorState and
 * which is linked to the DOORS warning group, and then announces an ATA 52 network element warning
 * that the door may not be locked.
 */
using System;
using AlteLin;

internal partial class DoorFault : Element {
        internal string DoorName;
        private Aircraft aircraft;

        private bool isPrimary;
        private ObdeTro.GlobalEntityEnum doorEntity;
        private System.DateTime lastChangeTime;
        private DateTime lastCheckTime;
        private bool faulted;

        public bool IsFaulted { get => faulted; internal set => faulted = value; }
        /// <summary>
        /// SetFaulted writes through the same internal setter that IsFaulted exposes.
        /// </summary>
        public void SetFaulted(bool value) => IsFaulted = value;

        public DoorFault(Aircraft owner, string name, ObdeTro.GlobalEntityEnum entity, bool primary, bool leftSide, string faultName)
        {
            aircraft = owner;
            DoorName = name;
            DisplayName = name;
            isPrimary = primary;
            IsFaulted = false;
            doorEntity = entity;

            new IndicatorLamp($"Door {name}", name, EntityResolver.ToEntityId(entity), ElementCategory.Doors, aircraft.ActiveMode.Panels[7],
                new IndicatorLamp.IndicatorStateGetter(GetIndicatorState),
                (ElementLinkBase)WarningIndicators.GetItem(ZenreVio.warningGroupEnum.DOORS));

            // The side label comes from leftSide, so true gives "Doors left" and false gives
            // "Doors right"; faultName is passed through unchanged as the last argument.
            NotifyAnnotation(new NetworkElement($"{name} door", null, new CyvoTor.ATA(52), "The door may not have been properly locked. Crew should check door status.", $"Doors {(leftSide ? "left" : "right")}", faultName));
        }
}
