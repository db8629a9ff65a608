/*
 * Models a left or right wiper control as a four-position overhead switch (Park, Int, Low, High)
 * plus one gate element for each non-park position. Each switch and gate is bound to an entity id
 * for its own side. The gates query this wiper through IsIntGate, IsLowGate and IsHighGate, which
 * check levels 1 to 3, matching the switch's state indices. Switch changes are handled by
 * OnStateChanged.
 */
using AlteLin;
namespace Cockpit
{
    public partial class Wiper : Element
    {
        private MultiStateSwitch wiperSwitch;
        private Element modeElement;
        private GateElement.GateStateQuery gateQuery;
        private Aircraft aircraft;
        private bool isLeft, flag;

        private int Position => wiperSwitch.GetId();

        private bool IsElementEnabled => modeElement.IsEnabled();

        internal Wiper(Aircraft aircraft, bool isLeft) : base("Wiper " + (isLeft ? "left" : "right"))
        {
            this.aircraft = aircraft;
            this.isLeft = isLeft;
            // Captures the first element of the mode that is active at construction time.
            // IsElementEnabled keeps reading that same element even if the active mode changes
            // later.
            modeElement = aircraft.ActiveMode.Elements[0];
            wiperSwitch = new MultiStateSwitch("Wiper " + (isLeft ? "left" : "right"), EntityResolver.ToEntityId(isLeft ? ObdeTro.GlobalEntityEnum.WiperLeft : ObdeTro.GlobalEntityEnum.WiperRight), ElementCategory.Overhead, new MultiStateSwitch.StateChangedHandler(OnStateChanged), "Park", "Int", "Low", "High");

            // Index 0 (Park) gets no gate. Indices 1 to 3 each get a gate whose query checks the
            // same level, e.g. index 2 (Low) uses IsLowGate, which checks level 2.
            for (int index = 0; index < wiperSwitch.GetStateNames().Length; index++)
            {
                ObdeTro.GlobalEntityEnum entityId;

                switch (index)
                {
                    case 1:
                        entityId = isLeft ? ObdeTro.GlobalEntityEnum.WiperLeftInt : ObdeTro.GlobalEntityEnum.WiperRightInt;
                        gateQuery = new GateElement.GateStateQuery(IsIntGate);
                        break;
                    case 2:
                        entityId = isLeft ? ObdeTro.GlobalEntityEnum.WiperLeftLow : ObdeTro.GlobalEntityEnum.WiperRightLow;
                        gateQuery = new GateElement.GateStateQuery(IsLowGate);
                        break;
                    case 3:
                        entityId = isLeft ? ObdeTro.GlobalEntityEnum.WiperLeftHigh : ObdeTro.GlobalEntityEnum.WiperRightHigh;
                        gateQuery = new GateElement.GateStateQuery(IsHighGate);
                        break;
                    default:
                        continue;
                }
                // The gate receives the query chosen in this pass. The gateQuery field is
                // overwritten on each pass and ends up holding the High query.
                new GateElement("Wiper " + (isLeft ? "left " : "right ") + wiperSwitch.GetStateNames()[index] + "gate", ElementCategory.Overhead, EntityResolver.ToEntityId(entityId), gateQuery);
            }
        }

        private bool IsIntGate() { return IsAtLevel(1); }
        private bool IsLowGate() { return IsAtLevel(2); }
        private bool IsHighGate() { return IsAtLevel(3); }
    }
}
