/*
 * Declares the shared contracts of the Dispatch namespace. The interfaces cover linked nodes,
 * property access, async handling, array pooling, string coding, logging repositories and
 * appenders, and XML transforms. The enums cover operating modes, draw commands, device and
 * simulator status codes, and text styling. No type here holds logic, and the only state is the
 * per-thread dictionary in TypeCache. Several enums set explicit or offset values, so code that
 * casts or compares them depends on those numbers as well as the names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using log4net.Core;
using CyvoTor;

namespace Dispatch
{
    internal interface INode
    {
        INode Next { get; }

        INode Previous { get; }
    }
    /// <summary>
    /// The out modifier makes this covariant, so an INode&lt;string&gt; can serve as an
    /// INode&lt;object&gt;. The new Next and Previous hide the untyped ones, so an implementation
    /// has to supply both pairs.
    /// </summary>
    internal interface INode<out T0> : INode
    {
        new INode<T0> Next { get; }

        new INode<T0> Previous { get; }
    }
    public interface IPropertyAccessor
    {
        object GetValue(object p0, string p1);

        string Describe(object p0, object p1);

        bool AreEqual(object p0, object p1);

        void SetValue(object p0, string p1, object p2);
    }
    internal interface ISized
    {
        int Length { get; }
    }
    /// <summary>
    /// The constraint ties input to output: T0 must be an IAsyncSource of the same T1 that
    /// HandleAsync returns. The in modifier lets a handler for a base source type stand in for a
    /// derived one.
    /// </summary>
    internal interface IAsyncHandler<in T0, T1> where T0 : IAsyncSource<T1>
    {
        Task<T1> HandleAsync(T0 p0, CancellationToken p1);
    }
    internal interface IReleaseHandler
    {
        void Start();

        void Handle(ReleaseRequest p0);

        void Reset();

        bool CanRelease(ReleasesData p0, string p1);
    }
    internal interface IAttributeProvider
    {
        IList<Attribute> GetAttributes(bool p0);

        IList<Attribute> GetAttributes(Type p0, bool p1);
    }
    internal enum BuildInfo
    {
        version = 8
    }
    internal interface IArrayHolder
    {
        Array Items { get; }
    }
    internal interface IArrayPool<T0>
    {
        T0[] Rent(int p0);

        void Return(T0[] p0);
    }
    public enum OperatingMode
    {
        NORMAL,
        SETUP,
        LIGHTTEST
    }
    internal delegate bool ReadyCheck();
    internal interface IStringCodec
    {
        string Encode(string p0);

        string Decode(string p0);
    }
    internal interface IMemberFilter
    {
        bool Accepts(MemberInfo p0);
    }
    internal delegate void StatusChangedHandler(object sender, StatusChangedArgs e);
    internal enum CopyPolicy
    {
        Default,
        /// <summary>
        /// Never is pinned to 0, the same value as Default, so the two compare equal. AsNecessary
        /// and Always continue from it as 1 and 2, and a switch cannot hold separate case labels
        /// for Default and Never.
        /// </summary>
        Never = 0,
        AsNecessary,
        Always
    }
    internal enum CompressionFormat
    {
        /// <summary>
        /// Values count up from 1950, so DEFLATE is 1951 and GZIP 1952. None of them is 0, so
        /// default(CompressionFormat) matches no named member.
        /// </summary>
        ZLIB = 1950,
        DEFLATE,
        GZIP
    }
    internal enum ApplicationKind
    {
        ConsoleApplication,
        WinFormsApplication
    }
    internal interface ILoggerRepository
    {
        LogSink Exists(string name);

        LogSink[] GetCurrentLoggers();

        LogSink GetLogger(string name);

        void ResetConfiguration();

        void Shutdown();

        void Log(LoggingEvent logEvent);

        ILogAppender[] GetAppenders();
    }
    internal enum NavAidKind
    {
        AIRPORT,
        WAYPOINT,
        NDB,
        VOR,
        TACAN,
        /// <summary>
        /// COUNT takes the value 5, the number of kinds declared above it; a kind added after it
        /// would break that equality.
        /// </summary>
        COUNT
    }
    internal interface IBufferedAppender : ILogAppender
    {
        void AppendBatch(LoggingEvent[] p0);
    }
    /// <summary>
    /// Same names and values as TimeZoneKind, but a separate type, so converting between them needs
    /// an explicit cast through the number.
    /// </summary>
    internal enum OffsetKind
    {
        Unspecified,
        Utc,
        LocalWestOfUtc,
        LocalEastOfUtc
    }
    internal interface IAppenderRepository
    {
        void Attach(ILogAppender p0);

        ILogAppender FindAppender(string p0);

        void Clear();

        ILogAppender Detach(ILogAppender p0);

        ILogAppender Detach(string p0);
    }
    /// <summary>
    /// Values run from None at 0 to SetCompositingMode at 30 in declaration order, so inserting a
    /// member anywhere but the end shifts every later value.
    /// </summary>
    internal enum DrawCommand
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
    internal interface IComparerSource<in T0>
    {
        IEqualityComparer<T0> Comparer { get; }
    }
    internal enum ConfirmState
    {
        NO,
        REQUEST,
        YES
    }
    internal interface IEventFormatter
    {
        void Format(TextWriter writer, LoggingEvent loggingEvent);
    }
    internal enum AtcMessageStatus
    {
        SIMCONNECT_ATC_MSG_STATUS_SENT,
        SIMCONNECT_ATC_MSG_STATUS_ACCEPTED,
        SIMCONNECT_ATC_MSG_STATUS_REJECTED,
        SIMCONNECT_ATC_MSG_STATUS_RECEIVED
    }
    internal interface IMergeableText : IMergeable
    {
        void Combine(IMergeable p0);

        string Normalize(string p0);
    }
    internal interface IMergeable
    {
        IMergeable Merge(IMergeable p0);
    }
    internal interface IValueResolver
    {
        bool IsKnown(string p0);

        string Resolve(ExtensionMode p0);
    }
    internal static class TypeCache
    {
        /// <summary>
        /// ThreadStatic gives each thread its own dictionary. With no initializer, the field is
        /// null on every thread until that thread assigns it.
        /// </summary>
        [ThreadStatic]
        internal static Dictionary<Type, object> Instances;
    }
    internal enum RunOutcome
    {
        FAILED,
        CRASHED,
        SUCCEEDED
    }
    internal enum RuntimeErrorCode : byte
    {
        ERROR_SERIAL_SIGNAL,
        ERROR_SERIAL_OVERRUN,
        ERROR_SERIAL_BUFFER_FULL,
        ERROR_SERIAL_CRC,
        ERROR_SERIAL_PROTOCOL,
        ERROR_SERIAL_TIMEOUT,
        ERROR_SCRIPT_STACK,
        ERROR_SCRIPT_CALL_STACK,
        ERROR_SCRIPT_PROGRAM_COUNTER
    }
    internal enum TimeZoneKind
    {
        Unspecified,
        Utc,
        LocalWestOfUtc,
        LocalEastOfUtc
    }
    public enum SelectionMode
    {
        First,
        Second,
        Third
    }
    /// <summary>
    /// Values are explicit and leave gaps (0 to 2, 5, 10 to 16, 20, 30). A number in a gap, such as
    /// 3, casts without error but matches no member.
    /// </summary>
    internal enum AxisState
    {
        axSTOPPED = 0,
        axREADY = 1,
        axRUNNING = 2,
        axBUFFER = 5,
        axHOME = 10,
        axHOMINGSTART = 11,
        axHOMINGSEARCH = 12,
        axHOMINGBACK = 13,
        axPROBED = 14,
        axPROBESTART = 15,
        axPROBESEARCH = 16,
        axERROR = 20,
        axLIMIT = 30
    }
    public enum FsuipcErrorCode
    {
        FSUIPC_ERR_OK,
        FSUIPC_ERR_OPEN,
        FSUIPC_ERR_NOFS,
        FSUIPC_ERR_REGMSG,
        FSUIPC_ERR_ATOM,
        FSUIPC_ERR_MAP,
        FSUIPC_ERR_VIEW,
        FSUIPC_ERR_VERSION,
        FSUIPC_ERR_WRONGFS,
        FSUIPC_ERR_NOTOPEN,
        FSUIPC_ERR_NODATA,
        FSUIPC_ERR_TIMEOUT,
        FSUIPC_ERR_SENDMSG,
        FSUIPC_ERR_DATA,
        FSUIPC_ERR_RUNNING,
        FSUIPC_ERR_SIZE,
        /// <summary>
        /// After counting 0 through FSUIPC_ERR_SIZE at 15, values jump to 999 here and then to
        /// 65536, so the last three members are 65537 to 65539.
        /// </summary>
        FSUIPC_ERR_WRITE_OVERFLOW = 999,
        FSUIPC_KEY_SLOTS_FULL = 65536,
        FSUIPC_BUTTON_SLOTS_FULL,
        FSUIPC_PARENT_MENU_NOT_FOUND,
        FSUIPC_TYPE_NOT_SUPPORTED,
        FSUIPC_WRITE_OFFSET_NEVER_READ
    }
    internal enum DistanceUnit
    {
        METERS,
        FEET
    }
    public interface IXmlTransformer
    {
        XElement Transform(XElement p0);

        IEnumerable<XElement> GetElements();
    }
    /// <summary>
    /// Powers of two let styles combine bitwise: Bold | Underline is 5. Regular is 0, so
    /// HasFlag(Regular) is true for any value.
    /// </summary>
    [Flags]
    public enum TextStyle
    {
        Regular = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4,
        Strikeout = 8
    }
    public enum TextTrimMode
    {
        None,
        Character,
        Word,
        EllipsisCharacter,
        EllipsisWord,
        EllipsisPath
    }
    internal enum DialogCommand
    {
        RESET,
        SHOW,
        HIDE,
        TITLE,
        OPTION,
        CHOICE
    }
    public interface IRefreshable
    {
        void Refresh();
    }
    internal delegate CompressionLevel ArchiveEntryHandler(string localFileName, string fileNameInArchive);
    public enum LoadMode
    {
        Ignore,
        Load
    }
    public interface IPaintSurface : IDisposable, IAircraftModel
    {
        void DrawPoint(float p0, float p1, int p2);
    }
    internal enum CodeKind
    {
        Code0,
        Code1,
        Code2
    }
    public enum OutputFormatting
    {
        None,
        Indented
    }
    public enum MessageStatus
    {
        New = 0,
        Viewed = 1,
        Sent = 2,
        Open = 3,
        Ack = 4
    }
}
