/*
 * Declares the integer-backed enums used across the namespace, several of them flag sets. Every
 * member has an explicit value, so reordering members leaves stored or passed numbers unchanged.
 * The zero member of each enum is what an uninitialized field of that type holds, so it works as
 * the implicit default.
 */
using System;

namespace Dispatch
{
    /// <summary>
    /// UpdatedContent is 6, which contains the ModifyExistingContent bit: 6 &amp; 2 == 2, so a
    /// check for ModifyExistingContent also passes for UpdatedContent. None is 0, so HasFlag(None)
    /// is true for any value.
    /// </summary>
    [Flags]
    internal enum AccessRights : int
    {
        None = 0,
        Read = 1,
        ModifyExistingContent = 2,
        UpdatedContent = 6,
    }

    internal enum BrushStyle : int
    {
        None = 0,
        Solid = 1,
        Hatch = 2,
        Texture = 3,
    }

    internal enum SerializationFormat : int
    {
        Json = 0,
        Xml = 1,
    }

    internal enum MemberNameSource : int
    {
        String = 0,
        Symbol = 1,
        DefaultValue = 2,
    }

    internal enum LoadBehavior : int
    {
        Ignore = 0,
        Load = 1,
    }

    internal enum ContractKind : int
    {
        None = 0,
        Object = 1,
        Array = 2,
        Primitive = 3,
        String = 4,
        Dictionary = 5,
        Dynamic = 6,
        Serializable = 7,
        Linq = 8,
    }

    /// <summary>
    /// And and Or share this numbering with the comparison operators, so one field can hold either
    /// a comparison or a logical combination.
    /// </summary>
    internal enum ComparisonOperator : int
    {
        None = 0,
        Equals = 1,
        NotEquals = 2,
        Exists = 3,
        LessThan = 4,
        LessThanOrEquals = 5,
        GreaterThan = 6,
        GreaterThanOrEquals = 7,
        And = 8,
        Or = 9,
        RegexEquals = 10,
        StrictEquals = 11,
        StrictNotEquals = 12,
    }

    internal enum ResponseState : int
    {
        None = 0,
        Completed = 1,
        Error = 2,
        TimedOut = 3,
        Aborted = 4,
    }

    /// <summary>
    /// The names and values follow the Win32 SMTO_ flags, and the type is uint to match that
    /// unsigned parameter. SMTO_NORMAL is 0, so OR-ing it in changes nothing.
    /// </summary>
    [Flags]
    internal enum SendMessageFlags : uint
    {
        SMTO_NORMAL = 0u,
        SMTO_BLOCK = 1u,
        SMTO_ABORTIFHUNG = 2u,
        SMTO_NOTIMEOUTIFNOTHUNG = 8u,
    }

    internal enum MemberSerialization : int
    {
        OptOut = 0,
        OptIn = 1,
        Fields = 2,
    }

    /// <summary>
    /// Parsed is 0, so a default-initialized value reads as Parsed, not NotParsed.
    /// </summary>
    internal enum ParseResult2 : int
    {
        Parsed = 0,
        NotParsed = 1,
        InvalidFormat = 2,
    }

    /// <summary>
    /// Regular is 0 and means no style bit is set; Bold | Italic gives 3.
    /// </summary>
    [Flags]
    internal enum FontStyles : int
    {
        Regular = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4,
        Strikeout = 8,
    }

    internal enum FormattingMode : int
    {
        None = 0,
        Indented = 1,
    }

    /// <summary>
    /// Values 1 to 24 share their names with ICanvas members such as DrawArc, Save and SetClip.
    /// Values 25 to 30 name rendering settings that have no ICanvas member of the same name.
    /// </summary>
    internal enum GraphicsRecordType : int
    {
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
        SetTextRenderingHint = 25,
        SetSmoothingMode = 26,
        SetPixelOffsetMode = 27,
        SetInterpolationMode = 28,
        SetCompositingQuality = 29,
        SetCompositingMode = 30,
    }

    /// <summary>
    /// The enum carries the Obsolete attribute, so the compiler warns at each use of it.
    /// </summary>
    [Obsolete("JSON Schema validation has been moved to its own package. See https://www.newtonsoft.com/jsonschema for more details.")]
    internal enum TypeNameMode : int
    {
        None = 0,
        UseTypeName = 1,
        UseAssemblyQualifiedName = 2,
    }

    internal enum DateTimeMode : int
    {
        Unspecified = 0,
        Utc = 1,
        LocalWestOfUtc = 2,
        LocalEastOfUtc = 3,
    }
}
