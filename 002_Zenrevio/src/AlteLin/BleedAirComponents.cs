/*
 * Three PowerComponent valves share one Evaluate pattern: overwrite the incoming state from a
 * Module1 output or from switch indicators, selected by aircraft or side, then OR it with the base
 * evaluation. When the combined result is false, each valve calls _Mmt4G3UHy43 on its related
 * elements. The APU and bleed valves target their own switch, and the isolation valve targets both
 * ducts and its parent.
 */
using AlteLin;

namespace AlteLin
{
    class ApuBleedValve : PowerComponent
    {

        MultiStateSwitch valveSwitch;
        Aircraft aircraft;

        public ApuBleedValve(string name, Aircraft aircraft, MultiStateSwitch valveSwitch, Element parent, int order, string title, string side, params Element[][] connections)
            :
        base(name, valveSwitch, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.F_APU_BLEED_VALVE), new CyvoTor.ATA(new short[] { 36 }), parent, order, title, side, connections)
        {
            this.valveSwitch = valveSwitch;
            this.aircraft = aircraft;
        }

        public override bool Evaluate(ref bool state)
        {
            // For an aircraft matching neither value, state keeps whatever the caller passed in.
            if (aircraft == Aircraft._8baL9AacDwqfeuSsWqf3lOBTBGX) state = Module1.out_bleedTrip1;
            else if (aircraft == Aircraft._CFr8Vo8XPx4S3nJNdiOgJkgvPYX) state = Module1.out_bleedTrip2;

            // Short-circuit: when state is already true, base.Evaluate is never called. Example:
            // if out_bleedTrip1 is true, the result is true and the base is skipped.
            bool result = state || base.Evaluate(ref state);
            if (result == false) valveSwitch._Mmt4G3UHy43();
            return result;
        }
    }
    class BleedAirValve : PowerComponent
    {

        MultiStateSwitch valveSwitch;
        int side;
        Aircraft aircraft;

        /// <summary>
        /// The constructor labels side 0 "Left" and any other value "Right", and links upstream and
        /// downstream as two connection groups.
        /// </summary>
        public BleedAirValve(string name, int side, Aircraft aircraft, MultiStateSwitch valveSwitch, Element upstream, Element downstream, Element parent)
            :
        base(name, valveSwitch, null, null, parent, 4, "Bleed air valve", side == 0 ? "Left" : "Right",
            new Element[][] { new Element[] { upstream }, new Element[] { downstream } })

        {
            this.valveSwitch = valveSwitch;
            this.side = side;
            this.aircraft = aircraft;
        }


        public override bool Evaluate(ref bool state)
        {
            // Only sides 0 and 1 override state; any other side value leaves the caller's state in
            // place.
            if (side == 0)
                state = Module1.out_invalve0manuaComplete;

            if (side == 1)
                state = Module1.out_invalve1manualComplete;

            // Same short-circuit as the APU valve: the base runs only while state is false.
            bool result = state || base.Evaluate(ref state);
            if (result == false) valveSwitch._Mmt4G3UHy43();
            return result;
        }
    }

    class PneumaticIsolationValve : PowerComponent
    {
        Aircraft aircraft;

        Element leftDuct;
        Element rightDuct;
        Element parentElement;
        MultiStateSwitch[] primarySwitches;
        MultiStateSwitch[] secondarySwitches;

        /// <summary>
        /// The base receives a new three-position switch (Auto, Close, Open) that this class does
        /// not keep. leftDuct and rightDuct form the two connection groups.
        /// </summary>
        public PneumaticIsolationValve(Aircraft aircraft, MultiStateSwitch[] primarySwitches, Element leftDuct, Element rightDuct, Element parent, MultiStateSwitch[] secondarySwitches)
            :
        base("Pneumatic isolation valve",
           new MultiStateSwitch("Pneumatic Isolation switch", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_OH_PNEUMATIC_ISOLATION), ElementCategory._NN8MHRd5X4rnzodYNwOjb1qdJEi, new[] { "Auto", "Close", "Open" }), null, null,
            parent, 5, "Isolation valve", "Isolation valve",
            new Element[][] { new Element[] { leftDuct }, new Element[] { rightDuct } })

        {
            this.aircraft = aircraft;
            this.primarySwitches = primarySwitches;
            this.secondarySwitches = secondarySwitches;
            this.leftDuct = leftDuct;
            this.rightDuct = rightDuct;
            parentElement = parent;
        }


        public override bool Evaluate(ref bool state)
        {
            // The first aircraft reads index 0 of both switch arrays and the second reads index 1.
            // For the second aircraft, both arrays need at least two entries.
            if (aircraft == Aircraft._8baL9AacDwqfeuSsWqf3lOBTBGX)
                state = primarySwitches[0]._6TZAcKhL7vU == CyvoTor.IndicatorState.On ||
                        secondarySwitches[0]._6TZAcKhL7vU == CyvoTor.IndicatorState.On;
            else if (aircraft == Aircraft._CFr8Vo8XPx4S3nJNdiOgJkgvPYX)
                state = primarySwitches[1]._6TZAcKhL7vU == CyvoTor.IndicatorState.On ||
                        secondarySwitches[1]._6TZAcKhL7vU == CyvoTor.IndicatorState.On;

            bool result = state || base.Evaluate(ref state);

            // A false result hits both ducts and the parent, not a switch.
            if (result == false)
            { leftDuct._Mmt4G3UHy43(); rightDuct._Mmt4G3UHy43(); parentElement._Mmt4G3UHy43(); }

            return result;
        }
    }

}
