/*
 * Describes the system driver by fixed strings; each createImplementor call builds a new
 * PanelDevice2 whatever integer it gets, and the gate selector is always a dropdown.
 */
using CyvoTor;

internal class SystemDriver : NullHardwareModule
{
    public override IPanelView createImplementor(int e)
    {
        return new PanelDevice2();
    }

    public override string DriverKey()
    {
        return "systemDriver";
    }

    public override string _oWOPeZZ4KaHLuJxag7r4TYRd5Sm()
    {
        return "System Driver";
    }

    public override string ShortName()
    {
        return "system";
    }

    public override CyvoTor.GateSelectorEnum needGateSelector(HardwareEntry e)
    {
        return CyvoTor.GateSelectorEnum.DROPDOWN;
    }
}
