/*
 * Lists drawing operations as implicit integers: None is zero, followed by control markers, draw
 * and fill calls, clip and transform changes, Save and Restore, and quality setters.
 */
namespace FlightSimInterop
{
    internal enum GraphicsOperation
    {
        /// <summary>
        /// Because values follow declaration order, inserting a member shifts every later number,
        /// which matters wherever these values are stored.
        /// </summary>
        None,
        BeginControl,
        EndControl,
        Clear,
        DrawArc,
        DrawEllipse,
        DrawImage,
        DrawLine,
        DrawLines,
        DrawPath,
        DrawRectangle,
        DrawString,
        FillEllipse,
        FillPath,
        FillPie,
        FillPolygon,
        FillRectangle,
        ResetClip,
        ResetTransform,
        Restore,
        RotateTransform,
        Save,
        ScaleTransform,
        SetClip,
        TranslateTransform,
        SetTextRenderingHint,
        SetSmoothingMode,
        SetPixelOffsetMode,
        SetInterpolationMode,
        SetCompositingQuality,
        SetCompositingMode
    }
}
