/*
 * Decides the valve position from its input switch: state 1 closes it and state 2 opens it. Any
 * other state opens it when either bleed switch or either pack switch is at 0, and closes it
 * otherwise.
 */
using CyvoTor;

namespace ZenreVio
{
    class SelectionDesigner : Valve
    {
        private Element left;
        private Element right;
        private Element powerSource;
        private PathTree aircraft;
        private ISwitch[] bleedSwitches;
        private ISwitch[] packSwitches;
        public override bool requiredState()
        {
            int inputState = input.getState();
            if (inputState == 1)
            {
                return false;
            }
            if (inputState == 2)
            {
                return true;
            }
            if (bleedSwitches[0].getState() == 0 || bleedSwitches[1].getState() == 0)
            {
                return true;
            }
            if (packSwitches[0].getState() == 0 || packSwitches[1].getState() == 0)
            {
                return true;
            }
            return false;
        }
    }
}
