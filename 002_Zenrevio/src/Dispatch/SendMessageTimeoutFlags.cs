using System;

namespace Dispatch
{
    [Flags]
    internal enum SendMessageTimeoutFlags
        : uint
    {
        /// <summary>
        /// These values are passed to the native call as they stand, so they must keep these exact
        /// bit values. Combine them with |.
        /// </summary>
        SMTO_NORMAL = 0x0000,

        /// <summary>
        ///     Don't process incoming messages
        /// </summary>
        SMTO_BLOCK = 0x0001,

        /// <summary>
        ///     If thread is hung this option causes PInvoke to return immediately
        /// </summary>
        SMTO_ABORTIFHUNG = 0x0002,

        SMTO_NOTIMEOUTIFNOTHUNG = 0x0008
    }
}
