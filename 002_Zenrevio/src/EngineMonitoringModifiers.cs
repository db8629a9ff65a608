/*
 * Groups six analog modifier elements, one per engine reading (N1, EGT and fuel flow) for each of
 * the left and right sides, and creates all of them when the object is constructed. Every element
 * uses the Modifier category, a null third argument and the same bounds of -1000 to 1000.
 */
using CyvoTor;
using BeldaLor;
using AlteLin;

class EngineMonitoringModifiers
{
    public AnalogValueElement N1LeftModifier;
    public AnalogValueElement N1RightModifier;
    public AnalogValueElement EgtLeftModifier;
    public AnalogValueElement EgtRightModifier;
    public AnalogValueElement FuelFlowLeftModifier;
    public AnalogValueElement FuelFlowRightModifier;

    public EngineMonitoringModifiers()
    {
        // The bounds are symmetric around zero, so each modifier can hold negative as well as
        // positive values; all six share them.
        N1LeftModifier = new AnalogValueElement("N1 Left modifier", ElementCategory.Modifier, null, -1000, 1000);
        N1RightModifier = new AnalogValueElement("N1 Right modifier", ElementCategory.Modifier, null, -1000, 1000);
        EgtLeftModifier = new AnalogValueElement("EGT Left modifier", ElementCategory.Modifier, null, -1000, 1000);
        EgtRightModifier = new AnalogValueElement("EGT Right modifier", ElementCategory.Modifier, null, -1000, 1000);
        FuelFlowLeftModifier = new AnalogValueElement("FuelFlow Left modifier", ElementCategory.Modifier, null, -1000, 1000);
        FuelFlowRightModifier = new AnalogValueElement("FuelFlow Right modifier", ElementCategory.Modifier, null, -1000, 1000);
    }
}
