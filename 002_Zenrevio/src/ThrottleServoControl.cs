/*
 * Presents one side's motorized throttle servo as a computed output gauge, with the left or right
 * servo entity chosen by the constructor flag. The displayed value, the computed value and the
 * powered state each come from a delegate that Module1.Invoke looks up by numeric id and then
 * calls with this instance.
 */
using GalbeRiaCommon;
using CyvoTor;
using BeldaLor;
using BrasaTor;
using GalbeRiaServer;

class ThrottleServoControl : ComputedGauge
{
    private bool isLeft;
    private AnalogValueElement modifierElement;
    /// <summary>
    /// Each read looks the getter up again through Module1.Invoke and does not cache it.
    /// </summary>
    private double ServoValue { get => ((ServoAngleGetter)Module1.Invoke.Invoke(3484))(this); }

    /// <summary>
    /// The side flag picks both the name suffix and the entity id; the 0 to 255 range matches the
    /// divisor in ScaleValue.
    /// </summary>
    internal ThrottleServoControl(bool isLeftSide, AnalogValueElement modifier) : base($"Throttle Servo {(isLeftSide ? "left" : "right")}", ElementCategory.Output, EntityResolver.ToEntityId(isLeftSide ? ObdeTro.GlobalEntityEnum.ThrottleServoLeft : ObdeTro.GlobalEntityEnum.ThrottleServoRight), "{0:0}", null, new[] { 0, 255 })
    {
        isLeft = isLeftSide;
        modifierElement = modifier;
        // Gauge value reads go through GetServoValue, which reads ServoValue.
        valueSource = new GaugeElement.ValueGetter(GetServoValue);
        DisplayName = "Control for throttle servo in motorized throttle";
    }

    public override double ComputeValue() => ((ServoPositionGetter)Module1.Invoke.Invoke(3485))(this);
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override double ScaleValue(double value) => value / 255.0;

    public override bool IsPowered => ((ServoEnabledGetter)Module1.Invoke.Invoke(3486))(this);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private double GetServoValue() => ServoValue;

    private delegate double ServoAngleGetter(ThrottleServoControl control);
    private delegate double ServoPositionGetter(ThrottleServoControl control);
    private delegate bool ServoEnabledGetter(ThrottleServoControl control);
}
