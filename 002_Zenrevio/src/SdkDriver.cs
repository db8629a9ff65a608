/*
 * Describes the SDK driver: each panel request builds a new HardwareIndicatorPanel, and no gate
 * selector is asked for, whatever entry is passed.
 */
using CyvoTor;

internal class SdkDriver : NullHardwareModule
{
    public override IPanelView createImplementor(int e)
    {
        return new HardwareIndicatorPanel();
    }

    public override string DriverKey()
    {
        return "sdkDriver";
    }

    public override string _oWOPeZZ4KaHLuJxag7r4TYRd5Sm()
    {
        return "SDK Driver";
    }

    public override string ShortName()
    {
        return "sdk";
    }

    public override CyvoTor.GateSelectorEnum needGateSelector(HardwareEntry e)
    {
        return CyvoTor.GateSelectorEnum.NONE;
    }
}
