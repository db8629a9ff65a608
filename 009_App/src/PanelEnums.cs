/// <summary>
/// Declares small enums and a gauge interface; each enum's first member is zero, so default(T)
/// gives that member, such as None, Vor or Solid.
/// </summary>
internal enum ContainerType
{
    None,

    Object,

    Array,

    Constructor
}

internal enum NavaidType
{
    Vor,
    Adf,
    Locator,
    Ils
}

internal interface IGauge
{
    void VisitIndex(int index);
}

internal enum LineCapStyle
{
    None,

    Path,

    AdjustableArrow
}

internal enum StrokeDashStyle
{
    Solid,

    Dash,

    Dot,

    DashDot,

    DashDotDot,

    Custom
}

internal enum HttpCompletionOption
{
    ResponseContentRead,

    ResponseHeadersRead
}

internal enum NumberParseStatus
{
    None,

    Success,

    Overflow,

    Invalid
}
