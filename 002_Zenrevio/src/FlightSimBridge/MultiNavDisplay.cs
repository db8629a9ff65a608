/*
 * Models one side's multi-nav radio panel, built for either the captain or the first officer
 * depending on the flag passed to the constructor. The constructor picks the panel name and the
 * matching cockpit entities for that side. It creates an active and a standby radio, and binds the
 * mode and value readouts, transfer, mode up/down, test, ten digit keys and CLR to handler
 * methods. Read-only data points read the two radios' frequencies at each call, and format the
 * standby frequency as text. Change events from the side's radio are routed to OnRadioChanged.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace FlightSimBridge
{
    partial class MultiNavDisplay : BaseSystem
    {
        /// <summary>
        /// Aircraft whose subsystems and radio events the constructor reads; set once there.
        /// </summary>
        private AircraftModel aircraft;

      
        /// <summary>
        /// Taken from the aircraft in the constructor, with a different member chosen for each side
        /// (index 1 of a collection for the F/O).
        /// </summary>
        private BaseSystem radioSystem;

        // The bool with which the container is initialized: if true, the radio panel is Captain side; if false, it's F/O side
        private bool isCaptain;

        /// <summary>
        /// Reported through ActiveFrequency; a separate instance from standbyRadio, created in the
        /// constructor.
        /// </summary>
        private MultiNavRadio activeRadio;

        /// <summary>
        /// Reads through to the active radio on each call, so it reflects any change to that radio
        /// with no cached copy.
        /// </summary>
        [DataPoint]
        public int ActiveFrequency
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => activeRadio.Frequency;
        }

        private MultiNavRadio standbyRadio;

        [DataPoint]
        public int StandbyFrequency
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => standbyRadio.Frequency;
        }

        /// <summary>
        /// Standby frequency as text via MultiNavRadio.ToString; for example, a Frequency of 10810
        /// gives "108.10".
        /// </summary>
        [DataPoint]
        public string StandbyText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => standbyRadio.ToString();
        }

        private Stopwatch transferTimer = new Stopwatch();

        /// <summary>
        /// The side flag drives everything here: the panel name, the radio system, the entity ID of
        /// every control, the digit key names and the radio ID whose change event is subscribed.
        /// The aircraft's members are read during construction, so they must already be set up.
        /// </summary>
        internal MultiNavDisplay(AircraftModel aircraftModel, bool captain) : base(captain ? "Multi Nav CAPT" : "Multi Nav F/O")
        {
            isCaptain = captain;
            aircraft = aircraftModel;
            radioSystem = isCaptain ?
                aircraft._wRXu4glYNJuKwWBUu3OWuWQmhfB._otiDdhKBrwVobCQkXyjTvBAsYU8A :
                aircraft._wRXu4glYNJuKwWBUu3OWuWQmhfB._GsPyOe2qPhHRh3YKBVIJmb1SZDh[1];

            // Each radio starts with its own default-frequency table, and its digit buffer is not
            // allocated until ClearDigits runs.
            activeRadio = new MultiNavRadio();
            standbyRadio = new MultiNavRadio();

            // Multi Nav display mode (VOR/ILS)
            new ControlBinding(
                PanelName + " active display mode",
                EntityLookup._g01YZCHUtaiaFGO1yFcHIhDbWOW(isCaptain ? ((ObdeTro.GlobalEntityEnum)1768) : (ObdeTro.GlobalEntityEnum)1769),
                Availability._CiNu02P1TiCZGfPcKk0znkKQaiO,
                new ControlBinding.NumericValueGetter(GetActiveDisplayMode),
                0.0);
            // As with the display-mode binding above, the entity ID is picked per side by the
            // isCaptain test, and the getter method supplies the numeric value.
            new ControlBinding(
                PanelName + " active nav mode",
                EntityLookup._g01YZCHUtaiaFGO1yFcHIhDbWOW(isCaptain ? ((ObdeTro.GlobalEntityEnum)1770) : (ObdeTro.GlobalEntityEnum)1771),
                Availability._CiNu02P1TiCZGfPcKk0znkKQaiO,
                new ControlBinding.NumericValueGetter(GetActiveNavMode),
                0.0);
            new ControlBinding(
                PanelName + " standby display mode",
                EntityLookup._g01YZCHUtaiaFGO1yFcHIhDbWOW(isCaptain ? ((ObdeTro.GlobalEntityEnum)1772) : (ObdeTro.GlobalEntityEnum)1773),
                Availability._CiNu02P1TiCZGfPcKk0znkKQaiO,
                new ControlBinding.NumericValueGetter(GetStandbyDisplayMode),
                0.0);
            new ControlBinding(
                PanelName + " standby nav mode",
                EntityLookup._g01YZCHUtaiaFGO1yFcHIhDbWOW(isCaptain ? ((ObdeTro.GlobalEntityEnum)1774) : (ObdeTro.GlobalEntityEnum)1775),
                Availability._CiNu02P1TiCZGfPcKk0znkKQaiO,
                new ControlBinding.NumericValueGetter(GetStandbyNavMode),
                0.0);

            // Multi Nav active value
            new ControlBinding(
                PanelName + " active value",
                EntityLookup._g01YZCHUtaiaFGO1yFcHIhDbWOW(isCaptain ? ((ObdeTro.GlobalEntityEnum)1776) : (ObdeTro.GlobalEntityEnum)1777),
                Availability._CiNu02P1TiCZGfPcKk0znkKQaiO,
                new ControlBinding.NumericValueGetter(GetActiveValue),
                0.0);
            // Multi Nav standby value
            new ControlBinding(
                PanelName + " standby value",
                EntityLookup._g01YZCHUtaiaFGO1yFcHIhDbWOW(isCaptain ? ((ObdeTro.GlobalEntityEnum)1778) : (ObdeTro.GlobalEntityEnum)1779),
                Availability._CiNu02P1TiCZGfPcKk0znkKQaiO,
                new ControlBinding.NumericValueGetter(GetStandbyValue),
                0.0);

            // Transfer
            new ButtonControl(
                PanelName + " xfr",
                EntityLookup._g01YZCHUtaiaFGO1yFcHIhDbWOW(isCaptain ? ((ObdeTro.GlobalEntityEnum)1738) : (ObdeTro.GlobalEntityEnum)1739),
                Availability._CiNu02P1TiCZGfPcKk0znkKQaiO,
                new ButtonControl.ButtonAction(OnTransfer),
                "Normal", "Pushed");
            // Mode up and mode down each use their own pair of side-specific entities, and each
            // press calls the matching handler.
            new ButtonControl(
                PanelName + " mode up",
                EntityLookup._g01YZCHUtaiaFGO1yFcHIhDbWOW(isCaptain ? ((ObdeTro.GlobalEntityEnum)1740) : (ObdeTro.GlobalEntityEnum)1742),
                Availability._CiNu02P1TiCZGfPcKk0znkKQaiO,
                new ButtonControl.ButtonAction(OnModeUp),
                "Normal", "Pushed");
            new ButtonControl(
                PanelName + " mode down",
                EntityLookup._g01YZCHUtaiaFGO1yFcHIhDbWOW(isCaptain ? ((ObdeTro.GlobalEntityEnum)1741) : (ObdeTro.GlobalEntityEnum)1743),
                Availability._CiNu02P1TiCZGfPcKk0znkKQaiO,
                new ButtonControl.ButtonAction(OnModeDown),
                "Normal", "Pushed");
            new ButtonControl(
                PanelName + " test",
                EntityLookup._g01YZCHUtaiaFGO1yFcHIhDbWOW(isCaptain ? ((ObdeTro.GlobalEntityEnum)1744) : (ObdeTro.GlobalEntityEnum)1745),
                Availability._CiNu02P1TiCZGfPcKk0znkKQaiO,
                new ButtonControl.ButtonAction(OnTest),
                "Normal", "Pushed");

            // Push buttons
            for (int i = 0; i <= 9; ++i)
            {
                // The for-loop variable is shared across iterations, so without this copy every
                // delegate would see the final value of i (10) and not its own digit.
                var digit = i;
                // The entity name is built from side and digit: captain digit 7 gives
                // "S_MULTINAV1_7", and F/O gives "S_MULTINAV2_7". Enum.Parse throws
                // ArgumentException for an unknown name, so all twenty names must exist in the
                // enum.
                RegisterButton(PanelName + " " + i, (ObdeTro.GlobalEntityEnum)Enum.Parse(typeof(ObdeTro.GlobalEntityEnum), string.Format("S_MULTINAV{0}_{1}", isCaptain ? 1 : 2, digit)), delegate ()
                {
                    EnterDigit(digit);
                });
            }

            // CLR
            new ButtonControl(
                PanelName + " CLR",
                EntityLookup._g01YZCHUtaiaFGO1yFcHIhDbWOW(isCaptain ? ((ObdeTro.GlobalEntityEnum)1766) : (ObdeTro.GlobalEntityEnum)1767),
                Availability._CiNu02P1TiCZGfPcKk0znkKQaiO,
                new ButtonControl.ButtonAction(OnClear),
                "Normal", "Pushed");

            // Radio ID 0 is used for the captain and 1 for the F/O, so only changes to this side's
            // radio reach OnRadioChanged.
            aircraft._6j73xqxKTN8QvMP0Y6YqVh0ehmD[(BeldaLor.RadioIDEnum)(isCaptain ? 0 : 1)]._NLy7NUNTix3aDZOdKc1jJzGUYA9 +=
                new RadioEvents.ChangedHandler(OnRadioChanged);
        }

        // VOR/ILS
        private partial class MultiNavRadio
        {
            private MultiNavRadioModeEnum mode;
            public MultiNavRadioModeEnum Mode
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get => mode;
                [MethodImpl(MethodImplOptions.NoInlining)]
                private set => mode = value;
            }

            /// <summary>
            /// Underlying values are VOR = 0 and ILS = 1, and the radio constructor relies on this
            /// when it casts loop counters to modes.
            /// </summary>
            internal enum MultiNavRadioModeEnum
            {
                VOR,
                ILS
            }

            /// <summary>
            /// Default frequency per mode, filled in the constructor: VOR gets 10800 and ILS gets
            /// 10810.
            /// </summary>
            private readonly Dictionary<MultiNavRadioModeEnum, int> defaultFrequencies;
            /// <summary>
            /// Entry buffer of nullable digits, where a null slot has no digit entered; it is
            /// allocated only by ClearDigits.
            /// </summary>
            private int?[] digits;

            /// <summary>
            /// Number of names in the mode enum (2 here), which bounds the default-table loop.
            /// </summary>
            private readonly int modeCount;

            private bool isActive;
            internal bool IsActive
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get => isActive;
                [MethodImpl(MethodImplOptions.NoInlining)]
                private set => isActive = value;
            }

            public MultiNavRadio()
            {
                // Counting the enum names means any added mode gets a default entry without
                // changing the loop.
                modeCount = Enum.GetNames(typeof(MultiNavRadioModeEnum)).Length;
                defaultFrequencies = new Dictionary<MultiNavRadioModeEnum, int>();
                // Mode 0 (VOR) gets 10800; every other mode, ILS included, gets 10810.
                for (int i = 0; i < modeCount; ++i)
                    defaultFrequencies[(MultiNavRadioModeEnum)i] = (i == 0 ? 10800 : 10810);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void ClearDigits()
            {
                // Replaces the buffer with a fresh array of five nulls and does not clear it in
                // place, so any earlier reference to the old array keeps its digits.
                digits = new int?[5];
            }

            /// <summary>
            /// Integer division and remainder split Frequency at two decimal places: 10800 becomes
            /// "108.00", and 905 would become "9.05" because of the 00 format.
            /// </summary>
            public override string ToString() => string.Format("{0}.{1:00}", Frequency / 100, Frequency % 100);
        }
    }
}
