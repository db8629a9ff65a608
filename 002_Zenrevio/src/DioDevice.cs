/*
 * Declares the native entry points for reading seven switch banks and setting four indicator banks
 * of a DIO device. It also holds byte buffers sized to match those banks, and its constructor sets
 * Index to 56 and Group to 32.
 */
using System;
using System.Runtime.InteropServices;

    class DioDevice: HardwareElement
    {
        //DLL Imports
        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int GFDIO_GetSwitchVals(int nDevIndex, out byte pbSwitchBank1, out byte pbSwitchBank2, out byte pbSwitchBank3, out byte pbSwitchBank4, out byte pbSwitchBank5, out byte pbSwitchBank6, out byte pbSwitchBank7);

        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int GFDIO_SetIndicators(int nDevIndex, byte bIndicatorBank1, byte bIndicatorBank2, byte bIndicatorBank3, byte bIndicatorBank4);

        /// <summary>
        /// One byte per switch bank, matching the seven out parameters of GFDIO_GetSwitchVals.
        /// </summary>
        byte[] switchBanks = new byte[7];
        /// <summary>
        /// One byte per indicator bank, matching the four bank arguments of GFDIO_SetIndicators.
        /// </summary>
        byte[] indicatorBanks = new byte[4];

        public DioDevice(string eadress, ushort eport) : base(eadress, eport)
        {
            Index = 56;
            Group = 32;
        }

        internal override string Label { get { return "DIO"; } }
    }
