using System;
using System.IO;

namespace Dispatch
{
    /// <summary>
    /// Pairs an object with a format picked by whichever constructor built it; the fields are
    /// readonly, so the format and root name never change afterwards.
    /// </summary>
    internal class SerializedPayload
    {
        /// <summary>
        /// DebuggerBrowsableState.Never hides each backing field in debugger windows, so only the
        /// properties appear there.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly object _payload;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly SerializationFormat _format;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly string _rootName;

        public object Payload => _payload;

        public SerializationFormat Format => _format;

        public string RootName => _rootName;

        /// <summary>
        /// Choosing JSON leaves _rootName unset, so RootName returns null here.
        /// </summary>
        public SerializedPayload(object payload)
        {
            _payload = payload;
            _format = SerializationFormat.Json;
        }

        /// <summary>
        /// Passing a root name is the only path to Xml; rootName is stored as given, null included.
        /// </summary>
        public SerializedPayload(object payload, string rootName)
        {
            _payload = payload;
            _rootName = rootName;
            _format = SerializationFormat.Xml;
        }
    }

    /// <summary>
    /// Every member is settable without checks, so members can be assigned in any order or left
    /// null or zero.
    /// </summary>
    internal class UploadRequest
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private long _contentLength;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Action<Stream> _writeContent;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _contentType;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _fileName;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _fieldName;

        /// <summary>
        /// Nothing here ties this value to what WriteContent writes.
        /// </summary>
        public long ContentLength
        {
            get => _contentLength;
            set => _contentLength = value;
        }

        /// <summary>
        /// Content comes as a callback that writes into a Stream it is handed, not as stored bytes.
        /// </summary>
        public Action<Stream> WriteContent
        {
            get => _writeContent;
            set => _writeContent = value;
        }

        public string ContentType
        {
            get => _contentType;
            set => _contentType = value;
        }

        public string FileName
        {
            get => _fileName;
            set => _fileName = value;
        }

        public string FieldName
        {
            get => _fieldName;
            set => _fieldName = value;
        }
    }
}
