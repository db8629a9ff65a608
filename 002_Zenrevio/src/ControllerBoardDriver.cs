/*
 * Supplies fixed identifying strings for one hardware driver, and asks for a dropdown gate
 * selector whatever entry is passed.
 */
using CyvoTor;

internal class ControllerBoardDriver : _YrICwf5kKsPRNNvi3rEDzExgrLC
{
    private static string defaultDriverKey;

    static ControllerBoardDriver()
    {
        defaultDriverKey = "pololu";
    }

    public override string DriverKey()
    {
        return "pololu";
    }

    /// <summary>
    /// Reads the field set once by the static constructor, so it returns the same text as
    /// DriverKey.
    /// </summary>
    public override string ShortName()
    {
        return defaultDriverKey;
    }

    public override string _oWOPeZZ4KaHLuJxag7r4TYRd5Sm()
    {
        return "Pololu support";
    }

    public override CyvoTor.GateSelectorEnum needGateSelector(HardwareEntry e)
    {
        return CyvoTor.GateSelectorEnum.DROPDOWN;
    }
}
