using CyvoTor;
using ObdeTro;

namespace ZenreVio
{
    // Token: 0x0200011F RID: 287
    internal sealed class DeviceProvider : PcitureSettings
    {
        // Token: 0x06000A85 RID: 2693 RVA: 0x000750B6 File Offset: 0x000732B6
        public DeviceProvider()
        {
            // The newest instance is stored in a static field, so the last one built is the one
            // others reach.
            DeviceProvider.keywordsCount = this;
        }
        
        // Token: 0x1700037B RID: 891
        // (get) Token: 0x06000A86 RID: 2694 RVA: 0x000750C4 File Offset: 0x000732C4
        public override string getName
        {
            get
            {
                return "Cockpit";
            }
        }
        
        // Token: 0x06000A87 RID: 2695 RVA: 0x000750CC File Offset: 0x000732CC
        public override void setup()
        {
            // Both items start at 0; the properties below report on only when the stored menu
            // value is 1.
            this.parentMessage = new MenuItemOptions("FREEZE_KEY", "FREEZE_KEY_HELP", "Cockpit", CockpitSetupItemsEnum.FRZE, 0);
            this.namesHandle = new MenuItemOptions("CONNECT_KEY", "CONNECT_KEY_HELP", "Cockpit", CockpitSetupItemsEnum.SAVE, 0);
        }
        
        public bool BuildStub
        {
            get
            {
                // Before setup runs the item is null and freeze reads as off.
                return this.parentMessage != null && OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.FRZE) == 1;
            }
        }
        
        public bool SaveBookmark
        {
            get
            {
                // Before setup runs connect reads as off.
                return this.namesHandle != null && OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.SAVE) == 1;
            }
        }
        
        // Token: 0x04000980 RID: 2432
        public static DeviceProvider keywordsCount;
        
        private MenuItemOptions parentMessage;
        
        private MenuItemOptions namesHandle;
    }
}
