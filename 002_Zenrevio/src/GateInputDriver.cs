/*
 * Offers existing gate elements as selectable ports: every panel request gets the one shared stub
 * view, and GetPortOptions lists the gates that have an entity id.
 */
using System.Collections.Generic;
using System.Linq;
using CyvoTor;

internal class GateInputDriver : NullHardwareModule
{
    public override IPanelView createImplementor(int e)
    {
        return HardwareStub.SharedInstance;
    }

    public override string DriverKey()
    {
        return "gateInputDriver";
    }

    public override string ShortName()
    {
        return "gateInput";
    }

    public override CyvoTor.GateSelectorEnum needGateSelector(HardwareEntry e)
    {
        return CyvoTor.GateSelectorEnum.DROPDOWN;
    }

    /// <summary>
    /// The f and g arguments are ignored, and the list is built lazily as the caller enumerates it.
    /// </summary>
    public override IEnumerable<PortOption> GetPortOptions(HardwareEntry e, bool f, IOElementType g)
    {
        // The index counts only yielded gates, so a gate skipped for a null EntityId leaves no
        // gap: gates A, (no id), B get indexes 0 and 1.
        int nextIndex = 0;
        foreach (DeviceElement element in DeviceElement.GetAll().Where(candidate => candidate is GateElement))
        {
            GateElement gate = (GateElement)element;
            if (gate.EntityId == null)
            {
                continue;
            }
            yield return new PortOption(gate.Name, gate.EntityId._hQR2s3SaQRhVXNjQHvmB7X8a0vbA(), nextIndex++);
        }
    }
}
