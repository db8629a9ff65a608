/*
 * Polls a throttle-type device through a native call, turning its first dial into a five-step flap
 * value and its switch byte into a gear value and two generic button states. GetRange does the
 * polling and fills the mapping dictionary and dev_buttons. GetEntityValue and ReadAddressState
 * only read back what the last GetRange stored, so they return null or stale values until a poll
 * has run. Switch parsing reruns only when the switch byte differs from the previous poll.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ObdeTro;

    class Lgt2Device: HardwareElement
    {
        /// <summary>
        /// Keeps the last decoded value per entity across polls; an entity never written returns
        /// null from GetEntityValue.
        /// </summary>
        Dictionary<GlobalEntityEnum, int> mapping = new Dictionary<GlobalEntityEnum, int>();
        /// <summary>
        /// Index 0 mirrors the genericRight bit and index 1 mirrors genericLeft; ReadAddressState
        /// indexes this array by address position.
        /// </summary>
        bool[] dev_buttons = new bool[2];
        /// <summary>
        /// dev_lastswitches holds the switch byte from the previous poll so unchanged input can
        /// skip ParseRocker.
        /// </summary>
        byte dev_switches, dev_lastswitches;
        /// <summary>
        /// Looked up once in the constructor; when it is null the flap value is computed but never
        /// stored.
        /// </summary>
        MultiStateSwitch flapSwitch;

        //DLL Imports
        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int GFLGT2_GetControlVals(int nDevIndex, out short pnAWheelVal, out short pnBWheelVal, out short pnCWheelVal, out byte pbSwitchVals);

        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int GFLGT2_SetIndicators(int nDevIndex, byte bIndicatorState);

        internal override string Label { get { return "GF-LGT2"; } }

        /// <summary>
        /// Bit masks into the single switch byte returned by GFLGT2_GetControlVals.
        /// </summary>
        enum Switches : byte
        {
            GearUp = 0x01,
            GearDown = 0x02,
            genericLeft = 0x08,
            genericRight = 0x04,
            flapUp = 0x10,
            flapDown = 0x20
        }

        public Lgt2Device(string eadress, ushort eport) : base(eadress, eport)
        {
            Index = 2;
            flapSwitch = (MultiStateSwitch)DeviceElement.FindById(EntityResolver.ToEntityId(GlobalEntityEnum.S_THROTTLE_FLAP));
        }




        /// <summary>
        /// Poll specific. Note that speedbrake (and thus) FLAPS are controlled here
        /// </summary>
        /// <param name="rotaryMin"></param>
        /// <param name="rotaryMax"></param>
        override public void GetRange(out int? rotaryMin, out int? rotaryMax)
        {
            // The reported range is fixed at 0 to 180 whatever the dials read.
            rotaryMin = 0;
            rotaryMax = 180;

            short[] dev_dials = new short[3];
            bool speedBrake_spoilerActivated;

            int result;
            result = GFLGT2_GetControlVals(deviceIndex, out dev_dials[0], out dev_dials[1], out dev_dials[2], out dev_switches);

            // The spoiler case is detected when the second and third dials read within 2 of each
            // other, for example 100 and 102 (difference 2).
            if (Math.Abs(dev_dials[2] - dev_dials[1]) < 3)
                speedBrake_spoilerActivated = true;
            else
                speedBrake_spoilerActivated = false;

            if (speedBrake_spoilerActivated == true)
            {
                // Integer arithmetic: with dial 0 at 40, (180 - 40) / 4 + 40 = 35 + 40 = 75,
                // capped at 180.
                dev_dials[2] = (short)((180 - dev_dials[0]) / 4 + dev_dials[0]);  // calculate fake third axis = speedbrake + full flaps
                if (dev_dials[2] > 180)
                    dev_dials[2] = 180;
            }

            int flapValue = 0;

            //"Full" flaps are 'dead functional' here - this is because the flap POT triggers full extension
            // Note that speedbrake is in the lever retract axis, and full brake will trigger full flaps!
            if (dev_dials[0] <= 1)   flapValue = 5;
            else if (dev_dials[0] <= 30) flapValue = 4;
            else if (dev_dials[0] <= 70) flapValue = 3;
            else if (dev_dials[0] <= 110) flapValue = 2;
            else if (dev_dials[0] < 175) flapValue = 1;
            else flapValue = 0; // full speedbrake triggers flaps up

            if (flapSwitch != null)
            {
                mapping[GlobalEntityEnum.S_THROTTLE_FLAP] = flapValue;
            }

            // XOR is zero only when every bit matches the last poll, so gear and button states
            // keep their previous values.
            if ((dev_switches ^ dev_lastswitches) == 0) return;

            ParseRocker(dev_switches);
            // Saved only after parsing, so the next poll compares against the byte that was
            // actually decoded.
            dev_lastswitches = dev_switches;
        }


        /// <summary>
        /// A zero byte clears both buttons but leaves the GEAR mapping untouched, since gear is
        /// written only while a gear bit is set.
        /// </summary>
        void ParseRocker(byte bVal)
        {
            bool gupdownstate;
            bool genericupdownstate;

            if (bVal == 0)
            {
                dev_buttons[0] = false;
                dev_buttons[1] = false;
            }
            else
            {
                // True when either gear bit is set; the same pattern on the next line covers the
                // two generic bits.
                gupdownstate = ((bVal & (byte)Switches.GearUp) > 0) ? true : ((bVal & (byte)Switches.GearDown) > 0) ? true : false;
                genericupdownstate = ((bVal & (byte)Switches.genericLeft) > 0) ? true : ((bVal & (byte)Switches.genericRight) > 0) ? true : false;

                if (gupdownstate)
                {
                    int gearValue = 1;
                    // GearUp is tested first, so if both gear bits are set the value is 2.
                    if ((bVal & (byte)Switches.GearUp) > 0)
                        gearValue = 2; //gup
                    else
                        gearValue = 1; //gdown

                    mapping[GlobalEntityEnum.GEAR] = gearValue;
                }

                if (genericupdownstate)
                {
                    // Each button follows its own bit, so both can be true when both generic bits
                    // are set.
                    if ((bVal & (byte)Switches.genericRight) > 0)
                        dev_buttons[0] = true;
                    else
                        dev_buttons[0] = false;

                    if ((bVal & (byte)Switches.genericLeft) > 0)
                        dev_buttons[1] = true;
                    else
                        dev_buttons[1] = false;
                }
                else
                {
                    dev_buttons[0] = false;
                    dev_buttons[1] = false;
                }
            }
        }

        override public int? GetEntityValue(GlobalEntityEnum entity)
        {
            int result;
            if (mapping.TryGetValue(entity, out result)) return result;
            return null;
        }

        /// <summary>
        /// LGT2 switch states - ignoring gear and flaps
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        override public bool? ReadAddressState(CyvoTor.HardwareAddress o)
        {
            // A null address yields false rather than null; any channel other than "Input" yields
            // null.
            if (o == null) return false;

            // position must be 0 or 1, because dev_buttons has only two elements.
            if (o.channel == "Input") return dev_buttons[(int)o.position];
            return null;
        }

    }
