/*
 * Sets up the speed-reference control on the main instrument panel. It has a seven-position
 * selector, AUTO through SET, whose changes go to OnSelectorChanged, and a rotary encoder whose
 * readings go to OnRotaryChanged. HasDetents reports whether a detent table is present, and
 * GetDetents returns that table.
 */
using System.Runtime.CompilerServices;

namespace Aircraft_Systems
{
    internal partial class SpeedRefIndicator
    {
        private IAircraftSource selector;

        private int[] detents;

        private int? pendingValue;

        public bool HasDetents
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.detents != null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int[] GetDetents()
        {
            // Returns the field's array itself, so any change a caller makes to its elements
            // changes this indicator's table. It is null whenever HasDetents is false.
            return this.detents;
        }

        public SpeedRefIndicator()
        {
            this.selector = new MultiStateSwitch("SPD REF", EntityLookup.Get(ObdeTro.GlobalEntityEnum.S_MIP_SPDREF), ControlGroups.Mip, new MultiStateSwitch.ChangeCallback(this.OnSelectorChanged), new string[]
            {
                "AUTO",
                "V1",
                "VR",
                "WT",
                "VREF",
                "BUG",
                "SET"
            });

            new EncoderIndicator("SPD REF Rotary", EntityLookup.Get(ObdeTro.GlobalEntityEnum.E_MIP_SPD_REF), ControlGroups.Mip, EntityLookup.Get(ObdeTro.GlobalEntityEnum.S_MIP_SPD_REF_VALUE), new EncoderIndicator.EncoderReader(this.OnRotaryChanged), false);
        }
    }
}
