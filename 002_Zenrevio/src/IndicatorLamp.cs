/*
 * Models an indicator lamp as a device element drawn as a WinForms Label. The lamp's colour picks
 * a two-shade palette, and its IndicatorState picks which shade, if any, paints the label
 * background. Every constructor overload funnels into the last one, which fills in defaults and
 * links the lamp as an output of an optional colour source. Unless told otherwise, it also creates
 * a companion gate for blue lamps that reports whether the lamp is BRIGHT. Through ElementLink the
 * lamp reports itself enabled while lit and hands out its colour source, and mouse presses on the
 * label toggle a pressed flag.
 */
using CyvoTor;
using BeldaLor;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AlteLin;
using Element = AlteLin.Element;

public partial class IndicatorLamp : DeviceElement, ElementLink
{
    public delegate void IndicatorStateChangedHandler(IndicatorState newState);
    public event IndicatorStateChangedHandler StateChanged;
    /// <summary>
    /// Can be null, because several overloads pass no display name.
    /// </summary>
    public string displayName;

    /// <summary>
    /// Backs State, which only this class can write; any value other than the enum default counts
    /// as lit.
    /// </summary>
    private IndicatorState _state;
    private Label label;
    /// <summary>
    /// The label's background as first created, restored whenever the lamp is unlit or has no
    /// palette.
    /// </summary>
    private Color originalColor;

    /// <summary>
    /// Two-entry palette chosen in the constructor, with index 0 for lit and index 1 for BRIGHT; it
    /// stays null for a colour the constructor's switch does not list.
    /// </summary>
    private Color[] colors;

    public IndicatorColor lampColor;

    /// <summary>
    /// Optional colour source; the lamp registers itself as its output at construction and returns
    /// it from both GetColorSource and ElementLink.GetState.
    /// </summary>
    private ElementLinkBase gaugeWrapper;

    public delegate IndicatorState IndicatorStateGetter();

    private bool isFlashing;
    private bool pressed;
    private bool isPressed;

    public Element owner;

    private bool mouseInIndicator;
    private GlobalEntityId boundEntity;

    protected IndicatorStateGetter stateGetter;

    /// <summary>
    /// Set once per instance by the field initializer, before any constructor body runs.
    /// </summary>
    private DateTime creationTime = DateTime.Now;

    public IndicatorState State
    {
        [MethodImpl(MethodImplOptions.NoInlining)] get
        {
            return _state;
        }
        [MethodImpl(MethodImplOptions.NoInlining)] private set
        {
            _state = value;
        }
    }

    public ElementLinkBase ColorSource
    {
        [MethodImpl(MethodImplOptions.NoInlining)] get
        {
            return gaugeWrapper;
        }
        [MethodImpl(MethodImplOptions.NoInlining)] private set
        {
            gaugeWrapper = value;
        }
    }

    public bool IsFlashing
    {
        [MethodImpl(MethodImplOptions.NoInlining)] get
        {
            return isFlashing;
        }
        [MethodImpl(MethodImplOptions.NoInlining)] set
        {
            isFlashing = value;
        }
    }

    protected bool IsPressed
    {
        [MethodImpl(MethodImplOptions.NoInlining)] get
        {
            return isPressed;
        }
        [MethodImpl(MethodImplOptions.NoInlining)] set
        {
            isPressed = value;
        }
    }

    public bool IsLocked
    {
        [MethodImpl(MethodImplOptions.NoInlining)] get
        {
            return mouseInIndicator;
        }
        [MethodImpl(MethodImplOptions.NoInlining)] set
        {
            mouseInIndicator = value;
        }
    }

    /// <summary>
    /// The overloads below only reorder arguments and supply defaults: YELLOW colour, null owner,
    /// state getter or colour source where none is given, and a null bright-gate flag that lets the
    /// main constructor decide from the colour.
    /// </summary>
    public IndicatorLamp(String name, ElementCategory server, GlobalEntityId entityId)
        : this(name, entityId, server, null, null, IndicatorColor.YELLOW, null, null)
    {
    }

    public IndicatorLamp(String name, ElementCategory server, IndicatorStateGetter stateGetter)
        :
        this(name, (GlobalEntityId)null, server, null, stateGetter, IndicatorColor.YELLOW, null, null)
    {
    }

    public IndicatorLamp(String name, GlobalEntityId entityId, ElementCategory server, IndicatorStateGetter stateGetter, IndicatorColor color)
        :
        this(name, entityId, server, null, stateGetter, color, null, null)
    {
    }

    public IndicatorLamp(String name, String displayName, GlobalEntityId entityId, ElementCategory server, IndicatorStateGetter stateGetter, IndicatorColor color)
        : this(name, displayName, entityId, server, null, stateGetter, color, null, null)
    {
    }

    public IndicatorLamp(String name, GlobalEntityId entityId, ElementCategory server, IndicatorStateGetter stateGetter, ElementLinkBase colorSource)
        : this(name, entityId, server, null, stateGetter, IndicatorColor.YELLOW, colorSource, null)
    {
    }

    public IndicatorLamp(String name, GlobalEntityId entityId, ElementCategory server, IndicatorStateGetter stateGetter, ElementLinkBase colorSource, IndicatorColor color)
        : this(name, entityId, server, null, stateGetter, color, colorSource, null)
    {
    }

    public IndicatorLamp(String name, String displayName, GlobalEntityId entityId, ElementCategory server, IndicatorStateGetter stateGetter, ElementLinkBase colorSource)
        : this(name, displayName, entityId, server, null, stateGetter, IndicatorColor.YELLOW, colorSource, null)
    {
    }

    public IndicatorLamp(String name, GlobalEntityId entityId, ElementCategory server, Element owner, IndicatorStateGetter stateGetter, ElementLinkBase colorSource)
        : this(name, entityId, server, owner, stateGetter, IndicatorColor.YELLOW, colorSource, null)
    {
    }

    public IndicatorLamp(String name, String displayName, GlobalEntityId entityId, ElementCategory server, Element owner, IndicatorStateGetter stateGetter, ElementLinkBase colorSource)
        : this(name, displayName, entityId, server, owner, stateGetter, IndicatorColor.YELLOW, colorSource, null)
    {
    }

    public IndicatorLamp(String name, GlobalEntityId entityId, ElementCategory server, Element owner, IndicatorStateGetter stateGetter, IndicatorColor color)
        : this(name, entityId, server, owner, stateGetter, color, null, null)
    {
    }

    public IndicatorLamp(String name, String displayName, GlobalEntityId entityId, ElementCategory server, Element owner, IndicatorStateGetter stateGetter, IndicatorColor color)
        : this(name, displayName, entityId, server, owner, stateGetter, color, null, null)
    {
    }

    public IndicatorLamp(String name, String displayName, GlobalEntityId entityId, ElementCategory server, IndicatorStateGetter stateGetter, IndicatorColor color, bool createBrightGate)
        : this(name, displayName, entityId, server, null, stateGetter, color, null, createBrightGate)
    {
    }

    public IndicatorLamp(String name, String displayName, GlobalEntityId entityId, ElementCategory server, IndicatorStateGetter stateGetter, IndicatorColor color, ElementLinkBase colorSource)
        : this(name, displayName, entityId, server, null, stateGetter, color, colorSource, null)
    {
    }

    public IndicatorLamp(String name, String displayName, GlobalEntityId entityId, ElementCategory server, Element owner, IndicatorStateGetter stateGetter, IndicatorColor color, bool createBrightGate)
        : this(name, displayName, entityId, server, owner, stateGetter, color, null, createBrightGate)
    {
    }

    public IndicatorLamp(String name, String displayName, GlobalEntityId entityId, ElementCategory server, Element owner, IndicatorStateGetter stateGetter, IndicatorColor color, ElementLinkBase colorSource)
        : this(name, displayName, entityId, server, owner, stateGetter, color, colorSource, null)
    {
    }

    public IndicatorLamp(String name, GlobalEntityId entityId, ElementCategory server, IndicatorStateGetter stateGetter)
        : this(name, entityId, server, null, stateGetter, IndicatorColor.YELLOW, null, null)
    {
    }

    public IndicatorLamp(String name, String displayName, GlobalEntityId entityId, ElementCategory server, IndicatorStateGetter stateGetter)
        : this(name, displayName, entityId, server, null, stateGetter, IndicatorColor.YELLOW, null, null)
    {
    }

    public IndicatorLamp(String name, GlobalEntityId entityId, ElementCategory server, Element owner, IndicatorStateGetter stateGetter)
        : this(name, entityId, server, owner, stateGetter, IndicatorColor.YELLOW, null, null)
    {
    }

    public IndicatorLamp(String name, String displayName, GlobalEntityId entityId, ElementCategory server, Element owner, IndicatorStateGetter stateGetter)
        : this(name, displayName, entityId, server, owner, stateGetter, IndicatorColor.YELLOW, null, null)
    {
    }

    /// <summary>
    /// The only path without a displayName argument into the main constructor; it passes null for
    /// it.
    /// </summary>
    public IndicatorLamp(String name, GlobalEntityId entityId, ElementCategory server, Element owner, IndicatorStateGetter stateGetter, IndicatorColor color, ElementLinkBase colorSource, bool? createBrightGate)
        : this(name, null, entityId, server, owner, stateGetter, color, colorSource, createBrightGate)
    {
    }

    public IndicatorLamp(String name, String displayName, GlobalEntityId entityId, ElementCategory server, Element owner, IndicatorStateGetter stateGetter, IndicatorColor color, ElementLinkBase colorSource, bool? createBrightGate)
        : base(name, server, entityId)
    {
        IsFlashing = false;
        this.stateGetter = stateGetter;
        this.lampColor = color;
        this.displayName = displayName;
        ColorSource = colorSource;

        // The lamp connects itself as an output of the colour source; with no source nothing is
        // linked and ColorSource stays null.
        if (colorSource != null)
        {
            colorSource.ConnectOutput(this);
        }

        // A null flag means decide by colour: BLUE yields true, so a blue lamp gets a bright gate,
        // while GREEN, for example, yields false and no gate is built. An explicit true or false
        // from the caller wins over this rule.
        if (!createBrightGate.HasValue)
        {
            createBrightGate = (color == IndicatorColor.BLUE);
        }

        this.owner = owner;

        // Yellow, warning yellow and white share one palette, as do red and warning red; any other
        // value leaves colors null.
        switch (color)
        {
            case IndicatorColor.YELLOW:
            case IndicatorColor.WARNING_YELLOW:
            case IndicatorColor.WHITE:
                colors = yellowGradient;
                break;
            case IndicatorColor.GREEN:
                colors = greenGradient;
                break;
            case IndicatorColor.BLUE:
                colors = blueGradient;
                break;
            case IndicatorColor.RED:
            case IndicatorColor.WARNING_RED:
                colors = redGradient;
                break;
        }

        if (createBrightGate.Value)
        {
            // The gate's name is the lamp name with " bright" appended, so a lamp named "Fuel"
            // gets a gate "Fuel bright"; CheckIfBright is handed over as its condition.
            new GateElement(name + " bright", server, null, CheckIfBright);
        }

        this.label = new Label();

        // Read before anything touches BackColor, so this is the Label's default colour that
        // SetBackgroundImage falls back to.
        originalColor = label.BackColor;

        this.label.MouseDown += new MouseEventHandler(this.Indicator_MouseDown);
        this.label.MouseUp += new MouseEventHandler(this.Indicator_MouseUp);
        // Top plus bottom anchoring lets the label stretch vertically with its container while its
        // left edge stays fixed.
        this.label.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        this.label.Cursor = Cursors.Hand;
        this.label.TextAlign = ContentAlignment.MiddleLeft;

        // State is still the enum default at this point, so the label starts showing
        // originalColor.
        SetBackgroundImage();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public IndicatorState GetState()
    {
        return this.State;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override Control GetControl()
    {
        return this.label;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override IOElementType GetElementType()
    {
        return IOElementType.INDICATOR;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsLit()
    {
        // Lit means any state other than the enum's zero value, so BRIGHT counts as lit, as does
        // every other non-default state.
        if (State != default(IndicatorState)) { return true; } else { return false; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ElementLinkBase GetColorSource()
    {
        return this.ColorSource;
    }

    /// <summary>
    /// The category is fixed and does not depend on the lamp's state or colour.
    /// </summary>
    public override OutputCategory CreateSnapshot()
    {
        return OutputCategory.Indicators;
    }

    /// <summary>Unlit shows the label's own colour; lit the darker shade, bright the lighter one.</summary>
    private void SetBackgroundImage()
    {
        // A null palette falls back exactly like the unlit case. For example, a green lamp goes
        // from Green when lit to LightGreen when BRIGHT, but a red lamp reads Red at either index,
        // so BRIGHT looks the same as lit.
        label.BackColor = IsLit() && colors != null ? colors[State == IndicatorState.BRIGHT ? 1 : 0] : originalColor;
    }

    /// <summary>
    /// For links, enabled simply means lit, so a BRIGHT lamp is enabled too.
    /// </summary>
    bool ElementLink.IsEnabled()
    {
        return IsLit();
    }

    /// <summary>
    /// Unlike the public GetState, which returns the IndicatorState, this explicit implementation
    /// returns the colour source element, which may be null.
    /// </summary>
    ElementLinkBase ElementLink.GetState()
    {
        return GetColorSource();
    }

    /// <summary>
    /// Each palette is ordered as lit shade, then bright shade.
    /// </summary>
    private static Color[] blueGradient = { Color.Blue, Color.LightBlue };
    private static Color[] greenGradient = { Color.Green, Color.LightGreen };
    private static Color[] yellowGradient = { Color.Orange, Color.Yellow };
    private static Color[] redGradient = { Color.Red, Color.Red };

    /// <summary>
    /// These are static, so they are shared by every lamp instance rather than held per lamp.
    /// </summary>
    public static Element sharedOwner = null;
    public static DateTime lastUpdateTime = DateTime.MinValue;

    public static bool isSimulating = false;
    public static bool isPowerOn = false;
    public static bool isDiagnosticsEnabled = false;
    /// <summary>
    /// This attribute applies to CheckIfBright, the condition given to the bright gate. It returns
    /// true only for BRIGHT, so a lamp lit in any other state yields false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]

    private bool CheckIfBright()
    {
        return State == IndicatorState.BRIGHT;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Indicator_MouseDown(object sender, MouseEventArgs e)
    {
        // The flag holds only between mouse down and mouse up on the label, and any mouse button
        // sets it.
        IsPressed = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Indicator_MouseUp(object sender, MouseEventArgs e)
    {
        IsPressed = false;
    }
}
