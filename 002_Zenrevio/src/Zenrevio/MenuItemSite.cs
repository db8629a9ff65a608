/*
 * Valve that wants to be open only when the aircraft's APU reports ready and the input switch is
 * at state 1; the constructor keeps both the switch and the aircraft for that check.
 */
using CyvoTor;

namespace ZenreVio
{
    class MenuItemSite : Valve
    {
        private ISwitch inputSwitch;
        private PathTree aircraft;
        public MenuItemSite(string name, PathTree plane, ISwitch input, Element downstream, int path, string identifier, string description, params Element[][] paths) : base(name, input, downstream, path, identifier, description, paths)
        {
            inputSwitch = input;
            aircraft = plane;
        }
        public override bool requiredState()
        {
            if(!aircraft.electrical.apu.ready)
            {
                return false;
            }
            return inputSwitch.getState() == 1;
        }

    }
}
