/*
 * Polls four dials and a switch byte on each GetRange, keeps the switch byte in bLastSwitches, and
 * passes it to ReadSelectorValues, which produces the reported range. Refresh writes an indicator
 * byte of 0 through the virtual SetIndicatorState, so subclasses that override it redirect both
 * Refresh and direct indicator writes. Subclass constructors run after this one and may overwrite
 * Code.
 */
using System;
using System.Runtime.InteropServices;
using ObdeTro;

	partial class Rp48Device: HardwareElement
    {
        byte bLastSwitches;
        byte CurIndicatorState;

        //DLL Imports
        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int GFRP48_GetControlVals(int nDevIndex, out short pnADialVal, out short pnBDialVal, out short pnCDialVal, out short pnDDialVal, out byte pbSwitchVals);

        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int GFRP48_SetIndicators(int nDevIndex, byte bIndicatorState);

        //Device access
        short[] dialvals = new short[4];

        public Rp48Device(string eadress, ushort eport) : base(eadress, eport)
        {
            //P4 settings
            Index = 8;
            Group = 8;
            Code = 4;
        }

        internal override string Label { get { return "GFRP48"; } }

        override public void GetRange(out int? rotaryMin, out int? rotaryMax)
        {
            byte switches;

            int result; 
            // A fresh array on each poll, so dialvals holds only this read's values.
            dialvals = new short[4];
            result = GFRP48_GetControlVals(deviceIndex, out dialvals[0], out dialvals[1], out dialvals[2], out dialvals[3], out switches);
            bLastSwitches = switches;
            // The range comes entirely from the switch byte, not from the dial values.
            ReadSelectorValues(switches, out rotaryMin, out rotaryMax);

        }


        /// <summary>
        /// Virtual so that subclasses can send the same state byte through their own native
        /// function.
        /// </summary>
        internal virtual void SetIndicatorState(byte state)
        {
            int result;
            result = GFRP48_SetIndicators(deviceIndex, state);
        }

        public override void Refresh()
        {
            // Resets the indicators by writing state 0 through whichever SetIndicatorState
            // override is in effect.
            SetIndicatorState(0);
        }

    }
