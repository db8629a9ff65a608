/*
 * Static binding to a native cdecl export named process in IppImageResize.dll.
 */
namespace FlightSimBridge
{
    using System;
    using System.Runtime.InteropServices;

    static class ImageResizer
    {
        /// <summary>
        /// Both pointers must stay pinned or natively allocated for the call; each image is given
        /// by width, height and row stride.
        /// </summary>
        [DllImport("IppImageResize.dll", EntryPoint = "process", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Resize(IntPtr srcPtr, int srcWidth, int srcHeight, int srcStride, IntPtr dstPtr, int dstWidth, int dstHeight, int dstStride, float scale, float srcCenterX, float srcCenterY, float angle, float dstCenterX, float dstCenterY, float colorMult, int numThreads);
    }
}
