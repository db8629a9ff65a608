public interface ElementLink
{
    bool IsEnabled();
    ElementLinkBase GetState();

    /// <summary>What a warning input bound to this link is compared with (WarningGroup).</summary>
    ElementLink Value { get; }

    /// <summary>The warning group the link belongs to.</summary>
    ZenreVio.warningGroupEnum Selector { get; }
}
