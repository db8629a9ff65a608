/*
 * Sets up the standby instrument's starting state and its pilot controls: the plus, minus, HP/IN,
 * RST, APP and baro STD pushbuttons and a baro encoder, all in the Isfd category. Each control is
 * bound to a handler on a SetupContext that carries the PilotInputBridge and a back-reference to
 * the panel. Input events therefore go from the control to the context and from there to this
 * panel. The panel starts with brightness 255, a baro value of 1013.0, a stopwatch that is not
 * running and every timestamp at DateTime.MinValue.
 */
using CyvoTor;
using ProsimModels;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Dispatch;

internal partial class IsisIndicatorPanel : IPanelHost
{
    private PilotInputBridge inputBridge;

    private IPanelHost host;

    private DateTime lastRefreshTime;

    private bool overrideEnabled;

    private DateTime overrideTime;

    private IEntryProvider plusInput;

    private IEntryProvider minusInput;

    private IEntryProvider rstInput;

    private DiscreteInput hpInchInput;

    private DateTime hpInchTime;

    private int brightness;

    /// <summary>
    /// This is a public field, so any caller can change the powered state directly, unlike the
    /// button flags below.
    /// </summary>
    public bool IsPowered;

    private Stopwatch timer;

    private DateTime pressureChangeTime;

    private double baroPressure;

    private bool stdSelected;

    private DateTime stdChangeTime;

    private bool isPlusActive;

    private bool isMinusActive;

    private bool isRstActive;

    /// <summary>
    /// Unlike the three button flags, both accessors are public, so outside code can replace the
    /// 255 set in the constructor.
    /// </summary>
    public int Brightness
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return brightness;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            brightness = value;
        }
    }

    /// <summary>
    /// The setter is private, so outside code can read whether plus is active but only this class
    /// can change it. The same holds for minus and RST.
    /// </summary>
    public bool IsPlusActive
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return isPlusActive;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            isPlusActive = value;
        }
    }

    public bool IsMinusActive
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return isMinusActive;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            isMinusActive = value;
        }
    }

    public bool IsRstActive
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return isRstActive;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            isRstActive = value;
        }
    }

    public IsisIndicatorPanel(PilotInputBridge v, IPanelHost w)
        : base("ISIS")
    {
        // Starting the timestamps at DateTime.MinValue makes DateTime.Now minus any of them a very
        // large span until that field is first assigned.
        lastRefreshTime = DateTime.MinValue;
        overrideTime = DateTime.MinValue;
        hpInchTime = DateTime.MinValue;
        timer = new Stopwatch();
        pressureChangeTime = DateTime.MinValue;
        baroPressure = 1013.0;
        stdChangeTime = DateTime.MinValue;
        // The context is filled before the inputs are built, and every handler delegate below is
        // bound to this one instance, so all the controls share the same bridge and owner.
        SetupContext context = new SetupContext();
        context.data = v;
        context.owner = this;
        Brightness = 255;
        inputBridge = context.data;
        host = w;
        plusInput = new DiscreteInput("ISFD +", EntityIds.Resolve(ObdeTro.GlobalEntityEnum.S_MIP_ISFD_PLUS), Categories.Isfd, new DiscreteInput.DiscreteInputHandler(context.ApplyPlusMode), new string[2] { "Off", "Pushed" });
        minusInput = new DiscreteInput("ISFD -", EntityIds.Resolve(ObdeTro.GlobalEntityEnum.S_MIP_ISFD_MINUS), Categories.Isfd, new DiscreteInput.DiscreteInputHandler(context.ApplyMinusMode), new string[2] { "Off", "Pushed" });
        hpInchInput = new DiscreteInput("ISFD HP/IN", EntityIds.Resolve(ObdeTro.GlobalEntityEnum.S_MIP_ISFD_HP_INCH), Categories.Isfd, new DiscreteInput.DiscreteInputHandler(context.ApplyHpInchMode), new string[2] { "Off", "Pushed" });
        rstInput = new DiscreteInput("ISFD RST", EntityIds.Resolve(ObdeTro.GlobalEntityEnum.S_MIP_ISFD_RST), Categories.Isfd, new DiscreteInput.DiscreteInputHandler(context.ApplyRstMode), new string[2] { "Off", "Pushed" });
        // APP, the baro encoder and STD are not kept in fields, and only their handler delegates
        // link them to this panel.
        new DiscreteInput("ISFD APP", EntityIds.Resolve(ObdeTro.GlobalEntityEnum.S_MIP_ISFD_APP), Categories.Isfd, new DiscreteInput.DiscreteInputHandler(context.ApplyAppMode), new string[2] { "Off", "Pushed" });
        new BaroEncoder("ISFD baro encoder", EntityIds.Resolve(ObdeTro.GlobalEntityEnum.E_MIP_ISFD_BARO), Categories.Isfd, new BaroEncoder.BaroEncoderHandler(context.ApplyBaroEncoderMode));
        new DiscreteInput("ISFD baro STD", EntityIds.Resolve(ObdeTro.GlobalEntityEnum.S_MIP_ISFD_BARO_STD), Categories.Isfd, new DiscreteInput.DiscreteInputHandler(context.ApplyBaroStdMode), new string[2] { "Off", "Pushed" });
    }

    private sealed partial class SetupContext
    {
        public IsisIndicatorPanel owner;

        public PilotInputBridge data;
    }
}
