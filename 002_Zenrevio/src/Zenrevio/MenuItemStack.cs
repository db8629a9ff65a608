/*
 * Represents a charger that feeds a battery and registers itself with that battery at
 * construction. It reports itself active only while its input element is active and the battery is
 * neither overheated nor failing its interlock. Each processState call refreshes chargerMode from
 * an optional selector delegate, and the battery reads that mode to decide whether to charge.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BeldaLor;
using CyvoTor;
using ObdeTro;
using System.Windows.Forms;

namespace ZenreVio
{
    public sealed class MenuItemStack : Element
    {
        protected CyvoTor.Element input;
        TemplateResolver battery;

        [DebugItem]
        public ChargerModeEnum chargerMode;

        ClientEditor mode;
        public delegate bool ClientEditor();

        internal MenuItemStack(string name, Element source, TemplateResolver chargedBattery, ClientEditor modeSelector)
            : base(name)
        {
            if (modeSelector != null)
                mode = modeSelector;

            input = source;
            battery = chargedBattery;

            battery.InsertGroup(this);
        }

        /// <summary>
        /// Brief: Provides the status of the fault within the logic. Checks overheat codes as well as the INTLCK.
        /// </summary>

        [DebugItem]
        public bool faulted { get { return !input.isActive() || battery.overheated || !battery.INTLCK_OK; } }

        public enum ChargerModeEnum
        {
            TR,
            CHARGE
        }

        public override void processState()
        {
            // Without a selector, chargerMode keeps its default value, TR.
            if (mode != null)
                chargerMode = mode.Invoke() ? ChargerModeEnum.CHARGE : ChargerModeEnum.TR;
        }

        public override bool isActive()
        {
            return !faulted;
        }
    }
}
