/*
 * Holds back a prepared panel queue until five seconds after CopyImage runs, then deploys it once.
 * Until then, CloseView builds a fresh queue on every call. CopyImage must run first, because
 * ProcessDirectory measures from the time it stores.
 */
using System;
using CyvoTor;

namespace ZenreVio
{
    sealed class Editor : ToolboxSettings
    {
        DeviceQueue panelQueue;
        DateTime startTime;
        Boolean deployed;
        internal Editor() : base("Transfer Bus Switch")
        {
            panelQueue = new DeviceQueue("Transfer Bus Switch");
            panelQueue.syncObject = "OHPLIGHTS";
            DeviceQueue queue = panelQueue;
            String[] lights = new String[1];
            lights[0] = ComponentInfo.DisableDisk(CloseSymbol("extPowerButtonLight"), "extPowerButtonLight");
            queue.parentMessage = lights;
            // Positions in this array matter: the null entries keep slots empty, so "Scale" sits
            // at index 8 and "Pitch" at index 11.
            panelQueue.namesHandle = new DeviceQueue.DeploymentSite[] { new DeviceQueue.DeploymentSite("Wheel"), new DeviceQueue.DeploymentSite("Gradient"), null, new DeviceQueue.DeploymentSite("Rotate x"), new DeviceQueue.DeploymentSite("Rotate y"), new DeviceQueue.DeploymentSite("Rotate z", ToolboxSettings.RemoveTreeNode()), null, null, new DeviceQueue.DeploymentSite("Scale"), null, null, new DeviceQueue.DeploymentSite("Pitch") };
        }

        internal override void CopyImage()
        {
            base.CopyImage();
            startTime = DateTime.Now;
        }

        internal override void ProcessDirectory()
        {
            // deployed latches true, so both deploy calls run only on the first pass at or after
            // five seconds. If CopyImage never ran, startTime is DateTime's default, and the check
            // passes at once.
            if (!deployed)
                if (DateTime.Now.Subtract(startTime).TotalSeconds >= 5)
                {
                    deployed = true;
                    panelQueue.DeployStub();
                    DeployStub();
                }
        }

        public override DeviceQueue[] CloseView()
        {
            if (deployed)
                return new DeviceQueue[1] { panelQueue };
            DeviceQueue queue = new DeviceQueue("Transfer Bus Switch");
            queue.syncObject = "OHPLIGHTS";
            DeviceQueue target = queue;
            // Only index 5 is filled and the other five entries stay null, unlike the one-entry
            // array handed out once deployed.
            String[] lights = new String[6];
            lights[5] = CloseSymbol("extPowerButtonLight");
            target.parentMessage = lights;
            return new DeviceQueue[1] { queue };
        }
    }
}
