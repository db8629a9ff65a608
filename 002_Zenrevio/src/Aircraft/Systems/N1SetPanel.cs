/*
 * Registers the N1 SET selector (AUTO, 1, 2, Both) and its rotary encoder, whose readings go to
 * OnN1SetRotary.
 */
using System.Runtime.CompilerServices;
using ObdeTro;

namespace Aircraft_Systems
{
    internal partial class N1SetPanel
    {
        private IAircraftSource _n1SetSwitch;
        /// <summary>
        /// A null array means no values are held, which HasValues reports as false.
        /// </summary>
        private float[] _values;

        public bool HasValues
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _values != null; }
        }

        public float[] Values
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _values; }
        }

        public N1SetPanel()
        {
            // The selector is kept in a field, while the encoder is not stored.
            _n1SetSwitch = new MultiStateSwitch("N1 SET", EntityLookup.GetEntityId(GlobalEntityEnum.S_MIP_N1_SET), ControlGroups.MainPanel, new MultiStateSwitch.ChangeCallback(OnN1SetChanged), new [] { "AUTO", "1", "2", "Both" });

            new EncoderIndicator("N1 SET Rotary", EntityLookup.GetEntityId(GlobalEntityEnum.E_MIP_N1_SET), ControlGroups.MainPanel, EntityLookup.GetEntityId(GlobalEntityEnum.S_MIP_N1_SET_VALUE), new EncoderIndicator.EncoderReader(OnN1SetRotary), false);
        }
    }
}
