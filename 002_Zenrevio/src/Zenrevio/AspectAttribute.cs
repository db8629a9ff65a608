/*
 * Builds the controls for one unit: a two-position switch for each matching enum entry, one status
 * indicator and one analog element, each forwarding its changes to FunctionService.QuoteImage. The
 * int argument is stored as the unit number reported on indicator changes, and whether it equals 1
 * decides which analog element is created. When an indicator changes, OnIndicatorChanged gathers
 * every indicator's state through CloseDisk and reports them with the unit number.
 */
using System;
using System.Linq;

namespace ZenreVio
{
    internal sealed class AspectAttribute
    {
        private int unitNumber;
        /// <summary>
        /// Filled once in the constructor; CloseDisk reports states in this array's order.
        /// </summary>
        private CyvoTor.Indicator[] indicators;
        /// <summary>
        /// The constructor sets only one of these two fields: keywordsMap when the unit number is
        /// 1, dataAvailable otherwise, so the other stays null.
        /// </summary>
        public CyvoTor.AnalogElement keywordsMap;
        public CyvoTor.AnalogElement dataAvailable;

        public AspectAttribute(string parentVersion, CyvoTor.Element propStoreLength, ObdeTro.GlobalEntityEnum keywordsMap, int dataAvailable)
        {
            string text = ReferenceTable.DisableDisk(NetworkConverter.AttachTemplate(53650), dataAvailable, NetworkConverter.AttachTemplate(7751));
            this.unitNumber = dataAvailable;
            string[] names = Enum.GetNames(Type.GetTypeFromHandle(NodeToken.DisableDisk()));
            // Only enum names that start with the combined prefix get a switch; if none match, no
            // switch is created.
            foreach (string text2 in names.Where(s => s.StartsWith(ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(223483), parentVersion))))
            {
                ObdeTro.GlobalEntityEnum command = ServerCollection.DisableDisk(Enum.Parse(Type.GetTypeFromHandle(NodeToken.DisableDisk()), text2));
                // Drops the first seven characters of the enum name, so every matching name must
                // be at least seven characters long or Substring throws.
                string name = ComponentInfo.DisableDisk(text, text2.Substring(7));

                // The callback ignores the position and forwards the new state for the command
                // captured in this loop pass.
                new CyvoTor.Switch(name, StubDesigner.DisableDisk(command), BeldaLor.Domain.Navigation, delegate (int position, int state)
                {
                    FunctionService.QuoteImage.UpdateActivator(command, state);
                }, new string[]
                {
                    NetworkConverter.AttachTemplate(19199),
                    NetworkConverter.AttachTemplate(36678)
                });
            }
            this.indicators = new CyvoTor.Indicator[]
            {
                new CyvoTor.Indicator(ComponentInfo.DisableDisk(parentVersion, NetworkConverter.AttachTemplate(53659)), this.GetStatusEntityId(parentVersion, NetworkConverter.AttachTemplate(53670)), BeldaLor.Domain.Navigation, () => FunctionService.QuoteImage.QuoteWindow ? CyvoTor.IndicatorState.BRIGHT : CyvoTor.IndicatorState.OFF)
            };
            CyvoTor.Indicator[] array = this.indicators;
            for (int i = 0; i < array.Length; i++)
            {
                // Any indicator change triggers a report of all indicators, not just the one that
                // changed.
                array[i].callback += new CyvoTor.Indicator.onChange(this.OnIndicatorChanged);
            }
            // Example: a unit number of 1 creates keywordsMap bound to activeMask and returns
            // early, while any other value creates dataAvailable bound to availableMask; either
            // way the element starts at 255.
            if (dataAvailable == 1)
            {
                this.keywordsMap = new CyvoTor.AnalogElement(NetworkConverter.AttachTemplate(53679), BeldaLor.Domain.Navigation, StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.activeMask), 40, 255, true, null);
                this.keywordsMap.setValue(255, false);
                this.keywordsMap.callback += value => FunctionService.QuoteImage.UpdateActivator(ObdeTro.GlobalEntityEnum.activeMask, value);
                return;
            }
            this.dataAvailable = new CyvoTor.AnalogElement(NetworkConverter.AttachTemplate(53712), BeldaLor.Domain.Navigation, StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.availableMask), 40, 255, true, null);
            this.dataAvailable.setValue(255, false);
            this.dataAvailable.callback += value => FunctionService.QuoteImage.UpdateActivator(ObdeTro.GlobalEntityEnum.availableMask, value);
        }

        /// <summary>
        /// Returns one flag per indicator, true only when that indicator is BRIGHT; with the single
        /// indicator built in the constructor the array has length 1.
        /// </summary>
        public bool[] CloseDisk()
        {
            return this.indicators.Select(i => i.getState() == CyvoTor.IndicatorState.BRIGHT).ToArray<bool>();
        }

        private void OnIndicatorChanged(CyvoTor.IndicatorState state)
        {
            FunctionService.QuoteImage.SearchView(this.unitNumber, this.CloseDisk());
        }

        /// <summary>
        /// Joins four parts into an enum member name and parses it in the same enum type the
        /// switches use; Enum.Parse throws ArgumentException if no member has that name.
        /// </summary>
        private BeldaLor.GlobalEntityId GetStatusEntityId(string prefix, string suffix)
        {
            return StubDesigner.DisableDisk(ServerCollection.DisableDisk(Enum.Parse(Type.GetTypeFromHandle(NodeToken.DisableDisk()), SelectionQueue.DisableDisk(NetworkConverter.AttachTemplate(53645), prefix, NetworkConverter.AttachTemplate(7420), suffix))));
        }
    }
}
