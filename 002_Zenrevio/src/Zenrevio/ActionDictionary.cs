/*
 * Models one engine's bleed air source as an Element. Each supply pass turns that engine's entry
 * from PathTree.EditClient.PublishConfig() into a supply figure, scales it when one of two
 * failures is active, and adds it to the element's supply unless the bleedTrip failure is set. The
 * constructor builds the three failures and an indicator that reads its state from ExitControl. A
 * high supply with the selector in state 1 calls softwareTrigger on bleedTrip. While bleedTrip
 * stays failed the element supplies nothing, until SearchComponent resets it.
 */
using System;
using CyvoTor;

namespace ZenreVio
{
    internal sealed class ActionDictionary : Element
    {
        private int engine;
        private PathTree aircraft;
        private Failure bleedTrip;
        private Failure highStage;
        private Failure shift;
        private ISwitch selector;

        /// <summary>
        /// parentVersion is the zero-based engine index; the element name and the indicator name
        /// use parentVersion + 1, so engine 0 is labelled 1.
        /// </summary>
        public ActionDictionary(int parentVersion, ISwitch propStoreLength, PathTree keywordsMap) : base(DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(168596), (object)(parentVersion + 1)))
        {
            // text picks one template for engine 0 and another for any other index, and it is
            // passed to all three failures.
            string text = (parentVersion == 0) ? NetworkConverter.AttachTemplate(19094) : NetworkConverter.AttachTemplate(19103);
            this.engine = parentVersion;
            this.aircraft = keywordsMap;
            this.selector = propStoreLength;
            this.bleedTrip = new ClientOptions(ComponentInfo.DisableDisk(text, NetworkConverter.AttachTemplate(168607)), text);
            string componentName = ComponentInfo.DisableDisk(text, NetworkConverter.AttachTemplate(168630));
            short[] array = StreamType.DisableDisk(1);
            array[0] = 36;
            this.highStage = new Failure(componentName, null, new ATA(array), NetworkConverter.AttachTemplate(168679), NetworkConverter.AttachTemplate(168993), text, Array.Empty<FailGroupEnum>());
            string componentName2 = ComponentInfo.DisableDisk(text, NetworkConverter.AttachTemplate(169040));
            short[] array2 = StreamType.DisableDisk(1);
            array2[0] = 36;
            // Both scaling failures carry ATA code 36; only shift also gets a fail group list,
            // from MenuItemLayout.DisableDisk(1).
            this.shift = new Failure(componentName2, null, new ATA(array2), NetworkConverter.AttachTemplate(169077), NetworkConverter.AttachTemplate(169501), text, MenuItemLayout.DisableDisk(1));
            // The indicator id is 244 for engine 0 and 245 otherwise, and it is powered from
            // masterDimSectors[0].
            new Indicator(DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(169536), (object)(parentVersion + 1)), NetworkConverter.AttachTemplate(169567), StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)((parentVersion == 0) ? 244 : 245)), BeldaLor.Domain.Pneumatic, keywordsMap.electrical.masterDimSectors[0], new Indicator.calculateState(this.ExitControl), TemplateStack.SearchDomain(warningGroupEnum.AIR_COND));
        }

        public override void processSupply()
        {
            double num = PathTree.EditClient.PublishConfig()[this.engine];
            double num2;
            // At or below 10 the engine value gives zero supply; above it supply is 12 plus the
            // PackageDictionary term computed from altitude and the FMS QNH setting.
            if (num > 10.0)
            {
                num2 = 12.0 + PackageDictionary.PublishConfig(num, PathTree.EditClient.altitude, PathTree.EditClient.navigation.fms.UnregisterPackage().qnhMillibar);
            }
            else
            {
                num2 = 0.0;
            }
            // The two failures act on separate ranges: above 40 only shift applies (×4); at or
            // below 40 only highStage applies (÷4). For example, a value of 30 with a computed
            // supply of 20 and highStage failed gives 5.
            if (num > 40.0)
            {
                if (this.shift.failed)
                {
                    num2 *= 4.0;
                }
            }
            else if (this.highStage.failed)
            {
                num2 /= 4.0;
            }
            // The trip test uses the already scaled value, so a shift failure's ×4 can push a
            // normal supply past 80.
            if (num2 > 80.0 && !this.bleedTrip.failed && this.selector.getState() == 1)
            {
                ArmedFailure armedFailure = this.bleedTrip.softwareTrigger();
            }
            // bleedTrip.failed is read again after the trigger call, so whatever state
            // softwareTrigger leaves takes effect in this same pass.
            if (!this.bleedTrip.failed)
            {
                base.incSupply(num2);
                base.incSuppliers();
            }
        }

        /// <summary>
        /// Resets the bleed trip only if it is currently failed; otherwise this does nothing.
        /// </summary>
        public void SearchComponent()
        {
            if (this.bleedTrip.failed)
            {
                this.bleedTrip.reset();
            }
        }

        private IndicatorState ExitControl()
        {
            if (!this.bleedTrip.failed)
            {
                return IndicatorState.BRIGHT;
            }
            return IndicatorState.BRIGHT;
        }
    }
}
