/*
 * Declares P8 switch and indicator imports and sets Code to 0 after the Rp48Device constructor
 * sets 4, while polling and indicator output are inherited from Rp48Device.
 */
using System.Runtime.InteropServices;

    class P8Device : Rp48Device
    {
        //DLL Imports
        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int GFP8_GetSwitchVals(int nDevIndex, out byte pbSwitchVals);

        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int GFP8_SetIndicators(int nDevIndex, byte bIndicatorState);

        public P8Device(string eadress, ushort eport) : base(eadress, eport)
        {
            Code = 0;
        }

        internal override string Label { get { return "GFP8"; } }

    }
