/// <summary>
/// The panel area or kind an element is listed under (the elements' constructors take it). The
/// code names it ElementCategory, ElementGroup, SystemGroup, PanelGroup, ElementKind, SystemCategory,
/// EntityKind, SimVarName, Axis, DeviceGroup and (as a type) BeldaLor.
/// </summary>
public enum ElementCategory
{
    Default,
    Default2,
    Empty2,
    None,
    Standard,
    ThrustLevers,
    Yoke,
    Audio,
    Brakes,
    CircuitBreaker,
    Clock,
    Communication,
    Doors,
    Engine,
    FlightControls,
    Fuel,
    Hydraulics,
    Indicator,
    Input,
    Instruments,
    LandingGear,
    MainPanel,
    Lights,
    MainInstrumentPanel,
    Mcp,
    Mip,
    Modifier,
    Output,
    Overhead,
    Oxygen,
    Pedestal,
    Radio,
    Remote,
    // The bell cutout's, the master caution and fire warning lights' and the gear horn cutout's
    // panels, named as the other versions name them (BeldaLor.Domain, AnnunciatorPanel).
    Fire,
    Warning,
    Throttle
}
