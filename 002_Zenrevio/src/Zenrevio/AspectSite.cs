/*
 * Adds a fixed demand of 10 on the connected element while the given Page reports an engine start
 * in progress. It also reports whether the starter is engaged or its cutoff time is less than
 * three seconds away or past.
 */
using System;
using CyvoTor;

namespace ZenreVio
{
    internal sealed class AspectSite : Element
    {
        private Page starter;

        public AspectSite(Page parentVersion, Element propStoreLength) : base(NetworkConverter.AttachTemplate(170216))
        {
            this.starter = parentVersion;
            Element element = base.connect(propStoreLength);
        }

        public override void processDemand()
        {
            if (this.starter.starting)
            {
                base.incDemand(10.0);
            }
        }

        public bool GenerateDockingPane()
        {
            // Page sets starterCutoff to five seconds after a normal start ends, so with the extra
            // 3 seconds this stays true for about 8 seconds after the cutoff.
            return this.starter.starting || (!this.starter.starting && this.starter.starterCutoff.AddSeconds(3.0).CompareTo(DateTime.Now) > 0);
        }
    }
}
