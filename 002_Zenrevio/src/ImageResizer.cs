/*
 * Binds one native resize routine using the cdecl convention. Callers pass raw source and
 * destination pointers with their sizes and strides. They also pass a scale, a rotation angle,
 * source and destination centres, a colour multiplier and a thread count.
 */
using System;
using System.Runtime.InteropServices;


internal static class ImageResizer
{
    /// <summary>
    /// EntryPoint maps the managed name Resize to the exported symbol process.
    /// </summary>
    [DllImport("IppImageResize.dll",
        CallingConvention = CallingConvention.Cdecl,
        EntryPoint = "process")]
    public static extern int Resize(
        nint srcPtr,
        int srcWidth,
        int srcHeight,
        int srcStride,
        nint dstPtr,
        int dstWidth,
        int dstHeight,
        int dstStride,
        float scale,
        float srcCenterX,
        float srcCenterY,
        float angle,
        float dstCenterX,
        float dstCenterY,
        float colorMult,
        int numThreads
    );
}
