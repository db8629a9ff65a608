/*
 * Builds a pair of panel displays, one for each crew side, each driven by a 0 to 1024 control
 * input and an optional Off/On selector switch. Both displays get the same stops: the short name
 * at 0, an optional centered stop at 512, and the window name at 1024. After construction the
 * class only reads or writes those two displays to report selection, power, switch state and
 * brightness.
 */
using System;
using BeldaLor;
using ObdeTro;
using GalbeRiaInterface;

namespace AircraftSystems
{
    class AltitudeSelectPanel
    {
        /// <summary>
        /// Decides whether each display gets the middle stop and which side's display SwitchOn
        /// reads.
        /// </summary>
        private bool withPressureAlt;
        private PanelDisplay captainDisplay;
        private PanelDisplay foDisplay;
        private SelectorSwitch captainSwitch;
        private SelectorSwitch foSwitch;
        private ControlInput captainInput;
        private ControlInput foInput;

        /// <summary>
        /// Reads the captain side alone.
        /// </summary>
        public int CaptainSelectedIndex
        {
            get { return captainDisplay.Input.GetSelectedIndex(); }
        }

        /// <summary>
        /// End and middle stops on the 0 to 1024 input span; the middle is half the window stop and
        /// becomes 512 after the int cast in the constructor.
        /// </summary>
        double windowPosition = 1024.0;
        double centerPosition = 512.0;

        public AltitudeSelectPanel(string id, string short_name, string window_name,
            ObdeTro.GlobalEntityEnum side_input, ObdeTro.GlobalEntityEnum altSelectSide_input,
            GlobalEntityEnum? altSelectCaptSwitchInput, GlobalEntityEnum? altSelectFOSwitchInput, bool withPressureAlt = true)
        {
            this.withPressureAlt = withPressureAlt;

            // Both inputs use the 0 to 1024 span, the same numbers as the outer stops, and differ
            // only in the entity resolved for their side.
            captainInput = new ControlInput(id + " captain input", ControlGroup.Main, EntityLookup.Resolve(side_input), 0, 1024, true, true, null, null);
            foInput = new ControlInput(id + " F/O input", ControlGroup.Main, EntityLookup.Resolve(altSelectSide_input), 0, 1024, true, true, null, null);

            // A null entity leaves the switch null, and that null is handed straight to the
            // matching display.
            captainSwitch = altSelectCaptSwitchInput == null ? null :
                new SelectorSwitch(id + " captain switch input",
                    EntityLookup.Resolve(altSelectCaptSwitchInput.Value),
                    ControlGroup.Main, new string[]{"Off", "On"});
            foSwitch = altSelectFOSwitchInput == null ? null :
                new SelectorSwitch(id + " F/O switch input",
                    EntityLookup.Resolve(altSelectFOSwitchInput.Value),
                    ControlGroup.Main, new string[] { "Off", "On" });

            captainDisplay = new PanelDisplay(id + " captain", ControlGroup.Main, captainInput, null, captainSwitch);
            foDisplay = new PanelDisplay(id + " F/O", ControlGroup.Main, foInput, null, foSwitch);

            captainDisplay.AddLine(new PanelDisplay.DisplayLine
            {
                Label = short_name,
                Position = 0
            });
            // With withPressureAlt false each display holds two lines, at 0 and 1024; with it true
            // a third, centered line sits at 512 between them, and lines are added in rising
            // position order.
            if (withPressureAlt)
                captainDisplay.AddLine(new PanelDisplay.DisplayLine
                {
                    Label = "Center",
                    Position = (int)centerPosition,
                    IsCentered = true
                });
            captainDisplay.AddLine(new PanelDisplay.DisplayLine
            {
                Label = window_name,
                Position = (int)windowPosition
            });

            foDisplay.AddLine(new PanelDisplay.DisplayLine
            {
                Label = short_name,
                Position = 0
            });
            if (withPressureAlt)
                foDisplay.AddLine(new PanelDisplay.DisplayLine
                {
                    Label = "Center",
                    Position = (int)centerPosition,
                    IsCentered = true
                });
            foDisplay.AddLine(new PanelDisplay.DisplayLine
            {
                Label = window_name,
                Position = (int)windowPosition
            });
        }

        public Boolean CaptainPowered
        {
            get { return captainDisplay.CaptainPowered; }
        }
        public Boolean FoPowered
        {
            get { return foDisplay.FoPowered; }
        }
        /// <summary>
        /// With the middle stop configured the captain's switch decides the result, otherwise the
        /// F/O's.
        /// </summary>
        public Boolean SwitchOn
        {
            get { return withPressureAlt ? captainDisplay.SwitchOn : foDisplay.SwitchOn; }
        }
        /// <summary>
        /// Writes the same value to both displays, so after this call the Brightness getter's
        /// captain-only read also matches the F/O side.
        /// </summary>
        public void SetBrightness(Double f)
        {
            captainDisplay.SetBrightness(f);
            foDisplay.SetBrightness(f);
        }
        public Double Brightness
        {
            get { return captainDisplay.Brightness; }
        }
    }
}
