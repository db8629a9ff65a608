/*
 * Sets up the lookup tables for the device registered as DeviceId.Device_12, a CduDeviceBase
 * subclass nested in CduKeypad. The tables link simulator entities to hardware positions from both
 * sides: pinsByEntity goes from each S_ entity to its pins on the _In ports; fireEntitiesByPort
 * and selcalEntitiesByPort go from a port number to eight entity slots; entityPorts and
 * entityRanges give the two A_WR entities a port and an integer range. The constructor assigns
 * every table, so they are filled before any later base-class code can reach them. The device also
 * reports a fixed name, and a nested PollState class holds one integer field.
 */
namespace AlteLin {
    using System.Collections.Generic;
    using ObdeTro;
    using System.Runtime.CompilerServices;

    internal partial class CduKeypad : IPanelView, IDeviceNotifier, IHardwareProvider {

        /// <summary>
        /// Tables run in two directions: pinsByEntity starts from an entity and lists its bindings,
        /// while the port-keyed dictionaries start from a port number and list entities by slot.
        /// </summary>
        private class FireSelcalWxrMap : CduDeviceBase {
            /// <summary>
            /// Hands the port device and DeviceId.Device_12 to the base constructor first, then
            /// assigns each table field exactly once.
            /// </summary>
            public FireSelcalWxrMap(CduPortDevice p) : base(p, DeviceId.Device_12) {
                // Port 6 is written as a raw number, not a named PortId, and its eight slots hold
                // only S_ push-to-talk entities. The R, L and APU bottle-discharge entries also
                // have pinsByEntity bindings on Port6_In at pins 1, 0 and 2, while they sit in
                // slots 0, 1 and 6 here.
                this.fireEntitiesByPort = new Dictionary<PortId, GlobalEntityEnum?[]> {
                    [(PortId)6] = new GlobalEntityEnum?[] {
                        GlobalEntityEnum.S_FIRE_R_BOTTLE_DISCHARGE_PTT,
                        GlobalEntityEnum.S_FIRE_L_BOTTLE_DISCHARGE_PTT,
                        GlobalEntityEnum.S_FIRE_ENG_2_OVT_PTT,
                        GlobalEntityEnum.S_FIRE_WHEEL_WELL_OVT_PTT,
                        GlobalEntityEnum.S_FIRE_FAULT_PTT,
                        GlobalEntityEnum.S_FIRE_APU_DET_INOPT_PTT,
                        GlobalEntityEnum.S_FIRE_APU_BOTTLE_DISCHARGE_PTT,
                        GlobalEntityEnum.S_FIRE_ENG_1_OVT_PTT,
                    },
                };

                // Each binding pairs an _In port with a pin from 0 to 7, and a null keeps its
                // array position unbound. Single-pin rows therefore keep the pin at index 1 with
                // index 0 null. S_WR_MODE fills indexes 0, 1 and 4 and leaves 2 and 3 null. Across
                // the whole table, Port3_In, Port5_In, Port6_In and Port8_In each use every pin 0
                // to 7 exactly once. A new binding on any of those four ports would land on a pin
                // that is already taken.
                this.pinsByEntity = new Dictionary<GlobalEntityEnum, PortBinding[]> {
                    [GlobalEntityEnum.S_FIRE_HANDLE_APU  ] = new PortBinding[] { new PortBinding(PortId.Port5_In, 2), new PortBinding(PortId.Port5_In, 3), new PortBinding(PortId.Port5_In, 1) },
                    [GlobalEntityEnum.S_FIRE_HANDLE1     ] = new PortBinding[] { new PortBinding(PortId.Port5_In, 6), new PortBinding(PortId.Port5_In, 7), new PortBinding(PortId.Port5_In, 5) },
                    [GlobalEntityEnum.S_FIRE_HANDLE2     ] = new PortBinding[] { new PortBinding(PortId.Port6_In, 6), new PortBinding(PortId.Port6_In, 7), new PortBinding(PortId.Port6_In, 5) },
                    [GlobalEntityEnum.S_FIRE_PULL1       ] = new PortBinding[] { null                                                 , new PortBinding(PortId.Port5_In, 4) },
                    [GlobalEntityEnum.S_FIRE_PULL2       ] = new PortBinding[] { null                                                 , new PortBinding(PortId.Port6_In, 4) },
                    [GlobalEntityEnum.S_FIRE_PULL_APU    ] = new PortBinding[] { null                                                 , new PortBinding(PortId.Port5_In, 0) },

                    [GlobalEntityEnum.S_FIRE_BELL_CUTOUT ] = new PortBinding[] { null                                                 , new PortBinding(PortId.Port6_In, 3) },

                    [GlobalEntityEnum.S_FIRE_OVHT_DET1   ] = new PortBinding[] { null                                                 , new PortBinding(PortId.Port8_In, 4), new PortBinding(PortId.Port8_In, 5) },
                    [GlobalEntityEnum.S_FIRE_OVHT_DET2   ] = new PortBinding[] { null                                                 , new PortBinding(PortId.Port8_In, 2), new PortBinding(PortId.Port8_In, 3) },

                    [GlobalEntityEnum.S_FIRE_FAULT_TEST  ] = new PortBinding[] { null                                                 , new PortBinding(PortId.Port8_In, 6), new PortBinding(PortId.Port8_In, 7) },
                    [GlobalEntityEnum.S_FIRE_EXT_TEST    ] = new PortBinding[] { null                                                 , new PortBinding(PortId.Port8_In, 0), new PortBinding(PortId.Port8_In, 1) },

                    [GlobalEntityEnum.S_FIRE_L_BOTTLE_DISCHARGE_PTT    ] = new PortBinding[] { null                                                , new PortBinding(PortId.Port6_In, 0) },
                    [GlobalEntityEnum.S_FIRE_R_BOTTLE_DISCHARGE_PTT    ] = new PortBinding[] { null                                                , new PortBinding(PortId.Port6_In, 1) },
                    [GlobalEntityEnum.S_FIRE_APU_BOTTLE_DISCHARGE_PTT  ] = new PortBinding[] { null                                                , new PortBinding(PortId.Port6_In, 2) },

                    [GlobalEntityEnum.S_FIRE_CARGO_ARM_FWD             ] = new PortBinding[] { null                                                , new PortBinding(PortId.Port4_In, 5) },
                    [GlobalEntityEnum.S_FIRE_CARGO_ARM_AFT             ] = new PortBinding[] { null                                                , new PortBinding(PortId.Port4_In, 6) },
                    [GlobalEntityEnum.S_FIRE_CARGO_DISCH               ] = new PortBinding[] { null                                                , new PortBinding(PortId.Port4_In, 7) },

                    [GlobalEntityEnum.S_FIRE_CARGO_DET_FWD             ] = new PortBinding[] { new PortBinding(PortId.Port3_In, 3), new PortBinding(PortId.Port3_In, 2), new PortBinding(PortId.Port3_In, 4) },
                    [GlobalEntityEnum.S_FIRE_CARGO_DET_AFT             ] = new PortBinding[] { new PortBinding(PortId.Port3_In, 6), new PortBinding(PortId.Port3_In, 5), new PortBinding(PortId.Port3_In, 7) },
                    [GlobalEntityEnum.S_FIRE_CARGO_TEST                ] = new PortBinding[] { null                                                , new PortBinding(PortId.Port4_In, 4) },

                    [GlobalEntityEnum.S_FIRE_CARGO_EXT_AFT_PTT         ] = new PortBinding[] { null                                                , new PortBinding(PortId.Port3_In, 1) },
                    [GlobalEntityEnum.S_FIRE_CARGO_EXT_FWD_PTT         ] = new PortBinding[] { null                                                , new PortBinding(PortId.Port3_In, 0) },
                    [GlobalEntityEnum.S_FIRE_CARGO_DETECTOR_FAULT_PTT  ] = new PortBinding[] { null                                                , new PortBinding(PortId.Port4_In, 3) },

                    [GlobalEntityEnum.S_SELCAL_VHF1] = new PortBinding[] { null, new PortBinding(PortId.Port1_In, 0) },
                    [GlobalEntityEnum.S_SELCAL_VHF2] = new PortBinding[] { null, new PortBinding(PortId.Port1_In, 1) },
                    [GlobalEntityEnum.S_SELCAL_VHF3] = new PortBinding[] { null, new PortBinding(PortId.Port1_In, 2) },
                    [GlobalEntityEnum.S_SELCAL_HF1 ] = new PortBinding[] { null, new PortBinding(PortId.Port1_In, 3) },
                    [GlobalEntityEnum.S_SELCAL_HF2 ] = new PortBinding[] { null, new PortBinding(PortId.Port1_In, 4) },

                    [GlobalEntityEnum.S_WR_MODE] = new PortBinding[] { new PortBinding(PortId.Port2_In, 6), new PortBinding(PortId.Port2_In, 5), null, null, new PortBinding(PortId.Port2_In, 4) },
                };

                // Ports 16 to 19 are given as raw numbers, and each has eight entity slots mixing
                // I_ entries with, on port 17, the three B_ handle-lock entries. On port 19, slot
                // 3 is null, so that position maps to no entity.
                this.selcalEntitiesByPort = new Dictionary<PortId, GlobalEntityEnum?[]> {
                    [(PortId)16] = new GlobalEntityEnum?[] {
                        GlobalEntityEnum.I_SELCAL_VHF1,
                        GlobalEntityEnum.I_SELCAL_VHF2,
                        GlobalEntityEnum.I_SELCAL_VHF3,
                        GlobalEntityEnum.I_SELCAL_HF1,
                        GlobalEntityEnum.I_SELCAL_HF2,
                        GlobalEntityEnum.I_FIRE_CARGO_DISCH,
                        GlobalEntityEnum.I_FIRE_CARGO_DISCH,
                        GlobalEntityEnum.I_FIRE_ENG_1_OVT,
                    },
                    [(PortId)17] = new GlobalEntityEnum?[] {
                        GlobalEntityEnum.I_FIRE_2,
                        GlobalEntityEnum.I_FIRE_APU,
                        GlobalEntityEnum.I_FIRE_1,
                        GlobalEntityEnum.B_FIRE_HANDLE_RIGHT_LOCK,
                        GlobalEntityEnum.B_FIRE_HANDLE_APU_LOCK,
                        GlobalEntityEnum.B_FIRE_HANDLE_LEFT_LOCK,
                        GlobalEntityEnum.I_FIRE_TEST_APU,
                        GlobalEntityEnum.I_FIRE_TEST_R,
                    },
                    [(PortId)18] = new GlobalEntityEnum?[] {
                        GlobalEntityEnum.I_FIRE_TEST_L,
                        GlobalEntityEnum.I_FIRE_R_BOTTLE_DISCHARGE,
                        GlobalEntityEnum.I_FIRE_L_BOTTLE_DISCHARGE,
                        GlobalEntityEnum.I_FIRE_ENG_2_OVT,
                        GlobalEntityEnum.I_FIRE_APU_BOTTLE_DISCHARGE,
                        GlobalEntityEnum.I_FIRE_APU_DET_INOPT,
                        GlobalEntityEnum.I_FIRE_FAULT,
                        GlobalEntityEnum.I_FIRE_WHEEL_WELL_OVT,
                    },
                    [(PortId)19] = new GlobalEntityEnum?[] {
                        GlobalEntityEnum.I_FIRE_CARGO_FWD_EXT,
                        GlobalEntityEnum.I_FIRE_CARGO_AFT_EXT,
                        GlobalEntityEnum.I_FIRE_CARGO_DETECTOR_FAULT,
                        null,
                        GlobalEntityEnum.I_FIRE_CARGO_ARMED_FWD,
                        GlobalEntityEnum.I_FIRE_CARGO_FWD,
                        GlobalEntityEnum.I_FIRE_CARGO_ARMED_AFT,
                        GlobalEntityEnum.I_FIRE_CARGO_AFT,
                    },
                };


                // Only the two A_WR entities get a port here, as raw numbers 96 and 97, outside
                // the 16 to 19 block used by the slot arrays.
                this.entityPorts = new Dictionary<GlobalEntityEnum, PortId> {
                    [GlobalEntityEnum.A_WR_GAIN] = (PortId)96,
                    [GlobalEntityEnum.A_WR_TILT] = (PortId)97
                };

                // Each range is a two-element array of lower bound then upper bound for the entity
                // of the same key in entityPorts. Gain spans 0 to 10, which is eleven integer
                // values. Tilt spans -15 to 15, which is 31 values centred on zero. Both
                // dictionaries hold the same two keys.
                this.entityRanges = new Dictionary<GlobalEntityEnum, int[]> {
                    [GlobalEntityEnum.A_WR_GAIN] = new int[] {0, 10},
                    [GlobalEntityEnum.A_WR_TILT] = new int[] {-15, 15}
                };
            }

            public override string DeviceName {
                // NoInlining stops the JIT from folding this getter into its callers, so every
                // read goes through the getter method itself.
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    // A literal, so every instance reports the same name.
                    return "Fire/Selcal/Wxr";
                }
            }

        }

        private partial class PollState : CduDeviceBase {

            /// <summary>
            /// The initializer matches the default value of an int field, so every new PollState
            /// begins with state at zero.
            /// </summary>
            private int state = 0;
        }

    }
}
