/*
 * Models an external ground power connection with a connected flag, a ground call switch and an
 * availability lamp. Writing ElectricGroundServiceConnected goes through ConnectGroundService.
 * SetPowerState applies connect and disconnect requests with a three-second lockout between
 * changes unless forced. At construction the class registers its property metadata and creates the
 * switch and lamp. It also connects power when the startUpGndPwr setting is 1 and the aircraft's
 * IsOpen2 is true.
 */
using CyvoTor;
using System;
using ObdeTro;
using AlteLin;
using Element = AlteLin.Element;

internal partial class GroundPowerSystem : Element, IGeoCoordinates
{
    private Aircraft aircraft;
    internal ISwitchItem groundCall;

    private bool m_GroundPower = false;
    internal bool Energized { get => m_GroundPower; }

    [PropertyMeta("groundservice.groundpower", "Electric ground service connection")]
    public bool ElectricGroundServiceConnected
    {
        get => m_GroundPower;
        set => this.ConnectGroundService(value);
    }

    private DateTime m_tmtGroundPowerSwitch = DateTime.MinValue;
    private DateTime m_tmtGroundPowerAvail = DateTime.MinValue;
    internal bool isEnabled = true;

    public GroundPowerSystem(Aircraft v) : base("GroundPower")
    {
        PropertyMetaAttribute.Register(null, this);
        aircraft = v;
        groundCall = new MultiStateSwitch("Ground call", EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_GROUND_CALL), ValueConnectorType.BusbarOff, new string[] { "Off", "On" });

        // The switch timestamp starts at DateTime.MinValue, so an unforced start-up connect easily
        // passes the 3-second test. A false request matches the initial state and does nothing.
        this.SetPowerState(CockpitSettings.Instance.GetItemValue(CockpitSetupItemsEnum.startUpGndPwr) == 1 && v.IsOpen2, false, "startUp");

        new IndicatorLamp("Grd Pwr available", "GRD POWER AVAILABLE", EntityResolver.ToEntityId(GlobalEntityEnum.I_OH_GROUND_POWER_AVAILABLE), ValueConnectorType.Default2, this, new IndicatorLamp.IndicatorStateGetter(GetIndicatorState), BeldaLor.IndicatorColor.BLUE, false);
    }

    public override double GetBaseValue()
    {
        return 115;
    }
    public double GetLatitude()
    {
        return GetBaseValue();
    }
    /// <summary>
    /// Latitude is the fixed 115 from GetBaseValue and longitude is ComputeHeight.
    /// </summary>
    public double GetLongitude()
    {
        return ComputeHeight();
    }

    /// <summary>
    /// v is the requested state and w forces the change. x only appears in the debug log. Nothing
    /// happens while isEnabled is false.
    /// </summary>
    internal void SetPowerState(bool v, bool w, string x)
    {
        if (this.isEnabled)
        {
            // An unforced request applies only if it differs from the current state and more than
            // 3 seconds passed since the last switch. For example, with the last switch at 8.0 s,
            // a request at 10.0 s is ignored and one at 11.5 s applies.
            if (v && ((!(m_GroundPower == v) && (DateTime.Now - m_tmtGroundPowerSwitch).TotalSeconds > 3) || w))
            {
                // Connecting also stamps the availability time and calls the global ground
                // service. Disconnecting does neither.
                m_tmtGroundPowerSwitch = DateTime.Now;
                m_tmtGroundPowerAvail = DateTime.Now;
                m_GroundPower = v;
                LogLine.Invoke(this, new LogLineEventArgs("GND power Apu OFF " + x, LogLineEventArgs.Severity.Debug));
                Global.GetInstance.CallGroundService();
            }
            else if (!v && ((!(m_GroundPower == v) && (DateTime.Now - m_tmtGroundPowerSwitch).TotalSeconds > 3) || w))
            {
                m_tmtGroundPowerSwitch = DateTime.Now;
                m_GroundPower = v;
                LogLine.Invoke(this, new LogLineEventArgs("GND power Apu off RESET " + x, LogLineEventArgs.Severity.Debug));
            }
        }
    }

    private CyvoTor.IndicatorState GetIndicatorState()
    {
        // The lamp follows ComputeHeight being positive, not the m_GroundPower flag.
        return this.ComputeHeight() > 0 ? IndicatorState.ON : IndicatorState.OFF;
    }
}
