/*
 * Tracks a stored quantity that consumers drain, and publishes a static pressure proportional to
 * it that every instance shares. In DiskSet.instance's commercial or rd mode, the consumers are
 * ConfigToken entries whose switch is in state 1. Otherwise a single consumer counts when
 * pressurization.cabinAltitude exceeds 10000. Each ConfigToken pairs a two-state switch with an
 * IOGate that is true only while that switch is on and the pressure is above 1.
 */
using System;
using System.Linq;
using CyvoTor;

namespace ZenreVio
{
    internal sealed class ConnectionDictionary : Element
    {
        private void UnregisterXmlFile()
        {
            // Next excludes its upper bound, so amount lands in 26000..29999, which gives a
            // pressure of about 13.8 to 15.9.
            this.amount = PathTree.parentVersion.Next(26000, 30000);
        }

        public override void processState()
        {
            // When masks is null in commercial or rd mode, the count is zero and nothing drains.
            int num = DiskSet.instance.commercial || DiskSet.instance.rd ? (this.masks != null ? this.masks.Count(delegate (ConnectionDictionary.ConfigToken character)
            {
                return character.parentVersion.getState() == 1;
            }) : 0) : (this.pressurization.cabinAltitude > 10000.0 ? 1 : 0);
            if (num > 0)
            {
                // Drain is 2.261 per unit of elapsed per consumer; for example, two consumers over
                // elapsed 1 remove 4.522. amount is clamped at zero.
                double num2 = elapsed * 2.261;
                this.amount -= num2 * num;
                if (this.amount < 0.0)
                {
                    this.amount = 0.0;
                }
            }
            // amount 28300 maps to pressure 15, so pressure scales linearly with amount.
            ConnectionDictionary.pressure = 15.0 * this.amount / 28300.0;
        }

        private void ProcessSymbol()
        {
            UnregisterXmlFile();
        }

        /// <summary>
        /// 15 is the pressure value until the first processState.
        /// </summary>
        public static double pressure = 15.0;
        private double amount;
        private ConnectionDictionary.ConfigToken[] masks;
        private MenuItemInfo pressurization;

        private sealed class ConfigToken
        {
            public ConfigToken(int parentVersion, ObdeTro.GlobalEntityEnum propStoreLength, ObdeTro.GlobalEntityEnum keywordsMap)
            {
                string text = (parentVersion == 0) ? NetworkConverter.AttachTemplate(19717) : NetworkConverter.AttachTemplate(122652);
                string[] states = AddinStack.DisableDisk(2);
                states[0] = NetworkConverter.AttachTemplate(86861);
                states[1] = NetworkConverter.AttachTemplate(86852);
                // The switch name joins a fixed template with the side text, which is chosen by
                // parentVersion == 0. Its two states are the strings set just above.
                this.parentVersion = new Switch(ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(227861), text), StubDesigner.DisableDisk(propStoreLength), BeldaLor.Domain.Pneumatic, states);
                this.propStoreLength = new IOGate(ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(227914), text), BeldaLor.Domain.Pneumatic, StubDesigner.DisableDisk(keywordsMap), new IOGate.calculateState(this.FormatContext));
            }

            private bool FormatContext()
            {
                return this.parentVersion.getState() == 1 && ConnectionDictionary.pressure > 1.0;
            }

            public Switch parentVersion;
            public IOGate propStoreLength;
        }
    }
}
