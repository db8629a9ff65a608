/*
 * Records where each overhead switch, value and light of the Poldragonet hardware sits, as a
 * panel, offset and index triple, and exposes the driver through the panel, notifier,
 * hardware-provider and address-source interfaces. All of the mapping work happens in the
 * constructor. It fills four lookup tables keyed by GlobalEntityEnum, writing the entries shared
 * by both panel variants first and then a much larger set only when captainPanel is false. Switch
 * entities map to arrays with one slot per position, while values and indicators map to a single
 * PanelPosition, and nine indicators also get a second position. Outside the constructor, Refresh4
 * calls SetMode(0x00), DriverName and CreateTreeNode return fixed labels, FindHardwareIndex
 * returns null, and the other interface methods have empty bodies.
 */
using CyvoTor;
using BeldaLor;
using ObdeTro;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

internal partial class PoldragonetOverheadDriver : HardwareReaderChannel, IPanelView,
    IDeviceNotifier, IHardwareProvider, IAddressSource
{
    /// <summary>
    /// Copied from the constructor argument. The tables are built from the argument itself, so
    /// setting this public field later neither adds nor removes any mapping.
    /// </summary>
    public Boolean IsCaptainPanel;
    /// <summary>
    /// Returns the verbose field unchanged. Nothing else in the getter reads or changes state.
    /// </summary>
    private Boolean IsVerbose
    {
        // NoInlining makes the JIT keep this getter as a separate call instead of copying its body
        // into each caller.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return verbose; }
    }

    /// <summary>
    /// Each of the two controls runs its own PlaybackSpeedControl.FromIndex(3) call as a field
    /// initializer, and these run before the constructor body.
    /// </summary>
    private PlaybackSpeedControl primaryControl = PlaybackSpeedControl.FromIndex(3);
    private PlaybackSpeedControl secondaryControl = PlaybackSpeedControl.FromIndex(3);
    private Boolean verbose;
    private int auxiliaryBits;
    private int inputBits;
    /// <summary>
    /// Nullable, so it holds null until something assigns a number.
    /// </summary>
    private Nullable<Int32> pendingValue;
    private Boolean isActive;
    private Boolean isPending;
    private Byte level;
    /// <summary>
    /// Starts at 255, which is past every array index in switchPositions. The longest array,
    /// S_OH_ELEC_DC, has eight entries (indexes 0 to 7).
    /// </summary>
    private Byte selectorPosition = Byte.MaxValue;
    /// <summary>
    /// Two-level maps from one byte key to a second byte key to a byte value. Both this map and
    /// panelBuffers start empty.
    /// </summary>
    private Dictionary<Byte, Dictionary<Byte, Byte>> pendingMasks = new Dictionary<Byte, Dictionary<Byte, Byte>>();
    private Dictionary<Byte, Dictionary<Byte, Byte>> panelBuffers = new Dictionary<Byte, Dictionary<Byte, Byte>>();
    /// <summary>
    /// Maps each switch entity to an array indexed by switch position, as the trailing "// n"
    /// comments label. Because PanelPosition is a class, default(PanelPosition) stores null, so a
    /// null slot gives that position no panel location. For example, S_OH_LIGHT_TAXI has slot 0 =
    /// null and slot 1 = (0, 1, 0).
    /// </summary>
    private Dictionary<GlobalEntityEnum, PanelPosition[]> switchPositions =
        new Dictionary<GlobalEntityEnum, PanelPosition[]>();
    /// <summary>
    /// One position per value entity. Only the three entries on panel 4 are ever added, and both
    /// panel variants get them.
    /// </summary>
    private Dictionary<GlobalEntityEnum, PanelPosition> valuePositions =
        new Dictionary<GlobalEntityEnum, PanelPosition>();
    /// <summary>
    /// Primary light position for each indicator entity. Captain panels get only the four IRS
    /// keypad entries.
    /// </summary>
    private Dictionary<GlobalEntityEnum, PanelPosition> indicatorPositions =
        new Dictionary<GlobalEntityEnum, PanelPosition>();
    /// <summary>
    /// Second light position, used only by the nine indicators that need two. Each of these keys
    /// also has an entry in indicatorPositions.
    /// </summary>
    private Dictionary<GlobalEntityEnum, PanelPosition> secondaryIndicatorPositions =
        new Dictionary<GlobalEntityEnum, PanelPosition>();
    /// <summary>
    /// Integer-keyed boolean map that starts empty.
    /// </summary>
    private Dictionary<Int32, Boolean> overrides =
        new Dictionary<int, bool>();
    /// <summary>
    /// Per-byte integer map that starts empty.
    /// </summary>
    private Dictionary<Byte, int> panelLevels =
        new Dictionary<Byte, int>();

    /// <summary>
    /// Builds every lookup table once, before any other member can run. The dictionary indexer
    /// assigns rather than adds, so a repeated key would replace the earlier position instead of
    /// throwing. Keys written before the if block are present in both variants, and the keys inside
    /// it are never rewritten.
    /// </summary>
    internal PoldragonetOverheadDriver(String portName, Boolean captainPanel)
        : base(portName, "Poldragonet overhead", 19200)
    {
        // Stored only for outside readers. The branch below tests the captainPanel parameter, not
        // this field.
        IsCaptainPanel = captainPanel;
        // The three value entries share panel 4 and index 0 and differ only in offset (0, 1 and
        // 2). They are the only entries that use panel 4.
        valuePositions[GlobalEntityEnum.V_OH_CONTCAB] =
            new PanelPosition(4, 0, 0);
        valuePositions[GlobalEntityEnum.V_OH_FWDCAB] =
            new PanelPosition(4, 1, 0);
        valuePositions[GlobalEntityEnum.V_OH_AFTCAB] =
            new PanelPosition(4, 2, 0);
        // Null-first two-slot pattern: position 0 has no location and position 1 resolves to panel
        // 3, offset 3, index 7. Index 7 sits next to the display selector's indexes 0 to 4 on the
        // same offset.
        switchPositions[GlobalEntityEnum.S_OH_IRS_SYS_DISP] =
            new[] 
            { 
                default(PanelPosition),
                new PanelPosition(3, 3, 7)
            };
        // The keypad keys 1 to 8 take panel 3, offset 4, indexes 0 to 7 in order, which fills that
        // offset. Keys 9, ENT, 0 and CLR continue on offset 5.
        switchPositions[GlobalEntityEnum.S_OH_IRS_KEY_1] =
            new[] 
            { 
                default(PanelPosition),
                new PanelPosition(3, 4, 0)
            };
        switchPositions[GlobalEntityEnum.S_OH_IRS_KEY_2] =
            new[] 
            { 
                default(PanelPosition),
                new PanelPosition(3, 4, 1)
            };
        switchPositions[GlobalEntityEnum.S_OH_IRS_KEY_3] =
            new[] 
            { 
                default(PanelPosition),
                new PanelPosition(3, 4, 2)
            };
        switchPositions[GlobalEntityEnum.S_OH_IRS_KEY_4] =
            new[] 
            { 
                default(PanelPosition),
                new PanelPosition(3, 4, 3)
            };
        switchPositions[GlobalEntityEnum.S_OH_IRS_KEY_5] =
            new[] 
            { 
                default(PanelPosition),
                new PanelPosition(3, 4, 4)
            };
        switchPositions[GlobalEntityEnum.S_OH_IRS_KEY_6] =
            new[] 
            { 
                default(PanelPosition),
                new PanelPosition(3, 4, 5)
            };
        switchPositions[GlobalEntityEnum.S_OH_IRS_KEY_7] =
            new[] 
            { 
                default(PanelPosition),
                new PanelPosition(3, 4, 6)
            };
        switchPositions[GlobalEntityEnum.S_OH_IRS_KEY_8] =
            new[] 
            { 
                default(PanelPosition),
                new PanelPosition(3, 4, 7)
            };
        // Offset 5 continues the keypad: 9 is index 0, ENT is index 1, 0 is index 2 and CLR is
        // index 3. Key 0 therefore comes after ENT in bit order rather than before key 1.
        switchPositions[GlobalEntityEnum.S_OH_IRS_KEY_9] =
            new[] 
            { 
                default(PanelPosition),
                new PanelPosition(3, 5, 0)
            };
        switchPositions[GlobalEntityEnum.S_OH_IRS_KEY_ENT] =
            new[] 
            { 
                default(PanelPosition),
                new PanelPosition(3, 5, 1)
            };
        switchPositions[GlobalEntityEnum.S_OH_IRS_KEY_0] =
            new[] 
            { 
                default(PanelPosition),
                new PanelPosition(3, 5, 2)
            };
        switchPositions[GlobalEntityEnum.S_OH_IRS_KEY_CLR] =
            new[] 
            { 
                default(PanelPosition),
                new PanelPosition(3, 5, 3)
            };
        // Every one of the five positions has a location on panel 3, offset 3, but the first two
        // are swapped. Position 0 uses index 1, position 1 uses index 0, and positions 2 to 4
        // match their index. For example, position 1 resolves to (3, 3, 0).
        switchPositions[GlobalEntityEnum.S_OH_IRS_DISP_SEL] =
            new[] 
            { 
                new PanelPosition(3, 3, 1), // 0
                new PanelPosition(3, 3, 0), // 1
                new PanelPosition(3, 3, 2), // 2
                new PanelPosition(3, 3, 3), // 3
                new PanelPosition(3, 3, 4)  // 4
            };
        // Left and right selectors share panel 3, offset 2: left uses indexes 0 to 3 and right
        // uses 4 to 7. Both follow the same order, where position 0 maps to the third index,
        // position 1 to the first and position 2 to the second. For left, position 0 gives index
        // 2.
        switchPositions[GlobalEntityEnum.S_OH_IRS_SEL_L] =
            new[] 
            { 
                new PanelPosition(3, 2, 2), // 0
                new PanelPosition(3, 2, 0), // 1
                new PanelPosition(3, 2, 1), // 2
                new PanelPosition(3, 2, 3)  // 3
            };
        // Right selector follows the left one's order shifted by 4. Position 0 maps to index 6, 1
        // to 4, 2 to 5 and 3 to 7.
        switchPositions[GlobalEntityEnum.S_OH_IRS_SEL_R] =
            new[] 
            { 
                new PanelPosition(3, 2, 6), // 0
                new PanelPosition(3, 2, 4), // 1
                new PanelPosition(3, 2, 5), // 2
                new PanelPosition(3, 2, 7)  // 3
            };
        // The four indicators both variants receive. The CLR and ENT key lights use panel 26,
        // offset 3, indexes 6 and 7, and the two dot lights are the only entries on panel 25.
        indicatorPositions[GlobalEntityEnum.I_OH_IRS_CLR_KEY] =
            new PanelPosition(26, 3, 6);
        indicatorPositions[GlobalEntityEnum.I_OH_IRS_ENT_KEY] =
            new PanelPosition(26, 3, 7);
        indicatorPositions[GlobalEntityEnum.I_OH_IRS_DOT2] =
            new PanelPosition(25, 0, 0);
        indicatorPositions[GlobalEntityEnum.I_OH_IRS_DOT5] =
            new PanelPosition(25, 0, 1);
        
        // Everything inside this block is added only when captainPanel is false. A captain-panel
        // instance ends up with three values, sixteen IRS switch entries and four indicators, and
        // no secondary indicators.
        if (!captainPanel)
        {
            // Null-first three-slot pattern: position 0 has no location, and positions 1 and 2
            // each get one. Here position 1 maps to (2, 5, 1) and position 2 to (2, 5, 0), so the
            // higher position takes the lower index.
            switchPositions[GlobalEntityEnum.S_OH_FLT_CTRL_A] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(2, 5, 1),
                    new PanelPosition(2, 5, 0)
                };
            switchPositions[GlobalEntityEnum.S_OH_FLT_CTRL_B] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(2, 5, 3),
                    new PanelPosition(2, 5, 2)
                };
            // Offset 5 of panel 2 holds the flight control A and B switches on indexes 0 to 3,
            // alternate flaps on 4, spoilers A and B on 5 and 6, and the battery on 7.
            switchPositions[GlobalEntityEnum.S_OH_ALT_FLAPS] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(2, 5, 4)
                };
            // Positions 1 and 2 map to indexes 1 and 0 on panel 2, offset 3. The yaw damper below
            // takes 3 and 2 on the same offset.
            switchPositions[GlobalEntityEnum.S_OH_ALT_FLAP_CTRL] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(2, 3, 1),
                    new PanelPosition(2, 3, 0)
                };
            switchPositions[GlobalEntityEnum.S_OH_SPOILER_A] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(2, 5, 5)
                };
            switchPositions[GlobalEntityEnum.S_OH_SPOILER_B] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(2, 5, 6)
                };
            // Unlike the null-first two-slot entries, both positions have a location. Position 0
            // maps to (2, 3, 3) and position 1 to (2, 3, 2).
            switchPositions[GlobalEntityEnum.S_OH_YAW_DAMPER] =
                new[] 
                { 
                    new PanelPosition(2, 3, 3), // 0
                    new PanelPosition(2, 3, 2) // 1
                };
            // Four three-slot switches share panel 2, offset 4. VHF NAV uses indexes 1 then 0, IRS
            // select uses 3 then 2, display source uses 4 then 5 (ascending, unlike the others),
            // and display panel uses 7 then 6.
            switchPositions[GlobalEntityEnum.S_OH_VHF_NAV] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(2, 4, 1),
                    new PanelPosition(2, 4, 0)
                };
            switchPositions[GlobalEntityEnum.S_OH_IRS_SEL] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(2, 4, 3),
                    new PanelPosition(2, 4, 2)
                };
            // Uses panel 1 rather than panel 2: position 1 maps to index 1 and position 2 to index
            // 0 on offset 4.
            switchPositions[GlobalEntityEnum.S_OH_FMC] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(1, 4, 1),
                    new PanelPosition(1, 4, 0)
                };
            switchPositions[GlobalEntityEnum.S_OH_DISPLAY_SOURCE] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(2, 4, 4),
                    new PanelPosition(2, 4, 5)
                };
            switchPositions[GlobalEntityEnum.S_OH_DISP_PAN] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(2, 4, 7),
                    new PanelPosition(2, 4, 6)
                };
            // Crossfeed and the six fuel pumps fill indexes 0 to 6 of panel 1, offset 3, and the
            // bus transfer entry below takes index 7. Crossfeed sits at index 3, between the
            // centre-left pump at 2 and the centre-right pump at 4.
            switchPositions[GlobalEntityEnum.S_OH_CROSSFEED] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(1, 3, 3)
                };
            switchPositions[GlobalEntityEnum.S_OH_FUEL_PUMP_CL] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(1, 3, 2)
                };
            switchPositions[GlobalEntityEnum.S_OH_FUEL_PUMP_CR] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(1, 3, 4)
                };
            switchPositions[GlobalEntityEnum.S_OH_FUEL_PUMP_LA] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(1, 3, 0)
                };
            switchPositions[GlobalEntityEnum.S_OH_FUEL_PUMP_LF] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(1, 3, 1)
                };
            switchPositions[GlobalEntityEnum.S_OH_FUEL_PUMP_RF] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(1, 3, 5)
                };
            switchPositions[GlobalEntityEnum.S_OH_FUEL_PUMP_RA] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(1, 3, 6)
                };
            // Index 4 of panel 2, offset 3 is the electrical maintenance switch. Indexes 6 and 7
            // of the same offset go to the equipment cooling switches.
            switchPositions[GlobalEntityEnum.S_OH_ELEC_MAINT] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(2, 3, 4)
                };
            // A one-to-one eight-position selector: position n maps to (2, 6, n) for n from 0 to
            // 7. This makes it the longest switch array.
            switchPositions[GlobalEntityEnum.S_OH_ELEC_DC] =
                new[] 
                { 
                    new PanelPosition(2, 6, 0), // 0
                    new PanelPosition(2, 6, 1), // 1
                    new PanelPosition(2, 6, 2), // 2
                    new PanelPosition(2, 6, 3), // 3
                    new PanelPosition(2, 6, 4), // 4
                    new PanelPosition(2, 6, 5), // 5
                    new PanelPosition(2, 6, 6), // 6
                    new PanelPosition(2, 6, 7)  // 7
                };
            // Seven positions map one-to-one onto (2, 7, 0) through (2, 7, 6). The galley switch
            // below takes the remaining index 7 of that offset.
            switchPositions[GlobalEntityEnum.S_OH_ELEC_AC] =
                new[] 
                { 
                    new PanelPosition(2, 7, 0), // 0
                    new PanelPosition(2, 7, 1), // 1
                    new PanelPosition(2, 7, 2), // 2
                    new PanelPosition(2, 7, 3), // 3
                    new PanelPosition(2, 7, 4), // 4
                    new PanelPosition(2, 7, 5), // 5
                    new PanelPosition(2, 7, 6)  // 6
                };
            switchPositions[GlobalEntityEnum.S_OH_BATTERY] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(2, 5, 7)
                };
            switchPositions[GlobalEntityEnum.S_OH_GALLEY] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(2, 7, 7)
                };
            // Null-middle three-slot pattern: positions 0 and 2 have locations and position 1 has
            // none. Here 0 resolves to (1, 4, 3) and 2 to (1, 4, 4).
            switchPositions[GlobalEntityEnum.S_OH_STANDBY_POWER] =
                new[] 
                { 
                    new PanelPosition(1, 4, 3), // 0
                    default(PanelPosition), // 1
                    new PanelPosition(1, 4, 4)  // 2
                };
            // Null-last two-slot pattern, the reverse of the usual one: position 0 maps to (1, 4,
            // 2) and position 1 has no location. Both disconnect switches and the bus transfer
            // switch use this layout.
            switchPositions[GlobalEntityEnum.S_OH_DISCONNECT1] =
                new[] 
                { 
                    new PanelPosition(1, 4, 2), // 0
                    default(PanelPosition) // 1
                };
            switchPositions[GlobalEntityEnum.S_OH_DISCONNECT2] =
                new[] 
                { 
                    new PanelPosition(1, 4, 5), // 0
                    default(PanelPosition) // 1
                };
            switchPositions[GlobalEntityEnum.S_OH_BUS_TRANSFER] =
                new[] 
                { 
                    new PanelPosition(1, 3, 7), // 0
                    default(PanelPosition) // 1
                };
            // Null-middle pattern with the higher index first: position 0 maps to (1, 4, 7) and
            // position 2 to (1, 4, 6).
            switchPositions[GlobalEntityEnum.S_OH_GROUND_POWER] =
                new[] 
                { 
                    new PanelPosition(1, 4, 7), // 0
                    default(PanelPosition), // 1
                    new PanelPosition(1, 4, 6) // 2
                };
            // The four source switches share panel 1, offset 5, two indexes each. In every pair,
            // position 1 takes the odd index and position 2 the even one below it. For example,
            // the APU 2 switch maps position 1 to index 5 and position 2 to index 4.
            switchPositions[GlobalEntityEnum.S_OH_SOURCE_GEN1] =
                new[] 
                {
                    default(PanelPosition),
                    new PanelPosition(1, 5, 1),
                    new PanelPosition(1, 5, 0)
                };
            switchPositions[GlobalEntityEnum.S_OH_SOURCE_APU1] =
                new[] 
                {
                    default(PanelPosition),
                    new PanelPosition(1, 5, 3),
                    new PanelPosition(1, 5, 2)
                };
            switchPositions[GlobalEntityEnum.S_OH_SOURCE_APU2] =
                new[] 
                {
                    default(PanelPosition),
                    new PanelPosition(1, 5, 5),
                    new PanelPosition(1, 5, 4)
                };
            switchPositions[GlobalEntityEnum.S_OH_SOURCE_GEN2] =
                new[] 
                {
                    default(PanelPosition),
                    new PanelPosition(1, 5, 7),
                    new PanelPosition(1, 5, 6)
                };
            switchPositions[GlobalEntityEnum.S_OH_EQUIP_COOLING_SUPPLY] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(2, 3, 6)
                };
            switchPositions[GlobalEntityEnum.S_OH_EQUIP_COOLING_EXHAUST] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(2, 3, 7)
                };
            // The emergency exit lights, no smoking and seatbelt switches use the null-middle
            // pattern on panel 1, offset 6. Position 0 takes the odd index and position 2 the even
            // index below it, and the attendant and ground call entries fill indexes 6 and 7.
            switchPositions[GlobalEntityEnum.S_OH_EMERG_EXIT_LIGHTS] =
                new[] 
                { 
                    new PanelPosition(1, 6, 1), // 0
                    default(PanelPosition), // 1
                    new PanelPosition(1, 6, 0)  // 2
                };
            switchPositions[GlobalEntityEnum.S_OH_NO_SMOKING] =
                new[] 
                { 
                    new PanelPosition(1, 6, 3), // 0
                    default(PanelPosition), // 1
                    new PanelPosition(1, 6, 2)  // 2
                };
            switchPositions[GlobalEntityEnum.S_OH_SEATBELT] =
                new[] 
                { 
                    new PanelPosition(1, 6, 5), // 0
                    default(PanelPosition), // 1
                    new PanelPosition(1, 6, 4)  // 2
                };
            switchPositions[GlobalEntityEnum.S_OH_ATTEND] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(1, 6, 6)
                };
            switchPositions[GlobalEntityEnum.S_OH_GROUND_CALL] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(1, 6, 7)
                };
            // Window heat test uses indexes 3 then 2 of panel 1, offset 7. The four window heat
            // switches take 0, 1, 4 and 5, and the two probe heat switches take 6 and 7, filling
            // the offset.
            switchPositions[GlobalEntityEnum.S_OH_WINDOW_HEAT_TEST] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(1, 7, 3),
                    new PanelPosition(1, 7, 2)
                };
            switchPositions[GlobalEntityEnum.S_OH_WINDOW_HEAT_SL] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(1, 7, 0)
                };
            switchPositions[GlobalEntityEnum.S_OH_WINDOW_HEAT_FL] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(1, 7, 1)
                };
            switchPositions[GlobalEntityEnum.S_OH_WINDOW_HEAT_FR] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(1, 7, 4)
                };
            switchPositions[GlobalEntityEnum.S_OH_WINDOW_HEAT_SR] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(1, 7, 5)
                };
            switchPositions[GlobalEntityEnum.S_OH_PROBE_HEAT_A] =
                new[] 
                {
                    default(PanelPosition),
                    new PanelPosition(1, 7, 6)
                };
            switchPositions[GlobalEntityEnum.S_OH_PROBE_HEAT_B] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(1, 7, 7)
                };
            // Wing and engine anti-ice and the four hydraulic pump switches take indexes 1 to 7 of
            // panel 2, offset 0. Index 0 of that offset is not mapped.
            switchPositions[GlobalEntityEnum.S_OH_WAI] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(2, 0, 1)
                };
            switchPositions[GlobalEntityEnum.S_OH_ENGINE_AI1] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(2, 0, 2)
                };
            switchPositions[GlobalEntityEnum.S_OH_ENGINE_AI2] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(2, 0, 3)
                };
            switchPositions[GlobalEntityEnum.S_OH_ENG_HYD_PUMP_L] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(2, 0, 4)
                };
            switchPositions[GlobalEntityEnum.S_OH_ELEC_HYD_PUMP_2] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(2, 0, 5)
                };
            switchPositions[GlobalEntityEnum.S_OH_ELEC_HYD_PUMP_1] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(2, 0, 6)
                };
            switchPositions[GlobalEntityEnum.S_OH_ENG_HYD_PUMP_R] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(2, 0, 7)
                };
            switchPositions[GlobalEntityEnum.S_OH_ALT_HORN_CUTOUT] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(1, 2, 0)
                };
            // A one-to-one seven-position selector on panel 0, offset 2: position n maps to index
            // n for n from 0 to 6.
            switchPositions[GlobalEntityEnum.S_OH_AIR_TEMP_SELECTOR] =
                new[] 
                { 
                    new PanelPosition(0, 2, 0), // 0
                    new PanelPosition(0, 2, 1), // 1
                    new PanelPosition(0, 2, 2), // 2
                    new PanelPosition(0, 2, 3), // 3
                    new PanelPosition(0, 2, 4), // 4
                    new PanelPosition(0, 2, 5), // 5
                    new PanelPosition(0, 2, 6)  // 6
                };
            // Panel 2, offset 1 holds trim air and both recirculation fans on indexes 0 to 2, the
            // left pack on 3 and 4, pneumatic isolation on 5 and 6, and trip reset on 7.
            switchPositions[GlobalEntityEnum.S_OH_TRIMAIR] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(2, 1, 0)
                };
            switchPositions[GlobalEntityEnum.S_OH_RECIRC_L] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(2, 1, 1)
                };
            switchPositions[GlobalEntityEnum.S_OH_RECIRC_R] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(2, 1, 2)
                };
            switchPositions[GlobalEntityEnum.S_OH_BLEED_OVT_TEST] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(2, 2, 0)
                };
            switchPositions[GlobalEntityEnum.S_OH_TRIP_RESET] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(2, 1, 7)
                };
            // Null-middle pattern. Position 0 maps to index 4 and position 2 to index 3, so the
            // higher position again takes the lower index.
            switchPositions[GlobalEntityEnum.S_OH_PACK_L] =
                new[] 
                { 
                    new PanelPosition(2, 1, 4), // 0
                    default(PanelPosition), // 1
                    new PanelPosition(2, 1, 3)  // 2
                };
            switchPositions[GlobalEntityEnum.S_OH_PNEUMATIC_ISOLATION] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(2, 1, 6),
                    new PanelPosition(2, 1, 5)
                };
            // Panel 2, offset 2 holds the bleed overheat test on index 0, the right pack on 1 and
            // 2, the three bleed switches on 3 to 5, and the outflow valve on 6 and 7.
            switchPositions[GlobalEntityEnum.S_OH_PACK_R] =
                new[] 
                { 
                    new PanelPosition(2, 2, 2), // 0
                    default(PanelPosition), // 1
                    new PanelPosition(2, 2, 1)  // 2
                };
            switchPositions[GlobalEntityEnum.S_OH_BLEED_L] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(2, 2, 3)
                };
            switchPositions[GlobalEntityEnum.S_OH_BLEED_APU] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(2, 2, 4)
                };
            switchPositions[GlobalEntityEnum.S_OH_BLEED_R] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(2, 2, 5)
                };
            // Null-middle pattern on panel 1, offset 2, with ascending indexes: position 0 maps to
            // 4 and position 2 to 5.
            switchPositions[GlobalEntityEnum.S_OH_PRESS_MODE] =
                new[] 
                { 
                    new PanelPosition(1, 2, 4), // 0
                    default(PanelPosition), // 1
                    new PanelPosition(1, 2, 5)  // 2
                };
            // The landing and runway light switches use panel 1, offset 0, indexes 0, 2, 4, 5, 6
            // and 7. Indexes 1 and 3 of that offset are not mapped.
            switchPositions[GlobalEntityEnum.S_OH_LIGHT_MAIN_RET1] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(1, 0, 0)
                };
            switchPositions[GlobalEntityEnum.S_OH_LIGHT_MAIN_RET2] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(1, 0, 2)
                };
            switchPositions[GlobalEntityEnum.S_OH_LIGHT_MAIN_FIXED1] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(1, 0, 4)
                };
            switchPositions[GlobalEntityEnum.S_OH_LIGHT_MAIN_FIXED2] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(1, 0, 5)
                };
            switchPositions[GlobalEntityEnum.S_OH_LIGHT_RWY1] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(1, 0, 6)
                };
            switchPositions[GlobalEntityEnum.S_OH_LIGHT_RWY2] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(1, 0, 7)
                };
            // Panel 0, offset 1 is fully used: taxi on 0, APU on 1 and 2, ignition select on 3 and
            // 4, logo on 5, position lights on 6 and strobe on 7.
            switchPositions[GlobalEntityEnum.S_OH_LIGHT_TAXI] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(0, 1, 0)
                };
            switchPositions[GlobalEntityEnum.S_OH_LIGHT_LOGO] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(0, 1, 5)
                };
            switchPositions[GlobalEntityEnum.S_OH_LIGHT_STROBE] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(0, 1, 7)
                };
            // The anti-collision, wing and wheel well lights take indexes 1 to 3 of panel 1,
            // offset 2. Alternate horn cutout uses index 0 and pressurisation mode uses 4 and 5.
            switchPositions[GlobalEntityEnum.S_OH_LIGHT_ANTI_COLLISION] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(1, 2, 1)
                };
            switchPositions[GlobalEntityEnum.S_OH_LIGHT_WING] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(1, 2, 2)
                };
            switchPositions[GlobalEntityEnum.S_OH_LIGHT_WHEEL_WELL] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(1, 2, 3)
                };
            switchPositions[GlobalEntityEnum.S_OH_LIGHT_POSITION] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(0, 1, 6)
                };
            // Null-middle pattern: position 0 maps to (0, 1, 2) and position 2 to (0, 1, 1).
            switchPositions[GlobalEntityEnum.S_OH_APU] =
                new[] 
                { 
                    new PanelPosition(0, 1, 2), // 0
                    default(PanelPosition), // 1
                    new PanelPosition(0, 1, 1)  // 2
                };
            // Four mapped positions with the first two swapped: 0 maps to index 1, 1 to index 0,
            // and 2 and 3 match their index. The right switch repeats this order shifted by 4, so
            // its position 0 resolves to (1, 1, 5).
            switchPositions[GlobalEntityEnum.S_OH_ENG_START_L] =
                new[] 
                { 
                    new PanelPosition(1, 1, 1), // 0
                    new PanelPosition(1, 1, 0), // 1
                    new PanelPosition(1, 1, 2), // 2
                    new PanelPosition(1, 1, 3)  // 3
                };
            switchPositions[GlobalEntityEnum.S_OH_ENG_START_R] =
                new[] 
                { 
                    new PanelPosition(1, 1, 5), // 0
                    new PanelPosition(1, 1, 4), // 1
                    new PanelPosition(1, 1, 6), // 2
                    new PanelPosition(1, 1, 7)  // 3
                };
            // Positions 1 and 2 map to indexes 4 and 3 of panel 0, offset 1.
            switchPositions[GlobalEntityEnum.S_OH_IGNITION_SELECT] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(0, 1, 4),
                    new PanelPosition(0, 1, 3)
                };
            // Positions 1 and 2 map to ascending indexes 6 and 7.
            switchPositions[GlobalEntityEnum.S_OH_OUTFLOW_VALVE] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(2, 2, 6),
                    new PanelPosition(2, 2, 7)
                };
            // leds
            indicatorPositions[GlobalEntityEnum.I_OH_HYD_STBY_LOW_QUANT] =
                new PanelPosition(31, 0, 0);
            // Indicator entries use panels 25 to 31 with offsets 0 to 3, while switch entries stay
            // on panels 0 to 3. Panel 31, offset 0 holds the two standby hydraulic lights on
            // indexes 0 and 1 and the electrical lights on 2 to 7.
            indicatorPositions[GlobalEntityEnum.I_OH_HYD_STBY_LOW_PRESS] =
                new PanelPosition(31, 0, 1);
            // Panel 31, offset 1 lists flight controls and trim lights in falling index order,
            // from low pressure A at index 6 down to auto slat at index 0. Index 7 of that offset
            // is not mapped.
            indicatorPositions[GlobalEntityEnum.I_OH_FLT_CTRL_LOW_PRESS_A] =
                new PanelPosition(31, 1, 6);
            indicatorPositions[GlobalEntityEnum.I_OH_FLT_CTRL_LOW_PRESS_B] =
                new PanelPosition(31, 1, 5);
            indicatorPositions[GlobalEntityEnum.I_OH_YAW_DAMPER] =
                new PanelPosition(31, 1, 4);
            indicatorPositions[GlobalEntityEnum.I_OH_FEEL_DIFF_PRESS] =
                new PanelPosition(31, 1, 3);
            indicatorPositions[GlobalEntityEnum.I_OH_SPEED_TRIM] =
                new PanelPosition(31, 1, 2);
            indicatorPositions[GlobalEntityEnum.I_OH_MACH_TRIM] =
                new PanelPosition(31, 1, 1);
            indicatorPositions[GlobalEntityEnum.I_OH_AUTO_SLAT] =
                new PanelPosition(31, 1, 0);
            // The four valve lights each take two adjacent indexes, with the primary here and the
            // partner in secondaryIndicatorPositions. The left-side lights use the lower index as
            // primary (0 and 2), while the right-side lights use the higher one (5 and 7).
            indicatorPositions[GlobalEntityEnum.I_OH_ENG_VALVE_CLOSED_L] =
                new PanelPosition(28, 2, 0);
            indicatorPositions[GlobalEntityEnum.I_OH_SPAR_VALVE_CLOSED_L] =
                new PanelPosition(28, 2, 2);
            indicatorPositions[GlobalEntityEnum.I_OH_ENG_VALVE_CLOSED_R] =
                new PanelPosition(28, 2, 5);
            indicatorPositions[GlobalEntityEnum.I_OH_SPAR_VALVE_CLOSED_R] =
                new PanelPosition(28, 2, 7);
            // Partner positions for the four valve lights. For example, the left engine valve
            // pairs (28, 2, 0) with (28, 2, 1), and the right engine valve pairs (28, 2, 5) with
            // (28, 2, 4).
            secondaryIndicatorPositions[GlobalEntityEnum.I_OH_ENG_VALVE_CLOSED_L] =
                new PanelPosition(28, 2, 1);
            secondaryIndicatorPositions[GlobalEntityEnum.I_OH_SPAR_VALVE_CLOSED_L] =
                new PanelPosition(28, 2, 3);
            secondaryIndicatorPositions[GlobalEntityEnum.I_OH_ENG_VALVE_CLOSED_R] =
                new PanelPosition(28, 2, 4);
            secondaryIndicatorPositions[GlobalEntityEnum.I_OH_SPAR_VALVE_CLOSED_R] =
                new PanelPosition(28, 2, 6);
            // Crossfeed is the fifth two-position indicator. Its primary is index 6 and its
            // secondary index 7 on panel 29, offset 1.
            indicatorPositions[GlobalEntityEnum.I_OH_CROSSFEED] =
                new PanelPosition(29, 1, 6);
            secondaryIndicatorPositions[GlobalEntityEnum.I_OH_CROSSFEED] =
                new PanelPosition(29, 1, 7);
            // Panel 28, offset 1 is fully used: the six fuel pump lights take indexes 0 to 5 and
            // the two filter bypass lights take 6 and 7.
            indicatorPositions[GlobalEntityEnum.I_OH_FILTER_BYPASS1] =
                new PanelPosition(28, 1, 6);
            indicatorPositions[GlobalEntityEnum.I_OH_FILTER_BYPASS2] =
                new PanelPosition(28, 1, 7);
            indicatorPositions[GlobalEntityEnum.I_OH_FUEL_PUMP_CL] =
                new PanelPosition(28, 1, 4);
            indicatorPositions[GlobalEntityEnum.I_OH_FUEL_PUMP_CR] =
                new PanelPosition(28, 1, 5);
            indicatorPositions[GlobalEntityEnum.I_OH_FUEL_PUMP_LA] =
                new PanelPosition(28, 1, 0);
            indicatorPositions[GlobalEntityEnum.I_OH_FUEL_PUMP_LF] =
                new PanelPosition(28, 1, 1);
            indicatorPositions[GlobalEntityEnum.I_OH_FUEL_PUMP_RF] =
                new PanelPosition(28, 1, 2);
            indicatorPositions[GlobalEntityEnum.I_OH_FUEL_PUMP_RA] =
                new PanelPosition(28, 1, 3);
            indicatorPositions[GlobalEntityEnum.I_OH_BATT_DISCHARGE] =
                new PanelPosition(31, 0, 2);
            indicatorPositions[GlobalEntityEnum.I_OH_TR_UNIT] =
                new PanelPosition(31, 0, 3);
            indicatorPositions[GlobalEntityEnum.I_OH_ELEC] =
                new PanelPosition(31, 0, 4);
            indicatorPositions[GlobalEntityEnum.I_OH_DRIVE1] =
                new PanelPosition(31, 0, 5);
            indicatorPositions[GlobalEntityEnum.I_OH_STDBY_POWER_OFF] =
                new PanelPosition(31, 0, 6);
            indicatorPositions[GlobalEntityEnum.I_OH_DRIVE2] =
                new PanelPosition(31, 0, 7);
            // Panel 29, offset 1 holds APU maintenance on index 0, generator 1 lights on 1 to 3,
            // APU generator off on 4, ground power available on 5 and crossfeed on 6 and 7.
            indicatorPositions[GlobalEntityEnum.I_OH_GROUND_POWER_AVAILABLE] =
                new PanelPosition(29, 1, 5);
            indicatorPositions[GlobalEntityEnum.I_OH_TRANS_OFF1] =
                new PanelPosition(29, 1, 3);
            indicatorPositions[GlobalEntityEnum.I_OH_SOURCE_OFF1] =
                new PanelPosition(29, 1, 2);
            indicatorPositions[GlobalEntityEnum.I_OH_GEN_BUS_OFF1] =
                new PanelPosition(29, 1, 1);
            // Panel 28, offset 0 holds the generator 2 lights on indexes 4 to 6, the APU lights on
            // 0 to 2, the call light on 3 and emergency exit lights on 7.
            indicatorPositions[GlobalEntityEnum.I_OH_TRANS_OFF2] =
                new PanelPosition(28, 0, 6);
            indicatorPositions[GlobalEntityEnum.I_OH_SOURCE_OFF2] =
                new PanelPosition(28, 0, 5);
            indicatorPositions[GlobalEntityEnum.I_OH_GEN_BUS_OFF2] =
                new PanelPosition(28, 0, 4);
            indicatorPositions[GlobalEntityEnum.I_OH_APU_MAINT] =
                new PanelPosition(29, 1, 0);
            indicatorPositions[GlobalEntityEnum.I_OH_APU_LOW_OIL_PRESSURE] =
                new PanelPosition(28, 0, 0);
            indicatorPositions[GlobalEntityEnum.I_OH_APU_FAULT] =
                new PanelPosition(28, 0, 1);
            indicatorPositions[GlobalEntityEnum.I_OH_APU_OVERSPEED] =
                new PanelPosition(28, 0, 2);
            indicatorPositions[GlobalEntityEnum.I_OH_EQUIP_COOLING_SUPPLY] =
                new PanelPosition(28, 3, 5);
            indicatorPositions[GlobalEntityEnum.I_OH_EQUIP_COOLING_EXHAUST] =
                new PanelPosition(28, 3, 6);
            indicatorPositions[GlobalEntityEnum.I_OH_EMERG_EXIT_LIGHTS] =
                new PanelPosition(28, 0, 7);
            indicatorPositions[GlobalEntityEnum.I_OH_CALL] =
                new PanelPosition(28, 0, 3);
            // Panel 30, offset 0 alternates the window heat lights: each window's overheat light
            // takes an even index and its normal light the next odd index. For example, the
            // forward-left window uses indexes 2 and 3.
            indicatorPositions[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_SL] =
                new PanelPosition(30, 0, 0);
            indicatorPositions[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_FL] =
                new PanelPosition(30, 0, 2);
            indicatorPositions[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_FR] =
                new PanelPosition(30, 0, 4);
            indicatorPositions[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_SR] =
                new PanelPosition(30, 0, 6);
            indicatorPositions[GlobalEntityEnum.I_OH_WINDOW_HEAT_SL] =
                new PanelPosition(30, 0, 1);
            indicatorPositions[GlobalEntityEnum.I_OH_WINDOW_HEAT_FL] =
                new PanelPosition(30, 0, 3);
            indicatorPositions[GlobalEntityEnum.I_OH_WINDOW_HEAT_FR] =
                new PanelPosition(30, 0, 5);
            indicatorPositions[GlobalEntityEnum.I_OH_WINDOW_HEAT_SR] =
                new PanelPosition(30, 0, 7);
            // Panel 31, offset 2 holds the eight probe heat lights in the order captain, elevator,
            // alpha vane and temperature for side 1, then the same pattern for side 2.
            indicatorPositions[GlobalEntityEnum.I_OH_CAPT_PITOT] =
                new PanelPosition(31, 2, 0);
            indicatorPositions[GlobalEntityEnum.I_OH_ELEV_PITOT1] =
                new PanelPosition(31, 2, 1);
            indicatorPositions[GlobalEntityEnum.I_OH_ALPHA_VANE1] =
                new PanelPosition(31, 2, 2);
            indicatorPositions[GlobalEntityEnum.I_OH_TEMP_PROBE] =
                new PanelPosition(31, 2, 3);
            indicatorPositions[GlobalEntityEnum.I_OH_CO_PITOT] =
                new PanelPosition(31, 2, 4);
            indicatorPositions[GlobalEntityEnum.I_OH_ELEV_PITOT2] =
                new PanelPosition(31, 2, 5);
            indicatorPositions[GlobalEntityEnum.I_OH_ALPHA_VANE2] =
                new PanelPosition(31, 2, 6);
            indicatorPositions[GlobalEntityEnum.I_OH_AUX_PITOT] =
                new PanelPosition(31, 2, 7);
            // The four remaining two-position indicators sit on panel 30, offset 1. Each primary
            // is on an even index and its secondary on the next odd index, so the left cowl valve
            // uses 4 and 5.
            indicatorPositions[GlobalEntityEnum.I_OH_COWL_VALVE_L] =
                new PanelPosition(30, 1, 4);
            secondaryIndicatorPositions[GlobalEntityEnum.I_OH_COWL_VALVE_L] =
                new PanelPosition(30, 1, 5);
            indicatorPositions[GlobalEntityEnum.I_OH_COWL_VALVE_R] =
                new PanelPosition(30, 1, 6);
            secondaryIndicatorPositions[GlobalEntityEnum.I_OH_COWL_VALVE_R] =
                new PanelPosition(30, 1, 7);
            indicatorPositions[GlobalEntityEnum.I_OH_WAI_VALVE_L] =
                new PanelPosition(30, 1, 0);
            secondaryIndicatorPositions[GlobalEntityEnum.I_OH_WAI_VALVE_L] =
                new PanelPosition(30, 1, 1);
            indicatorPositions[GlobalEntityEnum.I_OH_WAI_VALVE_R] =
                new PanelPosition(30, 1, 2);
            secondaryIndicatorPositions[GlobalEntityEnum.I_OH_WAI_VALVE_R] =
                new PanelPosition(30, 1, 3);
            indicatorPositions[GlobalEntityEnum.I_OH_COWL_AI_L] =
                new PanelPosition(30, 3, 0);
            indicatorPositions[GlobalEntityEnum.I_OH_COWL_AI_R] =
                new PanelPosition(30, 3, 1);
            // Panel 29, offset 2 holds the six hydraulic pump lights on indexes 0 to 5 and the two
            // cargo door lights on 6 and 7.
            indicatorPositions[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_OVHT_2] =
                new PanelPosition(29, 2, 0);
            indicatorPositions[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_OVHT_1] =
                new PanelPosition(29, 2, 1);
            indicatorPositions[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_1] =
                new PanelPosition(29, 2, 4);
            indicatorPositions[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_2] =
                new PanelPosition(29, 2, 3);
            indicatorPositions[GlobalEntityEnum.I_OH_ENG_HYD_PUMP_L] =
                new PanelPosition(29, 2, 2);
            indicatorPositions[GlobalEntityEnum.I_OH_ENG_HYD_PUMP_R] =
                new PanelPosition(29, 2, 5);
            // All eight entry, service and overwing door lights fill panel 30, offset 2 in order.
            // The equipment and cargo door lights live on panels 28 and 29.
            indicatorPositions[GlobalEntityEnum.I_OH_DOOR_FWD_ENTRY] =
                new PanelPosition(30, 2, 0);
            indicatorPositions[GlobalEntityEnum.I_OH_DOOR_LEFT_FWD_OVERWING] =
                new PanelPosition(30, 2, 1);
            indicatorPositions[GlobalEntityEnum.I_OH_DOOR_LEFT_AFT_OVERWING] =
                new PanelPosition(30, 2, 2);
            indicatorPositions[GlobalEntityEnum.I_OH_DOOR_AFT_ENTRY] =
                new PanelPosition(30, 2, 3);
            indicatorPositions[GlobalEntityEnum.I_OH_DOOR_FWD_SERVICE] =
                new PanelPosition(30, 2, 4);
            indicatorPositions[GlobalEntityEnum.I_OH_DOOR_RIGHT_FWD_OVERWING] =
                new PanelPosition(30, 2, 5);
            indicatorPositions[GlobalEntityEnum.I_OH_DOOR_RIGHT_AFT_OVERWING] =
                new PanelPosition(30, 2, 6);
            indicatorPositions[GlobalEntityEnum.I_OH_DOOR_AFT_SERVICE] =
                new PanelPosition(30, 2, 7);
            indicatorPositions[GlobalEntityEnum.I_OH_DOOR_EQUIP] =
                new PanelPosition(28, 3, 4);
            indicatorPositions[GlobalEntityEnum.I_OH_DOOR_FWD_CARGO] =
                new PanelPosition(29, 2, 6);
            indicatorPositions[GlobalEntityEnum.I_OH_DOOR_AFT_CARGO] =
                new PanelPosition(29, 2, 7);
            // Panel 30, offset 3 is fully used: cowl anti-ice on indexes 0 and 1, three zone
            // temperature lights on 2 to 4, dual bleed on 5 and the ram door lights on 6 and 7.
            indicatorPositions[GlobalEntityEnum.I_OH_ZONE_TEMP_CONT] =
                new PanelPosition(30, 3, 2);
            indicatorPositions[GlobalEntityEnum.I_OH_ZONE_TEMP_FWD] =
                new PanelPosition(30, 3, 3);
            indicatorPositions[GlobalEntityEnum.I_OH_ZONE_TEMP_AFT] =
                new PanelPosition(30, 3, 4);
            indicatorPositions[GlobalEntityEnum.I_OH_DUALBLEED] =
                new PanelPosition(30, 3, 5);
            indicatorPositions[GlobalEntityEnum.I_OH_RAMDOOR_L] =
                new PanelPosition(30, 3, 6);
            indicatorPositions[GlobalEntityEnum.I_OH_RAMDOOR_R] =
                new PanelPosition(30, 3, 7);
            // Panel 29, offset 0 holds left pack, wing-body overheat and bleed trip on indexes 0
            // to 2, and the right-side set on 3 to 5.
            indicatorPositions[GlobalEntityEnum.I_OH_PACK_L] =
                new PanelPosition(29, 0, 0);
            indicatorPositions[GlobalEntityEnum.I_OH_WINGBODY_OVT_L] =
                new PanelPosition(29, 0, 1);
            indicatorPositions[GlobalEntityEnum.I_OH_BLEED_TRIP_L] =
                new PanelPosition(29, 0, 2);
            indicatorPositions[GlobalEntityEnum.I_OH_PACK_R] =
                new PanelPosition(29, 0, 3);
            indicatorPositions[GlobalEntityEnum.I_OH_WINGBODY_OVT_R] =
                new PanelPosition(29, 0, 4);
            indicatorPositions[GlobalEntityEnum.I_OH_BLEED_TRIP_R] =
                new PanelPosition(29, 0, 5);
            // Panel 28, offset 3 holds the four pressurisation lights on indexes 0 to 3, the
            // equipment door on 4 and equipment cooling on 5 and 6.
            indicatorPositions[GlobalEntityEnum.I_OH_PRES_AUTO_FAIL] =
                new PanelPosition(28, 3, 0);
            indicatorPositions[GlobalEntityEnum.I_OH_PRES_OFFSCHED] =
                new PanelPosition(28, 3, 1);
            indicatorPositions[GlobalEntityEnum.I_OH_PRES_ALTN] =
                new PanelPosition(28, 3, 2);
            indicatorPositions[GlobalEntityEnum.I_OH_PRES_MANUAL] =
                new PanelPosition(28, 3, 3);
            indicatorPositions[GlobalEntityEnum.I_OH_APU_GEN_OFF] =
                new PanelPosition(29, 1, 4);
            // The leading-edge device lights take all 32 index slots of panel 27, offsets 0 to 3.
            // Within the higher-numbered devices the order often runs backwards, for example SLAT8
            // on (27, 2, 6) before SLAT7 on (27, 2, 7).
            indicatorPositions[GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP1] =
                new PanelPosition(27, 1, 2);
            indicatorPositions[GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP2] =
                new PanelPosition(27, 1, 3);
            indicatorPositions[GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP3] =
                new PanelPosition(27, 3, 3);
            indicatorPositions[GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP4] =
                new PanelPosition(27, 3, 2);
            indicatorPositions[GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT1] =
                new PanelPosition(27, 0, 6);
            indicatorPositions[GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT2] =
                new PanelPosition(27, 0, 7);
            indicatorPositions[GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT3] =
                new PanelPosition(27, 1, 0);
            indicatorPositions[GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT4] =
                new PanelPosition(27, 1, 1);
            indicatorPositions[GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT6] =
                new PanelPosition(27, 3, 0);
            indicatorPositions[GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT5] =
                new PanelPosition(27, 3, 1);
            indicatorPositions[GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT8] =
                new PanelPosition(27, 2, 6);
            indicatorPositions[GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT7] =
                new PanelPosition(27, 2, 7);
            indicatorPositions[GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT1] =
                new PanelPosition(27, 1, 4);
            indicatorPositions[GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT2] =
                new PanelPosition(27, 1, 5);
            indicatorPositions[GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT3] =
                new PanelPosition(27, 1, 6);
            indicatorPositions[GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT4] =
                new PanelPosition(27, 1, 7);
            indicatorPositions[GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT8] =
                new PanelPosition(27, 3, 4);
            indicatorPositions[GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT7] =
                new PanelPosition(27, 3, 5);
            indicatorPositions[GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT6] =
                new PanelPosition(27, 3, 6);
            indicatorPositions[GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT5] =
                new PanelPosition(27, 3, 7);
            indicatorPositions[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_FLAP1] =
                new PanelPosition(27, 0, 4);
            indicatorPositions[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_FLAP2] =
                new PanelPosition(27, 0, 5);
            indicatorPositions[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT8] =
                new PanelPosition(27, 2, 0);
            indicatorPositions[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT7] =
                new PanelPosition(27, 2, 1);
            indicatorPositions[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT1] =
                new PanelPosition(27, 0, 0);
            indicatorPositions[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT2] =
                new PanelPosition(27, 0, 1);
            indicatorPositions[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT3] =
                new PanelPosition(27, 0, 2);
            indicatorPositions[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT4] =
                new PanelPosition(27, 0, 3);
            indicatorPositions[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT6] =
                new PanelPosition(27, 2, 2);
            indicatorPositions[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT5] =
                new PanelPosition(27, 2, 3);
            indicatorPositions[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_FLAP4] =
                new PanelPosition(27, 2, 4);
            indicatorPositions[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_FLAP3] =
                new PanelPosition(27, 2, 5);
            // Each side's four IRS lights take four indexes of panel 26, offset 0, but listing
            // order differs from index order. Align is 0, fault 1, on-DC 2 and DC fail 3 for the
            // left side, and the right side adds 4.
            indicatorPositions[GlobalEntityEnum.I_OH_IRS_ALIGN_L] =
                new PanelPosition(26, 0, 0);
            indicatorPositions[GlobalEntityEnum.I_OH_IRS_ONDC_L] =
                new PanelPosition(26, 0, 2);
            indicatorPositions[GlobalEntityEnum.I_OH_IRS_FAULT_L] =
                new PanelPosition(26, 0, 1);
            indicatorPositions[GlobalEntityEnum.I_OH_IRS_DCFAIL_L] =
                new PanelPosition(26, 0, 3);
            indicatorPositions[GlobalEntityEnum.I_OH_IRS_ALIGN_R] =
                new PanelPosition(26, 0, 4);
            indicatorPositions[GlobalEntityEnum.I_OH_IRS_ONDC_R] =
                new PanelPosition(26, 0, 6);
            indicatorPositions[GlobalEntityEnum.I_OH_IRS_FAULT_R] =
                new PanelPosition(26, 0, 5);
            indicatorPositions[GlobalEntityEnum.I_OH_IRS_DCFAIL_R] =
                new PanelPosition(26, 0, 7);
            // Panel 26, offset 1 holds eight single lights on indexes 0 to 7, and offset 2 holds
            // the engine lights. On offset 2 engine control 2 sits at index 7, with the EEC and
            // alternate lights between the two engine control entries.
            indicatorPositions[GlobalEntityEnum.I_OH_ELT] =
                new PanelPosition(26, 1, 0);
            indicatorPositions[GlobalEntityEnum.I_OH_PSEU] =
                new PanelPosition(26, 1, 1);
            indicatorPositions[GlobalEntityEnum.I_OH_GPS] =
                new PanelPosition(26, 1, 2);
            indicatorPositions[GlobalEntityEnum.I_OH_GEAR_NOSE_DOWN] =
                new PanelPosition(26, 1, 3);
            indicatorPositions[GlobalEntityEnum.I_OH_GEAR_LEFT_DOWN] =
                new PanelPosition(26, 1, 4);
            indicatorPositions[GlobalEntityEnum.I_OH_GEAR_RIGHT_DOWN] =
                new PanelPosition(26, 1, 5);
            indicatorPositions[GlobalEntityEnum.I_OH_PASS_OXY_ON] =
                new PanelPosition(26, 1, 6);
            indicatorPositions[GlobalEntityEnum.I_OH_FLIGHT_REC] =
                new PanelPosition(26, 1, 7);
            indicatorPositions[GlobalEntityEnum.I_OH_REVERSER1] =
                new PanelPosition(26, 2, 0);
            indicatorPositions[GlobalEntityEnum.I_OH_REVERSER2] =
                new PanelPosition(26, 2, 1);
            indicatorPositions[GlobalEntityEnum.I_OH_ENGINE_CONTROL1] =
                new PanelPosition(26, 2, 2);
            indicatorPositions[GlobalEntityEnum.I_OH_ENGINE_CONTROL2] =
                new PanelPosition(26, 2, 7);
            indicatorPositions[GlobalEntityEnum.I_OH_EEC1] =
                new PanelPosition(26, 2, 3);
            indicatorPositions[GlobalEntityEnum.I_OH_EEC2] =
                new PanelPosition(26, 2, 5);
            indicatorPositions[GlobalEntityEnum.I_OH_EEC_ALTN1] =
                new PanelPosition(26, 2, 4);
            indicatorPositions[GlobalEntityEnum.I_OH_EEC_ALTN2] =
                new PanelPosition(26, 2, 6);
            // Panel 3, offset 6 is fully used: EEC 2 on index 0, EEC 1 on 1, passenger oxygen on
            // 2, flight recorder on 3, and the mach warning and stall test switches on 4 to 7.
            switchPositions[GlobalEntityEnum.S_OH_EEC1] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(3, 6, 1)
                };
            switchPositions[GlobalEntityEnum.S_OH_EEC2] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(3, 6, 0)
                };
            switchPositions[GlobalEntityEnum.S_OH_FLIGHT_REC] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(3, 6, 3)
                };
            switchPositions[GlobalEntityEnum.S_OH_MACH_WARNING_TEST_1] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(3, 6, 4)
                };
            switchPositions[GlobalEntityEnum.S_OH_MACH_WARNING_TEST_2] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(3, 6, 5)
                };
            switchPositions[GlobalEntityEnum.S_OH_STALL_TEST_1] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(3, 6, 6)
                };
            switchPositions[GlobalEntityEnum.S_OH_STALL_TEST_2] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(3, 6, 7)
                };
            // Together with the keypad, panel 3, offset 5 now holds LE devices test on index 4 and
            // the dome light on 6 and 7. Index 5 of that offset is not mapped.
            switchPositions[GlobalEntityEnum.S_OH_LEDEVICES_TEST] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(3, 5, 4)
                };
            // Null-middle pattern: position 0 maps to (3, 5, 6) and position 2 to (3, 5, 7).
            switchPositions[GlobalEntityEnum.S_OH_LIGHT_DOME] =
                new[] 
                { 
                    new PanelPosition(3, 5, 6), // 0
                    default(PanelPosition), // 1
                    new PanelPosition(3, 5, 7)  // 2
                };
            // Takes index 5 of panel 3, offset 3. The display selector uses indexes 0 to 4 and the
            // system display switch uses 7.
            switchPositions[GlobalEntityEnum.S_OH_ELT] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(3, 3, 5)
                };
            switchPositions[GlobalEntityEnum.S_OH_PASS_OXY] =
                new[] 
                { 
                    default(PanelPosition),
                    new PanelPosition(3, 6, 2)
                };
        }
    }

    /// <summary>
    /// Both notifier methods have empty bodies, so incoming entity values and flags change none of
    /// this instance's fields.
    /// </summary>
    public void NotifyEntityValue(GlobalEntityId entity, Double value)
    {
    }

    public void NotifyEntityFlags(GlobalEntityId entity, Boolean first, Boolean second)
    {
    }

    /// <summary>
    /// Returns OverheadSupportProvider.Name rather than a string defined in this class.
    /// </summary>
    public String DriverName()
    {
        return OverheadSupportProvider.Name;
    }

    /// <summary>
    /// Each call builds a new node with a fixed label and no children.
    /// </summary>
    public TreeNode CreateTreeNode()
    {
        return new TreeNode("Poldragonet overhead driver");
    }

    public void SetColorMap(Dictionary<IndicatorColor, Int32[]> colorMap)
    {
    }

    public void SetPowered(Boolean powered)
    {
    }

    public void SetIndicatorFlags(HardwareAddress address, Boolean first, Boolean second)
    {
    }

    public void SetBacklight(Boolean backlight)
    {
    }

    /// <summary>
    /// Apart from the constructor, this is the only member here that calls another method, passing
    /// mode 0x00 to SetMode.
    /// </summary>
    public void Refresh4()
    {
        SetMode(0x00);
    }

    public void Shutdown()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SetHardwareMap(Dictionary<DeviceElement, HardwareAddress[]> map)
    {
    }

    /// <summary>
    /// Returns null for every address, including addresses that the position tables above contain.
    /// </summary>
    public Nullable<Int32> FindHardwareIndex(HardwareAddress address)
    {
        return null;
    }

    public void SetIndicator(HardwareAddress address, IndicatorSignal signal)
    {
    }

    public void SetIndicator(HardwareAddress address, Double value)
    {
    }

    /// <summary>
    /// Nested reference type, so default(PanelPosition) in the switch arrays is null rather than a
    /// zero-filled position. Its public fields can be changed after construction.
    /// </summary>
    private class PanelPosition
    {
        /// <summary>
        /// Panel numbers in the tables are 0 to 4 for switches and values, and 25 to 31 for
        /// indicators.
        /// </summary>
        public Byte Panel;
        /// <summary>
        /// Offsets run from 0 to 7 for switches, and from 0 to 3 for indicators.
        /// </summary>
        public Byte Offset;
        /// <summary>
        /// Every entry in the tables uses an index from 0 to 7.
        /// </summary>
        public Byte Index;

        /// <summary>
        /// Stores the three bytes exactly as given, with no range checks. For example, new
        /// PanelPosition(3, 4, 0) yields Panel 3, Offset 4 and Index 0.
        /// </summary>
        public PanelPosition(Byte panel, Byte offset, Byte index)
        {
            Panel = panel;
            Offset = offset;
            Index = index;
        }
    }
}
