/*
 * Decides on each tick whether an alternate flap command is active and in which direction.
 */
using CyvoTor;

namespace ZenreVio
{
    // Token: 0x02000144 RID: 324
    internal sealed class RegistryResolver : Element
    {
        // Token: 0x06000B7D RID: 2941 RVA: 0x00082EDC File Offset: 0x000810DC
        public override void processState()
        {
            // commanded is cleared first, so it stays true only on ticks where alternateFlaps is
            // set, stbyHyd is active and alterFlapsArm is nonzero.
            this.commanded = false;
            if (this.alternateFlaps.getState() == 0)
            {
                return;
            }
            if (!this.stbyHyd.isActive() || this.alterFlapsArm.getState() == 0)
            {
                return;
            }
            this.commanded = true;
            // Switch state 1 drives -1; any other nonzero state drives +1.
            this.direction = ((this.alternateFlaps.getState() == 1) ? -1 : 1);
        }
        
        private Element stbyHyd;
        
        private ISwitch alterFlapsArm;
        
        private ISwitch alternateFlaps;
        
        // Token: 0x04000A1D RID: 2589
        internal bool commanded;
        
        // Token: 0x04000A1E RID: 2590
        internal int direction;
    }
}
