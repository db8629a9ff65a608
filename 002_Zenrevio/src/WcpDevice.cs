/*
 * Drives a device that returns a button byte and takes a per-indicator RGB color.
 * WriteAddressColor uses the address position as the indicator number and the color enum to choose
 * the red or green channel. GetRange polls the buttons, stores them in bLastSwitches and reports a
 * null range.
 */
using System;
using System.Runtime.InteropServices;
using ObdeTro;

    class WcpDevice: HardwareElement
    {
        byte bLastSwitches;

        //DLL Imports
        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int GFWCP_GetControlVals(int nDevIndex, out byte pbBtnsState);

        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int GFWCP_SetIndColor(int nDevIndex, byte bIndNum, byte bColorRed, byte bColorGreen, byte bColorBlue);

        internal override string Label { get { return "GF-WCP"; } }


        public WcpDevice(string eadress, ushort eport) : base(eadress, eport)
        {
            Index = 6;
            Group = 6;
        }

        /// <summary>
        /// Set indicator colors by "HardwareAddress"
        /// </summary>
        /// <param name="o"></param>
        /// <param name="p"></param>
        /// <param name="q"></param>
        override public void WriteAddressColor(CyvoTor.HardwareAddress o, bool p, BeldaLor.IndicatorColor q) //numbers of lights + color of light as parameter
        {
            //"ZenrevioV2_2.PanelDevices.5-2.Red"
            //"ZenrevioV2_2.PanelDevices.4-3.Green"
            if (o == null) return;

            // The cast keeps only the low byte of position, so only values 0–255 select a distinct
            // indicator.
            byte bIndNum = (byte)o.position;

            // Only eRed and eGreen are handled; any other color writes nothing.
            if (q == BeldaLor.IndicatorColor.eRed)
            {
                if (p)
                    GFWCP_SetIndColor(deviceIndex, bIndNum, 1, 0, 0);
                else
                    GFWCP_SetIndColor(deviceIndex, bIndNum, 0, 0, 0);
            }

            if (q == BeldaLor.IndicatorColor.eGreen)
            {
                if (p)
                    GFWCP_SetIndColor(deviceIndex, bIndNum, 0, 1, 0);
                else
                    GFWCP_SetIndColor(deviceIndex, bIndNum, 0, 0, 0);
            }
        }


        override public void GetRange(out int? rotaryMin, out int? rotaryMax)
        {
            int result;
            byte buttons = 0;

            // Null on both ends because this device reports buttons only.
            rotaryMin = null;
            rotaryMax = null;

            //get control state 
            result = GFWCP_GetControlVals(deviceIndex, out buttons);

            //Parse any button log here
            bLastSwitches = buttons;
        }

    }
