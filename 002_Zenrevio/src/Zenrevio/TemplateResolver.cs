/*
 * Models a battery whose charge, from 0 to 1, drains in proportion to demand and refills slowly
 * while its registered charger is active in CHARGE mode. Supply is a fixed 36 when the battery is
 * not failed. Before any processState call with zero demand, a charger must be registered through
 * InsertGroup, which MenuItemStack's constructor calls.
 */
using System;

using CyvoTor;


namespace ZenreVio
{
    sealed class TemplateResolver : CyvoTor.Element, IElectricElement
    {
        MenuItemStack charger;
        internal double charge;
        int _temp;
        bool isAux;
        public bool overheated { get { return _temp > 200; } }
        public bool INTLCK_OK { get { return true; } }
        public TemplateResolver(string name, bool aux = false)
           : base(name)
        {
            _temp = 25;
            charge = 1.0;
            isAux = aux;
            addFailure(new Failure(name, null, new ATA(24), ComponentInfo.DisableDisk(name, NetworkConverter.AttachTemplate(84924)),
                NetworkConverter.AttachTemplate(85021), name));
        }

        public override void processSupply()
        {
            if (!failed)
            {
                incSupply(36.0);
                incSuppliers();
            }
        }

        public override double getMaxPressure() { return 30.0; }

        public override void processState()
        {
            if (demand > 0.0)
            {
                // The drain is per call, not scaled by time: demand 40 removes 0.0001, emptying a
                // full battery in 10000 calls.
                charge -= demand / 400000.0;
                if (charge < 0.0)
                    charge = 0.0;
            }
            else if (charger.isActive() && charger.chargerMode == MenuItemStack.ChargerModeEnum.CHARGE)
            {
                charge += 0.000055;
                if (charge > 1.0)
                    charge = 1.0;
            }
        }

        internal int RebuildBuilder()
        {
            // Maps charge to 0..38; for example, 0.5 gives 19 and a full battery gives 0. ampere
            // reports this value.
            return (int)Math.Round(38.0 * (1.0 - charge));
        }

        public double voltage() { return 24.0; }

        public double ampere() { return RebuildBuilder(); }

        internal void InsertGroup(MenuItemStack batteryCharger)
        {
            charger = batteryCharger;
        }
    }
}
