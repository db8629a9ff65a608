/*
 * Builds an aircraft's inertial reference panel. The constructor creates three selector switches,
 * two display channels that share the display-select switch, an air data unit, an LCD display,
 * three conditional pages, six numeric fields, a pressure-altitude field and six indicator lamps.
 * Every callback these parts use is bound to one SetupContext, which holds the aircraft and a
 * back-reference to this object, so each callback reads live state when it is invoked rather than
 * a value captured during construction. The IRS selector's handler is one static delegate on
 * ChannelHandlers that all instances share. PrimaryValue and SecondaryValue report averages from
 * two ring buffers of different sizes.
 */
using System;
using System.Runtime.CompilerServices;
using AlteLin;

internal partial class IrsSystem : Element
{
    /// <summary>
    /// Holds exactly two channels: index 0 is built with true and registered under
    /// "aircraft.irs1.", and index 1 is built with false and registered under "aircraft.irs2.".
    /// </summary>
    private DisplayChannel[] displayChannels;
    private AirDataUnit selector;
    private Aircraft aircraft;
    public LcdDisplay DisplayIndicator;
    public SwitchBase IrsSwitch;
    public SwitchBase SysDisplaySwitch;
    public SwitchBase DisplaySelectSwitch;
    public bool isCalibrated;
    public bool isSelfTestDone;
    private IrsData irsData;
    internal int[] displayCodes;
    internal bool isFaultLatched;
    internal bool statusFlag;
    internal BeldaLor.Zentenor429.DataFlags? lastFlagsPrimary;
    internal BeldaLor.Zentenor429.DataFlags? lastFlagsSecondary;
    private DateTime lastUpdateTime;
    /// <summary>
    /// Created with a size argument of 5, against 3 for secondaryBuffer, and read only through
    /// PrimaryValue.
    /// </summary>
    private readonly RingBuffer primaryBuffer;
    private readonly RingBuffer secondaryBuffer;
    private double? cachedValue;

    /// <summary>
    /// The setter is private, and in the code shown only the constructor assigns it.
    /// </summary>
    public DisplayChannel[] DisplayChannels
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => 
            this.displayChannels;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set => 
            this.displayChannels = value;
    }

    public AirDataUnit Selector
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => 
            this.selector;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set => 
            this.selector = value;
    }

    /// <summary>
    /// The order matters: the buffers exist before the property getters can be read, and switches
    /// are created before the channels that receive them.
    /// </summary>
    public IrsSystem(Aircraft y) : base("ADIRS")
    {
        this.displayCodes = new int[] { 2, 7, 11 };
        this.lastUpdateTime = DateTime.MinValue;
        this.primaryBuffer = new RingBuffer(5);
        this.secondaryBuffer = new RingBuffer(3);
        // Both fields are filled before any delegate below is bound, so every callback can rely on
        // simulation and owner being non-null.
        SetupContext context = new SetupContext {
            simulation = y,
            owner = this
        };
        this.aircraft = context.simulation;
        this.SysDisplaySwitch = new MultiStateSwitch("IRS SYS DSPL", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_OH_IRS_SYS_DISP), ElementCategory.Empty2, new string[] { "Left", "Right" });
        this.DisplaySelectSwitch = new MultiStateSwitch("IRS Disp Sel", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_OH_IRS_DISP_SEL), ElementCategory.Empty2, new MultiStateSwitch.StateChangedHandler(context.OnIndexChanged), new string[] { "TK/GS", "Test", "PPOS", "Wind", "HDG/STS" });
        // The ?? assignment creates the handler once and caches it in a static field, so every
        // IrsSystem routes IRS selector changes to the same
        // ChannelHandlers.instance.OnChannelChanged delegate.
        this.IrsSwitch = new MultiStateSwitch("IRS", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_OH_IRS_SEL), ElementCategory.Empty2, ChannelHandlers.selectionHandler ?? (ChannelHandlers.selectionHandler = new MultiStateSwitch.StateChangedHandler(ChannelHandlers.instance.OnChannelChanged)), new string[] { "Normal", "Both on L", "Both on R" });
        // Both channels share the same DisplaySelectSwitch and differ only in the boolean flag.
        this.DisplayChannels = new DisplayChannel[] { new DisplayChannel(context.simulation, true, this.DisplaySelectSwitch), new DisplayChannel(context.simulation, false, this.DisplaySelectSwitch) };
        this.Selector = new AirDataUnit(context.simulation);
        this.irsData = new IrsData();
        this.DisplayIndicator = new LcdDisplay("IRS Display", ElementCategory.Empty2, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.D_OH_IRS), new LcdDisplay.LcdSettingsFactory(context.CreateIndicatorSource), null, null);
        // These page objects are not stored in any field here. Each one keeps only its activation
        // delegate, which queries the context on demand.
        new PageCache("ENTER IRS POSITION", true, new PageCache.ActivationCondition(context.IsLeftPanelActive));
        new PageCache("IRS MOTION", true, new PageCache.ActivationCondition(context.IsRightPanelActive));
        new PageCache("VERIFY POSITION", true, new PageCache.ActivationCondition(context.IsAlignmentReady));
        PropertyMetaAttribute.Register("aircraft.irs1.", this.DisplayChannels[0]);
        PropertyMetaAttribute.Register("aircraft.irs2.", this.DisplayChannels[1]);
        // Each numeric field gets 0.0 as its last argument and reads its value through a dedicated
        // context method, one per side and quantity.
        new NumericalField("IRS Display left number", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.N_IRS_DISP_LEFT), ElementCategory.Empty2, new NumericalField.BaseFactorGetter(context.ReadLeftNumber), 0.0);
        new NumericalField("IRS Display right number", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.N_IRS_DISP_RIGHT), ElementCategory.Empty2, new NumericalField.BaseFactorGetter(context.ReadRightNumber), 0.0);
        new NumericalField("IRS Display left mode", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.N_IRS_DISP_LEFT_MODE), ElementCategory.Empty2, new NumericalField.BaseFactorGetter(context.ReadLeftMode), 0.0);
        new NumericalField("IRS Display right mode", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.N_IRS_DISP_RIGHT_MODE), ElementCategory.Empty2, new NumericalField.BaseFactorGetter(context.ReadRightMode), 0.0);
        new NumericalField("IRS Display left char state", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.N_IRS_DISP_LEFT_CHAR_STATE), ElementCategory.Empty2, new NumericalField.BaseFactorGetter(context.ReadLeftCharState), 0.0);
        new NumericalField("IRS Display right char state", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.N_IRS_DISP_RIGHT_CHAR_STATE), ElementCategory.Empty2, new NumericalField.BaseFactorGetter(context.ReadRightCharState), 0.0);
        // Six lamps, dots 1 to 6, each bound to its own context getter, so each dot's state is
        // computed independently.
        new IndicatorLamp("IRS Panel dot 1", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_OH_IRS_DOT1), ElementCategory.Empty2, new IndicatorLamp.IndicatorStateGetter(context.GetDot1State));
        new IndicatorLamp("IRS Panel dot 2", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_OH_IRS_DOT2), ElementCategory.Empty2, new IndicatorLamp.IndicatorStateGetter(context.GetDot2State));
        new IndicatorLamp("IRS Panel dot 3", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_OH_IRS_DOT3), ElementCategory.Empty2, new IndicatorLamp.IndicatorStateGetter(context.GetDot3State));
        new IndicatorLamp("IRS Panel dot 4", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_OH_IRS_DOT4), ElementCategory.Empty2, new IndicatorLamp.IndicatorStateGetter(context.GetDot4State));
        new IndicatorLamp("IRS Panel dot 5", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_OH_IRS_DOT5), ElementCategory.Empty2, new IndicatorLamp.IndicatorStateGetter(context.GetDot5State));
        new IndicatorLamp("IRS Panel dot 6", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_OH_IRS_DOT6), ElementCategory.Empty2, new IndicatorLamp.IndicatorStateGetter(context.GetDot6State));
        new NumericalField("Pressure altitude", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.N_AIR_PRESSURE_ALT), ElementCategory.Empty2, new NumericalField.BaseFactorGetter(context.ReadPressureAltitude), 0.0);
    }

    /// <summary>
    /// Returns whatever Average the five-slot buffer reports; nothing in this class adjusts the
    /// value.
    /// </summary>
    public double PrimaryValue
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => 
            this.primaryBuffer.Average;
    }

    public double SecondaryValue
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => 
            this.secondaryBuffer.Average;
    }

    private sealed partial class SetupContext
    {
        /// <summary>
        /// The aircraft passed to the constructor; the constructor copies it into aircraft and
        /// passes it to both channels and the air data unit.
        /// </summary>
        public Aircraft simulation;
        /// <summary>
        /// The back-reference through which the callbacks read the panel's current state after
        /// construction.
        /// </summary>
        public IrsSystem owner;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SetupContext()
        {
        }

        /// <summary>
        /// Used as the activation condition of the "ENTER IRS POSITION" page, and evaluated fresh
        /// on every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IsLeftPanelActive() => 
            this.owner.IsLeftPanelOn;

        /// <summary>
        /// Used as the activation condition of the "IRS MOTION" page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IsRightPanelActive() => 
            this.owner.IsRightPanelOn;
    }

    [Serializable]
    private sealed partial class ChannelHandlers
    {
        /// <summary>
        /// The single instance whose OnChannelChanged method backs selectionHandler.
        /// </summary>
        public static readonly ChannelHandlers instance = new ChannelHandlers();
        /// <summary>
        /// Stays null until the first IrsSystem constructor runs, then keeps that delegate for all
        /// later instances.
        /// </summary>
        public static MultiStateSwitch.StateChangedHandler selectionHandler;
        public static Func<DisplayChannel, bool> attentionFilter;
        public static Func<DisplayChannel, bool> activeFilter;
        public static Func<DisplayChannel, bool> healthyFilter;
        public static Func<DisplayChannel, bool> faultFilter;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChannelHandlers()
        {
        }

        /// <summary>
        /// Returns true only when the channel's State equals ATT; any other state gives false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IsAttentionState(DisplayChannel y) => 
            y.State == DisplayChannel.ChannelState.ATT;

        /// <summary>
        /// This method and the two below it forward a single channel member unchanged, so any
        /// filtering logic lives in DisplayChannel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IsChannelActive(DisplayChannel y) => 
            y.IsActive();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IsChannelVisible(DisplayChannel y) => 
            y.IsVisible;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IsChannelPowered(DisplayChannel y) => 
            y.IsPowered;
    }
}
