/*
 * Builds the overhead indicator lights for one flap or slat position. The constructor packs the
 * entities, the source state, the full-extension flag and a back-reference into a StateScope, then
 * names the component. It creates a red transit light, a green extended light and, only when the
 * full-extension flag is set, a second green light. Each light reads its state through a delegate
 * bound to that shared scope.
 */
using UsbWrapper;

namespace AircraftSystems
{
    /// <summary>
    /// Represents the indicator lights that show the position of a leading edge device
    /// </summary>
    partial class FlapSlatIndicator : CockpitComponent
    {
        /// <summary>
        /// The index v only feeds the component and light names; w and y are stored in fields, and
        /// z decides whether the third light is created.
        /// </summary>
        internal FlapSlatIndicator(
            int v,
            int w,
            ComponentState x,
            bool y,
            bool z,
            ObdeTro.GlobalEntityEnum aa,
            ObdeTro.GlobalEntityEnum ab,
            ObdeTro.GlobalEntityEnum ac,
            CockpitComponent ad)
        {
            // The scope is filled before any light exists because each light's state getter is a
            // method on this object, so the getters are bound to an already populated instance.
            StateScope ae = new StateScope
            {
                primaryEntity = aa,
                source = x,
                extendedEntity = ab,
                isFullExtended = z,
                fullExtendedEntity = ac,
                owner = this
            };

            this.setting = w;
            this.isSlats = y;

            string label = this.isSlats ? "Slats" : "Flaps";
            // For example, y true and v 2 give the Name "LEDevices Slats 2" and lights named
            // "Slats transit 2" and "Slats extended 2".
            this.Name = "LEDevices " + label + " " + v;

            new IndicatorLight(label + " transit " + v,
                EntityLookup.GetEntity(ae.primaryEntity),
                AnnunciatorPanel.Overhead, ad,
                new IndicatorLight.StateGetter(ae.GetTransitState),
                BeldaLor.IndicatorColor.RED);

            new IndicatorLight(label + " extended " + v,
                EntityLookup.GetEntity(ae.extendedEntity),
                AnnunciatorPanel.Overhead, ad,
                new IndicatorLight.StateGetter(ae.GetExtendedState),
                BeldaLor.IndicatorColor.GREEN);

            if (ae.isFullExtended)
            {
                new IndicatorLight(label + " fullExtended " + v,
                    EntityLookup.GetEntity(ae.fullExtendedEntity),
                    AnnunciatorPanel.Overhead, ad,
                    new IndicatorLight.StateGetter(ae.GetFullExtendedState),
                    BeldaLor.IndicatorColor.GREEN);
            }
        }

        private int setting;

        private double? lastValue;

        private bool isSlats;
        private bool isSelfTest;

        private static bool globalLampTest;

        private sealed partial class StateScope
        {
            public ObdeTro.GlobalEntityEnum primaryEntity;
            public ComponentState source;
            public FlapSlatIndicator owner;
            public ObdeTro.GlobalEntityEnum extendedEntity;
            public bool isFullExtended;
            public ObdeTro.GlobalEntityEnum fullExtendedEntity;
        }
    }
}
