using System.Runtime.InteropServices;
namespace App.Diagnostics
{
    /// <summary>
    /// Palette and Pixels are each marshaled as six inline elements, which fixes the record size.
    /// </summary>
    internal struct DeviceRecord
    {
        public int Width;
        public int Height;
        /// <summary>
        /// The array must hold six ints when marshaled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public int[] Palette;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] Pixels;
    }
}
