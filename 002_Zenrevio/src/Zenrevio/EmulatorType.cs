/*
 * Drives a device with six gear-lamp entities, a gear lever, a pair of flaps up/down switches and
 * one encoder, using the native GetSwitchVals and SetIndicators calls. QuoteWindow maps a lamp
 * entity to one bit of the cached indicators byte and writes the whole byte back, so lamps not
 * named in the call keep their last state. IncreaseQueue polls the device: it forwards a nonzero
 * encoder delta and stores the gear lever position in entityStates, which GenerateAssistant reads.
 * A rising edge on either flaps switch moves the shared flaps Switch one step on the UI thread. No
 * port change is ever reported, so changedPort and changedValue stay null.
 */
using CyvoTor;
using ObdeTro;
using BeldaLor;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZenreVio
{
    sealed class EmulatorType : AssistantSettings
    {
        
        /// <summary>
        /// Cached lamp bits. Every SetIndicators call sends this whole byte, so each change must
        /// start from the current cache.
        /// </summary>
        byte indicators; 
        /// <summary>
        /// Switch byte from the previous poll, XORed with the new one to find edges. It starts at
        /// 0, so a flaps switch already pressed at the first poll counts as a rising edge.
        /// </summary>
        byte lastSwitches;

        Switch flapsSwitch;
        
        /// <summary>
        /// Latest value per entity, written by IncreaseQueue. An entity that was never written
        /// reads back as null from GenerateAssistant.
        /// </summary>
        Dictionary<GlobalEntityEnum, int> entityStates = new Dictionary<GlobalEntityEnum, int>();
        
        public EmulatorType(string name, ushort index) : base(name, index)
        {
                        
            flapsSwitch = ViewService.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk(GlobalEntityEnum.FLAPS_LEVER)));
            
        }
        internal override string CopyImage
        {
            get
            {
                return NetworkConverter.AttachTemplate(102687);
            }
        }

        /// <summary>
        /// Example: with indicators at 0x10, GEAR_LEFT_GREEN in any state other than OFF sets bit
        /// 128, giving 0x90. OFF then clears it back to 0x10. Entities other than the six gear
        /// lamps return before the device is touched.
        /// </summary>
        public override void QuoteWindow(GlobalEntityEnum entity, IndicatorState state)
        {
            byte t;
            switch (entity)
            {
                case GlobalEntityEnum.GEAR_RIGHT_GREEN:
                    t = 32;
                    break;
                case GlobalEntityEnum.GEAR_RIGHT_RED:
                    t = 16;
                    break;
                case GlobalEntityEnum.GEAR_LEFT_GREEN:
                    t = 128;
                    break;
                case GlobalEntityEnum.GEAR_LEFT_RED:
                    t = 64;
                    break;
                case GlobalEntityEnum.GEAR_NOSE_GREEN:
                    t = 8;
                    break;
                case GlobalEntityEnum.GEAR_NOSE_RED:
                    t = 4;
                    break;
                
                default:
                    return;
            }

            if (state == IndicatorState.OFF)
                indicators &= (byte)~t;
            else
                indicators |= t;
            
            int retVal = SetIndicators(activePath, indicators);
        }

        /// <summary>
        /// Bit masks within the switches byte returned by GetSwitchVals.
        /// </summary>
        enum SwitchEnum : byte
        {
            GearUp = 1,
            flapUp = 4,
            flapDown = 2,
            
        };


        [System.Runtime.InteropServices.DllImport("GFDev.dll", EntryPoint = "GFLGT_GetControlVals", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern int GetSwitchVals(int device, out short encoder, out byte switches);


        [System.Runtime.InteropServices.DllImport("GFDev.dll", EntryPoint = "GFLGT_SetIndicators", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern int SetIndicators(int device, byte indicators);
       
        public override void IncreaseQueue(out int? changedPort, out int? changedValue)
        {
            short encoder;
            byte switches;
            int retVal = GetSwitchVals(activePath,out encoder, out switches);
            
            changedPort = null;
            changedValue = null;
            // Only nonzero encoder movement is forwarded, and it goes to BatchBuildActivity.
            if(encoder != 0) BookmarkLayout.DisableActivity.BatchBuildActivity(encoder);

            // The gear lever reads 2 when the GearUp bit is set, otherwise 1.
            entityStates[GlobalEntityEnum.GEAR_LEVER] = (switches & (byte)SwitchEnum.GearUp) != 0 ? 2 : 1;

            // Bits that differ from the last poll. Example: last 0x00, now 0x04 gives changed 0x04
            // with flapUp set, which is a press.
            byte changed = (byte)(switches ^ lastSwitches);
            lastSwitches = switches;

            // Acts only when the bit both changed and is now set, so a press moves the flaps one
            // step and a release or a held switch does nothing.
            if ((changed & (byte)SwitchEnum.flapUp) != 0 && (switches & (byte)SwitchEnum.flapUp) != 0)
            {

                // The state is read on the polling thread. The new value is applied through Invoke
                // on DiskSet.instance, which runs the delegate on that control's UI thread and
                // waits for it to finish.
                int capturingState = flapsSwitch.getState();
                
                if (capturingState > 0)
                    DiskSet.instance.Invoke(new MethodInvoker(delegate
                    {
                        flapsSwitch.setState(capturingState - 1, false, GoFlightConfigurator.parentNames, false);
                    }));
            }
            if ((changed & (byte)SwitchEnum.flapDown) != 0 && (switches & (byte)SwitchEnum.flapDown) != 0)
            {

                int capturingState = flapsSwitch.getState();
                
                // Together with the > 0 check above, this keeps the flaps state within 0 to 8.
                // Presses at either end are ignored.
                if (capturingState < 8)
                    DiskSet.instance.Invoke(new MethodInvoker(delegate
                    {
                        flapsSwitch.setState(capturingState + 1, false, GoFlightConfigurator.parentNames, false);
                    }));
            }
        }
        
        public override int? GenerateAssistant(GlobalEntityEnum entity)
        {
            return entityStates.ContainsKey(entity) ? entityStates[entity] : (int?)null; 
        }
    }


}
