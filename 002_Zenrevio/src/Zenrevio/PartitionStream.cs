/*
 * Reads a device with three multi-position selectors (landing gear, flaps and autobrake) and
 * exposes their positions as entity values through GenerateAssistant. The constructor polls once,
 * so values exist before the first regular poll. The overridden IncreaseQueue only polls again and
 * never reports a port change. ProcessDirectory returns null for this device.
 */
using CyvoTor;
using ObdeTro;
using BeldaLor;
using System.Collections.Generic;

namespace ZenreVio
{
    sealed class PartitionStream : AssistantSettings
    {
        /// <summary>
        /// Written on every poll, so GenerateAssistant returns the latest positions and null for
        /// any other entity.
        /// </summary>
        private Dictionary<GlobalEntityEnum, int> entityStates = new Dictionary<GlobalEntityEnum, int>();

        public PartitionStream(string name, ushort index): base(name, index)
        {
            
            IncreaseQueue();
        }
       
        internal override string CopyImage
        {
            get
            {
                return NetworkConverter.AttachTemplate(102606);
            }
        }
        public override HardwareEntry ProcessDirectory()
        {
            return null;
        }

        public override void IncreaseQueue(out int? changedPort, out int? changedValue)
        {
            changedPort = null;
            changedValue = null;
            IncreaseQueue();
        }

        public void IncreaseQueue()
        {
            byte landingGear, flaps, autobrake;
                                
            int ret = GetControlVals(activePath,out landingGear, out flaps, out autobrake);

            // Raw landing gear 1 maps to 1, 3 to 2, 2 to 0, and any other value to 3.
            entityStates[GlobalEntityEnum.LANDING_GEAR] = landingGear == 1 ? 1 : (landingGear == 3 ? 2 : (landingGear == 2 ? 0 : 3));
            // Raw flaps 2 maps to 0, 1 to 2, and any other value to 1.
            entityStates[GlobalEntityEnum.FLAPS_POSITION_TIMED] = flaps == 2 ? 0 : (flaps == 1 ? 2 : 1);
            // Raw autobrake 3 maps to 2, 2 to 0, 1 to 1, and any other value to 3.
            entityStates[GlobalEntityEnum.AUTOBRAKE_POSITION] = autobrake == 3 ? 2 : (autobrake == 2 ? 0 : (autobrake == 1 ? 1 : 3));
        }
               
        public override int? GenerateAssistant(GlobalEntityEnum entity)
        {
            
            return entityStates.ContainsKey(entity) ? entityStates[entity] : (int?)null;
        }

        [System.Runtime.InteropServices.DllImport("GFDev.dll", EntryPoint = "GFMESM_GetControlVals", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern int GetControlVals(int device, out byte landingGear, out byte flaps, out byte autobrake);
    }
}
