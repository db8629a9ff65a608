using System.Collections.Generic;

namespace ZenreVio
{
    internal sealed partial class SymbolStream
    {
        private sealed partial class PaneOptions : Board
        {
            /// <summary>
            /// The CDU keypad board (the other version's twin is CduKeypad.CduKeypadPanel, whose tables
            /// these are). The flag picks both the device id and the entity names: true gives Device_10
            /// with CDU1 names, false gives Device_11 and renames everything to CDU2 at the end.
            /// </summary>
            public PaneOptions(ArduinoConnection manager, bool first) : base(manager, first ? DeviceId.Device_10 : DeviceId.Device_11)
            {
                // Each array lists entities by bit position within the port, so index 0 is bit 0.
                inputs = new Dictionary<PortId, ObdeTro.GlobalEntityEnum?[]>()
                {
                    {
                        PortId.Port1_In, new ObdeTro.GlobalEntityEnum?[]
                        { ObdeTro.GlobalEntityEnum.S_CDU1_KEY_CLEAR, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_SLASH, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_DEL, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_SPACE, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_Z, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_MINUS, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_0, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_DOT }
                    },
                    {
                        PortId.Port2_In, new ObdeTro.GlobalEntityEnum?[]
                        { ObdeTro.GlobalEntityEnum.S_CDU1_KEY_Y, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_X, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_W, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_V, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_U, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_9, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_8, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_7 }
                    },
                    {
                        PortId.Port3_In, new ObdeTro.GlobalEntityEnum?[]
                        { ObdeTro.GlobalEntityEnum.S_CDU1_KEY_T, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_S, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_R, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_Q, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_P, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_6, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_5, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_4 }
                    },
                    {
                        PortId.Port4_In, new ObdeTro.GlobalEntityEnum?[]
                        { ObdeTro.GlobalEntityEnum.S_CDU1_KEY_O, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_N, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_M, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_L, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_K, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_3, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_2, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_1 }
                    },
                    {
                        // Six entries, so bits 6 and 7 have no key.
                        PortId.Port5_In, new ObdeTro.GlobalEntityEnum?[]
                        { ObdeTro.GlobalEntityEnum.S_CDU1_KEY_J, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_I, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_H, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_G, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_F, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_NEXT_PAGE }
                    },
                    {
                        PortId.Port6_In, new ObdeTro.GlobalEntityEnum?[]
                        { ObdeTro.GlobalEntityEnum.S_CDU1_KEY_E, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_D, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_C, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_B, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_A, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_FIX, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_N1_LIMIT, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_PREV_PAGE }
                    },
                    {
                        PortId.Port7_In, new ObdeTro.GlobalEntityEnum?[]
                        { ObdeTro.GlobalEntityEnum.S_CDU1_BRIGHTNESS_DOWN, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_EXEC, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_PROG, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_HOLD, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_DEP_ARR, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_LEGS, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_MENU }
                    },
                    {
                        // Bit 1 of this port is unmapped.
                        PortId.Port8_In, new ObdeTro.GlobalEntityEnum?[]
                        { ObdeTro.GlobalEntityEnum.S_CDU1_BRIGHTNESS_UP, null, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_DES, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_CRZ, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_CLB, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_RTE, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_INIT_REF }
                    },
                    {
                        // Line-select keys run from LSK6 at bit 0 up to LSK1 at bit 5.
                        PortId.Port9_In, new ObdeTro.GlobalEntityEnum?[]
                        { ObdeTro.GlobalEntityEnum.S_CDU1_KEY_LSK6L, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_LSK5L, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_LSK4L, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_LSK3L, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_LSK2L, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_LSK1L }
                    },
                    {
                        PortId.Port10_In, new ObdeTro.GlobalEntityEnum?[]
                        { ObdeTro.GlobalEntityEnum.S_CDU1_KEY_LSK6R, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_LSK5R, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_LSK4R, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_LSK3R, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_LSK2R, ObdeTro.GlobalEntityEnum.S_CDU1_KEY_LSK1R }
                    }
                };
                // The warning lights: MSG at bit 2, EXEC at bit 3, OFFSET at bit 6 and FAIL at bit 7.
                outputs = new Dictionary<PortId, ObdeTro.GlobalEntityEnum?[]>()
                {
                    {
                        PortId.Port2_Out, new ObdeTro.GlobalEntityEnum?[]
                        { null, null, ObdeTro.GlobalEntityEnum.I_CDU1_MSG, ObdeTro.GlobalEntityEnum.I_CDU1_EXEC, null, null, ObdeTro.GlobalEntityEnum.I_CDU1_OFFSET, ObdeTro.GlobalEntityEnum.I_CDU1_FAIL }
                    }
                };
                if (!first)
                {
                    replaceEntities("_CDU1_", "_CDU2_");
                }
            }
        }
    }
}
