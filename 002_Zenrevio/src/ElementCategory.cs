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
    // Under the names the protection gave them (the bell cutout, the master caution and fire
    // warning lights, the gear horn cutout); which panels they are is in no file.
    _5CQGXlwzksZM1H0Iysx5XSKBHMg,
    _QO42CQdFvWhayw9qjtrVHhu4Q0,
    _A7Vl68RZ6tWmVlF10flFKKvBPmH
}
