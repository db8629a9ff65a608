/*
 * Two panel providers each report a fixed key, name, description, an always-true availability flag
 * and a dropdown gate selector. The overhead provider also builds its port choices. For switches
 * it scans four groups, eight rows and eight columns, which is 256 combinations, and keeps those
 * the overhead driver accepts. For indicators it lists the driver's index sequence.
 */
using System.Collections.Generic;
using CyvoTor;

class PanelSupportProvider : FtdiPortConfig
{
    private static string providerName = "Poldragonet";

    private static bool isInitialized = false;

    private static bool isConfigLoaded = false;

    public override string GetKey()
    {
        return "poldragonet";
    }

    public override string GetName()
    {
        return providerName;
    }

    public override string GetDescription()
    {
        return "Poldragonet MIP panel support";
    }

    /// <summary>
    /// The entry is ignored, so every hardware entry gets a dropdown.
    /// </summary>
    public override CyvoTor.GateSelectorEnum needGateSelector(HardwareEntry entry)
    {
        return CyvoTor.GateSelectorEnum.DROPDOWN;
    }

    public override bool IsAvailable
    {
        get
        {
            return true;
        }
    }
}

class OverheadSupportProvider : FtdiPortConfig
{
    private static bool isCaptainPanel = false;

    private static string providerName = "PoldragonetOH";

    public override string GetKey()
    {
        return "poldragonetOverhead";
    }

    public override string GetName()
    {
        return providerName;
    }

    public override bool IsAvailable
    {
        get
        {
            return true;
        }
    }

    public override string GetDescription()
    {
        return "Poldragonet overhead panel support";
    }

    public override CyvoTor.GateSelectorEnum needGateSelector(HardwareEntry entry)
    {
        return CyvoTor.GateSelectorEnum.DROPDOWN;
    }

    public override IEnumerable<PortOption> GetPortOptions(HardwareEntry boardName, bool output, IOElementType elementType)
    {
        // This counts only the options yielded, so labels stay contiguous when combinations are
        // rejected.
        int index = 0;
        if (elementType == IOElementType.SWITCH)
        {
            for (byte group = 0; group <= 3; group++)
            {
                for (byte row = 0; row <= 7; row++)
                {
                    for (byte column = 0; column <= 7; column++)
                    {
                        if (PoldragonetOverheadDriver.TestCombination(group, row, column))
                        {
                            int value = PoldragonetOverheadDriver.ReadCombinationValue(group, row, column);
                            // Operands are evaluated left to right, so the label and the third
                            // argument get the same number before the increment.
                            yield return new PortOption("Input " + index, value, index++);
                        }
                    }
                }
            }
        }
        else if (elementType == IOElementType.INDICATOR)
        {
            // Each label uses the driver's own index, while the third argument is the running
            // position, starting at 0.
            foreach (int outputIndex in PoldragonetOverheadDriver.GetIndexSequence())
            {
                yield return new PortOption("Output " + outputIndex, outputIndex, index++);
            }
        }
    }
}
