/*
 * Unless inhibited, this callout fires only when airborne below 1000 radio altitude. It fires once
 * ExitDisk reaches a floor, and its altitude limit falls linearly as ExitDisk drops below 0.4.
 */
using CyvoTor;

namespace ZenreVio
{
    internal sealed class IconManager : MenuEventArgs
    {
        private ISwitch inhibitSwitch;

        internal IconManager(ISwitch inhibit) : base(NetworkConverter.AttachTemplate(104170), NetworkConverter.AttachTemplate(104201), 11)
        {
            this.inhibitSwitch = inhibit;
        }

        internal override bool IncreaseQueue()
        {
            if (this.inhibitSwitch.getState() == 1) // inhibited
                return false;
            else if (PathTree.EditClient.getRadioAlt < 1000 && !PathTree.EditClient.onGround)
            {
                if (PathTree.EditClient.SearchPlugin())
                {
                    double feet = PathTree.EditClient.ExitDisk;
                    if (feet >= 0.28)
                    {
                        // With SearchPlugin true, the floor is 0.28 and the slope is 8333. For
                        // example, 0.34 gives 1000 - 0.06*8333 ≈ 500, and the floor itself gives
                        // about 0.
                        double alt = feet >= 0.4 ? 1000 : 1000 - ((0.4 - feet) * 8333);
                        return PathTree.EditClient.getRadioAlt <= alt;
                    }
                    else
                        return false;
                }
                else
                {
                    double feet = PathTree.EditClient.ExitDisk;
                    if (feet >= 0.35)
                    {
                        // Without SearchPlugin, the floor is 0.35 and the slope is 10000. For
                        // example, 0.37 gives 700, and the floor gives 500.
                        double alt = feet >= 0.4 ? 1000 : 1000 - ((0.4 - feet) * 10000);
                        return PathTree.EditClient.getRadioAlt <= alt;
                    }
                    else
                        return false;
                }
            }
            else
                return false;
        }
    }
}
