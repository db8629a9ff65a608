/*
 * Defines the shared vocabulary of enums and interfaces that other types in the namespace code
 * against. There is no executable logic here: each enum fixes integer values that callers compare,
 * store or combine, and each interface leaves its behaviour to implementing classes. Because most
 * enums rely on implicit numbering, reordering or inserting members shifts every later value.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace FlightSimInterop {
    /// <summary>
    /// Include is 0, so a field of this type that was never assigned reads as Include.
    /// </summary>
    public enum MemberInclusionMode {
        Include,
        Ignore
    }

    /// <summary>
    /// Values follow implicit numbering, 0 to 3, so IgnoreAndPopulate (3) equals Ignore (1) OR
    /// Populate (2), while Include, being 0, sets no bit.
    /// </summary>
    [Flags]
    public enum PopulationMode {
        Include,
        Ignore,
        Populate,
        IgnoreAndPopulate
    }

    /// <summary>
    /// UNKNOWN is last, at 3, so the default value of an unassigned field is ACADEMIC (0), not
    /// UNKNOWN.
    /// </summary>
    internal enum LicenseTier {
        ACADEMIC,
        PROFESSIONAL,
        PROFESSIONAL_PLUS,
        UNKNOWN
    }

    /// <summary>
    /// Every method except Send returns the builder, so calls can be chained; Send returns nothing
    /// and ends the chain.
    /// </summary>
    internal interface IHttpRequestBuilder {
        IHttpRequestBuilder AddFile(string name, string filename, string contentType = null);
        IHttpRequestBuilder AddFile(string name, byte[] stream, string filename, string contentType = null);
        IHttpRequestBuilder AddFile(string name, Action<Stream> getStream, string filename, long size, string contentType = null);
        /// <summary>
        /// The content type defaults to gzip, so callers only pass one for other compression
        /// formats.
        /// </summary>
        IHttpRequestBuilder AddCompressedFile(string name, byte[] bytes, string fileName, string contentType = "application/x-gzip");
        IHttpRequestBuilder SetBody(object formPart, string name);
        IHttpRequestBuilder SetBody(object formPart);
        IHttpRequestBuilder SetJsonBody(object getPart);
        IHttpRequestBuilder AddHeader(object formValues);
        IHttpRequestBuilder AddHeader(object formValues, string name);
        IHttpRequestBuilder AddPathSegments(object textValues, params string[] containsKeys);
        IHttpRequestBuilder AddPathSegments(object textValues);
        IHttpRequestBuilder AddQuery(ResourceKey pathInfo);
        IHttpRequestBuilder AddQuery(string format, object request);
        IHttpRequestBuilder AddQuery(string format, object request, ParameterSource info);
        IHttpRequestBuilder AddQuery(string format, object request, string query, ParameterSource info);
        IHttpRequestBuilder AddForm(ResourceKey pathInfo);
        IHttpRequestBuilder AddForm(string format, object request);
        IHttpRequestBuilder AddForm(string format, object request, ParameterSource info);
        IHttpRequestBuilder AddForm(string format, object request, string query, ParameterSource info);
        IHttpRequestBuilder AddCookie(string name, string value);
        IHttpRequestBuilder SetTimeout(string name, string value);
        IHttpRequestBuilder AddUrlSegment(string name, string value);
        IHttpRequestBuilder Authenticate(string name, string value);
        IHttpRequestBuilder Authenticate(string name, string value, bool replace);
        /// <summary>
        /// DecompressionMethods is a flags enum, so several methods can be OR-ed into one argument.
        /// </summary>
        IHttpRequestBuilder SetDecompression(System.Net.DecompressionMethods decompressionMethods);
        void Send();
    }

    /// <summary>
    /// Each member is a distinct bit, paired as cast and receive per surface, except clouds, which
    /// has only a cast bit. For example, TERRAIN_CAST | TERRAIN_RECEIVE is 64 + 128 = 192, and all
    /// thirteen bits together give 8191.
    /// </summary>
    [Flags]
    internal enum AcousticPropagationFlags {
        INTERIOR_CAST = 1,
        INTERIOR_RECEIVE = 2,
        EXTERIOR_CAST = 4,
        EXTERIOR_RECEIVE = 8,
        SIMOBJECTS_CAST = 16,
        SIMOBJECTS_RECEIVE = 32,
        TERRAIN_CAST = 64,
        TERRAIN_RECEIVE = 128,
        VEGETATION_CAST = 256,
        VEGETATION_RECEIVE = 512,
        BUILDINGS_CAST = 1024,
        BUILDINGS_RECEIVE = 2048,
        CLOUDS_CAST = 4096
    }

    /// <summary>
    /// There is no Flags attribute, but every value is a separate power of two from 1 to 8192, so
    /// values can still be combined with bitwise OR.
    /// </summary>
    internal enum DeviceAccessFlags {
        access_IO = 1,
        access_analogIn = 2,
        access_PWMOut = 4,
        access_MatrixKB = 8,
        access_I2CMatrixKB = 16,
        access_I2CMatrixKBLED = 32,
        access_LEDMatrix = 64,
        access_PoExtBus = 128,
        access_Encoders = 256,
        access_Counters = 512,
        access_LCD = 1024,
        access_Sensors = 2048,
        access_PoIL = 4096,
        access_PoILcore = 8192
    }

    /// <summary>
    /// Explicit values leave gaps and later members count up from the last one. For instance
    /// PoKeys57Uv0 = 28 makes PoKeys57CNC 32, and PoPLC57NG = 37 makes PoBootload 41.
    /// </summary>
    internal enum PoKeysDeviceType {
        PoKeys55v1,
        PoKeys55v2,
        PoKeys55v3,
        PoKeys55_Recovery,
        PoKeys56U = 10,
        PoKeys56E,
        PoKeys56U_recovery = 15,
        PoKeys56E_recovery,
        PoTLog27U = 20,
        PoTLog27E,
        PoKeys57Uv0 = 28,
        PoKeys57Ev0,
        PoKeys57U,
        PoKeys57E,
        PoKeys57CNC,
        PoPLC57NG = 37,
        PoKeys57CNCdb25,
        PoKeys57Utest,
        PoKeys58EU,
        PoBootload,
        PoPLC = 50,
        UnsupportedDevice = 255
    }

    /// <summary>
    /// T is contravariant, so a provider for a base type can be used where a provider for a derived
    /// type is expected, matching IComparer&lt;T&gt;.
    /// </summary>
    internal interface IComparerProvider<in T> {
        IComparer<T> Comparer { get; }
    }

    /// <summary>
    /// IsEnabled and GetValue are separate from BuildElement, which receives the parent element so
    /// the new element can be placed under it.
    /// </summary>
    internal interface IXmlElementProvider {
        bool IsEnabled();
        object GetValue();
        System.Xml.Linq.XElement BuildElement(string name, System.Xml.Linq.XElement parent);
    }

    /// <summary>
    /// The notify flag lets a caller store an item with or without whatever notification the
    /// implementation raises.
    /// </summary>
    internal interface IPropertyStore {
        void SetItem(PropertyItem item, bool notify);
        PropertyItem GetItem();
    }

    /// <summary>
    /// Rent takes only a minimum length, so a caller cannot assume the returned array has exactly
    /// that length.
    /// </summary>
    internal interface IArrayPool<T0> {
        T0[] Rent(int minimumLength);
        void Return(T0[] array);
    }

    /// <summary>
    /// INVALID is 0 and every real type is negative, from INT8 at -1 down to FLOAT64 at -6.
    /// </summary>
    internal enum DataType2 {
        INVALID,
        INT8 = -1,
        INT16 = -2,
        INT32 = -3,
        INT64 = -4,
        FLOAT32 = -5,
        FLOAT64 = -6
    }

    /// <summary>
    /// Only the first member is explicit; the rest count upward, so ErrorMinus80 is -80 and the
    /// enum has 23 members spanning -102 to -80.
    /// </summary>
    internal enum ExceptionCode {
        ErrorMinus102 = -102,
        ErrorMinus101,
        ErrorMinus100,
        ErrorMinus99,
        ErrorMinus98,
        ErrorMinus97,
        ErrorMinus96,
        ErrorMinus95,
        ErrorMinus94,
        ErrorMinus93,
        ErrorMinus92,
        ErrorMinus91,
        ErrorMinus90,
        ErrorMinus89,
        ErrorMinus88,
        ErrorMinus87,
        ErrorMinus86,
        ErrorMinus85,
        ErrorMinus84,
        ErrorMinus83,
        ErrorMinus82,
        ErrorMinus81,
        ErrorMinus80
    }

    /// <summary>
    /// Values are grouped by tens. axHOME = 10 makes the homing and probe states 11 to 16, and
    /// axERROR and axLIMIT sit at 20 and 30.
    /// </summary>
    internal enum MotionState {
        axSTOPPED,
        axREADY,
        axRUNNING,
        axBUFFER = 5,
        axHOME = 10,
        axHOMINGSTART,
        axHOMINGSEARCH,
        axHOMINGBACK,
        axPROBED,
        axPROBESTART,
        axPROBESEARCH,
        axERROR = 20,
        axLIMIT = 30
    }

    internal enum WeatherMode {
        THEME,
        RWW,
        CUSTOM,
        GLOBAL
    }

    /// <summary>
    /// Unspecified is 0 and is the default for an unassigned field.
    /// </summary>
    internal enum TimeKind {
        Unspecified,
        Utc,
        LocalWestOfUtc,
        LocalEastOfUtc
    }

    /// <summary>
    /// Regular is 0 and means no bit is set, so testing for it with a bitwise AND never succeeds;
    /// Bold | Italic gives 3.
    /// </summary>
    [Flags]
    internal enum FontStyleFlags {
        Regular = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4,
        Strikeout = 8
    }

    internal enum DefaultOption {
        Default = 0
    }

    /// <summary>
    /// The three values are consecutive from 1950 and are set explicitly, so they stay fixed if
    /// members are reordered.
    /// </summary>
    internal enum CompressionFormat {
        ZLIB = 1950,
        DEFLATE = 1951,
        GZIP = 1952
    }
}
