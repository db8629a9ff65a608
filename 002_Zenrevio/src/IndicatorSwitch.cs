/*
 * A two-state switch labelled Off and Active whose snapshot category is Audio instead of the base
 * default.
 */
using System.Windows.Forms;
using AlteLin;

public class IndicatorSwitch : MultiStateSwitch
{
    public IndicatorSwitch(string name) : base(name, ElementCategory.Indicator, new string[] { "Off", "Active" })
    {
        Category = OutputCategory.Audio;
    }
}
