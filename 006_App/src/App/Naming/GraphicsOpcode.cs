/*
 * Assigns a fixed integer code to each graphics operation, covering control begin and end markers,
 * drawing and filling, clipping, transforms, save and restore, and rendering-quality settings.
 * These values should stay fixed, because anything that stores or exchanges the codes depends on
 * them.
 */
namespace App.Naming
{
    internal enum GraphicsOpcode
    {
        /// <summary>
        /// Zero is the default value of an unset opcode field.
        /// </summary>
        None = 0,
        BeginControl = 1,
        EndControl = 2,
        Clear = 3,
        DrawArc = 4,
        DrawEllipse = 5,
        DrawImage = 6,
        DrawLine = 7,
        DrawLines = 8,
        DrawPath = 9,
        DrawRectangle = 10,
        DrawString = 11,
        FillEllipse = 12,
        FillPath = 13,
        FillPie = 14,
        FillPolygon = 15,
        FillRectangle = 16,
        ResetClip = 17,
        ResetTransform = 18,
        Restore = 19,
        RotateTransform = 20,
        Save = 21,
        ScaleTransform = 22,
        SetClip = 23,
        TranslateTransform = 24,
        /// <summary>
        /// Codes 25 to 30 are named as settings changes rather than drawing operations.
        /// </summary>
        SetTextRenderingHint = 25,
        SetSmoothingMode = 26,
        SetPixelOffsetMode = 27,
        SetInterpolationMode = 28,
        SetCompositingQuality = 29,
        SetCompositingMode = 30,
    }
}
