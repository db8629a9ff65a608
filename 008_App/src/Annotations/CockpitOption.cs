/*
 * Selects how a cockpit option is shown: OPTION_HIDE is -1, OPTION_SHOW is 0, and OPTION_01 to
 * OPTION_10 carry the numbers 1 to 10.
 */
namespace Annotations 
    {
    internal enum CockpitOption {
        OPTION_HIDE = -1,
        OPTION_SHOW = 0x00,
        OPTION_01 = 0x01,
        OPTION_02 = 0x02,
        OPTION_03 = 0x03,
        OPTION_04 = 0x04,
        OPTION_05 = 0x05,
        OPTION_06 = 0x06,
        OPTION_07 = 0x07,
        OPTION_08 = 0x08,
        OPTION_09 = 0x09,
        OPTION_10 = 0x0A
        }
    }
