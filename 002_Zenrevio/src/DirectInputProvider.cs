/*
 * Connects DirectInput joysticks to the hardware provider framework. It supplies fixed setting,
 * description and identifier strings, creates one DirectInputImplementor per index, and lists the
 * ports a user can pick for a device. For axes it uses DirectInputHandler's per-device button
 * mappings when they exist.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CyvoTor;
using UsbWrapper;

internal class DirectInputProvider : HardwareProviderBase
{
    public override IPanelView createImplementor(int index)
    {
        return new DirectInputImplementor(index);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string EnableSettingName()
    {
        return "directInputEnabled";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string Description()
    {
        return "Directinput support for joysticks";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string Identifier()
    {
        return "directinput";
    }

    public override IEnumerable<PortOption> GetPortOptions(HardwareEntry entry, bool isOutput, IOElementType elementType)
    {
        // Switch elements get one option per input. The name counts from 1 while value and
        // position stay zero-based, so input 0 shows as "Button 1". The yield break keeps the axis
        // listing below from also running.
        if (elementType == IOElementType.SWITCH)
        {
            for (int index = 0; index < entry.inputs; index++)
            {
                yield return new PortOption("Button " + (index + 1), index, index);
            }
            yield break;
        }

        int position = 0;
        // When ButtonMappings holds the device's serial ID, each mapping yields a plain entry and
        // a reverse entry. Position counts every yielded entry, so three mappings give positions 0
        // to 5.
        if (DirectInputHandler.ButtonMappings.ContainsKey(entry.serialID))
        {
            int counter = 0;
            foreach (var mapping in DirectInputHandler.ButtonMappings[entry.serialID])
            {
                yield return new PortOption(mapping.Name, counter, position++);
                // The reverse entry reuses the mapping's index with bit 256 set, so index 2
                // becomes 258.
                yield return new PortOption(mapping.Name + " reverse", counter | 256, position++);
                counter++;
            }
        }
        else
        {
            // Without mappings, the analog count sets how many axes are listed, named from 0, with
            // the same plain/reverse pairing and 256 flag.
            for (int counter = 0; counter < entry.analog; counter++)
            {
                yield return new PortOption("Axis " + counter, counter, position++);
                yield return new PortOption("Axis " + counter + " reverse", counter | 256, position++);
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override CyvoTor.GateSelectorEnum needGateSelector(HardwareEntry entry)
    {
        return CyvoTor.GateSelectorEnum.DROPDOWN;
    }
}
