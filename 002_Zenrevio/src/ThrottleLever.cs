/*
 * Models one side's throttle lever. The constructor picks left or right and creates lever and
 * reverser analog inputs bound to that side's entity ids. It also attaches a servo gauge built on
 * the lever input, adds a switch with Off and Reverse states, and registers Min 0 and Max 255 on
 * both lever controls. The three outputs, the engaged flag, the optional output and the close
 * handler each fetch a delegate from Module1.Invoke by a numeric key and call it with this lever.
 * The two input properties read the analog elements directly.
 */
using System;
using ObdeTro;
using AlteLin;

internal class ThrottleLever : Element
{
    private delegate double ReadFirstValue(ThrottleLever p0);

    [DisplayTextAttribute]
    public double PrimaryOutput => ((ReadFirstValue)Module1.Invoke.Invoke(843)).Invoke(this);

    private delegate double ReadSecondValue(ThrottleLever p0);

    [DisplayTextAttribute]
    public double SecondaryOutput => ((ReadSecondValue)Module1.Invoke.Invoke(844)).Invoke(this);

    private delegate double ReadThirdValue(ThrottleLever p0);

    [DisplayTextAttribute]
    public double TertiaryOutput => ((ReadThirdValue)Module1.Invoke.Invoke(845)).Invoke(this);

    private delegate bool ReadFlag(ThrottleLever p0);

    [DisplayTextAttribute]
    public bool IsEngaged => ((ReadFlag)Module1.Invoke.Invoke(846)).Invoke(this);

    [DisplayTextAttribute]
    public double LeverInputValue
    {
        get
        {
            return this.

                LeverInput

                .GetCurrentValue();
        }
    }

    [DisplayTextAttribute]
    public double ReverserInputValue
    {
        get
        {
            return this.

                ReverserInput

                .GetCurrentValue();
        }
    }

    internal AnalogValueElement

    LeverInput
    ;

    internal AnalogValueElement

    ReverserInput
    ;

    private GaugeElement

    servo
    ;

    internal MultiStateSwitch

    ReverserSwitch
    ;

    /// <summary>
    /// 0 for the left lever and 1 for the right, set once in the constructor.
    /// </summary>
    private int

    engineIndex
    ;

    private double

    lastOutput
    ;

    private bool

    outputActive
    ;

    /// <summary>
    /// The 255 here matches the Max registered on both lever controls, and 60.6 is the last
    /// first-column entry of CombinedAngleTable.
    /// </summary>
    private static readonly InterpolationTable

    LeverAngleTable

    = new InterpolationTable
    (new[] { 0.0, 0.0, 255.0, 60.6 });

    private static readonly InterpolationTable

    ReverserAngleTable

    = new InterpolationTable
    (new[] { 0.0, 0.0, 255.0, 109.0 });

    /// <summary>
    /// Values alternate between two columns: the first rises from -109, the negated end of
    /// ReverserAngleTable, through 0 to 60.6, the end of LeverAngleTable, while the second rises
    /// from 6 to 84.
    /// </summary>
    private static readonly InterpolationTable

    CombinedAngleTable

    = new InterpolationTable
    (new[]
    {
        -109.0, 6.0,
        -103.8, 8.0,
        -97.8, 10.3,
        -62.2, 24.0,
        -56.5, 26.0,
        -36.25, 32.0,
        -17.5, 35.3,
        0.0, 36.0,
        2.4, 38.0,
        44.0, 72.0,
        52.0, 78.0,
        58.3, 82.5,
        60.6, 84.0
    });

    public ThrottleLever(bool left) : base("Throttle " + (left ? "left" : "right"))
    {
        this.

            engineIndex
            = left ? 0 : 1;

        var side = left ? "left" : "right";

        this.

            LeverInput

            = new

                AnalogValueElement

            ("Throttle input " + side,

            ElementTab.Throttle

            , EntityResolver.ToEntityId(left ? GlobalEntityEnum.ThrottleLeft : GlobalEntityEnum.ThrottleRight));

        this.

            ReverserInput

            = new

                AnalogValueElement

            ("Throttle reverser input " + side,

            ElementTab.Throttle

            , EntityResolver.ToEntityId(left ? GlobalEntityEnum.ThrottleReverserLeft : GlobalEntityEnum.ThrottleReverserRight));

        // Passing LeverInput ties the servo to the same element the lever control and
        // LeverInputValue use.
        this.

            servo

            = new

                ThrottleServoControl

            (left, this.

                LeverInput

                );

        var throttleControl = new

            LeverControl

        ("Throttle " + side,

        ElementTab.Throttle

        , this.

            LeverInput

        , this.

            servo

        );

        // Min and Max drivers are registered as 0 and 255, the same 255 that ends the lever and
        // reverser tables.
        throttleControl.RegisterUpdate(new LeverControl.LeverUpdate
        {
            driverName = "Min",
            value = 0
        });

        throttleControl.RegisterUpdate(new LeverControl.LeverUpdate
        {
            driverName = "Max",
            value = 255
        });

        this.

            ReverserSwitch

            = new

                MultiStateSwitch

            ("Throttle " + side + " reverser switch",

            ElementTab.Throttle

            , new[] { "Off", "Reverse" });

        // The reverser has no servo, so null fills that slot, and the Off/Reverse switch is passed
        // as a further argument.
        var reverserControl = new

            LeverControl

        ("Throttle reverser " + side,

        ElementTab.Throttle

        , this.

            ReverserInput

        , null

        , this.

            ReverserSwitch

        );

        reverserControl.RegisterUpdate(new LeverControl.LeverUpdate
        {
            driverName = "Min",
            value = 0
        });

        reverserControl.RegisterUpdate(new LeverControl.LeverUpdate
        {
            driverName = "Max",
            value = 255
        });
    }

    private delegate System.Nullable<double> ReadOptionalValue(ThrottleLever p0);

    /// <summary>
    /// Unlike the other outputs this can return no value, so callers must handle null.
    /// </summary>
    private System.Nullable<double> GetOptionalOutput()
    {
        return ((ReadOptionalValue)Module1.Invoke.Invoke(847)).Invoke(this);
    }

    private delegate void ApplyUpdate(ThrottleLever p0);

    /// <summary>
    /// Closing hands this lever to the delegate under key 848 and does not call base.OnClose here.
    /// </summary>
    public override void OnClose() => ((ApplyUpdate)Module1.Invoke.Invoke(848)).Invoke(this);
}
