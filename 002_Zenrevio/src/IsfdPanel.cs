/*
 * Builds a panel element registered under the name "ISIS" that reads its displayed values from an
 * aircraft object and connects the panel's inputs to handlers. The constructor fills a
 * PanelBinding with the aircraft and this panel, then creates six push switches and one encoder.
 * Every handler delegate is a method on that single binding, so all input callbacks share its
 * references to the panel and the aircraft. The value properties read straight through to the
 * aircraft, and the visibility properties are constant.
 */
using System;
using System.Diagnostics;
using ObdeTro;
using AlteLin;

internal partial class IsfdPanel : Element
{
    Aircraft _aircraft;
    Element _parent;

    /// <summary>
    /// These time stamps start at DateTime.MinValue in the constructor, not at the current time.
    /// </summary>
    DateTime _lastTypeChangeTime;
    bool _isActive;
    DateTime _lastRefreshTime;

    MultiStateSwitch _plusSwitch;
    MultiStateSwitch _minusSwitch;
    MultiStateSwitch _rstSwitch;
    MultiStateSwitch _hpInSwitch;

    DateTime _lastInputTime;
    public bool isFlagSet;
    Stopwatch _stopwatch;
    DateTime _lastUpdateTime;
    double _baroSetting;
    bool _stateChanged;
    DateTime _lastStateChangeTime;

    /// <summary>
    /// The constructor sets this to 0xFF, which is 255.
    /// </summary>
    public int Brightness { get; set; }

    public bool IsPlusPressed { get; private set; }

    public bool IsMinusPressed { get; private set; }

    public bool IsRstPressed { get; private set; }

    /// <summary>
    /// Always true, whatever the aircraft state.
    /// </summary>
    public bool IsVisible1
    {
        get { return true; }
    }

    /// <summary>
    /// Read from the aircraft on every access, with nothing cached here.
    /// </summary>
    public double DisplayValueA
    {
        get { return _aircraft.DisplayValueA; }
    }

    public bool IsVisible2
    {
        get { return true; }
    }

    public bool IsVisible3
    {
        get { return true; }
    }

    public double ThirdValue
    {
        get { return _aircraft.ThirdValue; }
    }

    public double FourthValue
    {
        get { return _aircraft.FourthValue; }
    }

    /// <summary>
    /// The value properties dereference _aircraft without checks, so they need a non-null aircraft.
    /// </summary>
    public IsfdPanel(Aircraft aircraft, Element parent) : base("ISIS")
    {
        _lastTypeChangeTime = DateTime.MinValue;
        _lastRefreshTime = DateTime.MinValue;
        _lastInputTime = DateTime.MinValue;
        _stopwatch = new Stopwatch();
        _lastUpdateTime = DateTime.MinValue;
        _baroSetting = 1013d;
        _lastStateChangeTime = DateTime.MinValue;

        // The binding is filled in before any switch is created, so each handler delegate passed
        // below points to a binding that already holds the panel and the aircraft.
        PanelBinding binding = new PanelBinding();
        binding.Aircraft = aircraft;
        binding.Panel = this;
        Brightness = 0xFF;
        // This is the aircraft argument, read back from the binding.
        _aircraft = binding.Aircraft;
        _parent = parent;

        // Each push switch gets the same test type and the same two state labels, "Off" and
        // "Pushed".
        _plusSwitch = new MultiStateSwitch("ISFD +", EntityResolver.ToEntityId(GlobalEntityEnum.S_MIP_ISFD_PLUS), SimSwitchTestTypeEnum.ReturnPlus1IfTrue_TestIsMade, new MultiStateSwitch.StateChangedHandler(binding.OnPlusChanged), new string[2] { "Off", "Pushed" });
        _minusSwitch = new MultiStateSwitch("ISFD -", EntityResolver.ToEntityId(GlobalEntityEnum.S_MIP_ISFD_MINUS), SimSwitchTestTypeEnum.ReturnPlus1IfTrue_TestIsMade, new MultiStateSwitch.StateChangedHandler(binding.OnMinusChanged), new string[2] { "Off", "Pushed" });
        _hpInSwitch = new MultiStateSwitch("ISFD HP/IN", EntityResolver.ToEntityId(GlobalEntityEnum.S_MIP_ISFD_HP_INCH), SimSwitchTestTypeEnum.ReturnPlus1IfTrue_TestIsMade, new MultiStateSwitch.StateChangedHandler(binding.OnHpInChanged), new string[2] { "Off", "Pushed" });
        _rstSwitch = new MultiStateSwitch("ISFD RST", EntityResolver.ToEntityId(GlobalEntityEnum.S_MIP_ISFD_RST), SimSwitchTestTypeEnum.ReturnPlus1IfTrue_TestIsMade, new MultiStateSwitch.StateChangedHandler(binding.OnRstChanged), new string[2] { "Off", "Pushed" });
        new MultiStateSwitch("ISFD APP", EntityResolver.ToEntityId(GlobalEntityEnum.S_MIP_ISFD_APP), SimSwitchTestTypeEnum.ReturnPlus1IfTrue_TestIsMade, new MultiStateSwitch.StateChangedHandler(binding.OnAppChanged), new string[2] { "Off", "Pushed" });
        // The encoder takes a delta handler, not a state-change handler.
        new EncoderElement("ISFD baro encoder", EntityResolver.ToEntityId(GlobalEntityEnum.E_MIP_ISFD_BARO), SimSwitchTestTypeEnum.ReturnPlus1IfTrue_TestIsMade, new EncoderElement.DeltaHandler(binding.OnEncoderChanged));
        new MultiStateSwitch("ISFD baro STD", EntityResolver.ToEntityId(GlobalEntityEnum.S_MIP_ISFD_BARO_STD), SimSwitchTestTypeEnum.ReturnPlus1IfTrue_TestIsMade, new MultiStateSwitch.StateChangedHandler(binding.OnBaroStdChanged), new string[2] { "Off", "Pushed" });
    }

    private sealed partial class PanelBinding
    {
        /// <summary>
        /// Set once in the constructor and shared by every handler delegate created there.
        /// </summary>
        public IsfdPanel Panel;
        public Aircraft Aircraft;
    }
}
