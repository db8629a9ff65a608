/*
 * Drives a device with three encoders, a gear lever with up and down bits, flaps up/down switches,
 * two generic switches and six gear lamps. IncreaseQueue reads all inputs in one native call. It
 * forwards each encoder delta to a different BookmarkLayout.DisableActivity method and stores the
 * gear lever in entityStates. Flaps presses step the shared flaps Switch on the UI thread, and the
 * generic switches are reported as ports 0 and 1 and cached for FreeNode. QuoteWindow keeps a
 * cached lamp byte and rewrites it whole on every change.
 */
using CyvoTor;
using ObdeTro;
using BeldaLor;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZenreVio
{
    sealed class PaneToken : AssistantSettings
    {
        /// <summary>
        /// lastSwitches starts at 0, so any switch already set at the first poll counts as changed.
        /// </summary>
        byte lastSwitches, indicators; 

        Switch flapsSwitch;

        Dictionary<GlobalEntityEnum, int> entityStates = new Dictionary<GlobalEntityEnum, int>();

        /// <summary>
        /// Latest state of generic ports 0 and 1. Only IncreaseQueue writes it, and FreeNode reads
        /// it.
        /// </summary>
        bool[] genericSwitches = FileStack.DisableDisk(2);
                
        public PaneToken(string name, ushort index): base(name, index)
        {

            this.propStoreLength = 2;

            flapsSwitch = ViewService.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk(GlobalEntityEnum.FLAPS_LEVER)));
        }
        internal override string CopyImage
        {
            get
            {
                return NetworkConverter.AttachTemplate(102672);
            }
        }

        public override void IncreaseQueue(out int? changedPort, out int? changedValue)
        {
            short firstEncoder, secondEncoder, thirdEncoder;
            byte switches;
            int retVal = GetSwitchVals(activePath,out firstEncoder, out secondEncoder, out thirdEncoder, out switches);
            changedPort = null;
            changedValue = null;
            // Each encoder goes to its own handler, and zero deltas are skipped.
            if (firstEncoder != 0) BookmarkLayout.DisableActivity.AllocateProject(firstEncoder);
            if (secondEncoder != 0) BookmarkLayout.DisableActivity.BatchBuildActivity(secondEncoder);
            if (thirdEncoder != 0) BookmarkLayout.DisableActivity.ClearSolution(thirdEncoder);

            byte changed = (byte)(switches ^ lastSwitches);
            lastSwitches = switches;

            // GearDown is tested first. The result is 1 if GearDown is set (even when GearUp is
            // also set), 2 if only GearUp is set, and 0 if neither is.
            entityStates[GlobalEntityEnum.GEAR_LEVER] = (switches & (byte)SwitchEnum.GearDown) != 0 ? 1 : (switches & (byte)SwitchEnum.GearUp) != 0 ? 2 : 0;

            // Acts only on a press: the bit must have changed and be set now. The flaps state then
            // steps within 0 to 8 on the UI thread.
            if ((changed & (byte)SwitchEnum.flapUp) != 0 && (switches & (byte)SwitchEnum.flapUp) != 0)
            {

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

                if (capturingState < 8)
                    DiskSet.instance.Invoke(new MethodInvoker(delegate
                    {
                        flapsSwitch.setState(capturingState + 1, false, GoFlightConfigurator.parentNames, false);
                    }));
            }
            // Unlike the flaps switches, both edges of a generic switch are reported. If both
            // switches change in one poll, both cache entries update, but port 1 overwrites port 0
            // in the outputs.
            if ((changed & (byte)SwitchEnum.genericLeft) != 0)
            {
                changedPort = 0;
                changedValue = ((switches & (byte)SwitchEnum.genericLeft) == 0) ? 0 : 1;
                genericSwitches[0] = changedValue.Value != 0;
            }
            if ((changed & (byte)SwitchEnum.genericRight) != 0)
            {
                changedPort = 1;
                changedValue = ((switches & (byte)SwitchEnum.genericRight) == 0) ? 0 : 1;
                genericSwitches[1] = changedValue.Value!= 0;
            }

        }


        /// <summary>
        /// The bit layout differs from the other gear-lamp device; for example, GEAR_NOSE_RED is
        /// 128 here. Any state other than OFF lights the lamp.
        /// </summary>
        public override void QuoteWindow(GlobalEntityEnum entity, IndicatorState state)
        {
            byte t;
            switch (entity)
            {
                case GlobalEntityEnum.GEAR_RIGHT_GREEN:
                    t = 4;
                    break;
                case GlobalEntityEnum.GEAR_RIGHT_RED:
                    t = 8;
                    break;
                case GlobalEntityEnum.GEAR_LEFT_GREEN:
                    t = 16;
                    break;
                case GlobalEntityEnum.GEAR_LEFT_RED:
                    t = 32;
                    break;
                case GlobalEntityEnum.GEAR_NOSE_GREEN:
                    t = 64;
                    break;
                case GlobalEntityEnum.GEAR_NOSE_RED:
                    t = 128;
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
        
        public override int? GenerateAssistant(GlobalEntityEnum entity)
        {
            return entityStates.ContainsKey(entity) ? entityStates[entity] : (int?)null;
        }
        
        /// <summary>
        /// Only ports 0 and 1 exist; any other port gives null.
        /// </summary>
        public override bool? FreeNode(HardwareAddress address)
        {
            
            if (address.port < 2)
                return genericSwitches[address.port];
            else
                return null;
        }


        /// <summary>
        /// Bit masks within the switches byte. Note that genericLeft is 8 and genericRight is 4.
        /// </summary>
        enum SwitchEnum : byte
        {
            GearUp = 1,
            GearDown = 2,
            genericLeft = 8, 
            genericRight = 4,
            flapUp = 16,
            flapDown = 32, 
            
        };


        [System.Runtime.InteropServices.DllImport("GFDev.dll", EntryPoint = "GFLGT2_GetControlVals", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern int GetSwitchVals(int device, out short firstEncoder, out short secondEncoder, out short thirdEncoder, out byte switches);


        [System.Runtime.InteropServices.DllImport("GFDev.dll", EntryPoint = "GFLGT2_SetIndicators", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern int SetIndicators(int device, byte indicators);
       

    }
}
