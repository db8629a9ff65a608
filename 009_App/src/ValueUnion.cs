[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
internal struct ValueUnion
{

    [System.Runtime.InteropServices.FieldOffset(0)]
    internal System.Byte Byte0;

    [System.Runtime.InteropServices.FieldOffset(1)]
    internal System.Byte Byte1;

    [System.Runtime.InteropServices.FieldOffset(2)]
    internal System.Byte Byte2;

    [System.Runtime.InteropServices.FieldOffset(3)]
    internal System.Byte Byte3;

    [System.Runtime.InteropServices.FieldOffset(4)]
    internal System.Byte Byte4;

    [System.Runtime.InteropServices.FieldOffset(5)]
    internal System.Byte Byte5;

    [System.Runtime.InteropServices.FieldOffset(6)]
    internal System.Byte Byte6;

    [System.Runtime.InteropServices.FieldOffset(7)]
    internal System.Byte Byte7;

    [System.Runtime.InteropServices.FieldOffset(8)]
    internal System.Byte Byte8;

    [System.Runtime.InteropServices.FieldOffset(9)]
    internal System.Byte Byte9;

    [System.Runtime.InteropServices.FieldOffset(10)]
    internal System.Byte Byte10;

    [System.Runtime.InteropServices.FieldOffset(11)]
    internal System.Byte Byte11;

    [System.Runtime.InteropServices.FieldOffset(12)]
    internal System.Byte Byte12;

    [System.Runtime.InteropServices.FieldOffset(13)]
    internal System.Byte Byte13;

    [System.Runtime.InteropServices.FieldOffset(14)]
    internal System.Byte Byte14;

    [System.Runtime.InteropServices.FieldOffset(15)]
    internal System.Byte Byte15;



    [System.Runtime.InteropServices.FieldOffset(0)]
    internal System.SByte SByte0;

    [System.Runtime.InteropServices.FieldOffset(1)]
    internal System.SByte SByte1;

    [System.Runtime.InteropServices.FieldOffset(2)]
    internal System.SByte SByte2;

    [System.Runtime.InteropServices.FieldOffset(3)]
    internal System.SByte SByte3;

    [System.Runtime.InteropServices.FieldOffset(4)]
    internal System.SByte SByte4;

    [System.Runtime.InteropServices.FieldOffset(5)]
    internal System.SByte SByte5;

    [System.Runtime.InteropServices.FieldOffset(6)]
    internal System.SByte SByte6;

    [System.Runtime.InteropServices.FieldOffset(7)]
    internal System.SByte SByte7;

    [System.Runtime.InteropServices.FieldOffset(8)]
    internal System.SByte SByte8;

    [System.Runtime.InteropServices.FieldOffset(9)]
    internal System.SByte SByte9;

    [System.Runtime.InteropServices.FieldOffset(10)]
    internal System.SByte SByte10;

    [System.Runtime.InteropServices.FieldOffset(11)]
    internal System.SByte SByte11;

    [System.Runtime.InteropServices.FieldOffset(12)]
    internal System.SByte SByte12;

    [System.Runtime.InteropServices.FieldOffset(13)]
    internal System.SByte SByte13;

    [System.Runtime.InteropServices.FieldOffset(14)]
    internal System.SByte SByte14;

    [System.Runtime.InteropServices.FieldOffset(15)]
    internal System.SByte SByte15;



    [System.Runtime.InteropServices.FieldOffset(0)]
    internal System.UInt16 UInt16At0;

    [System.Runtime.InteropServices.FieldOffset(2)]
    internal System.UInt16 UInt16At2;

    [System.Runtime.InteropServices.FieldOffset(4)]
    internal System.UInt16 UInt16At4;

    [System.Runtime.InteropServices.FieldOffset(6)]
    internal System.UInt16 UInt16At6;

    [System.Runtime.InteropServices.FieldOffset(8)]
    internal System.UInt16 UInt16At8;

    [System.Runtime.InteropServices.FieldOffset(10)]
    internal System.UInt16 UInt16At10;

    [System.Runtime.InteropServices.FieldOffset(12)]
    internal System.UInt16 UInt16At12;

    [System.Runtime.InteropServices.FieldOffset(14)]
    internal System.UInt16 UInt16At14;



    [System.Runtime.InteropServices.FieldOffset(0)]
    internal System.Int16 Int16At0;

    [System.Runtime.InteropServices.FieldOffset(2)]
    internal System.Int16 Int16At2;

    [System.Runtime.InteropServices.FieldOffset(4)]
    internal System.Int16 Int16At4;

    [System.Runtime.InteropServices.FieldOffset(6)]
    internal System.Int16 Int16At6;

    [System.Runtime.InteropServices.FieldOffset(8)]
    internal System.Int16 Int16At8;

    [System.Runtime.InteropServices.FieldOffset(10)]
    internal System.Int16 Int16At10;

    [System.Runtime.InteropServices.FieldOffset(12)]
    internal System.Int16 Int16At12;

    [System.Runtime.InteropServices.FieldOffset(14)]
    internal System.Int16 Int16At14;



    [System.Runtime.InteropServices.FieldOffset(0)]
    internal System.UInt32 UInt32At0;

    [System.Runtime.InteropServices.FieldOffset(4)]
    internal System.UInt32 UInt32At4;

    [System.Runtime.InteropServices.FieldOffset(8)]
    internal System.UInt32 UInt32At8;

    [System.Runtime.InteropServices.FieldOffset(12)]
    internal System.UInt32 UInt32At12;



    [System.Runtime.InteropServices.FieldOffset(0)]
    internal System.Int32 Int32At0;

    [System.Runtime.InteropServices.FieldOffset(4)]
    internal System.Int32 Int32At4;

    [System.Runtime.InteropServices.FieldOffset(8)]
    internal System.Int32 Int32At8;

    [System.Runtime.InteropServices.FieldOffset(12)]
    internal System.Int32 Int32At12;



    [System.Runtime.InteropServices.FieldOffset(0)]
    internal System.UInt64 UInt64At0;

    [System.Runtime.InteropServices.FieldOffset(8)]
    internal System.UInt64 UInt64At8;



    [System.Runtime.InteropServices.FieldOffset(0)]
    internal System.Int64 Int64At0;

    [System.Runtime.InteropServices.FieldOffset(8)]
    internal System.Int64 Int64At8;



    [System.Runtime.InteropServices.FieldOffset(0)]
    internal System.Single SingleAt0;

    [System.Runtime.InteropServices.FieldOffset(4)]
    internal System.Single SingleAt4;

    [System.Runtime.InteropServices.FieldOffset(8)]
    internal System.Single SingleAt8;

    [System.Runtime.InteropServices.FieldOffset(12)]
    internal System.Single SingleAt12;



    [System.Runtime.InteropServices.FieldOffset(0)]
    internal System.Double DoubleAt0;

    [System.Runtime.InteropServices.FieldOffset(8)]
    internal System.Double DoubleAt8;
}








internal interface ITypeConverter
{

    System.Type ResolveType(System.Type type);

    System.Object ConvertTo(System.Object value, System.Type targetType);

    System.Object ConvertFrom(System.Object value, System.Type sourceType);
}
internal interface IEntryListSource
{

    System.Collections.ObjectModel.ReadOnlyCollection<IRowValues> GetEntries();
}
[System.Flags]
internal enum MergeMode
{

    Ignore = 0,


    Merge = 1,
}
internal enum FillStyle
{

    None,


    Solid,


    Hatch,


    Texture
}
internal static class ProcessorProperties
{
    internal const System.String NumberOfLogicalProcessors = "NumberOfLogicalProcessors";
    internal const System.String NumberOfCores = "NumberOfCores";
    internal const System.String Name = "Name";
    internal const System.String MaxClockSpeed = "MaxClockSpeed";
}
internal interface IArrayProvider
{

    System.Array Items
    {
        get;
    }
}
internal interface IAttributeProvider
{

    System.Collections.Generic.IList<System.Attribute> GetCustomAttributes(System.Boolean inherit);

    System.Collections.Generic.IList<System.Attribute> GetCustomAttributes(System.Type attributeType, System.Boolean inherit);
}
internal enum OperationStatus
{

    None,


    Completed,


    Error,


    TimedOut,


    Aborted,
}
internal enum StringEscapeMode
{

    Default,


    EscapeNonAscii,


    EscapeHtml
}
[System.CodeDom.Compiler.GeneratedCode("simple-json", "1.0.0")]
internal interface IJsonConverter
{

    System.Boolean TryDeserialize(System.Object input, out System.Object output);

    System.Object Deserialize(System.Object value, System.Type type);
}
internal enum SerializationLevel
{
    Simple,


    Full
}
internal enum NameSourceKind
{
    String,


    Symbol,


    DefaultValue
}
internal struct ReceiveFromArgs
{

    public System.Int32 Count;


    public System.Net.EndPoint RemoteEndPoint;
}
internal enum ProcessorArchitecture
{

    X86,


    X64,


    Arm,


    Arm64
}
internal interface ITreeNode
{
    ITreeNode Left { get; }

    ITreeNode Right { get; }
}
internal interface ITreeNode<out T0> : ITreeNode
{
    new ITreeNode<T0> Left { get; }

    new ITreeNode<T0> Right { get; }
}
internal interface IDynamicBinder
{

    System.Object GetMember(System.Object target, System.String name);

    System.String ToText(System.Object value, System.Object format);

    System.Boolean AreEqual(System.Object left, System.Object right);

    void SetMember(System.Object target, System.String name, System.Object value);
}
internal enum TextTrimming
{

    None,


    Character,


    Word,


    EllipsisCharacter,


    EllipsisWord,

    EllipsisPath,
}
internal enum FsuipcError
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


    FSUIPC_ERR_WRITE_OVERFLOW = 999,


    FSUIPC_KEY_SLOTS_FULL = 0x10000,


    FSUIPC_BUTTON_SLOTS_FULL = 65537,


    FSUIPC_PARENT_MENU_NOT_FOUND = 65538,


    FSUIPC_TYPE_NOT_SUPPORTED = 65539,


    FSUIPC_WRITE_OFFSET_NEVER_READ = 65540
}
internal delegate T0 ValueFactory<T0>();
internal enum ErrorMode
{

    Ignore,


    Error
}
internal enum TimeZoneKind
{

    Unspecified,


    Utc,


    LocalWestOfUtc,


    LocalEastOfUtc,
}
internal interface IByteBuffer
{

    System.Byte[] ReadAll();

    void Write(System.Byte[] buffer, System.Int32 offset, System.Int32 count);

    System.Byte[] ToArray();
}
internal static class ThreadCache
{
    [System.ThreadStatic]
    internal static System.Collections.Generic.Dictionary<System.Type, System.Object> TypeCache;
}
internal enum LoadMode
{

    Ignore,


    Load
}
[System.Flags]
internal enum SendMessageTimeoutFlags : System.UInt32
{

    SMTO_NORMAL               =    0x00000000,


    SMTO_BLOCK                =    0x00000001,


    SMTO_ABORTIFHUNG          =    0x00000002,


    SMTO_NOTIMEOUTIFNOTHUNG   =    0x00000008,
}
internal enum CacheReadMode
{

    Default,


    ReadAhead,


    Ignore
}
[System.Flags]
internal enum FontStyleFlags
{

    Regular = 0,


    Bold = 1,


    Italic = 2,


    Underline = 4,


    Strikeout = 8
}
[System.Flags]
internal enum AccessFlags
{

    None = 0,


    Read = 1,


    ModifyExistingContent = 2,


    UpdatedContent = 6,
}
internal interface IFormFactory
{

    void CreateForm<T0>(System.String name) where T0 : System.Windows.Forms.Form, new();

    void CreateForm<T0>(System.String name, System.Func<T0> factory) where T0 : System.Windows.Forms.Form;
}
internal enum UpdateMode
{

    Manual,


    Automatic
}
internal interface ICountable
{

    System.Int32 Count
    {
        get;
    }
}
internal enum EncodingMode
{
    Uncompressed,


    Static,


    Dynamic
}
internal enum ReuseMode
{

    Auto,


    Reuse,

    Replace,
}
internal enum SerializationFormat
{

    Json,

    Xml,
}
internal delegate void StreamingErrorHandler(
    System.Object o,
    System.Runtime.Serialization.StreamingContext context,
    ErrorContext errorContext);
[System.Flags]
internal enum ContainerKinds
{

    None = 0,


    Objects = 1,


    Arrays = 2,


    All = 3,
}
internal enum WrapMode
{

    Tile,


    TileFlipX,


    TileFlipY,


    TileFlipXY,

    Clamp
}
internal struct ReceiveMessageArgs
{

    public System.Int32 Count;


    public System.Net.Sockets.SocketFlags Flags;


    public System.Net.EndPoint RemoteEndPoint;


    public System.Net.Sockets.IPPacketInformation PacketInformation;
}
internal interface IFluentSequence<T0> : System.Collections.Generic.IEnumerable<T0>, System.Collections.IEnumerable
{

    IFluentSequence<T0> Clone();

    T0 Peek();

    IFluentSequence<T0> Append(T0 item);

    IFluentSequence<T0> Trim();
}
[System.Flags]
internal enum SectionAccessFlags : System.UInt32
{

    StandardRights      =   0x000F0000,


    Query               =   0x00000001,


    MapWrite            =   0x00000002,


    MapRead             =   0x00000004,


    MapExecute          =   0x00000008,


    SectionExtendSize   =   0x00000010,
}
