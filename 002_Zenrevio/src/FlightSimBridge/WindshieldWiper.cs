/*
 * Models one windshield wiper, left or right, as a four-position wheel (Park, Int, Low, High).
 * Each non-park position also gets a label control bound to a side-specific entity. The wheel
 * position is read live through speedPosition.
 */
using ObdeTro;

namespace FlightSimBridge
{
    public partial class WindshieldWiper : BaseSystem
    {
        ButtonControl wiperWheel;

        BaseSystem wipersHeatingModule;
        LabelControl.LabelTextGetter gateLabelGetter;
        AircraftModel aircraft;
        bool isLeft;
        bool isActive;

        int speedPosition { get { return wiperWheel.GetPosition(); } }
        bool isModuleOn { get { return wipersHeatingModule.IsOn(); } }

        internal WindshieldWiper(AircraftModel ss, bool left) : base("Wiper " + (left ? "left" : "right"))
        {
            aircraft = ss;
            isLeft = left;
            // Index 0 is used, so the heating system must hold at least one object when a wiper is
            // built.
            wipersHeatingModule = ss.heatingSystem.heatingObjects[0];

            wiperWheel = new ButtonControl("Wiper " + (left ? "left" : "right"), EntityLookup.GetEntity(left ? GlobalEntityEnum.WiperLeft : GlobalEntityEnum.WiperRight), Availability.Irrelevant, new ButtonControl.ButtonAction(UpdateAction), new string[] { "Park", "Int", "Low", "High" });

            var labels = wiperWheel.GetLabels();

            for (var i = 0; i < labels.Length; i++)
            {
                GlobalEntityEnum comobject;

                // Index 0 (Park) falls to default and gets no gate label. Indices 1 to 3 choose
                // that side's Int, Low or High entity and the matching gate check.
                switch (i)
                {
                    case 1: 
                        comobject = left ? GlobalEntityEnum.WiperLeftInt : GlobalEntityEnum.WiperRightInt;
                        gateLabelGetter = new LabelControl.LabelTextGetter(IsIntGate);
                        break;
                    case 2: 
                        comobject = left ? GlobalEntityEnum.WiperLeftLow : GlobalEntityEnum.WiperRightLow;
                        gateLabelGetter = new LabelControl.LabelTextGetter(IsLowGate);
                        break;
                    case 3: 
                        comobject = left ? GlobalEntityEnum.WiperLeftHigh : GlobalEntityEnum.WiperRightHigh;
                        gateLabelGetter = new LabelControl.LabelTextGetter(IsHighGate);
                        break;
                    default: continue;
                }
                // Each label takes the delegate stored in the field at this point, so overwriting
                // gateLabelGetter in the next iteration does not change earlier labels.
                new LabelControl("Wiper " + (left ? "left " : "right ") + labels[i] + "gate", Availability.Irrelevant, EntityLookup.GetEntity(comobject), gateLabelGetter);
            }
        }

        /// <summary>
        /// Each gate check passes its wheel position index (1, 2 or 3) to IsIntMode, in the same
        /// order as the wheel labels.
        /// </summary>
        bool IsIntGate()
        {
            return IsIntMode(1);
        }

        bool IsLowGate()
        {
            return IsIntMode(2);
        }

        bool IsHighGate()
        {
            return IsIntMode(3);
        }
    }
}
