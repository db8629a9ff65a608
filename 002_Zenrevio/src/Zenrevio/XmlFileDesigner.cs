using CyvoTor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace ZenreVio
{
    // Token: 0x020001D1 RID: 465
    internal sealed class XmlFileDesigner : ComportConfigurator
    {
        // Token: 0x060011C6 RID: 4550 RVA: 0x000C50F2 File Offset: 0x000C32F2
        public XmlFileDesigner()
        {
        }
        
        // Token: 0x060011C7 RID: 4551 RVA: 0x000C5114 File Offset: 0x000C3314
        public override IHardwareImplementor createImplementor(int instance)
        {
            // A disabled configuration creates no implementor and callers get null.
            if (!base.enabled)
            {
                return null;
            }
            // The implementor is kept so later changes from the advanced dialog reach it.
            this.filterHandle = new FileType(base.port, this.timerInstance);
            return this.filterHandle;
        }
        
        // Token: 0x1700060B RID: 1547
        // (get) Token: 0x060011C8 RID: 4552 RVA: 0x000C5135 File Offset: 0x000C3335
        public override string xmlName
        {
            get
            {
                return "MobiFlight";
            }
        }
        
        // Token: 0x1700060C RID: 1548
        // (get) Token: 0x060011C9 RID: 4553 RVA: 0x000C513C File Offset: 0x000C333C
        public override string configDescription
        {
            get
            {
                return "MobiFlight";
            }
        }
        
        // Token: 0x1700060D RID: 1549
        // (get) Token: 0x060011CA RID: 4554 RVA: 0x000C5143 File Offset: 0x000C3343
        public override string Family
        {
            get
            {
                return "MobiFlight";
            }
        }
        
        // Token: 0x060011CB RID: 4555 RVA: 0x000C514A File Offset: 0x000C334A
        public override GateSelectorEnum needGateSelector(HardwareEntry entry)
        {
            return GateSelectorEnum.NONE;
        }
        
        // Token: 0x1700060E RID: 1550
        // (get) Token: 0x060011CC RID: 4556 RVA: 0x000BAA02 File Offset: 0x000B8C02
        public override bool hasAdvanced
        {
            get
            {
                return true;
            }
        }
        
        // Token: 0x060011CD RID: 4557 RVA: 0x000C514D File Offset: 0x000C334D
        public override void doAdvanced()
        {
            // The dialog opens with the current delay and invert flag; nothing changes unless it
            // ends with OK.
            FunctionStack functionStack = new FunctionStack(this.timerInstance, XmlFileDesigner.activeVariable);
            if (functionStack.ShowDialog() == DialogResult.OK)
            {
                this.timerInstance = (int)functionStack.delay.Value;
                XmlFileDesigner.activeVariable = functionStack.inverseSwitch.Checked;
                if (this.filterHandle != null)
                {
                    // The write delay is pushed to a live implementor as well, so it takes effect
                    // without a reconnect.
                    this.filterHandle.msecWriteDelay = this.timerInstance;
                }
            }
        }
        
        // Token: 0x060011CE RID: 4558 RVA: 0x000C5188 File Offset: 0x000C3388
        public override void loadConfig(XElement element)
        {
            base.loadConfig(element);
            XAttribute xattribute = element.Attribute("StartDelay");
            XAttribute xattribute2 = element.Attribute("InvertSwitches");
            if (xattribute != null)
            {
                // A missing or unparsable value does not keep the previous delay: TryParse writes
                // 0 on failure.
                int.TryParse(xattribute.Value, out this.timerInstance);
            }
            if (xattribute2 != null)
            {
                // The invert flag is static, so it is shared by every instance and the last config
                // loaded wins.
                bool.TryParse(xattribute2.Value, out XmlFileDesigner.activeVariable);
            }
        }
        
        // Token: 0x060011CF RID: 4559 RVA: 0x000C41A5 File Offset: 0x000C23A5
        public override IEnumerable<XElement> createConfig()
        {
            // Only the first base element is extended and returned, so any further base elements
            // are dropped.
            XElement xelement = base.createConfig().FirstOrDefault<XElement>();
            xelement.SetAttributeValue("StartDelay", this.timerInstance);
            xelement.SetAttributeValue("InvertSwitches", XmlFileDesigner.activeVariable);
            yield return xelement;
            yield break;
        }
        
        // Token: 0x04000F4C RID: 3916
        private FileType filterHandle;
        
        // Token: 0x04000F4D RID: 3917
        internal static bool activeVariable;
        
        // Token: 0x04000F4E RID: 3918
        private int timerInstance = 2;
    }
}
