/*
 * Packed 8-byte record of two turbine engine tank selectors, each an Enum-unit simulator variable
 * stored as an int.
 */
using System.Runtime.InteropServices;

namespace Dispatch
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct TurbineTankSelectors
    {
        [SimVar("Turb eng tank selector:1", "Enum")]
        public int TurbineTankSelector1;
        [SimVar("Turb eng tank selector:2", "Enum")]
        public int TurbineTankSelector2;
    }
}
