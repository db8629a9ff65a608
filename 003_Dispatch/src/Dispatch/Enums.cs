/*
 * Internal enumerations for the Dispatch namespace that declare values only. Every member has an
 * explicit number, so reordering members changes no value. Renumbering a member changes what any
 * stored or exchanged number means.
 */
using System;

namespace Dispatch
{
    /// <summary>
    /// [Flags] allows bitwise OR. Query, MapWrite, MapRead, MapExecute and SectionExtendSize are
    /// single bits from 1 to 16, and StandardRights has none of those bits, so MapRead | MapWrite
    /// is 6 and each flag can still be tested on its own.
    /// </summary>
    [Flags]
    internal enum FileMapAccess : uint
    {
        StandardRights = 983040u,
        Query = 1u,
        MapWrite = 2u,
        MapRead = 4u,
        MapExecute = 8u,
        SectionExtendSize = 16u,
    }

    internal enum DateKind
    {
        Local = 0,
        Utc = 1,
        Unspecified = 2,
        RoundtripKind = 3,
    }

    internal enum DateParseMode
    {
        None = 0,
        DateTime = 1,
        DateTimeOffset = 2,
    }

    internal enum DuplicateHandling
    {
        Replace = 0,
        Ignore = 1,
        Error = 2,
    }

    /// <summary>
    /// Codes 0 to 15 run without gaps, while 999 and the block from 65536 upward sit apart, so a
    /// range check on 0 to 15 misses those members.
    /// </summary>
    internal enum FsuipcError
    {
        FSUIPC_ERR_OK = 0,
        FSUIPC_ERR_OPEN = 1,
        FSUIPC_ERR_NOFS = 2,
        FSUIPC_ERR_REGMSG = 3,
        FSUIPC_ERR_ATOM = 4,
        FSUIPC_ERR_MAP = 5,
        FSUIPC_ERR_VIEW = 6,
        FSUIPC_ERR_VERSION = 7,
        FSUIPC_ERR_WRONGFS = 8,
        FSUIPC_ERR_NOTOPEN = 9,
        FSUIPC_ERR_NODATA = 10,
        FSUIPC_ERR_TIMEOUT = 11,
        FSUIPC_ERR_SENDMSG = 12,
        FSUIPC_ERR_DATA = 13,
        FSUIPC_ERR_RUNNING = 14,
        FSUIPC_ERR_SIZE = 15,
        FSUIPC_ERR_WRITE_OVERFLOW = 999,
        FSUIPC_KEY_SLOTS_FULL = 65536,
        FSUIPC_BUTTON_SLOTS_FULL = 65537,
        FSUIPC_PARENT_MENU_NOT_FOUND = 65538,
        FSUIPC_TYPE_NOT_SUPPORTED = 65539,
        FSUIPC_WRITE_OFFSET_NEVER_READ = 65540,
    }

    internal enum ResponseReadMode
    {
        ResponseContentRead = 0,
        ResponseHeadersRead = 1,
    }

    internal enum LoadMode
    {
        Ignore = 0,
        Load = 1,
    }

    internal enum AudioOutput
    {
        None = 0,
        Headset = 1,
        Speaker = 2,
        VHF1 = 3,
        VHF2 = 4,
    }
}
