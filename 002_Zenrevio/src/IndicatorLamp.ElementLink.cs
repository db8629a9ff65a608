// The members of IndicatorLamp that are in no source file: its part as a warning group's output
// (WarningGroup), written from their callers.
public partial class IndicatorLamp
{
    /// <summary>A lamp stands for itself: a warning input bound to it lights its group.</summary>
    ElementLink ElementLink.Value
    {
        get { return this; }
    }

    /// <summary>The warning group whose colour the lamp takes.</summary>
    ZenreVio.warningGroupEnum ElementLink.Selector
    {
        get { return WarningIndicators.GroupOf(ColorSource); }
    }
}
