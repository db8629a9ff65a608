using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Diagnostics.Tracing;
using System.Dynamic;
using System.Runtime.Versioning;
using System.Security.Permissions;
using System.Runtime.Remoting;
using System.Resources;
namespace App.Sequences
{
    /// <summary>
    /// Flags enum, so values combine bitwise; DEFAULT is zero, so it means no flag set rather than
    /// a bit that can be tested with HasFlag.
    /// </summary>
    [Flags]
    internal enum TaggedRequestFlags : int
    {
        /// <summary>
        /// Default events are immediately delivered to the client.
        /// </summary>
        DEFAULT = 0,
        /// <summary>
        /// Tagged events are queued on the server and delivered to the client
        /// on request.
        /// </summary>
        TAGGED = 1
    }
}
