/*
 * Offers the VelsaTix ISFD as a network panel, creating one VelsaTixIsfdDevice per port with no
 * extra settings.
 */
using CyvoTor;

class VelsaTixProvider : NetworkConfigPanel
{
    public override IPanelView createImplementor(int port)
    {
        return new Devices.VelsaTixIsfdDevice(port);
    }

    public override string DisplayName()
    {
        return "VelsaTix ISFD";
    }
    public override CyvoTor.GateSelectorEnum needGateSelector(HardwareEntry entry)
    {
        // Its entries get no gate selector.
        return CyvoTor.GateSelectorEnum.NONE;
    }

    public override string ProviderId() => "VelsaTixISFD";
    public override string ProviderName() => "VelsaTix";
}
