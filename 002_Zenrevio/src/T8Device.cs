/*
 * Reuses Rp48Device but sends indicator output through the T8 native function. GetRange reads only
 * the button byte, reports a null range and does not store the buttons. The inherited Refresh
 * therefore writes 0 through GFT8_SetIndicators.
 */
using System.Runtime.InteropServices;
using ObdeTro;

    class T8Device: Rp48Device
    {

        //DLL Imports
        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int GFT8_GetSwitchVals(int nDevIndex, out byte pbSwitchVals);

        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int GFT8_SetIndicators(int nDevIndex, byte bIndicatorState);


        override internal string Label { get { return "GFT8"; } }

        public T8Device(string eadress, ushort eport) : base(eadress, eport)
        {
            //T8
            Code = 0;
        }

        /// <summary>
        /// Overrides the base call so that Refresh and other indicator writes reach the T8 entry
        /// point instead of the RP48 one.
        /// </summary>
        internal override void SetIndicatorState(byte state)
        {
            int result;
            result = GFT8_SetIndicators(deviceIndex, state);
        }
        

        /// <param name="rotaryMin">Not used here</param>
        /// <param name="rotaryMax">Not used here</param>
        override public void GetRange(out int? rotaryMin, out int? rotaryMax)
        {
            // Both ends are null because this device has no dials to give a range.
            rotaryMin = null;
            rotaryMax = null;
            //get button values only
            int result;
            byte buttons;
            result = GFT8_GetSwitchVals(deviceIndex, out buttons);
        }

    }
