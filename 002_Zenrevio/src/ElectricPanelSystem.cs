/*
 * Builds the overhead electrical panel element, pairing the inverter feed and the two generator
 * protection faults with their display text and registering a fault indicator lamp. It also
 * creates the maintenance pushbutton and the AC and DC bus selector switches, and opens the panel
 * through six named doors. The lamp's state and the door layout come from delegates, so they are
 * worked out each time they are read rather than fixed at construction.
 */
using CyvoTor;
using BeldaLor;
using ObdeTro;
using ZenreVio;
using System;
using System.Linq;
using AlteLin;
using Element = AlteLin.Element;

partial class ElectricPanelSystem : Element
{
    enum FaultDisplayState
    {
        OFF, NOFAULT, FAULTDISP, PRESSTOCLEAR, CLEARED
    }

    readonly Aircraft AP;

    FaultDisplayState pwr_state;

    int vis;
    public bool tmoon { get { return btn_autopower; } }

    FaultItem[] fault_items;
    IGeoCoordinates[] varsac, varsdc;

    MultiStateSwitch maint_circuit_breakers_label;
    bool btn_autopower;
    MultiStateSwitch buspwr_dcswitch, buspwr_acswitch;

    DateTime next_wakeup = DateTime.MinValue;
    NetworkElement blinker;
    FailureSet failures;
    int PNL_WIDTH = 400;

    public vMainDoors Panel;

    public ElectricPanelSystem(Aircraft _AP, ElectricalSystem2 _elec) : base("ElectricPanel")
    {
        blinker = new NetworkElement("Electrical panel items", FailDomainEnum.Electric);

        AP = _AP;

        // Six entries of each kind, one per panel door; it is captured by the Panel delegate
        // below.
        var layout = new LcdSettings(new int[] { -1, -1, -1, -1, -1, -1 }, (int[])null, new string[][] { new string[] { "", "", "", "", "", "" } });

        // The inverter entry shows "INOP" when inactive, while both generator entries have empty
        // inactive text.
        fault_items = new FaultItem[]
        {
            new FaultItem(_elec.InverterFeed.Source, "STAT INV", "INOP"),
            new FaultItem(_elec.ProtectionSettings[0].Fault, "GEN1 FAULT", ""),
            new FaultItem(_elec.ProtectionSettings[1].Fault, "GEN2 FAULT", "")
        };
        blinker.Updated += OnBlinkerUpdated;

        // The lamp is not kept in a field. Its state callback captures the constructor's _AP and
        // _elec, so GetIndicatorState runs against them on each query.
        new IndicatorLamp(
                  "ELEC"
                , "ELEC"
                , EntityResolver.ToEntityId(GlobalEntityEnum.I_OH_ELEC)
                , ColorScheme.Default2
                , _elec.Nodes[6]
                , () => GetIndicatorState(_AP, _elec)
                , (ElementLinkBase)WarningIndicators.GetItem(warningGroupEnum.ELEC)
                );

        // Six sources follow the AC switch's positions in order, up to but not including TEST,
        // which is its seventh position.
        varsac = new IGeoCoordinates[] { _elec.AcStandbyBus, _elec.BatterySensor, _elec.ProtectionSettings[0], _elec.BatteryContactor, _elec.ProtectionSettings[1], _elec.InverterFeed };
        // Seven sources follow the eight DC switch positions the same way, leaving TEST without a
        // source.
        varsdc = new IGeoCoordinates[] { _elec.DcStandbyBus, _elec.BatteryBus, _elec.HotBatteryBus, _elec.AuxBattery, _elec.TransformerRectifiers[0], _elec.TransformerRectifiers[1], _elec.TransformerRectifiers[2] };

        maint_circuit_breakers_label = new MultiStateSwitch("Elec maint", EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_ELEC_MAINT), ColorScheme.Default2, new string[] { "Off", "Pushed" });
        buspwr_dcswitch = new MultiStateSwitch("Elec Pnl DC", EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_ELEC_DC), ColorScheme.Default2, new string[] { "STBY PWR", "BAT BUS", "BAT", "AUX BAT", "TR1", "TR2", "TR3", "TEST" });
        buspwr_acswitch = new MultiStateSwitch("Elec Pnl AC", EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_ELEC_AC), ColorScheme.Default2, new string[] { "STBY PWR", "GRD PWR", "GEN1", "APU GEN", "GEN2", "INV", "TEST" });


        string[] labels = new string[] { "Upper left", "Upper center", "Upper right", "Lower left", "Lower center", "Lower right" };
        // This array is index-aligned with labels; for example, index 3 pairs "Lower left" with
        // N_ELEC_PANEL_LOWER_LEFT.
        var per_door_ids = (new GlobalEntityEnum[] { GlobalEntityEnum.N_ELEC_PANEL_UPPER_LEFT, GlobalEntityEnum.N_ELEC_PANEL_UPPER_CENTER, GlobalEntityEnum.N_ELEC_PANEL_UPPER_RIGHT, GlobalEntityEnum.N_ELEC_PANEL_LOWER_LEFT, GlobalEntityEnum.N_ELEC_PANEL_LOWER_CENTER, GlobalEntityEnum.N_ELEC_PANEL_LOWER_RIGHT })
            .Select(v => EntityResolver.ToEntityId(v)).ToArray();
        Panel = new vMainDoors("Electric Panel", ColorScheme.Default2, EntityResolver.ToEntityId(GlobalEntityEnum.D_OH_ELEC), () => GetLayout(layout), labels, per_door_ids);

    }

    class FaultItem
    {
        /// <summary>
        /// Starts false and is not set by the constructor.
        /// </summary>
        public bool IsFaulted;
        public NetworkElement Source;
        public string Text;
        public string InactiveText;

        public FaultItem(NetworkElement source, string text, string inactiveText)
        {
            Source = source;
            Text = text;
            InactiveText = inactiveText;
        }
    }
}
