/*
 * Lists the record kinds a metafile recording can hold, one for each drawing call or state change,
 * such as clip, transform, save and restore, and render-quality settings. None is 0, so it is the
 * value of an unset field. Values follow declaration order, so BeginControl is 1 and
 * SetCompositingMode is 30, and inserting a member shifts the number of every later one.
 */
namespace CduClient
{
    internal enum MetafileRecordType
    {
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
