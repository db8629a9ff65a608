/*
 * Models one side's multi-nav radio control panel, captain or first officer, as chosen by the
 * constructor flag. The constructor binds each display output and button to an entity for that
 * side. Numeric fields pull their values through getter delegates, while push switches and the ten
 * digit keys call back into the panel. A function-mode change on the matching radio is routed to
 * OnRadioChanged. Panel state lives in two RadioModeState objects, one active and one standby,
 * which the display-text properties read.
 */
using System;
using System.Collections.Generic;
using AlteLin;

partial class MultiNavPanel : Element
{
    #region private field

    readonly Aircraft aircraft;
    readonly Element radioModule;

    readonly bool isCaptain;

    RadioModeState activeState;
    RadioModeState standbyState;

    #endregion

    [DisplayText]
    public int ActiveModeIndex
    {
        get { return activeState.Frequency; }
    }

    [DisplayText]
    public int StandbyModeIndex
    {
        get { return standbyState.Frequency; }
    }

    [DisplayText]
    public string StandbyModeName
    {
        get { return standbyState.ToString(); }
    }

    System.Diagnostics.Stopwatch _sw = new System.Diagnostics.Stopwatch();

    internal MultiNavPanel(Aircraft c, bool captain) : base("Multi Nav " + (captain ? "CAPT" : "F/O"))
    {
        isCaptain = captain;

        aircraft = c;

        // The captain side takes RadioModuleCAPT, while the other side takes element 1 of
        // RadioModules.
        radioModule = isCaptain ? aircraft.ActiveMode.RadioModuleCAPT : aircraft.ActiveMode.RadioModules[1];

        // Both states are built before any field or switch is registered, so getters and handlers
        // never see a null state.
        activeState = new RadioModeState();
        standbyState = new RadioModeState();

        var mne = EntityResolver.ToEntityId(captain ? ObdeTro.GlobalEntityEnum.I_MULTINAV1_ACTIVE_DISPLAY_MODE : ObdeTro.GlobalEntityEnum.I_MULTINAV2_ACTIVE_DISPLAY_MODE);
        // The field objects are not stored here, so the getter delegate is their only link back to
        // this panel's state.
        new NumericalField(Name + " active display mode", mne, Operator.Empty2, new NumericalField.BaseFactorGetter(GetActiveDisplayMode), 0d);

        mne = EntityResolver.ToEntityId(captain ? ObdeTro.GlobalEntityEnum.I_MULTINAV1_ACTIVE_NAV_MODE : ObdeTro.GlobalEntityEnum.I_MULTINAV2_ACTIVE_NAV_MODE);
        new NumericalField(Name + " active nav mode", mne, Operator.Empty2, new NumericalField.BaseFactorGetter(GetActiveNavMode), 0d);

        mne = EntityResolver.ToEntityId(captain ? ObdeTro.GlobalEntityEnum.I_MULTINAV1_STANDBY_DISPLAY_MODE : ObdeTro.GlobalEntityEnum.I_MULTINAV2_STANDBY_DISPLAY_MODE);
        new NumericalField(Name + " standby display mode", mne, Operator.Empty2, new NumericalField.BaseFactorGetter(GetStandbyDisplayMode), 0d);

        mne = EntityResolver.ToEntityId(captain ? ObdeTro.GlobalEntityEnum.I_MULTINAV1_STANDBY_NAV_MODE : ObdeTro.GlobalEntityEnum.I_MULTINAV2_STANDBY_NAV_MODE);
        new NumericalField(Name + " standby nav mode", mne, Operator.Empty2, new NumericalField.BaseFactorGetter(GetStandbyNavMode), 0d);

        mne = EntityResolver.ToEntityId(captain ? ObdeTro.GlobalEntityEnum.I_MULTINAV1_ACTIVE_VALUE : ObdeTro.GlobalEntityEnum.I_MULTINAV2_ACTIVE_VALUE);
        new NumericalField(Name + " active value", mne, Operator.Empty2, new NumericalField.BaseFactorGetter(GetActiveValueDigits), 0d);
        mne = EntityResolver.ToEntityId(captain ? ObdeTro.GlobalEntityEnum.I_MULTINAV1_STANDBY_VALUE : ObdeTro.GlobalEntityEnum.I_MULTINAV2_STANDBY_VALUE);
        new NumericalField(Name + " standby value", mne, Operator.Empty2, new NumericalField.BaseFactorGetter(GetStandbyValueDigits), 0d);

        mne = EntityResolver.ToEntityId(captain ? ObdeTro.GlobalEntityEnum.S_MULTINAV1_XFR : ObdeTro.GlobalEntityEnum.S_MULTINAV2_XFR);
        // Every push switch has the two states Normal and Pushed, and each state change goes to
        // its handler.
        new MultiStateSwitch(Name + " xfr", mne, Operator.Empty2, new MultiStateSwitch.StateChangedHandler(OnXfrChanged), new string[] { "Normal", "Pushed" });

        mne = EntityResolver.ToEntityId(isCaptain ? ObdeTro.GlobalEntityEnum.S_MULTINAV1_MODE_UP : ObdeTro.GlobalEntityEnum.S_MULTINAV2_MODE_UP);
        new MultiStateSwitch(Name + " mode up", mne, Operator.Empty2, new MultiStateSwitch.StateChangedHandler(OnModeUpChanged), new string[] { "Normal", "Pushed" });
        mne = EntityResolver.ToEntityId(isCaptain ? ObdeTro.GlobalEntityEnum.S_MULTINAV1_MODE_DOWN : ObdeTro.GlobalEntityEnum.S_MULTINAV2_MODE_DOWN);
        new MultiStateSwitch(Name + " mode down", mne, Operator.Empty2, new MultiStateSwitch.StateChangedHandler(OnModeDownChanged), new string[] { "Normal", "Pushed" });
        mne = EntityResolver.ToEntityId(isCaptain ? ObdeTro.GlobalEntityEnum.S_MULTINAV1_TEST : ObdeTro.GlobalEntityEnum.S_MULTINAV2_TEST);
        new MultiStateSwitch(Name + " test", mne, Operator.Empty2, new MultiStateSwitch.StateChangedHandler(OnTestChanged), new string[] { "Normal", "Pushed" });

        // The loop bound is inclusive, which gives ten keys for digits 0 through 9.
        for (int i = 0; i <= 9; i++)
        {
            // A new handler is made on each pass so that each Press delegate keeps its own digit.
            // One shared instance would make every key report the last digit set.
            ModeItemHandler handler = new ModeItemHandler();
            handler.owner = this;

            string variableName = string.Format("S_MULTINAV{0}_{1}", captain ? 1 : 2, i);
            handler.digit = i;
            // The entity is found by name: for captain key 3 the name is "S_MULTINAV1_3".
            // Enum.Parse throws ArgumentException if no member has that name, which would stop
            // construction.
            SimVarSender(Name + " " + i, (ObdeTro.GlobalEntityEnum)Enum.Parse(typeof(ObdeTro.GlobalEntityEnum), variableName), new Action(handler.Press));
        }
        mne = EntityResolver.ToEntityId(isCaptain ? ObdeTro.GlobalEntityEnum.S_MULTINAV1_CLR : ObdeTro.GlobalEntityEnum.S_MULTINAV2_CLR);
        new MultiStateSwitch(Name + " CLR", mne, Operator.Empty2, new MultiStateSwitch.StateChangedHandler(OnClearChanged), new string[] { "Normal", "Pushed" });

        // The captain panel listens to the Left radio and the other panel listens to the Right
        // radio.
        aircraft.RadioInfos[isCaptain ? BeldaLor.RadioIDEnum.Left : BeldaLor.RadioIDEnum.Right].E_RADIO_FUNCTION_MODE_CHANGED += new ParentSystem.RadioChangedHandler(OnRadioChanged);
    }

    private partial class RadioModeState
    {
        MultiNavRadioModeEnum mode;

        /// <summary>
        /// Maps each radio mode to an int value, filled once in the constructor.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<MultiNavRadioModeEnum, int> dict;

        /// <summary>
        /// Stays null until InitializeSelections runs.
        /// </summary>
        System.Nullable<int>[] setting;

        readonly int numModeEnum;
        bool isClear;

        public MultiNavRadioModeEnum Mode
        {
            get { return mode; }
            private set { mode = value; }
        }
        internal bool IsSelected
        {
            // Reads the isClear field, which only this class can set.
            get { return isClear; }

            private set { isClear = value; }
        }

        public RadioModeState()
        {
            // Counts the enum's names, which is 2 with VOR and ILS.
            numModeEnum = Enum.GetNames(typeof(MultiNavRadioModeEnum)).Length;
            dict = new Dictionary<MultiNavRadioModeEnum, int>();
            for (int i = 0; i < numModeEnum; i++)
            {
                // Index 0 (VOR) maps to 10800 and every later mode (here ILS) maps to 10810.
                dict[(MultiNavRadioModeEnum)i] = i == 0 ? 10800 : 10810;
            }
        }
        internal void InitializeSelections()
        {
            // Each call replaces the array with five empty slots, which drops any earlier entries.
            setting = new System.Nullable<int>[5];
        }

        /// <summary>
        /// The values must stay contiguous from 0, because the constructor casts its loop index to
        /// this enum.
        /// </summary>
        internal enum MultiNavRadioModeEnum
        {
            VOR = 0,
            ILS = 1,
        }
    }

    private sealed partial class ModeItemHandler
    {
        /// <summary>
        /// Set by the constructor loop before Press is registered, and read as the key's digit.
        /// </summary>
        public int digit;
        public MultiNavPanel owner;
    }
}
