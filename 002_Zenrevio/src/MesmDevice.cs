/*
 * Reads three selector bytes on each poll and translates each into a value for one entity, stored
 * in a dictionary that GetEntityValue returns. A selector value with no case leaves that entity's
 * previous value unchanged. GetRange reports a fixed range of 0 to 0, and CreateEntry returns
 * null.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ObdeTro;

    partial class MesmDevice: HardwareElement
    {
        /// <summary>
        /// Values persist between polls, so entities keep their last decoded value until a matching
        /// selector case overwrites them.
        /// </summary>
        Dictionary<GlobalEntityEnum, int> mapping = new Dictionary<GlobalEntityEnum, int>();
        

        //DLL Imports
        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int GFMESM_GetControlVals(int nDevIndex, out byte pbSelector1, out byte pbSelector2, out byte pbSelector3);



        internal override string Label { get { return "GF-MESM"; } }


        public MesmDevice(string eadress, ushort eport) : base(eadress, eport)
        {
             Initialize2();
        }


        public override CyvoTor.HardwareEntry CreateEntry()
        {
            return null;
        }

        public override void GetRange(out int? rotaryMin, out int? rotaryMax)
        {
            // Both ends of the range are 0 for this device.
            rotaryMin = 0;
            rotaryMax = 0;

            //get control state without buttons
            int result;

            byte selector1;
            byte selector2;
            byte selector3;

            result = GFMESM_GetControlVals(deviceIndex, out selector1, out selector2, out selector3);

            // FLAPS
            switch (selector1)
            {
                // Selector 1: 0 sets CDU_DISPLAY to 0 without touching GEAR, 1 or 2 sets GEAR to
                // 2, 4 sets GEAR to 0, and 3 or higher values change nothing.
                case 0:
                    mapping[GlobalEntityEnum.CDU_DISPLAY] = 0;
                    break;
                case 1:
                case 2:
                    mapping[GlobalEntityEnum.GEAR] = 2;
                    break;
                case 4:
                    mapping[GlobalEntityEnum.GEAR] = 0;
                    break;
            }

         
            //====================== Mode Switches
             switch (selector2)
            {
                // Selector 2: 0 gives 1, 1 or 2 gives 0, and 3 or 4 gives 2.
                case 0:
                    mapping[GlobalEntityEnum.CDU_KEYBOARD] = 1;
                    break;
                case 1:
                case 2:
                    mapping[GlobalEntityEnum.CDU_KEYBOARD] = 0;
                    break;
                case 3:
                case 4:
                    mapping[GlobalEntityEnum.CDU_KEYBOARD] = 2;
                    break;
            }

            //====================== ENGINE
            switch (selector3)
            {
                // Selector 3: 0 gives 0, 1 or 2 gives 2, 4 gives 1, and 3 leaves the stored value
                // as it was.
                case 0:
                    mapping[GlobalEntityEnum.EFIS_LANGUAGE] = 0;
                    break;
                case 1:
                case 2:
                    mapping[GlobalEntityEnum.EFIS_LANGUAGE] = 2;
                    break;
                case 4:
                    mapping[GlobalEntityEnum.EFIS_LANGUAGE] = 1;
                    break;
            }

        }

        public override int? GetEntityValue(GlobalEntityEnum entity)
        {
            int result;
            // Returns null for an entity until some selector case has stored it.
            bool success = mapping.TryGetValue(entity, out result);
            if (success) return result;
            return null;
        }
    }
