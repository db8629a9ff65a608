/*
 * Declares one native entry point, process in IppImageResize.dll, using Cdecl calling. Each buffer
 * is described by a pointer, width, height and stride, and both buffers must stay valid for the
 * whole call.
 */
using System;
using System.Runtime.InteropServices;

namespace Dispatch
{
    static class NativeImageResizer
    {
        [DllImport("IppImageResize.dll", EntryPoint = "process", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Resize(
            IntPtr srcPtr, int srcWidth, int srcHeight, int srcStride,
            IntPtr dstPtr, int dstWidth, int dstHeight, int dstStride,
            float scale, float srcCenterX, float srcCenterY, float angle, float dstCenterX, float dstCenterY,
            float colorMult, int numThreads);
    }
}
