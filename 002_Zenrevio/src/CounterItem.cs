/*
 * Holds a switch item, an owner element and two generator source switches, plus an index that
 * ResetIndex sets back to zero.
 */
using AlteLin;
using Electrical;
using ZenreVio;
using ISwitchItem = INamedEntity;

internal class CounterItem : NodeGroup
{
    private ISwitchItem item;
    private int index;
    private Element owner;
    private GeneratorSourceSwitch firstSource;
    private GeneratorSourceSwitch secondSource;

    public void ResetIndex()
    {
        index = 0;
    }
}
